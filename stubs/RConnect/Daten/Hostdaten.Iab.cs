// Stand-in: the host's data of the investment deductions (IAB) of a client's asset project, with
// their per-year values and vouchers.
using System;
using System.Collections.Generic;
using RConnect.Definitions.Anl;

namespace RConnect.Daten
{
  public partial class Mandant
  {
    public List<Investitionsabzugsbetrag> Investitionsabzugsbetraege { get; set; } = new List<Investitionsabzugsbetrag>();
  }

  public partial class Investitionsabzugsbetrag
  {
    public ulong Id { get; set; }
    public string Bezeichnung { get; set; } = "";
    public DateTime? Bildungsdatum { get; set; }
    /// <summary>
    /// Wirtschaftsjahr (ab 1) der vollständigen Auflösung, 0 ohne.
    /// </summary>
    public uint VollstaendigeAufloesungWJ { get; set; }
    /// <summary>
    /// Je Wirtschaftsjahr: voraussichtliche AK/HK und gebildeter Betrag.
    /// </summary>
    public List<IabJahr> Bildung { get; set; } = new List<IabJahr>();
    public List<IabJahr> Anschaffung { get; set; } = new List<IabJahr>();
    public List<IabJahr> Rueckgaengigmachung { get; set; } = new List<IabJahr>();
    public DateTime? AltbestandAngelegtInWJVon { get; set; }
    public string Erfasser { get; set; } = "";
    public DateTime? ErfassungDatum { get; set; }
    public string LetzterAenderer { get; set; } = "";
    public DateTime? LetzteAenderungDatum { get; set; }
    public List<IabBeleg> Belege { get; set; } = new List<IabBeleg>();
  }

  public partial class IabJahr
  {
    public DateTime? Datum { get; set; }
    public decimal AKHK { get; set; }
    public decimal Betrag { get; set; }
  }

  public partial class IabBeleg
  {
    public ulong Id { get; set; }
    public DateTime? Datum { get; set; }
    public IABBelegBuchungsschluessel Buchungsschluessel { get; set; }
    public decimal Betrag { get; set; }
    public string Buchungstext { get; set; } = "";
    public ulong FibuKonto { get; set; }
    public ulong FibuGegenkonto { get; set; }
    public BewegungStatus Status { get; set; }
    public bool AenderungHauptbeleg { get; set; }
    public ulong AenderungHauptbelegId { get; set; }
    public BewegungHerkunft Herkunft { get; set; }
    public DateTime? BuchDatum { get; set; }
    public DateTime? FibuVerbuchtDatum { get; set; }
    public string Erfasser { get; set; } = "";
    public DateTime? Erfassungsdatum { get; set; }
    public string LetzterAenderer { get; set; } = "";
    public DateTime? LetzteAenderungDatum { get; set; }
  }
}
