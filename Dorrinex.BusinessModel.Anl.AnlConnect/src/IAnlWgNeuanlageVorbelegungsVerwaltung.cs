/*
 * Enumerates presets and edits them per account. CreateVorbelegung returns the new object, while
 * update and delete address an existing preset by its string Id and return int codes.
 */
using Dorrinex.BusinessModel.Anl.AnlConnect;
using RConnect.Definitions.Anl;
using System.Collections.Generic;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  public interface IAnlWgNeuanlageVorbelegungsVerwaltung : System.IDisposable, IEnumerable<IAnlWgNeuanlageVorbelegung>
  {
    IAnlWgNeuanlageVorbelegung CreateVorbelegung( uint kontoNummer, AfAArt afaArt, uint nutzungsdauer );
    int UpdateVorbelegung( string id, AfAArt afaArt, uint nutzungsdauer );
    int DeleteVorbelegung( string id );
    int GetFibuKontoNummerBezeichnung( uint kontoNummer, out string bezeichnung );
    int FibuKontoGui( bool anlageKonten, out uint kontoNummer, out string kontoBezeichnung );
    /// <summary>
    /// The Kontenrahmen-Vorlage calls save, load and delete the whole preset set; its file path
    /// comes back through an out parameter.
    /// </summary>
    int SaveVorbelegungenKontenrahmenVorlage();
    int LoadVorbelegungenKontenrahmenVorlage();
    int GetVorbelegungenKontenrahmenVorlageDateipfad( out string dateipfad );
    int DeleteVorbelegungenKontenrahmenVorlage();
  }
}
