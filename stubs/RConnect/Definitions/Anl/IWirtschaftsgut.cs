// Stand-in: part of the host product's business-object API (RConnect), see stubs/RConnect.
using System;

namespace RConnect.Definitions.Anl
{
  /// <summary>
  /// Ein Wirtschaftsgut. Änderungen gelten sofort; Begin-/CommitUpdate antworten 0.
  /// </summary>
  public partial interface IWirtschaftsgut
  {
    ulong FibuKonto { get; }
    ulong Nummer { get; }
    ulong ZusatzNummer { get; }
    IWgStammDaten StammDaten { get; }
    /// <summary>
    /// Die Sonder-AfA, null bei SonderAfAArtKeine.
    /// </summary>
    ISonderAfA SonderAfA { get; }

    string GetBezeichnung();
    DateTime GetAnschaffungsDatum();
    decimal GetWert(AnlWert wert, IAnlWirtschaftsjahr wj);
    IKostVerteilungList GetKostVerteilungen(KostKreis kreis, DateTime von, DateTime bis);
    IBewegungenVerwaltung GetBewegungenVerwaltung(BewegungenFilter filter);

    int BeginUpdate();
    int CommitUpdate();
    void SetAnschaffungsDatum(DateTime datum);
    void SetBezeichnung(string bezeichnung);
    void SetKurzBezeichnung(string kurzBezeichnung);
    void SetNutzdauer(uint jahre);
    void SetAfAAusweis(AfAAusweis ausweis);
    void SetSonderAfAArt(SonderAfAArt art);
    /// <summary>
    /// Die Hostdaten führen die Einstellungen nicht je Jahr; es gibt nichts vorzutragen.
    /// </summary>
    int TrageEinstellungenInFolgejahreVor(DateTime ab);
    /// <summary>
    /// Die Werte werden beim Lesen aus Bewegungen und Nutzungsdauer berechnet; es bleibt nichts zu tun.
    /// </summary>
    int BerechneNeu(DateTime? von, DateTime? bis);
  }

  public interface IWgStammDaten
  {
    /// <summary>
    /// Kostenstelle oder Kostenträger des Stamms; false, wenn keine eingetragen ist.
    /// </summary>
    bool GetStammKostenStelle(KostKreis kreis, out ulong nummer, out string bezeichnung);
    /// <summary>
    /// Standort zum Datum; false, wenn keiner gilt.
    /// </summary>
    bool GetStandort(DateTime datum, out ulong nummer, out string bezeichnung);
    /// <summary>
    /// Wert des freien Felds, "" wenn es keinen gibt.
    /// </summary>
    string GetFreiesFeldWert(string kategorie, string feld);
    /// <summary>
    /// Nummer des Lieferanten (Personenkonto), 0 ohne; die Hostdaten führen ihn ohne Datum.
    /// </summary>
    ulong GetLieferant(DateTime datum);
  }

  /// <summary>
  /// Kostenverteilungen, die in einen Zeitraum fallen.
  /// </summary>
  public interface IKostVerteilungList
  {
    int Count { get; }
  }

  public interface ISonderAfA
  {
    void SetName(string name);
    void SetBeschreibung(string beschreibung);
    /// <summary>
    /// Begünstigungszeitraum in Jahren.
    /// </summary>
    void SetBGZ(int jahre);
    void SetSonderAfASatz(double satz);
    /// <summary>
    /// Sonder-AfA des Wirtschaftsjahrs, in dem das Datum liegt.
    /// </summary>
    void SetJahr(decimal betrag, DateTime datum);
  }

  public enum AfAAusweis
  {
    AfAAusweisSaldiert,
    AfAAusweisBrutto
  }

  public enum SonderAfAArt
  {
    SonderAfAArtKeine,
    SonderAfAArtVoll,
    SonderAfAArtFest,
    SonderAfAArtDegressiv
  }
}
