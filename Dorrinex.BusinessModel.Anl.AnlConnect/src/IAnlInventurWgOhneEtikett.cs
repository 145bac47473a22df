/*
 * A record created through IAnlInventur.CreateWgOhneEtikett that holds a description, a Standort
 * number and the key of an inventory entry.
 */
namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
    public interface IAnlInventurWgOhneEtikett : IAnlObject
    {
        void SetBezeichnung( string bezeichnung );
        string GetBezeichnung();
        void SetStandort( ulong standort );
        ulong GetStandort();
        ulong GetInventurEintragKey();
        void SetInventurEintragKey( ulong key );
    }
}
