// Stand-in: the host's business objects behind the RConnect interfaces (an asset, its master data,
// Sonder-AfA and movements), over the host data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RConnect.Definitions;
using RConnect.Definitions.Anl;

namespace RConnect.Objekte
{
  internal partial class WirtschaftsgutObjekt : IWirtschaftsgut, IWgStammDaten
  {
    private readonly Daten.Mandant _mandant;
    private readonly Daten.Wirtschaftsgut _wg;

    public WirtschaftsgutObjekt(Daten.Mandant mandant, Daten.Wirtschaftsgut wg)
    {
      _mandant = mandant;
      _wg = wg;
    }

    public ulong FibuKonto { get { return _wg.FibuKonto; } }
    public ulong Nummer { get { return _wg.Nummer; } }
    public ulong ZusatzNummer { get { return _wg.ZusatzNummer; } }
    public IWgStammDaten StammDaten { get { return this; } }

    public ISonderAfA SonderAfA
    {
      get { return _wg.SonderAfA == null ? null : new SonderAfAObjekt(_wg.SonderAfA); }
    }

    public string GetBezeichnung()
    {
      return _wg.Bezeichnung;
    }

    public DateTime GetAnschaffungsDatum()
    {
      return _wg.AnschaffungsDatum;
    }

    public decimal GetWert(AnlWert wert, IAnlWirtschaftsjahr wj)
    {
      return _mandant.GetWert(_wg, wert, wj.Beginn, wj.Ende);
    }

    public IKostVerteilungList GetKostVerteilungen(KostKreis kreis, DateTime von, DateTime bis)
    {
      KostVerteilungList liste = new KostVerteilungList();
      liste.AddRange(_wg.KostVerteilungen.Where(k => k.Kreis == kreis.ToString() && k.Von <= bis && k.Bis >= von));
      return liste;
    }

    public IBewegungenVerwaltung GetBewegungenVerwaltung(BewegungenFilter filter)
    {
      return new BewegungenVerwaltung(_mandant, _wg, filter);
    }

    #region Ändern

    public int BeginUpdate()
    {
      return 0;
    }

    public int CommitUpdate()
    {
      _mandant.Hostdaten.Speichern();
      return 0;
    }

    public void SetAnschaffungsDatum(DateTime datum)
    {
      _wg.AnschaffungsDatum = datum;
    }

    public void SetBezeichnung(string bezeichnung)
    {
      _wg.Bezeichnung = bezeichnung;
    }

    public void SetKurzBezeichnung(string kurzBezeichnung)
    {
      _wg.KurzBezeichnung = kurzBezeichnung;
    }

    public void SetNutzdauer(uint jahre)
    {
      _wg.Nutzungsdauer = jahre;
    }

    public void SetAfAAusweis(AfAAusweis ausweis)
    {
      _wg.AfAAusweis = ausweis.ToString();
    }

    public void SetSonderAfAArt(SonderAfAArt art)
    {
      _wg.SonderAfAArt = art.ToString();
      if (art == SonderAfAArt.SonderAfAArtKeine)
      {
        _wg.SonderAfA = null;
      }
      else if (_wg.SonderAfA == null)
      {
        _wg.SonderAfA = new Daten.SonderAfA();
      }
    }

    public int TrageEinstellungenInFolgejahreVor(DateTime ab)
    {
      return 0;
    }

    public int BerechneNeu(DateTime? von, DateTime? bis)
    {
      return 0;
    }

    #endregion

    #region StammDaten

    public bool GetStammKostenStelle(KostKreis kreis, out ulong nummer, out string bezeichnung)
    {
      nummer = kreis == KostKreis.Kostenstelle ? _wg.Kostenstelle : _wg.Kostentraeger;
      ulong gesucht = nummer;
      bezeichnung = _mandant.KostStellen.FirstOrDefault(k => k.Kreis == kreis.ToString() && k.Nummer == gesucht)?.Bezeichnung ?? "";
      return nummer != 0;
    }

    public bool GetStandort(DateTime datum, out ulong nummer, out string bezeichnung)
    {
      nummer = _wg.GetStandort(datum) ?? 0;
      ulong gesucht = nummer;
      bezeichnung = _mandant.FindWj(datum)?.Standorte.FirstOrDefault(s => s.Nummer == gesucht)?.Bezeichnung ?? "";
      return nummer != 0;
    }

    public string GetFreiesFeldWert(string kategorie, string feld)
    {
      return _wg.FreieFelder.FirstOrDefault(f => f.Kategorie == kategorie && f.Feld == feld)?.Wert ?? "";
    }

    public ulong GetLieferant(DateTime datum)
    {
      return _wg.Lieferant;
    }

    #endregion
  }

  internal class KostVerteilungList : List<Daten.KostVerteilung>, IKostVerteilungList
  {
  }

  internal class SonderAfAObjekt : ISonderAfA
  {
    private readonly Daten.SonderAfA _sonderAfA;

    public SonderAfAObjekt(Daten.SonderAfA sonderAfA)
    {
      _sonderAfA = sonderAfA;
    }

    public void SetName(string name) { _sonderAfA.Name = name; }
    public void SetBeschreibung(string beschreibung) { _sonderAfA.Beschreibung = beschreibung; }
    public void SetBGZ(int jahre) { _sonderAfA.BGZ = jahre; }
    public void SetSonderAfASatz(double satz) { _sonderAfA.Satz = satz; }

    public void SetJahr(decimal betrag, DateTime datum)
    {
      _sonderAfA.Jahre.RemoveAll(j => j.Datum == datum.Date);
      _sonderAfA.Jahre.Add(new Daten.SonderAfAJahr { Datum = datum.Date, Betrag = betrag });
    }
  }

  #region Bewegungen

  internal partial class BewegungObjekt : IBewegung
  {
    /// <summary>
    /// Namen der Buchungstypen in den Hostdaten.
    /// </summary>
    internal static readonly Dictionary<BuchungTyp, string> TypNamen = new Dictionary<BuchungTyp, string>
    {
      { BuchungTyp.BuchungTypAnschHK, "Zugang" },
      { BuchungTyp.BuchungTypAbgang, "Abgang" },
      { BuchungTyp.BuchungTypAfA, "AfA" }
    };

    public BewegungObjekt(Daten.Bewegung bewegung)
    {
      Bewegung = bewegung;
    }

    internal Daten.Bewegung Bewegung { get; }

    public DateTime Datum { get { return Bewegung.Datum; } }
    public BuchungTyp Typ { get { return TypNamen.First(t => t.Value == Bewegung.Typ).Key; } }

    public decimal BetragAKHK
    {
      get { return Bewegung.Betrag; }
      set { Bewegung.Betrag = value; }
    }
  }

  internal partial class BewegungenVerwaltung : IBewegungenVerwaltung
  {
    private readonly Daten.Mandant _mandant;
    private readonly Daten.Wirtschaftsgut _wg;
    private readonly BewegungenFilter _filter;

    public BewegungenVerwaltung(Daten.Mandant mandant, Daten.Wirtschaftsgut wg, BewegungenFilter filter)
    {
      _mandant = mandant;
      _wg = wg;
      _filter = filter;
    }

    public int CreateBewegung(BuchungTyp typ, DateTime datum, ref IBewegung bewegung)
    {
      ulong lfdNr = _mandant.Wirtschaftsgueter.SelectMany(w => w.Bewegungen).Select(b => b.LfdNr).DefaultIfEmpty().Max() + 1;
      bewegung = new BewegungObjekt(new Daten.Bewegung { LfdNr = lfdNr, Datum = datum, Typ = BewegungObjekt.TypNamen[typ] });
      return 0;
    }

    public int SaveBewegung(IBewegung bewegung)
    {
      Daten.Bewegung daten = ((BewegungObjekt)bewegung).Bewegung;
      if (!_wg.Bewegungen.Contains(daten))
      {
        _wg.Bewegungen.Add(daten);
      }
      _mandant.Hostdaten.Speichern();
      return 0;
    }

    public IEnumerator<IBewegung> GetEnumerator()
    {
      return _wg.Bewegungen.Where(b => b.Datum >= _filter.DatumVon && b.Datum <= _filter.DatumBis)
        .OrderBy(b => b.Datum).Select(b => (IBewegung)new BewegungObjekt(b)).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }

  #endregion
}
