/*
 * A movement with a read-only number, date, key and amounts. Save and ForceDelete return int
 * codes, and InBeginnWertenBeruecksichtigen is the only settable property.
 */
using System;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  public interface IBewegung : IAnlConnectionObject
  {
    int Save();
    int ForceDelete( int mode );
    ulong LfdNr { get; }
    DateTime Datum { get; }
    BuSchl BuchungsSchl { get; }
    decimal Betrag { get; }
    decimal AfAKorrektur { get; }
    bool InBeginnWertenBeruecksichtigen { get; set; }
  }
}
