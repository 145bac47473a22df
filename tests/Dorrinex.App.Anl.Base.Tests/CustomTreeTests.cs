/*
 * Tests drive a CustomTree docked on a shown form the way the host opens it. A DataSet with row,
 * row-format and column-format tables is registered as a named object under a fresh GUID, and that
 * GUID is passed to Initialize. The constructor copies hostdata.json into a per-test temp folder,
 * points ANL_HOSTDATA at it and clears ANL_CLIENTDATA, so each test starts from its own copy;
 * Dispose closes the form and deletes the folder. Oeffnen builds the data, takes the tree's first
 * child control as the MyTreeList and pumps messages, so ViewInfo rows, cells and lines are laid
 * out before the tests read them or draw pixels. The tests cover layout and formatting, merged
 * cells, collapse and expand, printing into a PDF container, and starting a row's file on
 * double-click.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraTreeList.ViewInfo;
using Dorrinex.Framework.Base;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dorrinex.App.Anl.Base.Tests
{
  /// <summary>
  /// Der CustomTree auf einem Formular, wie der Host ihn öffnet: Datensatz als benanntes Objekt, Initialize mit der GUID.
  /// </summary>
  public class CustomTreeTests : IDisposable
  {
    private readonly string _ordner = Path.Combine(Path.GetTempPath(), "customtree-" + Guid.NewGuid());
    private readonly Form _form = new Form { Size = new Size(800, 400) };
    private readonly CustomTree _customTree = new CustomTree { Dock = DockStyle.Fill };

    public CustomTreeTests()
    {
      Directory.CreateDirectory(_ordner);
      File.Copy("hostdata.json", Path.Combine(_ordner, "hostdata.json"));
      Environment.SetEnvironmentVariable("ANL_HOSTDATA", Path.Combine(_ordner, "hostdata.json"));
      // Setting the variable to null removes it from the process environment, so a value left by
      // another test cannot change what the tree loads.
      Environment.SetEnvironmentVariable("ANL_CLIENTDATA", null);
      _form.Controls.Add(_customTree);
      // The form is shown before any tree is opened, so the tree has a window and real bounds when
      // its rows are laid out.
      _form.Show();
    }

    public void Dispose()
    {
      _form.Close();
      Directory.Delete(_ordner, true);
    }

    private MyTreeList Oeffnen(string filePath = "", bool zeilenformat = true)
    {
      var ds = new DataSet();
      DataTable zeilen = ds.Tables.Add("DataRows");
      zeilen.Columns.Add("ID", typeof(long));
      zeilen.Columns.Add("ParentID", typeof(long));
      zeilen.Columns.Add("Name");
      zeilen.Columns.Add("Konto");
      zeilen.Columns.Add("Betrag");
      // Rows 1 and 4 have ParentID 0 and become the two roots, and rows 2 and 3 hang under row 1,
      // which gives child counts of 2 and 0.
      zeilen.Rows.Add(1L, 0L, "Anlagen", "", "100,00");
      zeilen.Rows.Add(2L, 1L, "Maschinen", "420", "100,00");
      zeilen.Rows.Add(3L, 1L, "Hinweis lang", "X9", "");
      zeilen.Rows.Add(4L, 0L, "Summe", "", "100,00");
      DataTable format = ds.Tables.Add("RowFormat");
      format.Columns.Add("RowID", typeof(long));
      format.Columns.Add("ColumnName");
      format.Columns.Add("Bold");
      format.Columns.Add("BackColor", typeof(int));
      format.Columns.Add("FilePath");
      format.Columns.Add("MergeWithPrevCol", typeof(bool));
      // An empty ColumnName makes the entry apply to the whole row, so row 1 is bold and yellow in
      // every cell, including Konto.
      format.Rows.Add(1L, "", "1", Color.Yellow.ToArgb(), "", false);
      format.Rows.Add(3L, "Konto", "0", 0, "", true);
      // Row 2 has a Konto entry naming a file that does not exist, plus a row-level entry carrying
      // filePath; the double-click test on the Konto cell still expects the row-level file to run.
      format.Rows.Add(2L, "Konto", "0", 0, Path.Combine(_ordner, "fehlt.sh"), false);
      format.Rows.Add(2L, "", "0", 0, filePath, false);
      // Leere Werte: keine Farbe, nicht verbunden.
      format.Rows.Add(4L, "Betrag", "1", DBNull.Value, "", DBNull.Value);
      // Dropping the table lets a test open the tree with no RowFormat at all.
      if (!zeilenformat)
      {
        ds.Tables.Remove(format);
      }
      DataTable spalten = ds.Tables.Add("ColumnFormat");
      spalten.Columns.Add("ColName");
      spalten.Columns.Add("HorizontalAlign");
      spalten.Columns.Add("Width", typeof(long));
      spalten.Rows.Add("Name", "", 2L);
      spalten.Rows.Add("Konto", "center", 1L);
      spalten.Rows.Add("Betrag", "right", 1L);
      // ParentID gets no width, and only Name, Konto and Betrag end up as visible columns.
      spalten.Rows.Add("ParentID", "", DBNull.Value);

      Guid guid = Guid.NewGuid();
      ApplicationFactory.Application.RegisterNamedObject(guid, ds);
      _customTree.Initialize(guid.ToString());
      var tree = (MyTreeList)_customTree.Controls[0];
      // DoEvents lets pending layout messages run before Refresh, so ViewInfo holds the final
      // rows.
      Application.DoEvents();
      tree.Refresh();
      return tree;
    }

    private static void Doppelklick(MyTreeList tree, Rectangle zelle)
    {
      // EventArgs.Empty carries no position, so the cursor is first placed 5 pixels inside the
      // target cell; the protected OnDoubleClick is then raised through reflection without a real
      // mouse.
      Cursor.Position = tree.PointToScreen(new Point(zelle.X + 5, zelle.Y + 5));
      typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { EventArgs.Empty });
    }

    private static string[] Namen(MyTreeList tree)
    {
      tree.Refresh();
      // RowsInfo holds only rows that are currently shown, so collapsed children drop out of the
      // result.
      return tree.ViewInfo.RowsInfo.Select(r => (string)r.Node.GetValue("Name")).ToArray();
    }

    [Fact]
    public void ZeigtZeilenAlsBaumMitZeilenUndSpaltenformat()
    {
      MyTreeList tree = Oeffnen();
      Assert.Equal(new[] { "Anlagen", "Maschinen", "Hinweis lang", "Summe" }, Namen(tree));
      Assert.Equal(new[] { 2, 0 }, tree.Nodes.Select(n => n.Nodes.Count));
      Assert.Equal(new[] { "Name", "Konto", "Betrag" }, tree.VisibleColumns.Select(c => c.FieldName));
      // Integer math turns the widths into the 2:1:1 ratio; for widths 390, 195 and 195 (sum 780),
      // 390*4/780 = 2 and 195*4/780 = 1.
      Assert.Equal(new[] { 2, 1, 1 }, tree.VisibleColumns.Select(c => c.Width * 4 / tree.VisibleColumns.Sum(s => s.Width)));

      RowInfo anlagen = tree.ViewInfo.RowsInfo[0];
      RowInfo maschinen = tree.ViewInfo.RowsInfo[1];
      Assert.True(anlagen.Cells[0].PaintAppearance.Font.Bold);
      Assert.False(maschinen.Cells[0].PaintAppearance.Font.Bold);
      Assert.Equal(HorzAlignment.Center, maschinen.Cells[1].PaintAppearance.TextOptions.HAlignment);
      Assert.Equal(HorzAlignment.Far, maschinen.Cells[2].PaintAppearance.TextOptions.HAlignment);

      var bild = new Bitmap(tree.Width, tree.Height);
      tree.DrawToBitmap(bild, new Rectangle(0, 0, tree.Width, tree.Height));
      Rectangle zelle = anlagen.Cells[1].Bounds;
      // The pixel 2 pixels inside row 1's Konto cell is yellow because of the row-wide BackColor;
      // row 2 has BackColor 0 and stays unpainted.
      Assert.Equal(Color.Yellow.ToArgb(), bild.GetPixel(zelle.X + 2, zelle.Y + 2).ToArgb());
      zelle = maschinen.Cells[1].Bounds;
      Assert.NotEqual(Color.Yellow.ToArgb(), bild.GetPixel(zelle.X + 2, zelle.Y + 2).ToArgb());

      // Formatzeile ohne Farbe und ohne Angabe zum Verbinden: nur fett.
      RowInfo summe = tree.ViewInfo.RowsInfo[3];
      // MergeWithPrevCol is DBNull here, so no merge happens and the row keeps all three cells.
      Assert.Equal(3, summe.Cells.Count);
      Assert.True(summe.Cells[2].PaintAppearance.Font.Bold);
      Assert.False(summe.Cells[1].PaintAppearance.Font.Bold);
    }

    [Fact]
    public void OhneZeilenformatZeigtDerBaumSeineZeilen()
    {
      MyTreeList tree = Oeffnen(zeilenformat: false);
      Assert.Equal(new[] { "Anlagen", "Maschinen", "Hinweis lang", "Summe" }, Namen(tree));
      Assert.Equal(3, tree.ViewInfo.RowsInfo[2].Cells.Count);
      // Without RowFormat this double-click only has to finish without an exception.
      Doppelklick(tree, tree.ViewInfo.RowsInfo[1].Cells[1].Bounds);
    }

    [Fact]
    public void VerbundeneZelleWirdMitIhrerLinkenNachbarinEineZelle()
    {
      MyTreeList tree = Oeffnen();
      RowInfo maschinen = tree.ViewInfo.RowsInfo[1];
      RowInfo hinweis = tree.ViewInfo.RowsInfo[2];
      // The merged Konto cell disappears, and the Name cell stretches from Name's left edge to
      // Konto's right edge.
      Assert.Equal(new[] { "Name", "Betrag" }, hinweis.Cells.Select(c => c.Column.FieldName));
      Assert.Equal(maschinen.Cells[0].Bounds.X, hinweis.Cells[0].Bounds.X);
      Assert.Equal(maschinen.Cells[1].Bounds.Right, hinweis.Cells[0].Bounds.Right);
      // The merged row draws no grid line at Name's right edge, while the normal row above still
      // draws one there.
      Assert.DoesNotContain(hinweis.Lines, l => l.Bounds.X == maschinen.Cells[0].Bounds.Right);
      Assert.Contains(maschinen.Lines, l => l.Bounds.X == maschinen.Cells[0].Bounds.Right);

      Point mitte = new Point(maschinen.Cells[1].Bounds.X + 5, hinweis.Bounds.Y + 5);
      // A point inside Konto's area of the merged row hits the Name column.
      Assert.Equal("Name", tree.CalcHitInfo(mitte).Column.FieldName);
    }

    [Fact]
    public void AllesZuklappenUndAufklappen()
    {
      MyTreeList tree = Oeffnen();
      _customTree.CollapseAll();
      Assert.Equal(new[] { "Anlagen", "Summe" }, Namen(tree));
      _customTree.ExpandAll();
      Assert.Equal(new[] { "Anlagen", "Maschinen", "Hinweis lang", "Summe" }, Namen(tree));
    }

    [Fact]
    public void DruckLegtContainerMitPdfImListenmanagerAb()
    {
      Oeffnen();
      // Print blocks while it shows further forms; the timer ticks inside their message loop and
      // closes every form except the test form, so the call can return.
      var timer = new System.Windows.Forms.Timer { Interval = 200 };
      timer.Tick += (s, e) =>
      {
        foreach (Form offen in Application.OpenForms.Cast<Form>().Where(f => f != _form).ToList())
          offen.Close();
      };
      timer.Start();
      _customTree.Print("Anlagen");
      timer.Stop();

      // Single asserts that exactly one container file was written.
      string datei = Directory.GetFiles(Path.Combine(_ordner, "Listen", "ADMIN", "PrintContainer")).Single();
      XElement container = XElement.Load(datei);
      XElement eigenschaften = container.Element("Properties");
      Assert.Equal("1000", (string)eigenschaften.Attribute("Client"));
      Assert.Equal("Auswertungspaket Anlagen", (string)eigenschaften.Attribute("Caption"));
      Assert.Equal("2026-01-01T00:00:00", (string)eigenschaften.Attribute("VZ"));
      Assert.Equal("2026-12-31T00:00:00", (string)eigenschaften.Attribute("VZEnd"));

      byte[] bytes = Convert.FromBase64String(container.Descendants("BinaryItem").Single(b => (string)b.Attribute("Type") == "Pdf").Value);
      // Each byte maps to one char without any text decoding, so the raw PDF content stream stays
      // searchable by the regex.
      string pdf = new string(bytes.Select(b => (char)b).ToArray());
      Assert.StartsWith("%PDF-", pdf);
      Assert.EndsWith("%%EOF\n", pdf);
      // The text of the merged Konto cell is not printed.
      Assert.DoesNotContain("(X9) Tj", pdf);

      // Breite des Textbereichs je Zellentext: die verbundene Zelle reicht über Name und Konto.
      var texte = Regex.Matches(pdf, @"q [\d.]+ [\d.]+ ([\d.]+) [\d.]+ re W n [^\n]*\nBT [^(]*\((.*?)\) Tj").Cast<Match>().ToList();
      Assert.Equal(new[] { "Mandant 1000 Muster GmbH", "Wirtschaftsjahr 01.01.2026 - 31.12.2026", "Name", "Konto", "Betrag",
        "Anlagen", "100,00", "Maschinen", "420", "100,00", "Hinweis lang", "Summe", "100,00" }, texte.Select(m => m.Groups[2].Value));
      var breite = texte.GroupBy(m => m.Groups[2].Value).ToDictionary(g => g.Key, g => double.Parse(g.First().Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture));
      // The merged cell's clip width equals Name's width plus Konto's width, to one decimal place.
      Assert.Equal(breite["Maschinen"] + breite["420"], breite["Hinweis lang"], 1);
    }

    [Fact]
    public void DoppelklickStartetDieDateiDerZeileWennDieZelleKeineHat()
    {
      string marke = Path.Combine(_ordner, "gestartet");
      string skript = Path.Combine(_ordner, "oeffnen.sh");
      File.WriteAllText(skript, "#!/bin/sh\necho ok > '" + marke + "'\n");
      // chmod makes the shell script executable so it can be started as a process.
      Process.Start("chmod", "+x " + skript).WaitForExit();
      MyTreeList tree = Oeffnen(skript);

      Doppelklick(tree, tree.ViewInfo.RowsInfo[1].Cells[1].Bounds);

      // The started process runs on its own, so the test polls for the marker file up to 50 times,
      // 100 ms apart (5 seconds at most).
      for (int i = 0; i < 50 && !File.Exists(marke); i++)
        Thread.Sleep(100);
      Assert.True(File.Exists(marke));
    }
  }
}
