/*
 * Starts the import tool as a separate mono process and checks what its windows show. Starten
 * copies the tool into a temporary program folder, optionally with a data-field XML file, and runs
 * the test assembly itself. The test assembly's Starter then executes the tool in a second
 * AppDomain. Starter prints each window it sees as prefixed lines, "Fenster", "Meldung", "Liste"
 * or "Text", and then closes it. Starten collects stdout and stderr, and Zeilen picks out the
 * lines with one prefix for the assertions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Common.App.Anl.ImportToolExe.Tests
{
  /// <summary>
  /// Startet das Import-Tool als Programm aus einer Kopie seines Programmordners und liest, was seine Fenster zeigen.
  /// </summary>
  public class ProgramTests
  {
    private static readonly string Basis = AppDomain.CurrentDomain.BaseDirectory;

    /// <summary>
    /// Legt den Programmordner an (mit der Datenfelder-Datei, wenn datenfelder nicht null ist), startet das Programm
    /// und gibt seine Ausgabe zurück: Trace-Zeilen und die Inhalte der Fenster (siehe Starter).
    /// </summary>
    private static List<string> Starten(string datenfelder, params string[] argumente)
    {
      // Each call uses a new folder, so runs do not share a data-field file.
      string ordner = Path.Combine(Path.GetTempPath(), "importtool-" + Guid.NewGuid());
      Directory.CreateDirectory(ordner);
      File.Copy(Path.Combine(Basis, "Common.App.Anl.ImportToolExe.exe"), Path.Combine(ordner, "Common.App.Anl.ImportToolExe.exe"));
      if (datenfelder != null)
      {
        Directory.CreateDirectory(Path.Combine(ordner, "import", "anl", "ImportTool"));
        File.WriteAllText(Path.Combine(ordner, "import", "anl", "ImportTool", "AnlDataFields.xml"), datenfelder);
      }

      // The arguments are the Starter executable, the program folder and the extra arguments, each
      // wrapped in double quotes; mono then runs Starter with the folder as args[0].
      ProcessStartInfo info = new ProcessStartInfo("mono", string.Join(" ", new[] { Path.Combine(Basis, "Common.App.Anl.ImportToolExe.Tests.exe"), ordner }.Concat(argumente).Select(a => "\"" + a + "\"")))
      {
        UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
      };
      List<string> ausgabe = new List<string>();
      using (Process prozess = new Process { StartInfo = info })
      {
        // Output events arrive on pool threads for both streams, so adding to the shared list is
        // locked.
        prozess.OutputDataReceived += (s, e) => { if (e.Data != null) lock (ausgabe) ausgabe.Add(e.Data); };
        prozess.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (ausgabe) ausgabe.Add(e.Data); };
        prozess.Start();
        prozess.BeginOutputReadLine();
        prozess.BeginErrorReadLine();
        // After 60 seconds the process is killed, and the exception carries everything it printed
        // so far.
        if (!prozess.WaitForExit(60000))
        {
          prozess.Kill();
          throw new TimeoutException("Das Import-Tool endete nicht: " + string.Join(Environment.NewLine, ausgabe));
        }
        // The second WaitForExit without a timeout waits until the redirected streams have been
        // read to the end, so no lines are missing.
        prozess.WaitForExit();
      }
      Directory.Delete(ordner, true);
      return ausgabe;
    }

    private static IEnumerable<string> Zeilen(List<string> ausgabe, string art)
    {
      // Keeps the lines that begin with the prefix and a space, and removes both. For example,
      // "Liste Menge" with art "Liste" gives "Menge".
      return ausgabe.Where(z => z.StartsWith(art + " ")).Select(z => z.Substring(art.Length + 1));
    }

    [Fact]
    public void HauptfensterListetDieDatenfelderDerDatei()
    {
      string mitgeliefert = File.ReadAllText(Path.Combine(Basis, "import", "anl", "ImportTool", "AnlDataFields.xml"));

      // The shipped XML file lists fifteen data fields, and the main window lists them in file
      // order.
      List<string> ausgabe = Starten(mitgeliefert);

      Assert.Equal(new[] { "ImportTool" }, Zeilen(ausgabe, "Fenster"));
      Assert.Equal(new[] { "FibuKonto", "Nummer", "ZusatzNummer", "Bezeichnung", "KurzBezeichnung", "InventarNummer", "AnschaffungsDatum",
        "Anschaffungskosten", "Nutzungsdauer", "AfAArt", "Standort", "Menge", "Kostenstelle", "Kostentraeger", "Lieferant" }, Zeilen(ausgabe, "Liste"));

      ausgabe = Starten("<AnlDataFields><DataField>InventarNummer</DataField><DataField>Menge</DataField></AnlDataFields>");

      // A file that names only two fields replaces the list, which shows that the window reads the
      // file placed next to the program.
      Assert.Equal(new[] { "InventarNummer", "Menge" }, Zeilen(ausgabe, "Liste"));
    }

    [Fact]
    public void OhneDateiEndetDerStartInDerMeldungMitDemDateinamen()
    {
      // Without any data-field file, the trace names the path it looked for, and the run ends in a
      // message box with an empty title.
      List<string> ausgabe = Starten(null);

      string ordner = Zeilen(ausgabe, "Common.App.Anl.ImportToolExe Information: 0 : Recieved Fileinfo:").Single();
      Assert.Contains("Common.App.Anl.ImportToolExe Error: 0 : " + ordner + "\\import\\anl\\ImportTool\\AnlDataFields.xml not found", ausgabe);
      Assert.Equal(new[] { "" }, Zeilen(ausgabe, "Fenster"));
      Assert.StartsWith("Die Datenfelder konnten nicht aus d:\\c\\bin\\import\\anl\\ImportTool\\AnlDataFields.xml gelesen werden: ", Zeilen(ausgabe, "Meldung").Single());
    }

    [Fact]
    public void UnlesbareDateiNebenDemProgrammEndetInDerMeldungMitIhremNamen()
    {
      // The DataField element is never closed, so the XML cannot be read; a message names the
      // file, and no list is shown.
      List<string> ausgabe = Starten("<AnlDataFields><DataField>Menge</AnlDataFields>");

      string ordner = Zeilen(ausgabe, "Common.App.Anl.ImportToolExe Information: 0 : Recieved Fileinfo:").Single();
      Assert.StartsWith("Die Datenfelder konnten nicht aus " + ordner + "\\import\\anl\\ImportTool\\AnlDataFields.xml gelesen werden: ", Zeilen(ausgabe, "Meldung").Single());
      Assert.Empty(Zeilen(ausgabe, "Liste"));
    }

    [Fact]
    public void DebugConsoleZeigtDieTraceZeilenDesStarts()
    {
      List<string> ausgabe = Starten("<AnlDataFields />", "-DebugConsole");

      // With -DebugConsole the trace window opens before the main window, and its text box shows
      // the trace lines of the start.
      Assert.Equal(new[] { "DebugConsole", "ImportTool" }, Zeilen(ausgabe, "Fenster"));
      string[] konsole = Zeilen(ausgabe, "Text").ToArray();
      Assert.StartsWith("Common.App.Anl.ImportToolExe Information: 0 : Getting Fileinfo: ", konsole[0]);
      Assert.EndsWith("Common.App.Anl.ImportToolExe.exe", konsole[0]);
      Assert.StartsWith("Common.App.Anl.ImportToolExe Information: 0 : Recieved Fileinfo: ", konsole[1]);
    }
  }

  /// <summary>
  /// Das Programm, das die Tests starten: führt das Import-Tool aus dem Programmordner args[0] in einer eigenen
  /// AppDomain aus, so dass das Tool die Entry-Assembly ist und die Befehlszeile des Prozesses (mit -DebugConsole)
  /// liest. Jedes sichtbare Fenster wird ausgegeben (Titel, Listeneinträge, Textzeilen, Meldungstext) und geschlossen.
  /// </summary>
  internal static class Starter
  {
    private static void Main(string[] args)
    {
      // The new domain gets the test folder as its base, so assemblies resolve there while the
      // tool runs from the copied program folder.
      AppDomain programm = AppDomain.CreateDomain("ImportTool", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
      // DoCallBack runs the static method inside the new domain, so the Idle handler belongs to
      // that domain's Application.
      programm.DoCallBack(FensterAusgeben);
      // Runs the tool's entry point on this thread, so its message loop raises the Idle handler
      // registered just before.
      programm.ExecuteAssembly(Path.Combine(args[0], "Common.App.Anl.ImportToolExe.exe"));
    }

    private static void FensterAusgeben()
    {
      // Lists each window only once, even though Idle fires many times.
      HashSet<Form> gesehen = new HashSet<Form>();
      Application.Idle += (s, e) =>
      {
        // Application.Idle fires whenever the message queue runs empty. ToList takes a snapshot of
        // the open forms, because closing them changes OpenForms.
        foreach (Form fenster in Application.OpenForms.Cast<Form>().Where(f => f.Visible && gesehen.Add(f)).ToList())
        {
          Console.WriteLine("Fenster " + fenster.Text);
          // Der Meldungstext einer MessageBox steht unter Mono in ihrem Feld msgbox_text.
          FieldInfo meldung = fenster.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
          if (meldung != null)
            Console.WriteLine("Meldung " + meldung.GetValue(fenster));
          foreach (Control control in Controls(fenster))
          {
            if (control is ListBox liste)
              foreach (object eintrag in liste.Items)
                Console.WriteLine("Liste " + eintrag);
            // Empty text lines are skipped, so "Text" lines carry content only.
            if (control is TextBox text)
              foreach (string zeile in text.Lines.Where(z => z != ""))
                Console.WriteLine("Text " + zeile);
          }
          // Closing each window lets a modal dialog return and the main loop end, so the process
          // can exit.
          fenster.Close();
        }
      };
    }

    private static IEnumerable<Control> Controls(Control control)
    {
      // Depth-first and parent before children, so nested lists and text boxes are found.
      return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
    }
  }
}
