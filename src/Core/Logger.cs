using System;

namespace Lanralin.Core
{
    /// <summary>
    /// Writes failures to standard error.
    /// </summary>
    public static class Logger
    {
        public static void WriteException(Exception ex)
        {
            WriteException(ex, null);
        }

        /// <summary>
        /// Writes the message, when there is one, then the exception's type and message.
        /// </summary>
        public static void WriteException(Exception ex, string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                Console.Error.WriteLine(message);
            }

            Console.Error.WriteLine("{0}: {1}", ex.GetType().FullName, ex.Message);
        }
    }
}
