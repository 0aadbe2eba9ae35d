/*
 * Traces an error: the message, followed directly by the exception text, with no separator.
 */
using System;
using System.Diagnostics;

namespace Melretro.WebHelp
{
    internal static class ExceptionLogger
    {
        public static void Log(string message, Exception ex)
        {
            Trace.TraceError("{0}{1}", message, ex);
        }
    }
}
