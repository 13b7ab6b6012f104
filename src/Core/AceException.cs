/*
 * An exception type that carries a message and, optionally, the exception that caused it.
 */
using System;

namespace Lanralin.Core
{
    public class AceException : Exception
    {
        public AceException(string message)
            : base(message)
        {
        }

        public AceException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
