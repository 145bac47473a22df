// Stand-in: part of the host product's business-object API (RConnect), see stubs/RConnect.
using System;

namespace RConnect.Definitions.Anl
{
  /// <summary>
  /// Ein Wirtschaftsjahr des Anlagen-Projekts.
  /// </summary>
  public partial interface IAnlWirtschaftsjahr
  {
    DateTime Beginn { get; }
    DateTime Ende { get; }
    IWirtschaftsgutVerwaltung WirtschaftsgutVerwaltung { get; }
    IFibuZuordnungsVerwaltung FibuZuordnungsVerwaltung { get; }
    /// <summary>
    /// Das Anlagenverzeichnis des Auswertungszeitraums als Baum von Positionen.
    /// </summary>
    IAuswertung LoadAuswertung(AuswertungsParameter parameter);
  }

  public partial interface IWirtschaftsgutVerwaltung
  {
    /// <summary>
    /// Das Wirtschaftsgut mit Konto, Nummer und Zusatznummer, sonst null. Die Hostdaten führen eine
    /// AfA-Variante; die Nummer der Variante wählt nichts aus.
    /// </summary>
    IWirtschaftsgut FindWirtschaftsgut(ulong fibuKonto, ulong nummer, ulong zusatzNummer, uint afaVariante);
    /// <summary>
    /// Legt ein Wirtschaftsgut auf einem Anlagenkonto an; 0, wenn es angelegt ist, sonst 1 und null
    /// (kein Anlagenkonto oder die Nummer ist schon vergeben).
    /// </summary>
    int CreateWirtschaftsgut(ulong fibuKonto, ulong nummer, ulong zusatzNummer, uint bkVariante, out IWirtschaftsgut wirtschaftsgut);
  }

  public interface IFibuZuordnungsVerwaltung
  {
    /// <summary>
    /// Konto, Gegenkonto und Buchungstext, die der Buchungstyp des Anlagenkontos zum Datum bucht:
    /// 0, wenn es eine Zuordnung gibt, sonst 1 (die ref-Werte bleiben dann unverändert).
    /// </summary>
    int GetZuordnung(ulong anlKonto, BuchungTyp buchungTyp, DateTime datum, uint afaVariante, ref ulong konto, ref ulong gegenKonto, ref string buchText);
  }
}
