// Stand-in: the host's AfA preview of a fiscal year (the current and the five following years), from
// the same linear AfA as the asset values, over the host data.
using System;
using System.Collections.Generic;
using System.Linq;
using RConnect.Definitions.Anl;

namespace RConnect.Definitions.Anl
{
  public partial interface IAnlWirtschaftsjahr
  {
    /// <summary>
    /// Die AfA-Vorschau über dem Baum, den LoadAuswertung mit denselben Parametern liefert.
    /// </summary>
    IAnlAfAVorschau LoadAfAVorschau(AuswertungsParameter parameter);
  }

  public partial interface IAnlAfAVorschau
  {
    IAuswPosition WurzelPosition { get; }
  }
}

namespace RConnect.Objekte
{
  internal partial class AnlWirtschaftsjahr
  {
    public IAnlAfAVorschau LoadAfAVorschau(AuswertungsParameter parameter)
    {
      return new AfAVorschau(_mandant, parameter, LoadAuswertung(parameter).WurzelPosition);
    }
  }

  /// <summary>
  /// Werte der Positionen im Auswertungszeitraum und in den fünf Jahren danach; der Buchwert eines
  /// Jahres ist der an seinem Ende.
  /// </summary>
  internal class AfAVorschau : IAnlAfAVorschau
  {
    private const int Jahre = 6;

    private readonly Daten.Mandant _mandant;
    private readonly AuswertungsParameter _parameter;

    public AfAVorschau(Daten.Mandant mandant, AuswertungsParameter parameter, IAuswPosition wurzel)
    {
      _mandant = mandant;
      _parameter = parameter;
      WurzelPosition = wurzel;
    }

    public IAuswPosition WurzelPosition { get; }

    public IDictionary<DateTime, decimal> GetWerte(IAuswPosition position, AnlWert wert)
    {
      SortedDictionary<DateTime, decimal> werte = new SortedDictionary<DateTime, decimal>();
      for (int jahr = 0; jahr < Jahre; jahr++)
      {
        DateTime ende = _parameter.AuswEnde.AddYears(jahr);
        werte.Add(ende, Wert(position, wert, _parameter.AuswBeginn.AddYears(jahr), ende));
      }
      return werte;
    }

    public IEnumerable<decimal> GetMonatsWerte(IAuswPosition position, DateTime stichtag, AnlWert wert)
    {
      List<decimal> werte = new List<decimal>();
      for (DateTime monat = _parameter.AuswBeginn.AddYears(stichtag.Year - _parameter.AuswEnde.Year); monat <= stichtag; monat = monat.AddMonths(1))
      {
        werte.Add(Wert(position, wert, monat, monat.AddMonths(1).AddDays(-1)));
      }
      return werte;
    }

    private decimal Wert(IAuswPosition position, AnlWert wert, DateTime beginn, DateTime ende)
    {
      if (wert == AnlWert.BW)
      {
        wert = AnlWert.BW_Ende;
      }
      return ((AuswPosition)position).Wirtschaftsgueter.Sum(wg => _mandant.GetWert(wg, wert, beginn, ende));
    }
  }
}
