using System;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
    /// <summary>
    /// <para>Idee: <seealso cref="IIabVerwaltung.GetEnumerator"/> hat ohne Parameter folgende Bedeutung:
    /// <list type="bullet">
    ///  <item><description>An aktuellem Wirtschaftsjahr, je IAB ein OPBV (eventuell zusätzlich ein OERV) erfüllt die Kriterien</description></item>
    /// </list>
    /// </para>
    /// <para>
    /// Mit <seealso cref="IIabVerwaltung.GetEnumerator"/> wird die Auswahl interpretiert als:
    /// <list type="bullet">
    /// <item><description>Je IAB alle PBVen anzeigen</description></item>
    /// </list>
    /// </para>
    /// <para>
    /// Mit <seealso cref="IIabVerwaltung.GetEnumerator"/> wird die Auswahl interpretiert als:
    /// <list type="bullet">
    /// <item><description>Zu definiertem Wirtschaftsjahr je IAB ein OPBV (eventuell zusätzlich ein OERV) erfüllt die Kriterien</description></item>
    /// </list>
    /// </para>
    /// </summary>
    public class IABFilter
    {
        /// <summary>
        /// <para>PBV/ERV: Erfüllenden Anschaffungen finden - Datum der Filterung</para>
        /// </summary>
        public DateTime? DateInWj { get; set; }
    }
}
