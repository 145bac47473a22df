// Stand-in: the host's investment deductions (IAB) of an asset project and their vouchers, over the
// host data.
using System;
using System.Collections.Generic;
using System.Linq;
using RConnect.Definitions.Anl;

namespace RConnect.Definitions
{
  public partial interface IAnlProject
  {
    /// <summary>
    /// Die Investitionsabzugsbeträge des Projekts.
    /// </summary>
    IList<IInvestitionsabzugsbetrag> GetInvestitionsabzugsbetraege();
  }
}

namespace RConnect.Objekte
{
  internal partial class AnlProject
  {
    public IList<IInvestitionsabzugsbetrag> GetInvestitionsabzugsbetraege()
    {
      return _mandant.Investitionsabzugsbetraege.Select(i => (IInvestitionsabzugsbetrag)new IabObjekt(i)).ToList();
    }
  }

  /// <summary>
  /// Ein IAB; Jahre ohne Eintrag geben 0, Daten ohne Wert DateTime.MinValue.
  /// </summary>
  internal class IabObjekt : IInvestitionsabzugsbetrag
  {
    private readonly Daten.Investitionsabzugsbetrag _iab;

    public IabObjekt(Daten.Investitionsabzugsbetrag iab)
    {
      _iab = iab;
    }

    private static Daten.IabJahr Jahr(List<Daten.IabJahr> jahre, uint index)
    {
      return index < jahre.Count ? jahre[(int)index] : new Daten.IabJahr();
    }

    public string GetEindeutigeID() { return _iab.Id.ToString(); }
    public string GetBezeichnung() { return _iab.Bezeichnung; }
    public DateTime GetBildungsdatum() { return _iab.Bildungsdatum ?? DateTime.MinValue; }
    public uint GetVollstaendigeAufloesungWJ() { return _iab.VollstaendigeAufloesungWJ; }
    public uint GetBildungAnzahlWirtschaftsjahre() { return (uint)_iab.Bildung.Count; }
    public decimal GetVoraussichtlicheAKHK(uint index) { return Jahr(_iab.Bildung, index).AKHK; }
    public decimal GetBildungBetrag(uint index) { return Jahr(_iab.Bildung, index).Betrag; }
    public uint GetAnschaffungAnzahlWirtschaftsjahre() { return (uint)_iab.Anschaffung.Count; }
    public uint GetRueckgaengigmachungAnzahlWirtschaftsjahre() { return (uint)_iab.Rueckgaengigmachung.Count; }
    public DateTime GetRueckgaengigmachungDatum(uint index) { return Jahr(_iab.Rueckgaengigmachung, index).Datum ?? DateTime.MinValue; }
    public decimal GetRueckgaengigmachungAKHK(uint index) { return Jahr(_iab.Rueckgaengigmachung, index).AKHK; }
    public decimal GetRueckgaengigmachungBetrag(uint index) { return Jahr(_iab.Rueckgaengigmachung, index).Betrag; }
    public DateTime GetAltbestandAngelegtInWJVon() { return _iab.AltbestandAngelegtInWJVon ?? DateTime.MinValue; }
    public string GetErfasser() { return _iab.Erfasser; }
    public DateTime GetErfassungDatum() { return _iab.ErfassungDatum ?? DateTime.MinValue; }
    public string GetLetzterAenderer() { return _iab.LetzterAenderer; }
    public DateTime GetLetzteAenderungDatum() { return _iab.LetzteAenderungDatum ?? DateTime.MinValue; }
    public uint GetAnzahlIABBelege() { return (uint)_iab.Belege.Count; }

    public int GetIABBeleg(uint index, ref IInvestitionsabzugsbetragBeleg beleg)
    {
      if (index >= _iab.Belege.Count)
      {
        return 1;
      }
      beleg = new IabBelegObjekt(_iab, _iab.Belege[(int)index]);
      return 0;
    }
  }

  internal class IabBelegObjekt : IInvestitionsabzugsbetragBeleg
  {
    private readonly Daten.Investitionsabzugsbetrag _iab;
    private readonly Daten.IabBeleg _beleg;

    public IabBelegObjekt(Daten.Investitionsabzugsbetrag iab, Daten.IabBeleg beleg)
    {
      _iab = iab;
      _beleg = beleg;
    }

    public ulong GetID() { return _beleg.Id; }
    public DateTime GetDatum() { return _beleg.Datum ?? DateTime.MinValue; }
    public IABBelegBuchungsschluessel GetBuchungsschluessel() { return _beleg.Buchungsschluessel; }
    public decimal GetBetrag() { return _beleg.Betrag; }
    public string GetBuchungstext() { return _beleg.Buchungstext; }
    public ulong GetFibuKonto() { return _beleg.FibuKonto; }
    public ulong GetFibuGegenkonto() { return _beleg.FibuGegenkonto; }
    public BewegungStatus GetBelegStatus() { return _beleg.Status; }
    public bool GetAenderungHauptbeleg() { return _beleg.AenderungHauptbeleg; }
    public ulong GetAenderungHauptbelegID() { return _beleg.AenderungHauptbelegId; }
    public BewegungHerkunft GetBelegHerkunft() { return _beleg.Herkunft; }
    public DateTime GetBuchDatum() { return _beleg.BuchDatum ?? DateTime.MinValue; }
    public DateTime GetFibuVerbuchtDatum() { return _beleg.FibuVerbuchtDatum ?? DateTime.MinValue; }
    public string GetErfasser() { return _beleg.Erfasser; }
    public DateTime GetErfassungsdatum() { return _beleg.Erfassungsdatum ?? DateTime.MinValue; }
    public string GetLetzterAenderer() { return _beleg.LetzterAenderer; }
    public DateTime GetLetzteAenderungDatum() { return _beleg.LetzteAenderungDatum ?? DateTime.MinValue; }
    public ulong GetIABID() { return _iab.Id; }
  }
}
