namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  /// <summary>
  // Belegstatus der Bewegung
  /// </summary>
  public enum BewStatus
  {
    /// <summary>
    /// Zero is the default of an unset field, so a new value reads as "kein".
    /// </summary>
    kein = 0,
    Verbucht,
    Storniert
  }

  /// <summary>
  // Die Buchungsschlüssel, mit denen gebucht werden kann
  /// </summary>
  public enum BuSchl
  {
    /// <summary>
    /// Values after zero are implicit, so inserting a member shifts the numbers of all members
    /// after it.
    /// </summary>
    Undefined = 0,
    Iab,
    Storno
  }

  // Bewertungsmaßnahmen Abwertung
  public enum IabWert
  {
    /// <summary>
    /// AKHK and IAB members form parallel Beginn, Bildung, Aufl and Ende groups; keep the order,
    /// since the values are implicit.
    /// </summary>
    kein = 0,
    unbekannt,
    AKHKBeginn,
    AKHKBildung7g1,
    AKHKAufl7g2,
    AKHKAufl7g3,
    AKHKEnde,
    IABBeginn,
    IABBildung7g1,
    IABAufl7g2,
    IABAufl7g3,
    IABEnde
  }

  // Inventurstatus
  public enum InventurStatusEnum
  {
    Offen = 0,
    Abgeschlossen
  }

  // Inventureintragstatus
  public enum InventurEintragStatusEnum
  {
    Vorhanden = 0,
    Verschrottet
  }
}
