/*
 * One inventory entry as an IAnlObject, with Get/Set pairs for key, check flag, inventory number,
 * Standort, quantity, status, comment and date. It also holds the fibu account, Anlagennummer and
 * Zusatznummer, which match the three arguments of IAnlInventur.Find.
 */
namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  public interface IAnlInventurEintrag : IAnlObject
  {
    ulong GetEintragKey();
    void SetEintragKey( ulong key );
    ulong GetZugeordnetesWgId();
    /// <summary>
    /// The assignment is set with a whole IWirtschaftsgut but is read back only as its id, through
    /// GetZugeordnetesWgId.
    /// </summary>
    void SetZugeordnetesWg( IWirtschaftsgut wg );
    bool IsGeprueft();
    void SetGeprueft( bool geprueft );
    string GetInventarnummer();
    void SetInventarnummer( string inventarNummer );
    ulong GetStandortnummer();
    void SetStandortnummer( ulong nummer );
    int GetMenge();
    void SetMenge( int menge );
    InventurEintragStatusEnum GetStatus();
    void SetStatus( InventurEintragStatusEnum status );
    string GetKommentar();
    void SetKommentar( string kommentar );
    System.DateTime GetDatumErfasst();
    void SetDatumErfasst( System.DateTime erfasst );
    ulong GetFibukonto();
    void SetFibukonto( ulong konto );
    ulong GetAnlagennummer();
    void SetAnlagennummer( ulong nummer );
    ulong GetZusatznummer();
    void SetZusatznummer( ulong nummer );
  }
}
