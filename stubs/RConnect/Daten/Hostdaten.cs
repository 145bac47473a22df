// Stand-in: the host product's data (clients, fiscal years, accounts, Standorte, assets,
// stocktakes, AfA-Vorbelegungen, rights), read from one JSON file. Not the host's database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace RConnect.Daten
{
  /// <summary>
  /// Die Daten des Hosts: stubs/hostdata.json oder die Datei, die ANL_HOSTDATA nennt. Je Pfad
  /// einmal geladen; alle Verbindungen desselben Pfads sehen und ändern dieselben Objekte. Wie die
  /// Datenbank des Hosts behält die Datei, was der Host speichert (Speichern).
  /// </summary>
  public partial class Hostdaten
  {
    #region Laden

    private static readonly Dictionary<string, Hostdaten> _geladen = new Dictionary<string, Hostdaten>();

    /// <summary>
    /// Pfad der Hostdaten: ANL_HOSTDATA, sonst hostdata.json neben dem Programm.
    /// </summary>
    public static string Pfad
    {
      get
      {
        string pfad = Environment.GetEnvironmentVariable("ANL_HOSTDATA");
        if (string.IsNullOrEmpty(pfad))
        {
          pfad = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hostdata.json");
        }
        return Path.GetFullPath(pfad);
      }
    }

    public static Hostdaten Aktuell
    {
      get
      {
        string pfad = Pfad;
        lock (_geladen)
        {
          Hostdaten daten;
          if (!_geladen.TryGetValue(pfad, out daten))
          {
            daten = JsonConvert.DeserializeObject<Hostdaten>(File.ReadAllText(pfad));
            daten.Datei = pfad;
            daten.Ordner = Path.GetDirectoryName(pfad);
            daten.Mandanten.ForEach(mandant => mandant.Hostdaten = daten);
            _geladen.Add(pfad, daten);
          }
          return daten;
        }
      }
    }

    /// <summary>
    /// Ordner der Datendatei; dort legt der Host seine Dateien ab.
    /// </summary>
    [JsonIgnore]
    public string Ordner { get; private set; }

    [JsonIgnore]
    public string Datei { get; private set; }

    /// <summary>
    /// Schreibt die Daten in ihre Datei zurück, so dass ein später gestarteter Prozess die Änderung sieht.
    /// </summary>
    public void Speichern()
    {
      lock (_geladen)
      {
        File.WriteAllText(Datei, JsonConvert.SerializeObject(this, Formatting.Indented));
      }
    }

    #endregion

    public uint AktuellerMandant { get; set; }
    public string Benutzer { get; set; } = "";
    /// <summary>
    /// Ob der Host Benutzerrechte prüft; ohne Prüfung gilt jeder Benutzer als ADMIN.
    /// </summary>
    public bool Berechtigungspruefung { get; set; }
    /// <summary>
    /// Rechte je Objektpfad (z. B. "Stammdaten | Anlagenbuchhaltung | AfA-Vorbelegung"), als Name von ObjectAccess.
    /// </summary>
    public Dictionary<string, string> Rechte { get; set; } = new Dictionary<string, string>();
    public List<Mandant> Mandanten { get; set; } = new List<Mandant>();

    public Mandant FindMandant(ulong nummer)
    {
      return Mandanten.FirstOrDefault(m => m.Nummer == nummer);
    }
  }

  public partial class Mandant
  {
    /// <summary>
    /// Die Hostdaten, zu denen der Mandant gehört; dorthin speichern seine Objekte.
    /// </summary>
    [JsonIgnore]
    public Hostdaten Hostdaten { get; set; }

    public uint Nummer { get; set; }
    public string Kurzbezeichnung { get; set; } = "";
    public string Bezeichnung { get; set; } = "";
    public List<Wirtschaftsjahr> Wirtschaftsjahre { get; set; } = new List<Wirtschaftsjahr>();
    public List<Konto> Konten { get; set; } = new List<Konto>();
    public List<Wirtschaftsgut> Wirtschaftsgueter { get; set; } = new List<Wirtschaftsgut>();
    public List<Auswertungskreis> Auswertungskreise { get; set; } = new List<Auswertungskreis>();
    public List<KostStelle> KostStellen { get; set; } = new List<KostStelle>();

    public Wirtschaftsjahr FindWj(DateTime dateInWj)
    {
      return Wirtschaftsjahre.FirstOrDefault(wj => wj.Beginn <= dateInWj.Date && dateInWj.Date <= wj.Ende);
    }

    /// <summary>
    /// Das aktuelle Wirtschaftsjahr: das als aktuell markierte, sonst das letzte.
    /// </summary>
    [JsonIgnore]
    public Wirtschaftsjahr AktWj
    {
      get { return Wirtschaftsjahre.FirstOrDefault(wj => wj.Aktuell) ?? Wirtschaftsjahre.LastOrDefault(); }
    }

    public Konto FindKonto(ulong nummer)
    {
      return Konten.FirstOrDefault(k => k.Nummer == nummer);
    }

    /// <summary>
    /// Wirtschaftsgüter, die im Wirtschaftsjahr im Bestand sind: angeschafft bis zum Ende, nicht vor dem Beginn abgegangen.
    /// </summary>
    public IEnumerable<Wirtschaftsgut> WirtschaftsgueterIm(Wirtschaftsjahr wj)
    {
      return Wirtschaftsgueter.Where(wg => wg.AnschaffungsDatum <= wj.Ende && (wg.AbgangsDatum == null || wg.AbgangsDatum >= wj.Beginn));
    }
  }

  public partial class Wirtschaftsjahr
  {
    public DateTime Beginn { get; set; }
    public DateTime Ende { get; set; }
    public bool Aktuell { get; set; }
    public List<Standort> Standorte { get; set; } = new List<Standort>();
    public List<Inventur> Inventuren { get; set; } = new List<Inventur>();
    public Inventur DefaultInventur { get; set; } = new Inventur();
    public DateTime? LetzterInventarDatenExport { get; set; }
    public bool InventurGesperrt { get; set; }
    public bool InventurDatenaustauschPerDatei { get; set; }
    public List<Vorbelegung> Vorbelegungen { get; set; } = new List<Vorbelegung>();
  }

  public partial class Konto
  {
    public ulong Nummer { get; set; }
    public string Bezeichnung { get; set; } = "";
    public string KurzBezeichnung { get; set; } = "";
    /// <summary>
    /// Anlagenkonto (true) oder anderes Sachkonto bzw. Personenkonto.
    /// </summary>
    public bool Anlagenkonto { get; set; }
    /// <summary>
    /// Kontaktname eines Personenkontos (Lieferant), sonst leer.
    /// </summary>
    public string Kontakt { get; set; } = "";
  }

  public partial class Standort
  {
    public ulong Nummer { get; set; }
    public string Bezeichnung { get; set; } = "";
    public ulong? Parent { get; set; }
  }

  public partial class StandortAb
  {
    public DateTime Ab { get; set; }
    public ulong Nummer { get; set; }
  }

  public partial class KostStelle
  {
    /// <summary>
    /// "Kostenstelle" oder "Kostentraeger".
    /// </summary>
    public string Kreis { get; set; } = "Kostenstelle";
    public ulong Nummer { get; set; }
    public string Bezeichnung { get; set; } = "";
  }

  public partial class KostVerteilung
  {
    public string Kreis { get; set; } = "Kostenstelle";
    public DateTime Von { get; set; }
    public DateTime Bis { get; set; }
  }

  public partial class FreiesFeld
  {
    public string Kategorie { get; set; } = "";
    public string Feld { get; set; } = "";
    public string Wert { get; set; } = "";
  }

  public partial class Bewegung
  {
    public ulong LfdNr { get; set; }
    public DateTime Datum { get; set; }
    /// <summary>
    /// Name des Buchungstyps (Zugang, Abgang, ...).
    /// </summary>
    public string Typ { get; set; } = "Zugang";
    public decimal Betrag { get; set; }
  }

  public partial class Wirtschaftsgut
  {
    public ulong Id { get; set; }
    public ulong FibuKonto { get; set; }
    public ulong Nummer { get; set; }
    public ulong ZusatzNummer { get; set; }
    public string Bezeichnung { get; set; } = "";
    public string KurzBezeichnung { get; set; } = "";
    public string InventarNummer { get; set; } = "";
    public int Menge { get; set; } = 1;
    public DateTime AnschaffungsDatum { get; set; }
    public DateTime? AbgangsDatum { get; set; }
    /// <summary>
    /// Name der AfA-Art (linear, keineAfa, ...).
    /// </summary>
    public string AfAArt { get; set; } = "linear";
    /// <summary>
    /// Nutzungsdauer in Jahren.
    /// </summary>
    public uint Nutzungsdauer { get; set; }
    public List<StandortAb> Standorte { get; set; } = new List<StandortAb>();
    public ulong Kostenstelle { get; set; }
    public ulong Kostentraeger { get; set; }
    public List<KostVerteilung> KostVerteilungen { get; set; } = new List<KostVerteilung>();
    public ulong Lieferant { get; set; }
    public List<FreiesFeld> FreieFelder { get; set; } = new List<FreiesFeld>();
    public List<Bewegung> Bewegungen { get; set; } = new List<Bewegung>();

    /// <summary>
    /// Standort zum Datum: der letzte Eintrag, der ab diesem Datum oder früher gilt.
    /// </summary>
    public ulong? GetStandort(DateTime datum)
    {
      StandortAb ab = Standorte.Where(s => s.Ab <= datum.Date).OrderBy(s => s.Ab).LastOrDefault();
      return ab?.Nummer;
    }

    public void SetStandort(ulong nummer, DateTime ab)
    {
      Standorte.RemoveAll(s => s.Ab == ab.Date);
      Standorte.Add(new StandortAb { Ab = ab.Date, Nummer = nummer });
    }
  }

  public partial class Inventur
  {
    public ulong Id { get; set; }
    public string UUID { get; set; } = "";
    public string Bezeichnung { get; set; } = "";
    public string Mitarbeiter { get; set; } = "";
    public ulong Standort { get; set; }
    /// <summary>
    /// 0 offen, 1 abgeschlossen.
    /// </summary>
    public int Status { get; set; }
    public DateTime DatumErfasst { get; set; }
    public List<InventurEintrag> Eintraege { get; set; } = new List<InventurEintrag>();
    public List<WgOhneEtikett> WgOhneEtikett { get; set; } = new List<WgOhneEtikett>();
  }

  public partial class InventurEintrag
  {
    public ulong Key { get; set; }
    public ulong WgId { get; set; }
    public bool Geprueft { get; set; }
    public string Inventarnummer { get; set; } = "";
    public ulong Standort { get; set; }
    public int Menge { get; set; }
    /// <summary>
    /// 0 vorhanden, 1 verschrottet.
    /// </summary>
    public int Status { get; set; }
    public string Kommentar { get; set; } = "";
    public DateTime DatumErfasst { get; set; }
    public ulong Fibukonto { get; set; }
    public ulong Anlagennummer { get; set; }
    public ulong Zusatznummer { get; set; }
  }

  public partial class WgOhneEtikett
  {
    public string Bezeichnung { get; set; } = "";
    public ulong Standort { get; set; }
    public ulong EintragKey { get; set; }
  }

  public partial class Vorbelegung
  {
    public string Id { get; set; } = "";
    public uint KontoNummer { get; set; }
    /// <summary>
    /// Name der AfA-Art.
    /// </summary>
    public string Art { get; set; } = "linear";
    public uint Nutzungsdauer { get; set; }
  }

  public partial class Auswertungskreis
  {
    public int Id { get; set; }
    public string Bezeichnung { get; set; } = "";
  }
}
