namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  /// <summary>
  /// <para>Interface für eine Investitionsabzugsbetrag-Anschaffung</para>
  /// </summary>
  public interface IIabAnschaffung : IAnlObject
  {
    /// <summary>
    /// <para>Verknüpft die IAB-Anschaffung mit einer Wirtschaftsgut-Bewegung</para>
    /// </summary>
    /// <param name="wgVariante">Wirtschaftsgut-Variante</param>
    /// <param name="bewegung">Mit <paramref name="bewegung"/> zu verknüpfen</param>
    /// <returns>0 erfolgreich, Fehlercode sonst</returns>
    int VerknuepfeMitBewegung( IWgVariante wgVariante, IBewegung bewegung );
    /// <summary>
    /// <para>Korrektur des automatisch (beim WG-Anlegen) verbuchten IAB</para>
    /// </summary>
    bool KorrekturenVorgenommen { get; set; }
    /// <summary>
    /// <para>Anschaffung IAB betrifft Privatnutzung</para>
    /// </summary>
    bool PrivateNutzung { get; set; }
  }


}
