// Stand-in: the maker's trace source. Writes to standard error and to every open DebugConsole.
using System;
using System.Diagnostics;

namespace Dorrinex.Diagnostics
{
  /// <summary>
  /// Trace source of one module, named after its assembly.
  /// </summary>
  public class TraceSource : System.Diagnostics.TraceSource
  {
    public TraceSource(string name) : base(name, SourceLevels.All)
    {
      Listeners.Remove("Default");
      Listeners.Add(_ausgabe);
    }

    /// <summary>
    /// Mono's own TraceInformation reaches no listener; this one writes the line like TraceEvent.
    /// </summary>
    public new void TraceInformation(string message)
    {
      TraceEvent(TraceEventType.Information, 0, message);
    }

    /// <summary>
    /// Every line written by any trace source; a DebugConsole shows them while it is open.
    /// </summary>
    public static event Action<string> ZeileGeschrieben;

    private static readonly AusgabeListener _ausgabe = new AusgabeListener();

    private class AusgabeListener : TraceListener
    {
      private string _zeile = "";

      public override void Write(string message)
      {
        _zeile += message;
      }

      public override void WriteLine(string message)
      {
        string zeile = _zeile + message;
        _zeile = "";
        Console.Error.WriteLine(zeile);
        ZeileGeschrieben?.Invoke(zeile);
      }
    }
  }
}
