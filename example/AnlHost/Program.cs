/*
 * Runs one module entry point chosen by the first command-line argument and returns the process
 * exit code. A missing or unknown command, too few arguments, or labels that cannot be determined
 * give 1; every other completed branch gives 0. The settings and tree windows are built here and
 * run with Application.Run, while the defaults and inventory modules show their own dialogs
 * through ShowDlg.
 */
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
    /// <summary>
    /// Windows Forms needs a single-threaded apartment for its dialogs, clipboard and drag and
    /// drop.
    /// </summary>
    [STAThread]
    private static int Main(string[] args)
    {
      // Both calls must come before the first window is created; SetCompatibleTextRenderingDefault
      // throws once a window exists.
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      // With no arguments the empty string falls to default, which prints the usage and returns 1.
      string befehl = args.Length > 0 ? args[0] : "";
      switch (befehl)
      {
        case "vorbelegung":
          new Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung.VerwaltungDlg().ShowDlg();
          return 0;

        case "einstellungen":
          Application.Run(Einstellungsfenster());
          return 0;

        case "customtree":
          if (args.Length < 2)
          {
            Console.Error.WriteLine("Aufruf: AnlHost.exe customtree DATEI");
            return 1;
          }
          Application.Run(CustomTreeFenster(args[1]));
          return 0;

        case "etiketten":
          // Six arguments are required (command plus MANDANT VON BIS KREIS DATEI); FILTERLISTE is
          // optional as args[6].
          if (args.Length < 6)
          {
            Console.Error.WriteLine("Aufruf: AnlHost.exe etiketten MANDANT VON BIS KREIS DATEI [FILTERLISTE]");
            return 1;
          }
          return EtikettenSchreiben(args) ? 0 : 1;

        case "inventur":
          // Der Host öffnet die Inventur des Mandanten, den er geöffnet hat.
          if (args.Length > 1)
            RConnect.Daten.Hostdaten.Aktuell.AktuellerMandant = Convert.ToUInt32(args[1]);
          // Without a second argument, the client already held in Hostdaten is used.
          new Common.App.Anl.Inventur.InventurDlg(RConnect.Daten.Hostdaten.Aktuell.AktuellerMandant).ShowDlg();
          return 0;

        default:
          Console.Error.WriteLine("Aufruf: AnlHost.exe BEFEHL [ARGUMENTE]");
          return 1;
      }
    }

    /// <summary>
    /// Der CustomTree, wie der Host ihn öffnet: der Datensatz (mit Schema) aus der XML-Datei als
    /// benanntes Objekt, Initialize mit dessen GUID; dazu Aufklappen, Zuklappen und Drucken unter dem Titel.
    /// </summary>
    private static Form CustomTreeFenster(string datei)
    {
      var dataSet = new System.Data.DataSet();
      // ReadSchema takes the column types from the schema inside the XML file.
      dataSet.ReadXml(datei, System.Data.XmlReadMode.ReadSchema);
      // The GUID is the only link between the registered DataSet and the tree; Initialize receives
      // it as a string.
      Guid guid = Guid.NewGuid();
      Dorrinex.Framework.Base.ApplicationFactory.Application.RegisterNamedObject(guid, dataSet);

      var baum = new Dorrinex.App.Anl.Base.CustomTree { Dock = DockStyle.Fill };
      var aufklappen = new Button { Text = "Aufklappen", AutoSize = true };
      var zuklappen = new Button { Text = "Zuklappen", AutoSize = true };
      var titel = new TextBox { Text = System.IO.Path.GetFileNameWithoutExtension(datei), Width = 200 };
      var drucken = new Button { Text = "Drucken", AutoSize = true };
      aufklappen.Click += (s, e) => baum.ExpandAll();
      zuklappen.Click += (s, e) => baum.CollapseAll();
      drucken.Click += (s, e) => baum.Print(titel.Text);
      var leiste = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
      leiste.Controls.AddRange(new Control[] { aufklappen, zuklappen, new Label { Text = "Titel:", AutoSize = true, Margin = new Padding(8, 8, 0, 0) }, titel, drucken });

      var fenster = new Form { Text = "CustomTree - " + datei, Size = new System.Drawing.Size(800, 500) };
      // Docking runs from the last control to the first, so leiste takes the top strip before baum
      // fills the rest.
      fenster.Controls.AddRange(new Control[] { baum, leiste });
      // Initialize runs at Load, after the tree sits on the form.
      fenster.Load += (s, e) => baum.Initialize(guid.ToString());
      return fenster;
    }

    /// <summary>
    /// Das Einstellungsfenster, wie der Host es baut: links der Baum des Moduls, rechts seine Seite;
    /// ein Knoten wählt den Reiter der Seite, OK speichert die geänderte Seite.
    /// </summary>
    private static Form Einstellungsfenster()
    {
      var provider = new Dorrinex.App.Anl.IniSettings.AnlSettingsTabControlProvider();
      // Passed by reference, but its value after the call is not used here.
      int absoluteId = 1;
      var wurzel = provider.GetTreeNodes(0, ref absoluteId);
      var seite = provider.GetUserControl(true, true);
      seite.Dock = DockStyle.Fill;

      var baum = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false };
      TreeNode wurzelKnoten = baum.Nodes.Add(wurzel.Text);
      wurzelKnoten.Tag = wurzel;
      // Only one level below the root is added.
      foreach (var kind in wurzel.Children)
        wurzelKnoten.Nodes.Add(new TreeNode(kind.Text) { Tag = kind });
      wurzelKnoten.Expand();
      // Each Tag was set above from wurzel or one of its children, and that object goes to
      // SelectPage.
      baum.AfterSelect += (s, e) => seite.SelectPage((Dorrinex.App.Global.IniSettings.TreeNodeCategory)e.Node.Tag);

      var ok = new Button { Text = "OK" };
      var abbrechen = new Button { Text = "Abbrechen" };
      var leiste = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
      leiste.Controls.AddRange(new Control[] { abbrechen, ok });

      var fenster = new Form { Text = "Einstellungen", Size = new System.Drawing.Size(720, 520), AcceptButton = ok, CancelButton = abbrechen };
      fenster.Controls.AddRange(new Control[] { seite, baum, leiste });
      fenster.Load += (s, e) =>
      {
        seite.LoadPage();
        // Setting SelectedNode raises AfterSelect, so the page is loaded first and then shows the
        // root's tab.
        baum.SelectedNode = wurzelKnoten;
      };
      ok.Click += (s, e) =>
      {
        // If nothing changed, the window closes at once; if Save returns false, it stays open.
        if (!seite.IsModified || seite.Save())
          fenster.Close();
      };
      abbrechen.Click += (s, e) => fenster.Close();
      // The provider is disposed on every close, whether by OK, by Abbrechen or by the title bar.
      fenster.FormClosed += (s, e) => provider.Dispose();
      return fenster;
    }

    /// <summary>
    /// Die Etikettendatei für den Etikettendrucker: Kopfzeile und je Etikett eine Zeile. Die
    /// Filterliste ("5;10-20") gilt den Anlagennummern.
    /// </summary>
    private static bool EtikettenSchreiben(string[] args)
    {
      uint mandantNr = uint.Parse(args[1]);
      // uint.Parse, int.Parse and DateTime.Parse throw on malformed arguments; the dates are read
      // in the current culture.
      var verwaltung = new Common.Business.Anl.Etiketten.EtikettVerwaltung(mandantNr, DateTime.Parse(args[2]), DateTime.Parse(args[3]), int.Parse(args[4]))
      {
        GliederungNach = RConnect.Definitions.Anl.PositionsArt.Wirtschaftsgut,
        FilterListe = args.Length > 6 ? args[6] : "",
        FilterVon = "",
        FilterBis = ""
      };
      // This check comes before the output file is opened, so a failure writes no file.
      if (!verwaltung.AnalyzeContent())
      {
        Console.Error.WriteLine("Etiketten für Mandant " + mandantNr + " konnten nicht ermittelt werden.");
        return false;
      }

      string mandantName;
      using (var library = RConnect.Definitions.ResourceConnection.ConnectToLibrary())
      {
        // The short name is fetched once and passed into every row.
        mandantName = library.GetMandant(mandantNr, false).GetKurzbezeichnung();
      }
      using (var writer = new System.IO.StreamWriter(args[5]))
      {
        // A new, empty Etikett writes only the header line; each element of verwaltung then writes
        // one row.
        new Common.Business.Anl.Etiketten.Etikett().WriteHeaderToCSV(writer);
        foreach (var etikett in verwaltung)
        {
          etikett.WriteToCSV(writer, verwaltung, Dorrinex.Framework.Base.ApplicationFactory.Application.UserName, mandantName);
        }
      }
      Console.WriteLine(verwaltung.Count + " Etiketten in " + args[5]);
      return true;
    }
  }
}
