/*
 * Declares an exception type that only forwards the three standard Exception constructors to its
 * base.
 */
namespace Calnero.MasterCUF.Exceptions;

public class CodexCUFException : Exception
{
    public CodexCUFException() : base() { }
    public CodexCUFException(string message) : base(message) { }
    public CodexCUFException(string message, Exception inner) : base(message, inner) { }
}
