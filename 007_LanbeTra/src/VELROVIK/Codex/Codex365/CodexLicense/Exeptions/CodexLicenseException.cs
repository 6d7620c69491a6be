using System;

namespace VELROVIK.Codex.Codex365.CodexLicense.Exeptions
{
    public class CodexLicenseException : Exception
    {
        public CodexLicenseException() { }

        public CodexLicenseException(string message) : base(message) { }

        public CodexLicenseException(string message, Exception inner) : base(message, inner) { }
    }
}
