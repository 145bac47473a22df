/*
 * Sends error messages to a trace source named after the executing assembly; Error is the only
 * entry point and logs each message as an Error event with id 0.
 */
namespace Common.Business.Anl.Inventur
{
    using System.Diagnostics;
    using System.Reflection;

    internal class Trace
    {
        /// <summary>
        /// Logs the specified error message.
        /// </summary>
        /// <param name="message">The message.</param>
        internal static void Error(string message)
        {
            trace.TraceEvent(TraceEventType.Error, 0, message);
        }

        private static Dorrinex.Diagnostics.TraceSource trace = new Dorrinex.Diagnostics.TraceSource(Assembly.GetExecutingAssembly().GetName().Name);
    }
}
