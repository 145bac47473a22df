namespace Common.Business.Anl.Inventur
{
    using System;

    using Dorrinex.BusinessModel.Anl.AnlConnect;

    /// <summary>
    /// Stellt die Daten eines Eintrages einer Inventur dar
    /// </summary>
    public class DataInventurEntry
    {
        /// <summary>
        /// StatusEnum
        /// </summary>
        public enum StatusEnum
        {
           /// <summary>
           /// Nicht vorhanden - Wirtschaftsgut ist lt. Erfassung im Bestand vermerkt, wurde aber noch nicht gescannt - liegt vermutlich an falsch verteilten oder verschollenen Gegenständen.
           /// </summary>
            NichtVorhanden = 0,

           /// <summary>
           /// Gescannt - Wirtschaftsgut ist im Bestand und es wurde anhand des Etiketts ein Scan durchgeführt.
           /// </summary>
            Gescannt = 1
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsGeprueft
        /// </summary>
        public bool IsGeprueft { get; set; }

        /// <summary>
        /// Gets or sets InventurId
        /// </summary>
        public int InventurId { get; set; }

        /// <summary>
        /// Gets or sets Inventarnummer
        /// </summary>
        public string Inventarnummer { get; set; }

        /// <summary>
        /// Gets or sets Standortnummer
        /// </summary>
        public ulong? Standortnummer { get; set; }

        /// <summary>
        /// Gets or sets Menge
        /// </summary>
        public int Menge { get; set; }

        /// <summary>
        /// Gets or sets Status
        /// </summary>
        public StatusEnum Status { get; set; }

        /// <summary>
        /// Gets or sets Kommentar
        /// </summary>
        public string Kommentar { get; set; }

        /// <summary>
        /// Gets or sets DatumErfasst
        /// </summary>
        public DateTime DatumErfasst { get; set; }

        /// <summary>
        /// Gets or sets Fibukonto
        /// </summary>
        public ulong Fibukonto { get; set; }

        /// <summary>
        /// Gets or sets Anlagennummer
        /// </summary>
        public ulong Anlagennummer { get; set; }

        /// <summary>
        /// Gets or sets Zusatznummer
        /// </summary>
        public ulong Zusatznummer { get; set; }

        /// <summary>
        /// Datenbank Id
        /// </summary>
        public ulong ID { get; set; }

        /// <summary>
        /// Vergleicht IInventurEntry auf Aktualität
        /// </summary>
        /// <param name="entry">IAnlInventurEintrag</param>
        /// <returns>Result bool </returns>
        public bool HasEqualContent(IAnlInventurEintrag entry)
        {
            // The location is compared with GetValueOrDefault, so a missing location here counts
            // as equal to location 0 in the entry.
            var result = true;
            // Text fields are compared ordinally and case-sensitively, so a comment that differs
            // only in case counts as changed.
            if (string.Equals(this.Inventarnummer, entry.GetInventarnummer()) == false ||
                this.Standortnummer.GetValueOrDefault() != entry.GetStandortnummer() ||
                this.Menge != entry.GetMenge() ||
                string.Equals(this.Kommentar, entry.GetKommentar()) == false ||
                this.DatumErfasst != entry.GetDatumErfasst() ||
                this.Fibukonto != entry.GetFibukonto() ||
                this.Anlagennummer != entry.GetAnlagennummer() ||
                this.Zusatznummer != entry.GetZusatznummer())
            {
               result = false;
            }

            return result;
        }
    }
}
