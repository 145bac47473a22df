using System;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{

  /// <summary>
  /// <para>Interface für ein Wirtschaftsgut</para>
  /// </summary>
  public interface IWirtschaftsgut : IAnlObject, IAnlConnectionObject
  {
    /// <summary>
    /// <para>Wirtschaftsgütid</para>
    /// </summary>
    ulong Id { get; }
    /// <summary>
    /// <para>Wirtschaftsgutvarianten</para>
    /// </summary>
    IWgVariantenContainer Varianten { get; }
    /// <summary>
    /// <para>WG-Fibu-Konto</para>
    /// </summary>
    ulong FibuKonto { get; }
    /// <summary>
    /// <para>WG-Nummer</para>
    /// </summary>
    ulong Nummer { get; }
    /// <summary>
    /// <para>WG-Zusatznummer</para>
    /// </summary>
    ulong ZusatzNummer { get; }
    /// <summary>
    /// <para>WG-Bezeichnung</para>
    /// </summary>
    string Bezeichnung { get; }
    /// <summary>
    /// <para>WG-Kurzbezeichnung</para>
    /// </summary>
    string KurzBezeichnung { get; }
    /// <summary>
    /// <para>WG-Inventar-Nummer</para>
    /// </summary>
    string InventarNummer { get; }
    /// <summary>
    /// <para>WG-Standort im WJ (0 für nicht definiert/gefunden)</para>
    /// </summary>
    ulong? GetStandort( DateTime dateInWj );
    /// <summary>
    /// <para>WG-Abgangsdatum (oder null falls nicht vorhanden)</para>
    /// </summary>
    DateTime? AbgangsDatum { get; }
    /// <summary>
    /// <para>WG-Menge</para>
    /// </summary>
    int Menge { get; }
    /// <summary>
    /// <para>Wirtschaftsgutkonto-Kurzbezeichnung</para>
    /// </summary>
    string FibuKontoKurzBezeichnung { get; }
    /// <summary>
    /// <para>Wert des WG-Inventarnummer-Felds ändern</para>
    /// </summary>
    /// <param name="inventarNummer">Der neue WG-Inventarnummer-Wert</param>
    void SetInventarNummer( string inventarNummer );
    /// <summary>
    /// <para>Wert des WG-Standort-Felds ändern</para>
    /// </summary>
    /// <param name="standortNummer">Der neue WG-Standort-Wert</param>
    /// <param name="dateInWj">Datum im gewünschten Wj</param>
    void SetStandort( ulong standortNummer, DateTime dateInWj );
    /// <summary>
    /// <para>Wert des WG-Menge-Felds ändern</para>
    /// </summary>
    /// <param name="menge">Der neue WG-Menge-Wert</param>
    void SetMenge( int menge );
  }
}
