/*
 * Enumerates and counts a Wirtschaftsjahr's Wirtschaftsgut objects and finds one by fibu account,
 * number and additional number, or by id. It also returns the next free number for an account.
 */
using System.Collections.Generic;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  public interface IWirtschaftsgutVerwaltung : IEnumerable<IWirtschaftsgut>, IAnlConnectionObject
  {
    IWirtschaftsgut FindWirtschaftsgut( ulong fibuKonto, ulong nummer, ulong zusatzNummer );
    IWirtschaftsgut FindWirtschaftsgutById( ulong wgId );
    ulong GetNextFreeWirtschaftsgutNummer( ulong fibuKonto );
    long Count();
  }
}
