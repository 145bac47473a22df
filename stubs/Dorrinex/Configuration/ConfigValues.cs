// Stand-in: the host's configuration values (its folders), from ANL_CLIENTDATA or the host data's folder.
using System;
using RConnect.Daten;

namespace Dorrinex.Configuration
{
  public enum KnownConfigElement
  {
    /// <summary>
    /// Ordner der Mandantendaten (darin u. a. Listen für den Listenmanager).
    /// </summary>
    ClientData
  }

  public static class ConfigValues
  {
    /// <summary>
    /// ClientData: der Ordner, den ANL_CLIENTDATA nennt, sonst der Ordner der Hostdaten.
    /// </summary>
    public static string GetConfigValue(KnownConfigElement element)
    {
      string ordner = Environment.GetEnvironmentVariable("ANL_CLIENTDATA");
      return string.IsNullOrEmpty(ordner) ? Hostdaten.Aktuell.Ordner : ordner;
    }
  }
}
