// Stand-in: the host's implementation of IAnlConnection, over the host data (RConnect.Daten.Hostdaten).
using System;
using Dorrinex.BusinessModel.Anl.AnlConnect;
using RConnect.Daten;

namespace Dorrinex.Cli.Anl
{
  /// <summary>
  /// Verbindung zur Anlagenbuchhaltung des Hosts; AnlConnectionManager lädt sie über den Namen.
  /// Sie arbeitet auf den Hostdaten, die beim Erstellen aktuell sind.
  /// </summary>
  public class AnlConnection : IAnlConnection
  {
    #region Felder

    private readonly Hostdaten _daten = Hostdaten.Aktuell;

    #endregion

    #region IAnlConnection

    /// <summary>
    /// Projekt des aktuellen Mandanten des Hosts.
    /// </summary>
    public IAnlProject GetAnlProject()
    {
      return GetAnlProject(_daten.AktuellerMandant);
    }

    /// <summary>
    /// Projekt des Mandanten; null, wenn es den Mandanten nicht gibt.
    /// </summary>
    public IAnlProject GetAnlProject(ulong mandantNr)
    {
      Mandant mandant = _daten.FindMandant(mandantNr);
      return mandant == null ? null : new AnlProject(this, mandant);
    }

    public IRConnectAnlConnectHelper GetRConnectAnlConnectHelper()
    {
      throw new NotImplementedException();
    }

    public void Dispose()
    {
    }

    #endregion

    /// <summary>
    /// Schreibt die Hostdaten in ihre Datei zurück, wie die Datenbank des Hosts eine gespeicherte Änderung behält.
    /// </summary>
    internal void Speichern()
    {
      _daten.Speichern();
    }
  }
}
