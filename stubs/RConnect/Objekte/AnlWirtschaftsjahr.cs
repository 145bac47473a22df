// Stand-in: the host's business objects behind the RConnect interfaces (fiscal year, assets,
// evaluation tree), over the host data.
using System;
using System.Collections.Generic;
using System.Linq;
using RConnect.Definitions.Anl;

namespace RConnect.Objekte
{
  internal partial class AnlWirtschaftsjahr : IAnlWirtschaftsjahr
  {
    private readonly Daten.Mandant _mandant;
    private readonly Daten.Wirtschaftsjahr _wj;

    public AnlWirtschaftsjahr(Daten.Mandant mandant, Daten.Wirtschaftsjahr wj)
    {
      _mandant = mandant;
      _wj = wj;
    }

    public DateTime Beginn { get { return _wj.Beginn; } }
    public DateTime Ende { get { return _wj.Ende; } }

    public IWirtschaftsgutVerwaltung WirtschaftsgutVerwaltung
    {
      get { return new WirtschaftsgutVerwaltung(_mandant); }
    }

    public IFibuZuordnungsVerwaltung FibuZuordnungsVerwaltung
    {
      get { return new FibuZuordnungsVerwaltung(_mandant); }
    }

    /// <summary>
    /// Die Wirtschaftsgüter im Zeitraum (angeschafft bis zum Ende, nicht vor dem Beginn abgegangen),
    /// die der Filter durchlässt, unter der Wurzel nach Konto und Nummer, in den GliederungsEbenen
    /// in ihrer Reihenfolge. Gruppen ohne Wirtschaftsgut gibt es nicht.
    /// </summary>
    public IAuswertung LoadAuswertung(AuswertungsParameter parameter)
    {
      AuswPosition wurzel = new AuswPosition(_mandant, parameter, PositionsArt.Summe, 0, "Summe");
      IEnumerable<Daten.Wirtschaftsgut> wirtschaftsgueter = _mandant.Wirtschaftsgueter
        .Where(wg => wg.AnschaffungsDatum <= parameter.AuswEnde && !(wg.AbgangsDatum < parameter.AuswBeginn))
        .Where(wg => LaesstDurch(parameter, wg))
        .OrderBy(wg => wg.FibuKonto).ThenBy(wg => wg.Nummer).ThenBy(wg => wg.ZusatzNummer);

      foreach (Daten.Wirtschaftsgut wg in wirtschaftsgueter)
      {
        wurzel.Wirtschaftsgueter.Add(wg);
        AuswPosition eltern = wurzel;
        foreach (PositionsArt ebene in parameter.GliederungsEbenen)
        {
          AuswPosition position;
          if (ebene == PositionsArt.Wirtschaftsgut)
          {
            position = new AuswPositionWirtschaftsgut(_mandant, parameter, wg);
            eltern.Unterpositionen.Add(position);
          }
          else
          {
            // Eine Kontenposition je Konto unter ihrer Elternposition.
            position = eltern.Unterpositionen.Cast<AuswPosition>().FirstOrDefault(p => p.PosArt == ebene && p.Nummer == wg.FibuKonto);
            if (position == null)
            {
              position = new AuswPosition(_mandant, parameter, ebene, wg.FibuKonto, _mandant.FindKonto(wg.FibuKonto)?.Bezeichnung ?? "");
              eltern.Unterpositionen.Add(position);
            }
            position.Wirtschaftsgueter.Add(wg);
          }
          eltern = position;
        }
      }
      return new Auswertung { WurzelPosition = wurzel };
    }

    private static bool LaesstDurch(AuswertungsParameter parameter, Daten.Wirtschaftsgut wg)
    {
      ulong nummer;
      switch (parameter.FilterNach)
      {
        case PositionsArt.Wirtschaftsgut: nummer = wg.Nummer; break;
        case PositionsArt.WirtschaftsgutPosition: nummer = wg.FibuKonto; break;
        default: return true;
      }
      return parameter.PositionenFilter.Count == 0 || parameter.PositionenFilter.Any(f => f.Von <= nummer && nummer <= f.Bis);
    }
  }

  internal class Auswertung : IAuswertung
  {
    public IAuswPosition WurzelPosition { get; set; }
  }

  internal partial class AuswPosition : IAuswPosition
  {
    protected readonly Daten.Mandant _mandant;
    protected readonly AuswertungsParameter _parameter;

    public AuswPosition(Daten.Mandant mandant, AuswertungsParameter parameter, PositionsArt posArt, ulong nummer, string bezeichnung)
    {
      _mandant = mandant;
      _parameter = parameter;
      PosArt = posArt;
      Nummer = nummer;
      Bezeichnung = bezeichnung;
    }

    public PositionsArt PosArt { get; }
    public ulong Nummer { get; }
    public string Bezeichnung { get; }
    public IList<IAuswPosition> Unterpositionen { get; } = new List<IAuswPosition>();
    /// <summary>
    /// Die Wirtschaftsgüter, deren Werte die Position summiert.
    /// </summary>
    public List<Daten.Wirtschaftsgut> Wirtschaftsgueter { get; } = new List<Daten.Wirtschaftsgut>();

    public decimal GetWert(AnlWert wert)
    {
      return Wirtschaftsgueter.Sum(wg => _mandant.GetWert(wg, wert, _parameter.AuswBeginn, _parameter.AuswEnde));
    }
  }

  internal partial class AuswPositionWirtschaftsgut : AuswPosition, IAuswPositionWirtschaftsgut
  {
    public AuswPositionWirtschaftsgut(Daten.Mandant mandant, AuswertungsParameter parameter, Daten.Wirtschaftsgut wg)
      : base(mandant, parameter, PositionsArt.Wirtschaftsgut, wg.Nummer, wg.Bezeichnung)
    {
      Wirtschaftsgueter.Add(wg);
      ZusatzNummer = wg.ZusatzNummer;
      InventarNummer = wg.InventarNummer;
      AnschaffungsDatum = wg.AnschaffungsDatum;
      AbschreibungsArt = (AfAArt)Enum.Parse(typeof(AfAArt), wg.AfAArt);
    }

    public ulong ZusatzNummer { get; }
    public string InventarNummer { get; }
    public DateTime AnschaffungsDatum { get; }
    public AfAArt AbschreibungsArt { get; }
  }

  internal partial class WirtschaftsgutVerwaltung : IWirtschaftsgutVerwaltung
  {
    private readonly Daten.Mandant _mandant;

    public WirtschaftsgutVerwaltung(Daten.Mandant mandant)
    {
      _mandant = mandant;
    }

    public IWirtschaftsgut FindWirtschaftsgut(ulong fibuKonto, ulong nummer, ulong zusatzNummer, uint afaVariante)
    {
      Daten.Wirtschaftsgut wg = _mandant.Wirtschaftsgueter.FirstOrDefault(w => w.FibuKonto == fibuKonto && w.Nummer == nummer && w.ZusatzNummer == zusatzNummer);
      return wg == null ? null : new WirtschaftsgutObjekt(_mandant, wg);
    }

    public int CreateWirtschaftsgut(ulong fibuKonto, ulong nummer, ulong zusatzNummer, uint bkVariante, out IWirtschaftsgut wirtschaftsgut)
    {
      wirtschaftsgut = null;
      if (_mandant.FindKonto(fibuKonto)?.Anlagenkonto != true || FindWirtschaftsgut(fibuKonto, nummer, zusatzNummer, bkVariante) != null)
      {
        return 1;
      }
      Daten.Wirtschaftsgut wg = new Daten.Wirtschaftsgut
      {
        Id = _mandant.Wirtschaftsgueter.Select(w => w.Id).DefaultIfEmpty().Max() + 1,
        FibuKonto = fibuKonto,
        Nummer = nummer,
        ZusatzNummer = zusatzNummer
      };
      _mandant.Wirtschaftsgueter.Add(wg);
      _mandant.Hostdaten.Speichern();
      wirtschaftsgut = new WirtschaftsgutObjekt(_mandant, wg);
      return 0;
    }
  }

  internal class FibuZuordnungsVerwaltung : IFibuZuordnungsVerwaltung
  {
    private readonly Daten.Mandant _mandant;

    public FibuZuordnungsVerwaltung(Daten.Mandant mandant)
    {
      _mandant = mandant;
    }

    public int GetZuordnung(ulong anlKonto, BuchungTyp buchungTyp, DateTime datum, uint afaVariante, ref ulong konto, ref ulong gegenKonto, ref string buchText)
    {
      Daten.FibuZuordnung zuordnung = _mandant.FibuZuordnungen
        .Where(z => z.AnlKonto == anlKonto && z.Typ == buchungTyp.ToString() && z.Ab <= datum)
        .OrderBy(z => z.Ab).LastOrDefault();
      if (zuordnung == null)
      {
        return 1;
      }
      konto = zuordnung.Konto;
      gegenKonto = zuordnung.GegenKonto;
      buchText = zuordnung.BuchText;
      return 0;
    }
  }
}
