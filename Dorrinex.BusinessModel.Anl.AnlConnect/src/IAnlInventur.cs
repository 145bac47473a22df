/*
 * One inventory as an IAnlObject that enumerates its IAnlInventurEintrag entries and keeps header
 * data (app UUID, Standort, description, employee, status, capture date) in Get/Set pairs. It
 * creates entries and IAnlInventurWgOhneEtikett records, finds entries by fibu account, number and
 * additional number or by key, and can delete itself.
 */
using System;
using System.Collections.Generic;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  public interface IAnlInventur : IEnumerable<IAnlInventurEintrag>, IAnlObject
  {
    ulong GetID();
    void SetUUIDFromApp( string uuid );
    string GetUUIDFromApp();
    void SetStandort( ulong standortNummer );
    ulong GetStandort();
    void SetBezeichnung( string bezeichnung );
    string GetBezeichnung();
    void SetMitarbeiter( string mitarbeiter );
    string GetMitarbeiter();
    void SetStatus( InventurStatusEnum status );
    InventurStatusEnum GetStatus();
    void SetDatumErfasst( DateTime datumErfasst );
    DateTime GetDatumErfasst();
    IAnlInventurEintrag CreateEintrag();
    IAnlInventurWgOhneEtikett CreateWgOhneEtikett();
    IList<IAnlInventurWgOhneEtikett> GetWgListOhneEtikett();
    IAnlInventurEintrag Find( ulong fibuKonto, ulong anlNummer, ulong zusatzNummer );
    IAnlInventurEintrag FindByKey( ulong key );
    void DeleteInventur();
  }
}
