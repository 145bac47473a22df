// Stand-in: the host application as the parts call it (links, progress, rights, named objects).
using System;
using System.Collections.Generic;
using RConnect.Daten;

namespace Dorrinex.Framework.Base
{
  /// <summary>
  /// Zugriffsrechte des Benutzers auf ein Objekt.
  /// </summary>
  [Flags]
  public enum ObjectAccess
  {
    KeinZugriff = 0,
    Lesen = 1,
    LesendAendern = 3,
    Mandant = 4,
    Vollzugriff = 7
  }

  /// <summary>
  /// Marks a constructor or method that the host navigates to by its Uri.
  /// </summary>
  [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
  public class NavigationAttribute : Attribute
  {
    public string Uri { get; set; }
  }

  public class ProgressEventArgs : EventArgs
  {
    public ProgressEventArgs(string caption, string category, string text, int current = 0, int maxCount = 0)
    {
      Caption = caption;
      Category = category;
      Text = text;
      Current = current;
      MaxCount = maxCount;
    }

    public string Caption { get; set; }
    public string Category { get; set; }
    public string Text { get; set; }
    public int Current { get; set; }
    /// <summary>
    /// 0 ends the progress display.
    /// </summary>
    public int MaxCount { get; set; }
  }

  public static class ApplicationFactory
  {
    public static HostApplication Application { get; } = new HostApplication();
  }

  /// <summary>
  /// Die Host-Anwendung, wie die Module sie rufen.
  /// </summary>
  public class HostApplication
  {
    private static readonly Diagnostics.TraceSource _trace = new Diagnostics.TraceSource("Dorrinex.Host");
    private readonly Dictionary<Guid, object> _namedObjects = new Dictionary<Guid, object>();

    /// <summary>
    /// Handler of the host's links; without one the link is traced and counts as handled.
    /// </summary>
    public Func<string, bool> LinkHandler { get; set; }

    public bool HandleLink(string link)
    {
      _trace.TraceInformation("HandleLink: " + link);
      return LinkHandler == null || LinkHandler(link);
    }

    public void OnRaiseProgress(object sender, ProgressEventArgs e)
    {
      _trace.TraceEvent(System.Diagnostics.TraceEventType.Verbose, 0, string.Format("{0} {1}/{2}", e.Text, e.Current, e.MaxCount));
    }

    /// <summary>
    /// The right that the host data gives the path, else Vollzugriff.
    /// </summary>
    public ObjectAccess GetRight(string modul, string pfad)
    {
      string recht;
      if (Hostdaten.Aktuell.Rechte.TryGetValue(pfad, out recht))
      {
        return (ObjectAccess)Enum.Parse(typeof(ObjectAccess), recht);
      }
      return ObjectAccess.Vollzugriff;
    }

    public void RegisterNamedObject(Guid guid, object obj)
    {
      _namedObjects[guid] = obj;
    }

    public object GetNamedObject(Guid guid)
    {
      object obj;
      _namedObjects.TryGetValue(guid, out obj);
      return obj;
    }

    public string UserName
    {
      get { return Hostdaten.Aktuell.Benutzer; }
    }

    public bool AuthorizationEnabled
    {
      get { return Hostdaten.Aktuell.Berechtigungspruefung; }
    }
  }
}
