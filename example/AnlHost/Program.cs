using System;
using System.Windows.Forms;

namespace AnlHost
{
  /// <summary>
  /// Das Beispiel des Hosts: erzeugt die Startklasse eines Moduls, wie der Host es tut, und zeigt sie.
  /// Aufruf: AnlHost.exe BEFEHL [ARGUMENTE]
  /// </summary>
  internal static class Program
  {
    [STAThread]
    private static int Main(string[] args)
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      string befehl = args.Length > 0 ? args[0] : "";
      switch (befehl)
      {
        default:
          Console.Error.WriteLine("Aufruf: AnlHost.exe BEFEHL [ARGUMENTE]");
          return 1;
      }
    }
  }
}
