/*
 * Holds a snapshot of database state: when it was last updated and three separate document counts.
 */
using System;

namespace VELROVIK.Codex.Codex365.CodexServer.Models
{
    public class Codex365CurrentDatabaseStageInfo
    {
        public DateTime LastUpdateDate { get; set; }

        public int CodexDocumentQuantity { get; set; }

        public int CGLDocumentQuantity { get; set; }

        public int DRADEVODocumentQuantity { get; set; }

    }
}
