using System;

namespace Dial.Exceptions
{
    /// <summary>
    /// Raised when the database cannot be opened; the provider's exception is the inner one.
    /// </summary>
    public class OleDatabaseException : Exception
    {
        public OleDatabaseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
