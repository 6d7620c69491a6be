/*
 * A custom exception with the three conventional constructors, so callers can raise and catch it
 * separately from other exceptions.
 */
using System;

namespace ConsoleApp6Test.CodexCrypto
{
    public class CodexCryptoBadStringKeyFormat : Exception
    {
        public CodexCryptoBadStringKeyFormat() {}

        public CodexCryptoBadStringKeyFormat(string message)
            : base(message) { }

        public CodexCryptoBadStringKeyFormat(string message, Exception inner)
            : base(message, inner) { }
    }
}
