using AfAArtTyp = RConnect.Definitions.Anl.AfAArt;

namespace Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung.ModelView
{
    /// <summary>
    /// Eine Abschreibungsart zur Auswahl, mit ihrer Bezeichnung.
    /// </summary>
    public class AfAArt
    {
        public AfAArt(AfAArtTyp art, string caption, bool bitteZeitMonatAngeben = false, uint vorgeschlNutzungsdauerfuerNeuanlage = 0)
        {
            Art = art;
            Caption = caption;
            BitteZeitMonatAngeben = bitteZeitMonatAngeben;
            VorgeschlNutzungsdauerFuerNeuanlage = vorgeschlNutzungsdauerfuerNeuanlage;
        }

        #region Properties
        public AfAArtTyp Art { get; private set; }
        public string Caption { get; private set; }
        /// <summary>
        /// Ob zu dieser Art die Zeit (der Monat) anzugeben ist.
        /// </summary>
        public bool BitteZeitMonatAngeben { get; private set; }
        /// <summary>
        /// Vorgeschlagene Nutzungsdauer in Jahren; 0 heißt kein Vorschlag.
        /// </summary>
        public uint VorgeschlNutzungsdauerFuerNeuanlage { get; private set; }
        #endregion

        /// <summary>
        /// The selection list shows the caption.
        /// </summary>
        public override string ToString()
        {
            return Caption;
        }
    }
}
