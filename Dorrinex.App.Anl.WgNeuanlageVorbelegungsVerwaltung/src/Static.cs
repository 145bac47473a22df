using System.Diagnostics;
using System.Reflection;

namespace Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung
{
    /// <summary>
    /// Klasse enthaelt öffentliche statische Attribute, die für das gesamte Projekt gelten
    /// </summary>
    static class Static
    {
        /// <summary>
        /// The trace source is named after this assembly, so its output can be switched per module.
        /// </summary>
        internal static Dorrinex.Diagnostics.TraceSource Trace = new Dorrinex.Diagnostics.TraceSource(Assembly.GetExecutingAssembly().GetName().Name);

        /// <summary>
        /// Schreibt eine interne Meldung des Moduls in seine Trace-Quelle.
        /// </summary>
        internal static void ANLINTERNALLOG(string text)
        {
            Trace.TraceEvent(TraceEventType.Warning, 0, text);
        }
    }
}
