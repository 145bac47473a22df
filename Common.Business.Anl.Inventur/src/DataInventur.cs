namespace Common.Business.Anl.Inventur
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Stellt die Daten des Inventurobjekts dar
    /// </summary>
    public class DataInventur
    {
        /// <summary>
        /// Gets or sets GUID
        /// </summary>
        public string GUID { get; set; }

        /// <summary>
        /// Gets or sets ID
        /// </summary>
        public ulong Id { get; set; }

        /// <summary>
        /// Gets or sets StandortNummer
        /// </summary>
        public ulong? StandortNummer { get; set; }

        /// <summary>
        /// Gets or sets Status
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// Gets or sets Mandant
        /// </summary>
        public ulong Mandant { get; set; }

        /// <summary>
        /// Gets or sets WjBeginn
        /// </summary>
        public DateTime WjBeginn { get; set; }

        /// <summary>
        /// Gets or sets WjEnde
        /// </summary>
        public DateTime WjEnde { get; set; }

        /// <summary>
        /// Gets or sets Mitarbeiter
        /// </summary>
        public string Mitarbeiter { get; set; }

        /// <summary>
        /// Gets or sets ErstelltDatum
        /// </summary>
        public DateTime ErstelltDatum { get; set; }

        /// <summary>
        /// Gets or sets InventurEntryList
        /// </summary>
        public List<DataInventurEntry> InventurEntryList { get; set; }

        /// <summary>
        /// Gets or sets WgOhneEtikett
        /// </summary>
        public List<DataWirtschaftsgut> WgOhneEtikett { get; set; }

        /// <summary>
        /// Gets or sets NichtErfasstList
        /// </summary>
        public List<DataInventurEntry> NichtErfasstList { get; set; }

        /// <summary>
        /// Gets or sets FilePath
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets BereitsVorhanden
        /// </summary>
        public bool BereitsVorhanden { get; set; }

        /// <summary>
        /// Gets or sets StandortBezeichnung
        /// </summary>
        public string StandortBezeichnung { get; set; }

        /// <summary>
        /// Gets or sets Import
        /// </summary>
        public bool Import { get; set; }
    }
}
