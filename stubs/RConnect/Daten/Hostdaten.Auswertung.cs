// Stand-in: the host's data behind the RConnect API (assignments, taxonomy, Sonder-AfA) and its
// plain computation of the asset values of a period.
using System;
using System.Collections.Generic;
using System.Linq;
using RConnect.Definitions.Anl;

namespace RConnect.Daten
{
  public partial class Mandant
  {
    /// <summary>
    /// Zuordnungen der Buchungstypen je Anlagenkonto zu Konto und Gegenkonto der Fibu.
    /// </summary>
    public List<FibuZuordnung> FibuZuordnungen { get; set; } = new List<FibuZuordnung>();

    #region Werte

    /// <summary>
    /// Wert des Wirtschaftsguts für den Zeitraum von beginn bis ende: AK/HK aus den Bewegungen
    /// (Zugang, Abgang), AfA linear über die Nutzungsdauer (<see cref="Wirtschaftsgut.AfABis"/>).
    /// Umbuchungen, Zuschreibungen, IAB und Zinsen führen die Hostdaten nicht; sie sind 0.
    /// </summary>
    public decimal GetWert(Wirtschaftsgut wg, AnlWert wert, DateTime beginn, DateTime ende)
    {
      DateTime vorjahr = beginn.AddDays(-1);
      bool abgangVorher = wg.AbgangsDatum < beginn;
      bool abgangImJahr = wg.AbgangsDatum >= beginn && wg.AbgangsDatum <= ende;

      decimal akhkBeginn = wg.Summe("Zugang", DateTime.MinValue, vorjahr) - wg.Summe("Abgang", DateTime.MinValue, vorjahr);
      decimal akhkZugang = wg.Summe("Zugang", beginn, ende);
      decimal akhkAbgang = wg.Summe("Abgang", beginn, ende);
      decimal afaBeginn = abgangVorher ? 0 : wg.AfABis(vorjahr);
      decimal afaJahr = abgangVorher ? 0 : wg.AfABis(ende) - afaBeginn;
      decimal afaAbgang = abgangImJahr ? wg.AfABis(ende) : 0;
      decimal sonderAfA = wg.SonderAfA == null ? 0 : wg.SonderAfA.Jahre.Where(j => j.Datum >= beginn && j.Datum <= ende).Sum(j => j.Betrag);
      bool taxonomie = FindKonto(wg.FibuKonto)?.Taxonomie.Length > 0;

      switch (wert)
      {
        case AnlWert.AKHK_Beginn: return akhkBeginn;
        case AnlWert.AKHK_Zugang: return akhkZugang;
        case AnlWert.AKHK_Abgang: return akhkAbgang;
        case AnlWert.AKHK_Ende: return akhkBeginn + akhkZugang - akhkAbgang;
        case AnlWert.AfA_Beginn: return afaBeginn;
        case AnlWert.AfA_Zugang:
        case AnlWert.AfAJahr:
        case AnlWert.BW_Abschreibung: return afaJahr;
        case AnlWert.AfA_Abgang: return afaAbgang;
        case AnlWert.AfA_Ende: return afaBeginn + afaJahr - afaAbgang;
        case AnlWert.BW:
        case AnlWert.BW_Beginn: return akhkBeginn - afaBeginn;
        case AnlWert.BW_Zugang: return akhkZugang;
        case AnlWert.BW_Abgang: return akhkAbgang - afaAbgang;
        case AnlWert.BW_Ende: return akhkBeginn + akhkZugang - akhkAbgang - (afaBeginn + afaJahr - afaAbgang);
        case AnlWert.SonderAfA: return sonderAfA;
        case AnlWert.EBilanz_PlanmAfA: return taxonomie ? afaJahr - sonderAfA : 0;
        case AnlWert.EBilanz_AusserplanmAfA: return taxonomie ? sonderAfA : 0;
        case AnlWert.EBilanz_AfANichtZuordenbar: return taxonomie ? 0 : afaJahr;
        default: return 0;
      }
    }

    #endregion
  }

  public partial class Konto
  {
    /// <summary>
    /// Position der E-Bilanz-Taxonomie, der die AfA des Anlagenkontos zugeordnet wird; leer: nicht zuordenbar.
    /// </summary>
    public string Taxonomie { get; set; } = "";
  }

  public partial class Wirtschaftsgut
  {
    /// <summary>
    /// Namen von AfAAusweis und SonderAfAArt.
    /// </summary>
    public string AfAAusweis { get; set; } = "AfAAusweisSaldiert";
    public string SonderAfAArt { get; set; } = "SonderAfAArtKeine";
    public SonderAfA SonderAfA { get; set; }

    public decimal Summe(string typ, DateTime von, DateTime bis)
    {
      return Bewegungen.Where(b => b.Typ == typ && b.Datum >= von && b.Datum <= bis).Sum(b => b.Betrag);
    }

    /// <summary>
    /// AfA insgesamt bis zum Stichtag (höchstens bis zum Abgang): linear über die Nutzungsdauer,
    /// monatsgenau ab dem Anschaffungsmonat, dazu die Sonder-AfA; nie mehr als die AK/HK. keineAfa: keine.
    /// </summary>
    public decimal AfABis(DateTime stichtag)
    {
      if (AbgangsDatum < stichtag)
      {
        stichtag = AbgangsDatum.Value;
      }
      decimal akhk = Summe("Zugang", DateTime.MinValue, stichtag);
      decimal afa = 0;
      if (AfAArt != nameof(Definitions.Anl.AfAArt.keineAfa) && Nutzungsdauer > 0)
      {
        int monate = (stichtag.Year - AnschaffungsDatum.Year) * 12 + stichtag.Month - AnschaffungsDatum.Month + 1;
        monate = Math.Max(0, Math.Min(monate, (int)Nutzungsdauer * 12));
        afa = Math.Round(akhk * monate / (Nutzungsdauer * 12), 2);
      }
      if (SonderAfA != null)
      {
        afa += SonderAfA.Jahre.Where(j => j.Datum <= stichtag).Sum(j => j.Betrag);
      }
      return Math.Min(afa, akhk);
    }
  }

  public partial class SonderAfA
  {
    public string Name { get; set; } = "";
    public string Beschreibung { get; set; } = "";
    public int BGZ { get; set; }
    public double Satz { get; set; }
    public List<SonderAfAJahr> Jahre { get; set; } = new List<SonderAfAJahr>();
  }

  public partial class SonderAfAJahr
  {
    public DateTime Datum { get; set; }
    public decimal Betrag { get; set; }
  }

  public partial class FibuZuordnung
  {
    public ulong AnlKonto { get; set; }
    /// <summary>
    /// Name des Buchungstyps (BuchungTypAnschHK, ...).
    /// </summary>
    public string Typ { get; set; } = "";
    public DateTime Ab { get; set; }
    public ulong Konto { get; set; }
    public ulong GegenKonto { get; set; }
    public string BuchText { get; set; } = "";
  }
}
