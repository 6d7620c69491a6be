using System;

namespace VELROVIK.Codex.Codex365.CodexLicense.Exeptions
{
    public class CodexLicenseException : Exception
    {
        public CodexLicenseException(string message) : base(message) { }
    }
}
