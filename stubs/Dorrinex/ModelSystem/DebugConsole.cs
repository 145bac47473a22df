// Stand-in: the maker's debug console, a control that shows the lines of all trace sources while it is open.
using System;
using System.Windows.Forms;
using Dorrinex.Diagnostics;

namespace Dorrinex.ModelSystem.Windows.Diagnostics
{
  /// <summary>
  /// Zeigt jede Zeile, die eine Trace-Quelle schreibt, solange die Konsole offen ist.
  /// </summary>
  public class DebugConsole : UserControl
  {
    private readonly TextBox _ausgabe = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };

    public DebugConsole()
    {
      Controls.Add(_ausgabe);
      TraceSource.ZeileGeschrieben += ZeileAnzeigen;
    }

    private void ZeileAnzeigen(string zeile)
    {
      // Trace sources may write from any thread; the text box is changed on its own.
      if (InvokeRequired)
      {
        BeginInvoke(new Action<string>(ZeileAnzeigen), zeile);
        return;
      }
      _ausgabe.AppendText(zeile + Environment.NewLine);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        TraceSource.ZeileGeschrieben -= ZeileAnzeigen;
      base.Dispose(disposing);
    }
  }
}
