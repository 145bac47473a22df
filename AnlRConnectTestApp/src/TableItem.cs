/*
 * Turns an IAuswPosition tree into table rows. The root constructor reads the position's values,
 * then walks its Unterpositionen depth first and adds every descendant to its own SubItems as one
 * flat list. Each row's Nummer gets one leading dash per nesting level, so the hierarchy stays
 * visible in that flat list. Rows for positions other than Wirtschaftsgut are marked bold, and
 * GetSubItem indexes the flat list by row.
 */
using System.Collections.Generic;
using RConnect.Definitions.Anl;

namespace AnlRConnectTestApp
{
  /// <summary>
  /// Vertritt ein einzelnes Element im verwendeten Standardtestdatensatz.
  /// </summary>
  internal class TableItem: BaseTableItem
  {
    /// <summary>
    /// Root row: Init uses whatever _level holds, and FillSubItems starts at that same level, so
    /// direct children get the root's dash count and grandchildren one more.
    /// </summary>
    public TableItem(IAuswPosition position)
    {
      Init(position);
      FillSubItems(position, _level);
    }

    /// <summary>
    /// Child row: _level is set before Init so the dash prefix matches the depth; this constructor
    /// does not expand Unterpositionen itself.
    /// </summary>
    public TableItem(IAuswPosition position, int level)
    {
      _level = level;
      // Only Wirtschaftsgut positions are plain; every other position kind is shown bold.
      if (position.PosArt == PositionsArt.Wirtschaftsgut)
      {
        Bold = false;
      }
      else
      {
        Bold = true;
      }

      Init(position);
    }

    private void Init(IAuswPosition position)
    {
      Nummer = "";
      // One dash per level, e.g. level 2 with Nummer 12 and ZusatzNummer 3 gives "--12/3".
      for (int nLevel = 0; nLevel < _level; nLevel++)
      {
        Nummer += "-"; 
      }
      Nummer += position.Nummer;
      IAuswPositionWirtschaftsgut wg = position as IAuswPositionWirtschaftsgut;

      // ZusatzNummer is appended only when positive, so 0 leaves the plain number.
      if (wg != null && wg.ZusatzNummer > 0)
      {
        Nummer += "/";
        Nummer += wg.ZusatzNummer;
      }

      Bezeichnung = position.Bezeichnung;
      // For other positions Anschaffungsdatum and AfAArt stay null.
      if (wg != null)
      {
        Anschaffungsdatum = wg.AnschaffungsDatum
          .ToString("dd.MM.yyyy");
        AfAArt = wg.AbschreibungsArt.ToString();
      }

      // All amounts are read once here; the row keeps these values and does not query the position
      // again.
      BW_Beginn = position.GetWert(AnlWert.BW_Beginn);
      BW_Zugang = position.GetWert(AnlWert.BW_Zugang);
      BW_Abgang = position.GetWert(AnlWert.BW_Abgang);
      BW_Umbuchung = position.GetWert(AnlWert.BW_Umbuchung);
      BW_Abschreibung = position.GetWert(AnlWert.BW_Abschreibung);
      BW_Ende = position.GetWert(AnlWert.BW_Ende);
      AfA_Beginn = position.GetWert(AnlWert.AfA_Beginn);
      AfA_Zugang = position.GetWert(AnlWert.AfA_Zugang);
      AfA_Abgang = position.GetWert(AnlWert.AfA_Abgang);
      AfA_Umbuchung = position.GetWert(AnlWert.AfA_Umbuchung);
      AfA_Zuschreibung = position.GetWert(AnlWert.AfA_Zuschr);
      AfA_Ende = position.GetWert(AnlWert.AfA_Ende);
      AKHK_Beginn = position.GetWert(AnlWert.AKHK_Beginn);
      AKHK_Zugang = position.GetWert(AnlWert.AKHK_Zugang);
      AKHK_Abgang = position.GetWert(AnlWert.AKHK_Abgang);
      AKHK_Umbuchung = position.GetWert(AnlWert.AKHK_Umbuchung);
      AKHK_Ende = position.GetWert(AnlWert.AKHK_Ende);
      Zuschreibung_Gesamt = position.GetWert(AnlWert.Zuschreibung_gesamt);
      SonderAfA_Paragraph7g = position.GetWert(AnlWert.SonderAfA_7g); 
      SonderAfA = position.GetWert(AnlWert.SonderAfA);
      IAB = position.GetWert(AnlWert.IAB);
      EBilanz_PlanmAfA = position.GetWert(AnlWert.EBilanz_PlanmAfA);
      EBilanz_AusserplanmAfA = position.GetWert(AnlWert.EBilanz_AusserplanmAfA); 
      EBilanz_AfANichtZuordenbar = position.GetWert(AnlWert.EBilanz_AfANichtZuordenbar);
      Fremdkaptial_Zinsen = position.GetWert(AnlWert.Fremdkapitalzinsen); 
    }

    /// <summary>
    /// Every recursive call adds to this same SubItems list, so all descendants land here in
    /// depth-first pre-order, each with its own depth's level.
    /// </summary>
    protected void FillSubItems(IAuswPosition position, int level)
    {
      foreach (IAuswPosition subPosition in position.Unterpositionen)
      {
        SubItems.Add(new TableItem(subPosition, level));
        FillSubItems(subPosition, level + 1);
      }
    }

    /// <summary>
    /// nRow indexes the flattened list; a value outside 0..Count-1 makes the List indexer throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public override BaseTableItem GetSubItem(int nRow)
    {
      return SubItems[nRow]; 
    }

    public List<TableItem> SubItems { get { return _subItems; } }

    public string Nummer { get; set; }
    public string Bezeichnung { get; set; }
    public string Anschaffungsdatum { get; set; }
    public string AfAArt { get; set; }
    public decimal BW_Beginn { get; set; }
    public decimal BW_Zugang { get; set; }
    public decimal BW_Abgang { get; set; }
    public decimal BW_Umbuchung { get; set; }
    public decimal BW_Abschreibung { get; set; }
    public decimal BW_Ende { get; set; }
    public decimal AfA_Beginn { get; set; }
    public decimal AfA_Zugang { get; set; }
    public decimal AfA_Abgang { get; set; }
    public decimal AfA_Umbuchung { get; set; }
    public decimal AfA_Zuschreibung { get; set; }
    public decimal AfA_Ende { get; set; }
    public decimal AKHK_Beginn { get; set; }
    public decimal AKHK_Zugang { get; set; }
    public decimal AKHK_Abgang { get; set; }
    public decimal AKHK_Umbuchung { get; set; }
    public decimal AKHK_Ende { get; set; }
    public decimal Zuschreibung_Gesamt { get; set; }
    public decimal SonderAfA { get; set; }
    public decimal SonderAfA_Paragraph7g { get; set; }
    public decimal IAB { get; set; }
    public decimal EBilanz_PlanmAfA { get; set; }
    public decimal EBilanz_AusserplanmAfA { get; set; }
    public decimal EBilanz_AfANichtZuordenbar { get; set; }
    public decimal Fremdkaptial_Zinsen { get; set; }

    /// <summary>
    /// Filled only for the root row; child rows keep it empty.
    /// </summary>
    List<TableItem> _subItems = new List<TableItem>();
  }
}
