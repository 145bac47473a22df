using System;

namespace Common.App.Anl.Inventur
{
    /// <summary>
    /// Carries client, fiscal year, inventory name, grouping and filter for Excel and report
    /// output. WjEnde is a plain stored value and is not computed from WjBeginn here, so whoever
    /// fills this object must keep the two consistent.
    /// </summary>
    public class ReportInformation
    {
        public UInt64 MandantNr { get; set; }
        /// <summary>
        /// Mandantenname aus Stammdaten
        /// </summary>
        /// <remarks>
        /// Notwendig für Excel und Berichte
        /// </remarks>
        public string MandantBezeichnung { get; set; }
        /// <summary>
        /// WJ-Beginn aus Stammdaten
        /// </summary>
        /// <remarks>
        /// Notwendig für Excel und Berichte
        /// </remarks>
        public DateTime WjBeginn { get; set; }
        /// <summary>
        /// WJ-Ende, abgeleitet von <see cref="WjBeginn"/>: Beginn + 1 Jahr - 1 Tag
        /// </summary>
        /// <remarks>
        /// Notwendig für Excel und Berichte
        /// </remarks>
        public DateTime WjEnde { get; set; }
        /// <summary>
        /// In Anlagensichtweise ausgewählte Inventurbezeichnung
        /// </summary>
        /// <remarks>
        /// Notwendig für Excel und Inventur-Bericht. Es handelt sich um kein Such-Kriterium, sondern
        /// lediglich um ein beschreibendes Attribut.
        /// </remarks>
        public string InventurName { get; set; }
        /// <summary>
        /// Aktuelle Einstellung zur Gruppierung nach FiBu-Konto.
        /// </summary>
        public int GroupKonto { get; set; }
        /// <summary>
        /// Aktuelle Einstellung zur Gruppierung nach Standort.
        /// </summary>
        public int GroupStandort { get; set; }
        /// <summary>
        /// Filtereinstellungen des Anwenders. Verwendet im Inventurbuch und im Inventurverzeichnis
        /// </summary>
        public Filter InventurFilter { get; set; }
    }
}
