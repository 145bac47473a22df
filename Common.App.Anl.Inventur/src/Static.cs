/*
 * Keeps help-topic IDs for the fixed-asset help, one shared PDF help provider that links controls
 * to those IDs, and a trace source named after this assembly. The help provider is created on the
 * first AddHelpId call and reused by all later calls.
 */
using System.Reflection;
using System.Windows.Forms;
using Dorrinex.Diagnostics;
using Dorrinex.Framework.Windows.MFCUIBase;

namespace Common.App.Anl.Inventur
{
    internal static class Static
    {
        /// <summary>
        /// The first call creates the provider and sets its help namespace file. Each call then
        /// maps the given control to the help ID.
        /// </summary>
        public static void AddHelpId(Control control, string id)
        {
            if (_helpProvider == null)
            {
                _helpProvider = new PDFHelpProvider();
                _helpProvider.HelpNamespaceXml = "anlagenbuchhaltung.xml";
            }
            _helpProvider.SetHelpString(control, id);
        }

        /// <summary>
        /// The trace source takes its name from the executing assembly, so its output can be
        /// switched per module.
        /// </summary>
        internal static TraceSource Trace = new TraceSource(Assembly.GetExecutingAssembly().GetName().Name);

        public const string HID_ANLAGENBUCHHALTUNG_VERKFCPFUNG = "HID_ANLAGENBUCHHALTUNG_VERKFCPFUNG";
        public const string HID_ANLAGENBUCHHALTUNG_BEDINGUNGEN = "HID_ANLAGENBUCHHALTUNG_BEDINGUNGEN";
        public const string HID_ANLAGENBUCHHALTUNG_WERTZUORDNUNGEN = "HID_ANLAGENBUCHHALTUNG_WERTZUORDNUNGEN";
        public const string HID_ANLAGENBUCHHALTUNG_ALLGEMEIN = "HID_ANLAGENBUCHHALTUNG_ALLGEMEIN";
        /// <summary>
        /// Split literals are joined at compile time, so each constant still equals its own name.
        /// </summary>
        public const string HID_ANLAGENBUCHHALTUNG_VERKNFCPFEN_MEHRERER_DATEIEN = "HID_ANLAGENBUCHHALTUNG_" +
            "VERKNFCPFEN_MEHRERER_DATEIEN";
        public const string HID_ANLAGENBUCHHALTUNG_ZUORDNUNG_DER_SPALTEN = "HID_ANLAGENBUCHHALTUNG_" +
            "ZUORDNUNG_DER_SPALTEN";
        public const string HID_ANLAGENBUCHHALTUNG_DATENFELDEINSTELLUNGEN = "HID_ANLAGENBUCHHALTUNG_" +
            "DATENFELDEINSTELLUNGEN";
        public const string HID_ANLAGENBUCHHALTUNG_KONFIGURIEREN_DER_DATENFCBERNAHME = "HID_ANLAGENBUCHHALTUNG_" +
            "KONFIGURIEREN_DER_DATENFCBERNAHME";
        public const string HID_ANLAGENBUCHHALTUNG_IMPORTKONFIGURATION_ERSTELLEN = "HID_ANLAGENBUCHHALTUNG_" +
            "IMPORTKONFIGURATION_ERSTELLEN";
        public const string HID_ANLAGENBUCHHALTUNG_EINLEITUNG = "HID_ANLAGENBUCHHALTUNG_EINLEITUNG";
        public const string HID_ANLAGENBUCHHALTUNG_INVENTUR = "HID_ANLAGENBUCHHALTUNG_INVENTUR";

        private static PDFHelpProvider _helpProvider;
    }
}
