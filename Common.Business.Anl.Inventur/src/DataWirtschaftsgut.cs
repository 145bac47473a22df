namespace Common.Business.Anl.Inventur
{
    using System;
    using System.Runtime.Serialization;

    using Dorrinex.BusinessModel.Anl.AnlConnect;

    /// <summary>
    /// Datenobjekt eines WG
    /// </summary>
    [DataContract]
    public class DataWirtschaftsgut
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataWirtschaftsgut"/> class.
        /// </summary>
        /// <param name="wirtschaftsgut">IWirtschaftsgut</param>
        /// <param name="dateInWj">DateTime</param>
        public DataWirtschaftsgut(IWirtschaftsgut wirtschaftsgut, DateTime dateInWj)
        {
            // A null asset gives an empty object. Import uses this and sets the fields from the
            // CSV row.
            if (wirtschaftsgut != null)
            {
                this.Inventarnummer = wirtschaftsgut.InventarNummer;
                this.Fibukonto = wirtschaftsgut.FibuKonto;
                this.Anlagennummer = wirtschaftsgut.Nummer;
                this.Zusatznummer = wirtschaftsgut.ZusatzNummer;
                this.Kurzbezeichnung = wirtschaftsgut.KurzBezeichnung;
                // The location is taken as of dateInWj. Create passes the start of the fiscal
                // year, and an asset with no location there gets 0 rather than null.
                this.Standortnummer = wirtschaftsgut.GetStandort(dateInWj).GetValueOrDefault();
                this.Menge = wirtschaftsgut.Menge;
            }
        }

        /// <summary>
        /// Gets or sets InventarNummer
        /// </summary>
        [DataMember]
        public string Inventarnummer { get; set; }

        /// <summary>
        /// Gets or sets Fibukonto
        /// </summary>
        [DataMember]
        public ulong Fibukonto { get; set; }

        /// <summary>
        /// Gets or sets Anlagennummer
        /// </summary>
        [DataMember]
        public ulong Anlagennummer { get; set; }

        /// <summary>
        /// Gets or sets ZusatzNummer
        /// </summary>
        [DataMember]
        public ulong Zusatznummer { get; set; }

        /// <summary>
        /// Gets or sets Kurzbezeichnung
        /// </summary>
        [DataMember]
        public string Kurzbezeichnung { get; set; }

        /// <summary>
        /// Gets or sets Standortnummer
        /// </summary>
        [DataMember]
        public ulong? Standortnummer { get; set; }

        /// <summary>
        /// Gets or sets Menge
        /// </summary>
        [DataMember]
        public int Menge { get; set; }

        /// <summary>
        /// Gets or sets Kommentar
        /// </summary>
        [DataMember]
        public string Kommentar { get; set; }

        /// <summary>
        /// Gets or sets Status
        /// </summary>
        [DataMember]
        public DataInventarTemplate.InventurStatus Status { get; set; }

        /// <summary>
        /// Gets or sets ErfassungsDatum
        /// </summary>
        [DataMember]
        public DateTime? ErfassungsDatum { get; set; }
    }
}
