using AfAArtTyp = RConnect.Definitions.Anl.AfAArt;

namespace Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung.ModelView
{
    /// <summary>
    /// Eine AfA-Vorbelegung, wie die Liste sie zeigt; die Spalten des Grids binden die Namen der Properties.
    /// </summary>
    public class Vorbelegung
    {
        /// <summary>
        /// A new default starts with an empty Id; the host assigns one when it is created.
        /// </summary>
        public Vorbelegung(string id)
        {
            Id = id;
        }

        #region Properties
        public string Id { get; private set; }
        public uint KontoNummer { get; set; }
        public string KontoBezeichnung { get; set; } = "";
        public AfAArtTyp Art { get; set; }
        public string ArtCaption { get; set; } = "";
        /// <summary>
        /// Nutzungsdauer in Jahren.
        /// </summary>
        public uint Nutzungsdauer { get; set; }
        #endregion
    }
}
