// Stand-in: part of the host product's business-object API (RConnect), see stubs/RConnect.
using System;
using System.Collections.Generic;

namespace RConnect.Definitions.Anl
{
  /// <summary>
  /// Was LoadAuswertung auswertet: Zeitraum (vorbelegt mit dem Wirtschaftsjahr), Gliederung und Filter.
  /// </summary>
  public partial class AuswertungsParameter
  {
    public AuswertungsParameter(IAnlWirtschaftsjahr wj, Auswertungskreis auswertungskreis)
    {
      Wirtschaftsjahr = wj;
      Auswertungskreis = auswertungskreis;
      AuswBeginn = wj.Beginn;
      AuswEnde = wj.Ende;
    }

    public IAnlWirtschaftsjahr Wirtschaftsjahr { get; }
    /// <summary>
    /// Die Hostdaten führen einen Satz Werte; der Auswertungskreis wählt nichts aus.
    /// </summary>
    public Auswertungskreis Auswertungskreis { get; }
    public DateTime AuswBeginn { get; set; }
    public DateTime AuswEnde { get; set; }
    public int AfAVariante { get; set; }
    /// <summary>
    /// Ebenen unter der Wurzel, die der Baum zeigt; sie stehen immer in der Folge Konto
    /// (WirtschaftsgutPosition) über Wirtschaftsgut.
    /// </summary>
    public List<PositionsArt> GliederungsEbenen { get; } = new List<PositionsArt>();
    /// <summary>
    /// Ebene, deren Nummer die PositionenFilter prüfen: Wirtschaftsgut die Anlagennummer,
    /// WirtschaftsgutPosition das Konto. Ohne Filter zählt jedes Wirtschaftsgut.
    /// </summary>
    public PositionsArt FilterNach { get; set; }
    public List<PositionFilterItem> PositionenFilter { get; } = new List<PositionFilterItem>();
  }

  public class Auswertungskreis
  {
    public int AuswertungskreisID { get; set; }
    public string Bezeichnung { get; set; }
  }

  /// <summary>
  /// Eine Nummer (Nummer, Von und Bis gleich) oder ein Bereich Von–Bis (Nummer 0).
  /// </summary>
  public class PositionFilterItem
  {
    public PositionFilterItem(ulong nummer)
    {
      Nummer = Von = Bis = nummer;
    }

    public PositionFilterItem(ulong von, ulong bis)
    {
      Von = von;
      Bis = bis;
    }

    public ulong Nummer { get; }
    public ulong Von { get; }
    public ulong Bis { get; }
  }

  public enum PositionsArt
  {
    Wirtschaftsgut,
    WirtschaftsgutPosition,
    Summe
  }

  public enum AnlWert
  {
    AKHK_Beginn,
    AKHK_Zugang,
    AKHK_Abgang,
    AKHK_Umbuchung,
    AKHK_Ende,
    AfA_Beginn,
    AfA_Zugang,
    AfA_Abgang,
    AfA_Umbuchung,
    AfA_Zuschr,
    AfA_Ende,
    AfAJahr,
    BW,
    BW_Beginn,
    BW_Zugang,
    BW_Abgang,
    BW_Umbuchung,
    BW_Abschreibung,
    BW_Ende,
    Zuschreibung_gesamt,
    SonderAfA,
    SonderAfA_7g,
    IAB,
    EBilanz_PlanmAfA,
    EBilanz_AusserplanmAfA,
    EBilanz_AfANichtZuordenbar,
    Fremdkapitalzinsen
  }

  public interface IAuswertung
  {
    IAuswPosition WurzelPosition { get; }
  }

  public partial interface IAuswPosition
  {
    PositionsArt PosArt { get; }
    ulong Nummer { get; }
    string Bezeichnung { get; }
    IList<IAuswPosition> Unterpositionen { get; }
    /// <summary>
    /// Wert im Auswertungszeitraum; bei Gruppen die Summe ihrer Wirtschaftsgüter.
    /// </summary>
    decimal GetWert(AnlWert wert);
  }

  public partial interface IAuswPositionWirtschaftsgut : IAuswPosition
  {
    ulong ZusatzNummer { get; }
    string InventarNummer { get; }
    DateTime AnschaffungsDatum { get; }
    AfAArt AbschreibungsArt { get; }
  }
}
