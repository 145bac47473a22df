/*
 * Finds a Wirtschaftsjahr by date, or the current one, and returns the IAB manager for an
 * IABFilter and the preset manager for a given year. It also holds the inventory file-exchange
 * flag.
 */
namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  public interface IAnlProject : IAnlConnectionObject
  {
    IAnlWirtschaftsjahr FindWj( System.DateTime dateInWj );
    IAnlWirtschaftsjahr GetAktWj();
    ulong GetMandantenNummer();
    string GetMandatenBezeichnung();
    IIabVerwaltung GetIabVerwaltung(IABFilter filter);
    IAnlWgNeuanlageVorbelegungsVerwaltung GetWgNeuanlageVorbelegungsVerwaltung( IAnlWirtschaftsjahr wj );
    bool IsInventurDataExchangeByFile();
    void SetInventurDataExchangeByFile( bool exchangeByFile );
  }
}
