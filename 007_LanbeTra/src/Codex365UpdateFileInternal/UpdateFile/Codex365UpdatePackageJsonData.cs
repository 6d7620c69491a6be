/*
 * Plain data holder for an update package's id, date, key and size.
 */
using System;

namespace Codex365UpdateFileInternal.UpdateFile
{
    public class Codex365UpdatePackageJsonData
    {
        public string updateId { get; set; }

        public DateTime updateDate { get; set; }


        public string UpdateKey { get; set; }
        public long UpdatePackageSize { get; set; }




    }
}
