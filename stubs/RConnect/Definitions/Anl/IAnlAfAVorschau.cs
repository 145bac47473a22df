// Stand-in: part of the host product's business-object API (RConnect), see stubs/RConnect.
using System;
using System.Collections.Generic;

namespace RConnect.Definitions.Anl
{
  /// <summary>
  /// AfA-Vorschau: Werte einer Position je Jahr, ab dem laufenden Jahr.
  /// </summary>
  public partial interface IAnlAfAVorschau
  {
    /// <summary>
    /// Wert je Jahr, nach dem Stichtag des Jahres in Zeitfolge.
    /// </summary>
    IDictionary<DateTime, decimal> GetWerte(IAuswPosition position, AnlWert wert);
    /// <summary>
    /// Die Monatswerte des Jahres mit dem Stichtag.
    /// </summary>
    IEnumerable<decimal> GetMonatsWerte(IAuswPosition position, DateTime stichtag, AnlWert wert);
  }
}
