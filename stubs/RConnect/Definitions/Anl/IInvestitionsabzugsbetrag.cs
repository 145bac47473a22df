// Stand-in: part of the host product's business-object API (RConnect), see stubs/RConnect.
using System;

namespace RConnect.Definitions.Anl
{
  /// <summary>
  /// Ein Investitionsabzugsbetrag; Listen je Wirtschaftsjahr über den Index, Datumswerte ohne Wert
  /// DateTime.MinValue.
  /// </summary>
  public partial interface IInvestitionsabzugsbetrag
  {
    string GetEindeutigeID();
    string GetBezeichnung();
    DateTime GetBildungsdatum();
    /// <summary>
    /// Wirtschaftsjahr (ab 1) der vollständigen Auflösung, 0 ohne.
    /// </summary>
    uint GetVollstaendigeAufloesungWJ();
    uint GetBildungAnzahlWirtschaftsjahre();
    decimal GetVoraussichtlicheAKHK(uint index);
    decimal GetBildungBetrag(uint index);
    uint GetAnschaffungAnzahlWirtschaftsjahre();
    uint GetRueckgaengigmachungAnzahlWirtschaftsjahre();
    DateTime GetRueckgaengigmachungDatum(uint index);
    decimal GetRueckgaengigmachungAKHK(uint index);
    decimal GetRueckgaengigmachungBetrag(uint index);
    DateTime GetAltbestandAngelegtInWJVon();
    string GetErfasser();
    DateTime GetErfassungDatum();
    string GetLetzterAenderer();
    DateTime GetLetzteAenderungDatum();
    uint GetAnzahlIABBelege();
    /// <summary>
    /// 0 und der Beleg, wenn es ihn gibt.
    /// </summary>
    int GetIABBeleg(uint index, ref IInvestitionsabzugsbetragBeleg beleg);
  }

  public partial interface IInvestitionsabzugsbetragBeleg
  {
    ulong GetID();
    DateTime GetDatum();
    IABBelegBuchungsschluessel GetBuchungsschluessel();
    decimal GetBetrag();
    string GetBuchungstext();
    ulong GetFibuKonto();
    ulong GetFibuGegenkonto();
    BewegungStatus GetBelegStatus();
    bool GetAenderungHauptbeleg();
    ulong GetAenderungHauptbelegID();
    BewegungHerkunft GetBelegHerkunft();
    DateTime GetBuchDatum();
    DateTime GetFibuVerbuchtDatum();
    string GetErfasser();
    DateTime GetErfassungsdatum();
    string GetLetzterAenderer();
    DateTime GetLetzteAenderungDatum();
    ulong GetIABID();
  }

  public enum IABBelegBuchungsschluessel
  {
    IABBelegBuchungsschluesselBildung,
    IABBelegBuchungsschluesselHinzurechnung,
    IABBelegBuchungsschluesselRueckgaengigmachung
  }

  public enum BewegungStatus
  {
    BewegungStatusErfasst,
    BewegungStatusVerbucht
  }

  public enum BewegungHerkunft
  {
    BewegungHerkunftAnlagen,
    BewegungHerkunftFibu
  }
}
