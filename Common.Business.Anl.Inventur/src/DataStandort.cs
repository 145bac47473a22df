namespace Common.Business.Anl.Inventur
{
    using System.Runtime.Serialization;

    using Dorrinex.BusinessModel.Anl.AnlConnect;

    /// <summary>
    /// Datenobjekt für Standort
    /// </summary>
    [DataContract]
    public class DataStandort
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataStandort"/> class.
        /// </summary>
        /// <param name="standort">Standort</param>
        public DataStandort(IAnlStandort standort)
        {
            // With a null location, Nummer stays 0 and Bezeichnung stays null.
            if (standort != null)
            {
                this.Nummer = standort.Nummer;
                this.Bezeichnung = standort.Bezeichnung;
            }
        }

        /// <summary>
        /// Gets or sets nummer
        /// </summary>
        [DataMember]
        public ulong Nummer { get; set; }

        /// <summary>
        /// Gets or sets Bezeichnung
        /// </summary>
        [DataMember]
        public string Bezeichnung { get; set; }
    }
}
