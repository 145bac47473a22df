// Stand-in: the host's access to its INI configuration files in SettingsBO.ConfigFolder.
using System;
using System.Collections.Generic;
using System.IO;
using Dorrinex.App.Global.IniSettings;

namespace Dorrinex.Configuration
{
  /// <summary>
  /// Liest und schreibt Einträge "Schlüssel=Wert" unter "[Abschnitt]" einer INI-Datei im
  /// Konfigurationsordner.
  /// </summary>
  public static class IniAccess
  {
    /// <summary>
    /// Die gespeicherte Zahl, sonst defaultWert.
    /// </summary>
    public static int GetKonfigurationsWert(string section, string key, int defaultWert, string datei)
    {
      string pfad = Path.Combine(SettingsBO.ConfigFolder, datei);
      if (!File.Exists(pfad))
        return defaultWert;

      string abschnitt = null;
      foreach (string zeile in File.ReadAllLines(pfad))
      {
        string text = zeile.Trim();
        if (text.StartsWith("[") && text.EndsWith("]"))
        {
          abschnitt = text.Substring(1, text.Length - 2).Trim();
          continue;
        }
        int gleich = text.IndexOf('=');
        if (gleich > 0 && string.Equals(abschnitt, section, StringComparison.OrdinalIgnoreCase)
          && string.Equals(text.Substring(0, gleich).Trim(), key, StringComparison.OrdinalIgnoreCase))
        {
          int wert;
          return int.TryParse(text.Substring(gleich + 1).Trim(), out wert) ? wert : defaultWert;
        }
      }
      return defaultWert;
    }

    /// <summary>
    /// Schreibt den Eintrag in die Datei; false, wenn die Datei nicht geschrieben werden konnte.
    /// </summary>
    public static bool SetKonfigurationsEinstellung(string section, string key, string wert, string datei)
    {
      string pfad = Path.Combine(SettingsBO.ConfigFolder, datei);
      try
      {
        List<string> zeilen = File.Exists(pfad) ? new List<string>(File.ReadAllLines(pfad)) : new List<string>();

        // Ende des Abschnitts: hinter seiner letzten Zeile; -1, solange er fehlt.
        int ende = -1;
        bool imAbschnitt = false;
        for (int i = 0; i < zeilen.Count; i++)
        {
          string text = zeilen[i].Trim();
          if (text.StartsWith("[") && text.EndsWith("]"))
          {
            imAbschnitt = string.Equals(text.Substring(1, text.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
            if (imAbschnitt)
              ende = i + 1;
            continue;
          }
          if (!imAbschnitt)
            continue;
          int gleich = text.IndexOf('=');
          if (gleich > 0 && string.Equals(text.Substring(0, gleich).Trim(), key, StringComparison.OrdinalIgnoreCase))
          {
            zeilen[i] = key + "=" + wert;
            File.WriteAllLines(pfad, zeilen);
            return true;
          }
          if (text.Length > 0)
            ende = i + 1;
        }

        if (ende < 0)
        {
          zeilen.Add("[" + section + "]");
          ende = zeilen.Count;
        }
        zeilen.Insert(ende, key + "=" + wert);
        File.WriteAllLines(pfad, zeilen);
        return true;
      }
      catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
      {
        return false;
      }
    }
  }
}
