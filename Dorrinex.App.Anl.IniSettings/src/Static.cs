using System;
using System.Reflection;

using Dorrinex.Diagnostics;

namespace Dorrinex.App.Anl.IniSettings
{
    /// <summary>
    /// Klasse enthaelt öffentliche statische Attribute, die für das gesamte Projekt gelten
    /// </summary>
    static class Static
    {
        /// <summary>
        /// The trace source is named after this assembly, so its output can be switched per module.
        /// </summary>
        internal static TraceSource Trace = new TraceSource(Assembly.GetExecutingAssembly().GetName().Name);
    }
}
