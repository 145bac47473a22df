/*
 * Drives the accounting host application's main window through its user interface, one test per
 * tab, over a fresh copy of the host data for each test. The constructor copies hostdata.json into
 * a temporary folder and points ANL_HOSTDATA at it, so any data a test saves only touches that
 * copy. Modal windows block the calling test, so each test queues an action per expected window in
 * _schritte before the click that opens it. A Windows Forms timer then hands the topmost
 * unanswered modal window to the next queued action. Oeffnen must run first in every test: it
 * queues the client choice and shows MainForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using RConnect.Definitions.Anl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AnlRConnectTestApp.Tests
{
  public class MainFormTests : IDisposable
  {
    private MainForm _form;
    /// <summary>
    /// A Windows Forms timer, so its Tick runs on the UI thread while a modal window's message loop
    /// is running; it polls every 50 ms.
    /// </summary>
    private readonly Timer _timer = new Timer { Interval = 50 };
    /// <summary>
    /// Answers for the modal windows, used in the order they were queued; an action left over stays
    /// in the queue.
    /// </summary>
    private readonly Queue<Action<Form>> _schritte = new Queue<Action<Form>>();
    /// <summary>
    /// Windows already handed to an action, so a window that stays open for several ticks is
    /// answered only once.
    /// </summary>
    private readonly List<Form> _beantwortet = new List<Form>();
    private readonly string _ordner;

    #region Hilfen

    /// <summary>Frische Kopie der Hostdaten je Test; modale Fenster beantworten die Schritte der Reihe nach.</summary>
    public MainFormTests()
    {
      _ordner = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "anl005-" + Guid.NewGuid().ToString("N"))).FullName;
      File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hostdata.json"), Path.Combine(_ordner, "hostdata.json"));
      Environment.SetEnvironmentVariable("ANL_HOSTDATA", Path.Combine(_ordner, "hostdata.json"));
      _timer.Tick += (s, e) =>
      {
        // The last visible modal form in OpenForms is taken to be the one currently on top.
        Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
        if (f != null && !_beantwortet.Contains(f) && _schritte.Count > 0)
        {
          _beantwortet.Add(f);
          // BeginInvoke runs the action after the tick returns, on the window's own thread, with
          // the window as its argument.
          f.BeginInvoke(_schritte.Dequeue(), f);
        }
      };
      _timer.Start();
    }

    public void Dispose()
    {
      // The timer is stopped and released first, so no queued step can fire while the form is
      // being disposed.
      _timer.Dispose();
      _form?.Dispose();
      // Deletes the temporary folder recursively, together with the host data copy this test
      // wrote.
      Directory.Delete(_ordner, true);
    }

    /// <summary>Startet das Hauptfenster; in der Mandantenauswahl wird die Zeile des Mandanten gewählt.</summary>
    private uint Oeffnen(uint mandant = 1000, bool doppelklick = true)
    {
      uint gewaehlt = 0;
      _schritte.Enqueue(f =>
      {
        GridControl grid = C<GridControl>(f, "gridControlMandanten");
        GridView view = (GridView)grid.MainView;
        // mandant is boxed as a uint, so Zeile finds the row only if the grid cell holds a uint of
        // equal value; a miss gives -1.
        view.FocusedRowHandle = Zeile(view, "MandantNr", mandant);
        if (doppelklick)
        {
          // OnDoubleClick is protected, so it is called through reflection to raise the grid's
          // DoubleClick without any mouse input.
          typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { EventArgs.Empty });
        }
        else
        {
          C<SimpleButton>(f, "btnOK").PerformClick();
        }
        // Reads the client number after the double click or the OK click has been handled.
        gewaehlt = ((MandantenAuswahl)f).MandantNr;
      });
      _form = new MainForm();
      _form.Show();
      return gewaehlt;
    }

    private static T C<T>(Control c, string name) where T : Control
    {
      // Searches all nested children; if nothing has that name, indexing [0] throws instead of
      // returning null.
      return (T)c.Controls.Find(name, true)[0];
    }

    /// <summary>Wählt den Reiter und gibt die Ansicht seines Grids.</summary>
    private GridView Reiter(string name)
    {
      // Selects the tab "tabPage"+name and returns the grid "gridControl"+name. For example, "WG"
      // gives tabPageWG and gridControlWG.
      C<XtraTabControl>(_form, "tabControl").SelectedTabPage = C<XtraTabPage>(_form, "tabPage" + name);
      return (GridView)C<GridControl>(_form, "gridControl" + name).MainView;
    }

    /// <summary>
    /// The shared detail grid below the tabs; its rows follow the row focused in the current tab's
    /// grid.
    /// </summary>
    private GridView Detail => (GridView)C<GridControl>(_form, "gridControlDetail").MainView;

    private static List<object> Spalte(GridView view, string feld)
    {
      // Row handles 0 to DataRowCount-1 are the visible data rows in display order, so filtering
      // or grouping changes what this list contains.
      return Enumerable.Range(0, view.DataRowCount).Select(h => view.GetRowCellValue(h, feld)).ToList();
    }

    private static int Zeile(GridView view, string feld, object wert)
    {
      // Uses List.IndexOf, so it finds the first match by Equals (types included) and gives -1
      // when nothing matches.
      return Spalte(view, feld).IndexOf(wert);
    }

    private static object[] Werte(GridView view, int zeile, params string[] felder)
    {
      return felder.Select(f => view.GetRowCellValue(zeile, f)).ToArray();
    }

    #endregion

    [Theory]
    [InlineData(true, 2000u, "Beispiel KG", "Ladentheke")]
    [InlineData(false, 1000u, "Muster GmbH", "Drehmaschine DM 300")]
    public void MandantWaehlen_ZeigtSeineDaten(bool doppelklick, uint mandant, string name, string wg)
    {
      // Double click and OK button must both select the client, store it in the dialog, and load
      // that client's data into the title and the asset tab.
      Assert.Equal(mandant, Oeffnen(mandant, doppelklick));
      Assert.StartsWith(name + " 01.01.2026", _form.Text);
      Assert.Equal(new object[] { wg }, Spalte(Reiter("WG"), "Bezeichnung").Take(1));
    }

    [Fact]
    public void Anlagenspiegel_EbenenWerteFettFilter()
    {
      Oeffnen();
      GridView view = Reiter("Anlagenspiegel");
      // The numbers show account rows ("420") followed by their asset rows ("-1") and sub-rows
      // such as "-2/1".
      Assert.Equal(new object[] { "420", "-1", "-2", "480", "-1", "-2", "-2/1", "-3", "520", "-1" }, Spalte(view, "Nummer"));
      // Row 0 is the account row and row 1 its first asset. Only BW_Beginn is compared for the
      // account row.
      Assert.Equal(new object[] { 34100m, 30833.33m, 25833.33m, 50000m }, Werte(view, 0, "BW_Beginn").Concat(Werte(view, 1, "BW_Beginn", "BW_Ende", "AKHK_Ende")));

      List<int> fett = new List<int>();
      // Records each row handle the grid styles with a bold font, once per handle.
      view.RowStyle += (s, e) => { if (e.Appearance.Font.Bold && !fett.Contains(e.RowHandle)) fett.Add(e.RowHandle); };
      Control tabelle = C<GridControl>(_form, "gridControlAnlagenspiegel").Controls.OfType<DataGridView>().Single();
      // Drawing into a bitmap makes the grid paint its rows, and that raises RowStyle without
      // showing anything on screen.
      tabelle.DrawToBitmap(new Bitmap(tabelle.Width, tabelle.Height), new Rectangle(Point.Empty, tabelle.Size));
      // The bold rows 0, 3 and 8 are the three account rows from the list of numbers above.
      Assert.Equal(new[] { 0, 3, 8 }, fett.OrderBy(h => h));

      C<TextEdit>(_form, "txtFilter").Text = "400-450";
      C<SimpleButton>(_form, "btnFilterHinzufuegen").PerformClick();
      // The range is shown with spaces around the dash, so the list shows the filter as parsed,
      // not as typed.
      Assert.Equal("400 - 450", C<ListBox>(_form, "listBoxFilter").Items[0].ToString());
      // Only account 420 lies within 400 to 450, so its account row and its two asset rows remain.
      Assert.Equal(new object[] { "420", "-1", "-2" }, Spalte(view, "Nummer"));
    }

    [Fact]
    public void AfAVorschau_JahreMonateBuchwert()
    {
      Oeffnen();
      GridView view = Reiter("Vorschau");
      int laptop = Zeile(view, "Bezeichnung", "Laptop");
      // The remaining book value 1041.67 is used up by 500 this year, 500 next year and 41.67 the
      // year after, leaving 0.
      Assert.Equal(new object[] { 1041.67m, 500m, 500m, 41.67m, 0m, 0m, 0m, 0m },
        Werte(view, laptop, "Buchwert_EndeVorjahr", "AfAJahrAktuell", "AfAJahr1", "AfAJahr2", "AfAJahr3", "AfAJahr4", "AfAJahr5", "BW_EndeJahr5"));
      Assert.Equal(833.33m, view.GetRowCellValue(Zeile(view, "Bezeichnung", "Drehmaschine DM 300"), "BW_EndeJahr5"));

      view.FocusedRowHandle = laptop;
      // Focusing the laptop fills the detail grid with 12 rows, one for each month of the current
      // year.
      Assert.Equal(12, Detail.DataRowCount);
      // The monthly amounts add up to the yearly 500 shown in the main row.
      Assert.Equal(500m, Spalte(Detail, "AfAJahrAktuell").Cast<decimal>().Sum());
      // The first month of the second year carries the 41.67 remainder and the second month
      // carries nothing.
      Assert.Equal(new object[] { 41.67m, 0m }, Spalte(Detail, "AfAJahr2").Take(2));
    }

    [Fact]
    public void IAB_DatumJahreBelege()
    {
      Oeffnen();
      GridView view = Reiter("IAB");
      // Bildung and Rueckgaengigmachung cells hold lists, one element per movement, with an empty
      // string where a movement has no reversal date.
      Assert.Equal(new object[] { "31.12.2023", new List<decimal> { 40000, 10000 }, new List<string> { "", "31.12.2025" }, new List<decimal> { 0, 100000 } },
        Werte(view, 0, "Bildungsdatum", "BildungBetrag", "RueckgaengigmachungDatum", "RueckgaengigmachungAKHK"));
      Assert.Equal(new object[] { new List<decimal> { 15000 }, "01.01.2025", null }, Werte(view, 1, "BildungBetrag", "AltbestandAngelegtInWJVon", "LetzteAenderungDatum"));

      Assert.Equal(2, Detail.DataRowCount);
      // The detail lists the IAB documents of the focused row 0 (IABID 1). The first is the
      // original entry; the second refers back to it through AenderungHauptbelegID.
      Assert.Equal(new object[] { "31.12.2023", 40000m, false, "31.01.2024", 1ul }, Werte(Detail, 0, "Datum", "Betrag", "AenderungHauptbeleg", "FibuVerbuchtDatum", "IABID"));
      Assert.Equal(new object[] { IABBelegBuchungsschluessel.IABBelegBuchungsschluesselRueckgaengigmachung, true, 1ul, null },
        Werte(Detail, 1, "Buchungsschluessel", "AenderungHauptbeleg", "AenderungHauptbelegID", "FibuVerbuchtDatum"));
    }

    [Fact]
    public void Programmverbindung_ZuordnungJeBuchungstyp()
    {
      Oeffnen();
      GridView view = Reiter("Programmverbindung");
      // Only accounts 420, 480 and 520 appear as rows here, one per account.
      Assert.Equal(new object[] { "420", "480", "520" }, Spalte(view, "Nummer"));
      Assert.Equal(new object[] { BuchungTyp.BuchungTypAnschHK, BuchungTyp.BuchungTypAfA }, Spalte(Detail, "BuchungsTyp"));
      // The detail follows the focused account. Row 1 (480) has three booking types, and row 2
      // (520) has no assignments at all.
      view.FocusedRowHandle = 1;
      Assert.Equal(new object[] { BuchungTyp.BuchungTypAnschHK, BuchungTyp.BuchungTypAbgang, BuchungTyp.BuchungTypAfA }, Spalte(Detail, "BuchungsTyp"));
      Assert.Equal(new object[] { 4830ul, 480ul, "AfA BGA" }, Werte(Detail, 2, "Konto", "GegenKonto", "BuchungsText"));
      view.FocusedRowHandle = 2;
      Assert.Equal(0, Detail.DataRowCount);
    }

    [Fact]
    public void Wirtschaftsgueter_NurBewegungenDesJahres()
    {
      Oeffnen();
      GridView view = Reiter("WG");
      view.FocusedRowHandle = Zeile(view, "Bezeichnung", "Pkw Kombi");
      // The disposal in the current year is the only movement listed for the car; the machine has
      // none in this year.
      Assert.Equal(new object[] { new DateTime(2026, 6, 30), BuchungTyp.BuchungTypAbgang, 36000m }, Werte(Detail, 0, "Datum", "BuchSchl", "Betrag"));
      Assert.Equal(1, Detail.DataRowCount);
      view.FocusedRowHandle = Zeile(view, "Bezeichnung", "Drehmaschine DM 300");
      Assert.Equal(0, Detail.DataRowCount);
    }

    [Fact]
    public void NeuesWirtschaftsgut_ErscheintInAllenTabellen()
    {
      Oeffnen();
      // Answers the new-asset dialog that btnNeuesWG opens; it fills every field and confirms with
      // OK.
      _schritte.Enqueue(f =>
      {
        string[][] felder =
        {
          new[] { "txtFibuKonto", "490" }, new[] { "txtAnlNummer", "1" }, new[] { "txtZusatznummer", "x" }, new[] { "txtBezeichnung", "Werkbank" },
          new[] { "txtAnschaffung", "01.04.2026" }, new[] { "txtAKHK", "12000" }, new[] { "txtNutzungsdauer", "5" }, new[] { "txtBGZ", "5" },
          new[] { "txtSAfABezeichnung", "Sonder-AfA" }, new[] { "txtSAfASatz", "20" }, new[] { "txtSAfA1", "1000" }, new[] { "txtSAfA2", "500" },
          new[] { "txtSAfA3", "0" }, new[] { "txtSAfA4", "0" }, new[] { "txtSAfA5", "0" }
        };
        foreach (string[] feld in felder)
        {
          C<TextEdit>(f, feld[0]).Text = feld[1];
        }
        C<ComboBoxEdit>(f, "comboAfAAusweis").EditValue = AfAAusweis.AfAAusweisBrutto;
        C<ComboBoxEdit>(f, "comboSonderAfA").EditValue = SonderAfAArt.SonderAfAArtFest;
        C<SimpleButton>(f, "btnOK").PerformClick();
      });
      C<SimpleButton>(_form, "btnNeuesWG").PerformClick();

      GridView view = Reiter("Anlagenspiegel");
      int zeile = Zeile(view, "Bezeichnung", "Werkbank");
      // Reads the account row just above the new asset as well as the asset row. The expected book
      // value at year end is 12000 - 2800 = 9200, and the depreciation of 2800 includes the
      // special depreciation of 1000.
      Assert.Equal(new object[] { "490", "-1", 12000m, 2800m, 1000m, 9200m }, Werte(view, zeile - 1, "Nummer").Concat(Werte(view, zeile, "Nummer", "AKHK_Zugang", "BW_Abschreibung", "SonderAfA", "BW_Ende")));
      view = Reiter("Vorschau");
      // Compared with the 2800 of the first year, AfAJahr1 is 500 higher and AfAJahr2 is 400
      // lower; the entered special amounts are 1000 for year 1, 500 for year 2 and 0 for year 3.
      Assert.Equal(new object[] { 2800m, 2900m, 2400m }, Werte(view, Zeile(view, "Bezeichnung", "Werkbank"), "AfAJahrAktuell", "AfAJahr1", "AfAJahr2"));
      view = Reiter("WG");
      view.FocusedRowHandle = Zeile(view, "Bezeichnung", "Werkbank");
      Assert.Equal(new object[] { new DateTime(2026, 4, 1), 12000m }, Werte(Detail, 0, "Datum", "Betrag"));
      // Checks the saved host data, not the grid: the chosen AfAAusweis is stored as its enum
      // name.
      Assert.Equal("AfAAusweisBrutto", RConnect.Daten.Hostdaten.Aktuell.FindMandant(1000).Wirtschaftsgueter.Single(w => w.Bezeichnung == "Werkbank").AfAAusweis);
    }

    [Fact]
    public void SonderAfAOhneJahresbetraege_WirdGespeichert()
    {
      Oeffnen();
      Exception fehler = null;
      _schritte.Enqueue(f =>
      {
        C<TextEdit>(f, "txtFibuKonto").Text = "490";
        C<TextEdit>(f, "txtAnlNummer").Text = "2";
        C<TextEdit>(f, "txtBezeichnung").Text = "Hobelbank";
        C<TextEdit>(f, "txtAnschaffung").Text = "01.04.2026";
        C<TextEdit>(f, "txtBGZ").Text = "5";
        C<ComboBoxEdit>(f, "comboSonderAfA").EditValue = SonderAfAArt.SonderAfAArtFest;
        // Any exception thrown by the OK handler is caught here, so it does not escape the
        // dialog's message loop.
        fehler = Record.Exception(() => C<SimpleButton>(f, "btnOK").PerformClick());
        // Closes the dialog even if OK left it open, so the click on btnNeuesWG returns.
        f.Close();
      });
      C<SimpleButton>(_form, "btnNeuesWG").PerformClick();

      Assert.Null(fehler);
      RConnect.Daten.SonderAfA sonderAfA = RConnect.Daten.Hostdaten.Aktuell.FindMandant(1000).Wirtschaftsgueter.Single(w => w.Bezeichnung == "Hobelbank").SonderAfA;
      // A fixed special depreciation entered without yearly amounts keeps its BGZ of 5, and its
      // years add up to 0.
      Assert.Equal(new object[] { 5, 0m }, new object[] { sonderAfA.BGZ, sonderAfA.Jahre.Sum(j => j.Betrag) });
    }

    [Fact]
    public void FehlendeTaxonomien_KontenOhneZuordenbareAfA()
    {
      Oeffnen();
      List<object> konten = null;
      _schritte.Enqueue(f =>
      {
        // Copies the list items before the dialog is closed, since the items are read only inside
        // the answer.
        konten = C<ListBox>(f, "listBox1").Items.Cast<object>().ToList();
        f.Close();
      });
      C<SimpleButton>(_form, "btnFehlendeTaxonomien").PerformClick();
      Assert.Equal(new object[] { 480ul }, konten);
    }
  }
}
