/*
 * Turns one IWirtschaftsgut and one IAnlWirtschaftsjahr into a table row. The constructor copies
 * the asset's numbers and Bezeichnung, reads its BW_Beginn and BW_Ende values for that year, then
 * wraps each movement dated within the year as a BewegTableItem holding date, Typ and BetragAKHK.
 */
using System.Collections.Generic;
using RConnect.Definitions.Anl;

namespace AnlRConnectTestApp
{
  internal class WGTableItem
  {
    public WGTableItem(IWirtschaftsgut wg, IAnlWirtschaftsjahr wj)
    {
      FibuKonto = wg.FibuKonto;
      Anlagennummer = wg.Nummer;
      ZusatzNummer = wg.ZusatzNummer;
      Bezeichnung = wg.GetBezeichnung();
      BW_Beginn = wg.GetWert(AnlWert.BW_Beginn, wj);
      BW_Ende = wg.GetWert(AnlWert.BW_Ende, wj);
      // Created before the loop so that Bewegungen is an empty list, not null, when the year has
      // no movements.
      Bewegungen = new List<BewegTableItem>();
      // The DatumVon and DatumBis bounds limit GetBewegungenVerwaltung to movements between the
      // year's Beginn and Ende.
      BewegungenFilter filter = new BewegungenFilter();
      filter.DatumVon = wj.Beginn;
      filter.DatumBis = wj.Ende;
      foreach (IBewegung bewegung in wg.GetBewegungenVerwaltung(filter))
      {
        var bewegungItem = new BewegTableItem(bewegung);
        Bewegungen.Add(bewegungItem);
      }
    }

    public ulong FibuKonto { get; set; }
    public ulong Anlagennummer { get; set; }
    public ulong ZusatzNummer { get; set; }
    public string Bezeichnung { get; set; }
    public decimal BW_Beginn { get; set; }
    public decimal BW_Ende { get; set; }
    public List<BewegTableItem> Bewegungen { get; set; }
  }

  internal class BewegTableItem
  {
    public BewegTableItem(IBewegung bewegung)
    {
      Datum = bewegung.Datum;
      BuchSchl = bewegung.Typ;
      Betrag = bewegung.BetragAKHK;
    }

    public System.DateTime Datum { get; set; }
    public BuchungTyp BuchSchl { get; set; }
    public decimal Betrag { get; set; }
  }
}
