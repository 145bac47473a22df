// Stand-in: part of the host product's business-object API (RConnect), see stubs/RConnect.
using System;
using System.Collections.Generic;

namespace RConnect.Definitions.Anl
{
  public partial interface IBewegung
  {
    DateTime Datum { get; }
    BuchungTyp Typ { get; }
    decimal BetragAKHK { get; set; }
  }

  /// <summary>
  /// Die Bewegungen eines Wirtschaftsguts, die der Filter durchlässt.
  /// </summary>
  public partial interface IBewegungenVerwaltung : IEnumerable<IBewegung>
  {
    /// <summary>
    /// Eine neue Bewegung; sie gehört zum Wirtschaftsgut, sobald SaveBewegung sie speichert.
    /// </summary>
    int CreateBewegung(BuchungTyp typ, DateTime datum, ref IBewegung bewegung);
    int SaveBewegung(IBewegung bewegung);
  }

  public class BewegungenFilter
  {
    public BewegungenFilter()
    {
    }

    public BewegungenFilter(DateTime datumVon, DateTime datumBis)
    {
      DatumVon = datumVon;
      DatumBis = datumBis;
    }

    public DateTime DatumVon { get; set; } = DateTime.MinValue;
    public DateTime DatumBis { get; set; } = DateTime.MaxValue;
  }

  /// <summary>
  /// Buchungstypen; in den Hostdaten heißen sie Zugang, Abgang und AfA.
  /// </summary>
  public enum BuchungTyp
  {
    BuchungTypAnschHK,
    BuchungTypAbgang,
    BuchungTypAfA
  }
}
