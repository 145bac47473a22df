using System;
using System.Collections.Generic;
using RConnect.Definitions.Anl;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  /// <summary>
  /// <para>Interface für ein Investitionsabzugsbetrag</para>
  /// </summary>
  public interface IIab : IAnlObject
  {
    /// <summary>
    /// <para>IAB-Bezeichnung</para>
    /// </summary>
    string Bezeichnung { get; set; }
    /// <summary>
    /// <para>IAB-Bildungsdatum</para>
    /// </summary>
    DateTime BildungsDatum { get; set; }
    /// <summary>
    /// <para>Externe Id dieses IAB - nur verwendet in Dienstleistungen Datenabgleich Ver1 / Anlagendatenabgleich Ver2</para>
    /// </summary>
    string FremdId { get; set; }
    /// <summary>
    /// <para>Eindeutiger Key, der intern vom 'Anlage' bei der Datenbankoperation vergeben wird</para>
    /// </summary>
    ulong EindeutigeId { get; }
    /// <summary>
    /// <para>Globale eindeutige Id welche beim Import des IAB in Anlage von rconnect mitgegeben wird</para>
    /// </summary>
    Guid? Guid { get; }
    /// <summary>
    /// <para>Holt einen Wert für ein bestimmtes Datum im IAB. Falls für das von <paramref name="datum"/>
    /// definierte Jahr kein Wert gefunden wird, wird geliefert, was bis zum Beginn des von <paramref name="datum"/> 
    /// definierten Jahres vorhanden ist</para>
    /// </summary>
    /// <param name="dateInWj">Datum im Wj - von diesem Datum wird das Jahr ausgewertet</param>
    /// <param name="wertArt">Wert, der gelesen werden soll</param>
    /// <param name="wert">Gelesener Wert</param>
    /// <returns>0=OK, Fehlercode sonst</returns>
    int GetWert( DateTime dateInWj, IabWert wertArt, out decimal wert );
    /// <summary>
    /// <para>Linear auf der Zeitachse werden Werte für ein bestimmtes Datum im IAB hinterlegt (gesehen wird das Jahr).
    /// Falls für das von <paramref name="datum"/> definierte Jahr bereits ein Wert vorhanden ist, wird 
    /// dieser überschrieben</para>
    /// </summary>
    /// <param name="dateInWj">Datum im Wj welches das zu nutzende Jahr liefert</param>
    /// <param name="wertArt">Wert, der geschrieben werden soll</param>
    /// <param name="wert">Wert, der geschrieben werden soll</param>
    /// <returns>0=OK, Fehlercode sonst</returns>
    int SetWert( DateTime dateInWj, IabWert wertArt, decimal wert );
    /// <summary>
    /// <para>Erzeugt ein IAnschaffung-Objekt und verknüpft es mit dem IAB. Wird <paramref name="wgId"/> ! 0
    /// übergeben, so wird optional eine Bewegung erzeugt</para>
    /// </summary>
    /// <param name="datum">Wg-Datum</param>
    /// <param name="wgId">Gewünschte VorgangsId eines Wgs</param>
    /// <param name="akhk">AHKH der Anschaffung</param>
    /// <param name="iabBetrag">IAB der Anschaffung</param>
    /// <param name="bewegungHinterlegen">Wenn true, so wird eine Bewegung im Wg (zu 'wgId') hinterlegt</param>
    /// <param name="betragAmWg">Falls <paramref name="bewegungHinterlegen"/> true, wird dieser Betrag an das WG gebucht</param>
    /// <param name="anschaffung">Heraus - gelieferte Anschaffung</param>
    /// <returns>0=OK, Fehlercode sonst</returns>
    int CreateAnschaffung( DateTime datum, ulong? wgId, decimal akhk, decimal iabBetrag, bool bewegungHinterlegen, decimal betragAmWg, out IIabAnschaffung anschaffung );
    /// <summary>
    /// <para>Löscht eine IAnschaffung vom IAB</para>
    /// </summary>
    /// <param name="anschaffung">Zu löschende Anschaffung</param>
    /// <returns>Fehlercode oder 0</returns>
    int DeleteAnschaffung( IIabAnschaffung anschaffung );
    /// <summary>
    /// <para>Ermittelt alle Anschaffungen eines IBA, optional einschränkbar mit <paramref name="dateInWj"/></para>
    /// </summary>
    /// <param name="dateInWj">Datum im Wj, wenn null, dann auch alle Anschaffungen sonst nur bis Datum im Wj</param>
    /// <returns></returns>
    IEnumerable<IIabAnschaffung> GetAnschaffungen( DateTime? dateInWj );
    /// <summary>
    /// <para>Erzeugt die Rückgängigmachung des IAB</para>
    /// </summary>
    /// <param name="datum">Datum im WJ</param>
    /// <param name="akhk">IAB (unveränderlicher) Stand des AKHK</param>
    /// <param name="betrag">Gebuchter Betrag als Restreserve</param>
    /// <returns>Fehlercode oder 0</returns>
    int CreateRueckgaengigmachung( DateTime datum, decimal akhk, decimal betrag );
    /// <summary>
    /// <para>Löscht die Rückgängigmachung des IAB im WJ mit <paramref name="datum"/></para>
    /// </summary>
    /// <param name="datum">Ein dem Datum im WJ</param>
    /// <returns>0 bei Erfolg, sonst Fehlercode</returns>
    int DeleteRueckgaengigmachung( DateTime datum );
    /// <summary>
    /// <para>Ermittelt das IAB-Rueckgaengigmachung-Datum im Wj-Jahr von <paramref name="dateInWj"/>; ist die Rueckgaengigmachung bereits festgeschrieben,
    /// so wird deren erstes Datum in jedem Fall unabhängig zu <paramref name="dateInWj"/> geliefert</para>
    /// </summary>
    /// <param name="dateInWj">Datum in einem Wj</param>
    /// <returns>null wenn keine Rueckgaengigmachung vorhanden, ansonsten ist dies das Datum des EA-Ende</returns>
    DateTime? GetRueckgaengigmachungDatum( DateTime dateInWj );
    /// <summary>
    /// <para>AnlageService - linear auf der Zeitachse wird ein Wirtschaftsjahr-Index für das Wirtschaftsjahr von <paramref name="dtInWj"/> ermittelt. Für diesen Index kann dann bei einem IAB immer ein Wert (aus SQL) hinterlegt werden!</para>
    /// </summary>
    /// <param name="dtInWj">Datum im Wj von "0" ab - Beginn des Betrachtungszeitraums am IAB</param>
    /// <returns>Wj-Index zu <paramref name="dtInWj"/> - "0" für den Betrachtungszeitraum Anlagenjahr</returns>
    int GetWjIndexByDatum( DateTime dtInWj );
  }
}
