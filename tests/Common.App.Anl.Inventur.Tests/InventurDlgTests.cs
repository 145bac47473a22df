/*
 * Tests the inventory view InventurDlg for client 1000 over a fresh copy of the host data for each
 * test, located through ANL_HOSTDATA. Modal dialogs are answered from Application.Idle: Antworten
 * takes the next queued action for each new topmost modal form. Klick queues those actions, clicks
 * a button and asserts that every queued answer was used and no dialog went unanswered. The
 * helpers then read the grid as BindInventurEntry rows, so the tests check groups, status texts
 * and the files written under the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common.App.Anl.Inventur;
using Common.Business.Anl.Inventur;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.App.Anl.Inventur.Tests
{
    /// <summary>
    /// Drives the stocktake view over a fresh copy of the host data per test (client 1000, fiscal
    /// year 2026). Modal dialogs are answered in order from Application.Idle.
    /// </summary>
    public class InventurDlgTests : IDisposable
    {
        /// <summary>
        /// A temporary folder for this test, deleted in Dispose; the exports and the label file are
        /// written inside it.
        /// </summary>
        private readonly string ordner = Path.Combine(Path.GetTempPath(), "inventur-" + Guid.NewGuid().ToString("N"));
        private readonly Queue<Action<Form>> antworten = new Queue<Action<Form>>();
        /// <summary>
        /// Titles of modal forms that came up with no queued answer; Klick expects this list to be
        /// empty.
        /// </summary>
        private readonly List<string> unbeantwortet = new List<string>();
        private readonly HashSet<Form> beantwortet = new HashSet<Form>();
        private InventurDlg dlg;

        public InventurDlgTests()
        {
            Directory.CreateDirectory(ordner);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hostdata.json"), Path.Combine(ordner, "hostdata.json"));
            Environment.SetEnvironmentVariable("ANL_HOSTDATA", Path.Combine(ordner, "hostdata.json"));
            // Idle runs on the UI thread, also inside a modal dialog's message loop, so answers
            // can be given while a click is still in progress.
            Application.Idle += Antworten;
        }

        public void Dispose()
        {
            Application.Idle -= Antworten;
            // Closes the forms in reverse order of opening, so dialogs opened later close before
            // the windows below them.
            foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
            {
                form.Close();
            }
            Directory.Delete(ordner, true);
        }

        #region Hilfen

        /// <summary>
        /// Hands each new topmost modal form once to the next answer; a form without answer is
        /// closed and remembered. Mono shows a file dialog's form again each time, so a hidden form
        /// counts as new.
        /// </summary>
        private void Antworten(object sender, EventArgs e)
        {
            beantwortet.RemoveWhere(form => !form.Visible);
            Form oben = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.Visible);
            if (oben == null || !beantwortet.Add(oben))
            {
                return;
            }
            // With no answer left, the form is closed so the blocked click can return; Klick then
            // fails because of the recorded title.
            if (antworten.Count == 0)
            {
                unbeantwortet.Add(oben.Text);
                oben.Close();
                return;
            }
            antworten.Dequeue()(oben);
        }

        /// <summary>
        /// Clicks the control after queuing the answers for the dialogs it opens.
        /// </summary>
        private void Klick(Control form, string name, params Action<Form>[] dialoge)
        {
            foreach (Action<Form> dialog in dialoge)
            {
                antworten.Enqueue(dialog);
            }
            ((Button)Suche(form, name)).PerformClick();
            // PerformClick returns only after the dialogs it opened have closed, so any answer
            // still queued means an expected dialog never came up.
            Assert.Empty(antworten);
            Assert.Empty(unbeantwortet);
        }

        private static Control Suche(Control form, string name)
        {
            // Single throws if the name is missing or appears more than once among all nested
            // controls.
            return form.Controls.Find(name, true).Single();
        }

        private static T Suche<T>(Control form) where T : Control
        {
            // Returns the first control of that type in depth-first order, parent before children.
            return All(form).OfType<T>().First();
        }

        private static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(kind => new[] { kind }.Concat(All(kind)));
        }

        private static Action<Form> Antwort(DialogResult antwort)
        {
            // Accepts a button whose DialogResult matches, or whose text equals the enum name,
            // such as "Yes" for DialogResult.Yes.
            return form => All(form).OfType<Button>().First(button => button.DialogResult == antwort || button.Text == antwort.ToString()).PerformClick();
        }

        /// <summary>
        /// Tries the paths in turn while the export dialog stays open.
        /// </summary>
        private static Action<Form> ExportPfad(params string[] pfade)
        {
            return form =>
            {
                // Checks Visible before each path. Once a path is accepted and the dialog closes,
                // the remaining paths are skipped; a rejected path leaves the dialog open for the
                // next one.
                foreach (string pfad in pfade.TakeWhile(pfad => form.Visible))
                {
                    Suche<ButtonEdit>(form).Text = pfad;
                    Suche<SimpleButton>(form).PerformClick();
                }
            };
        }

        private InventurDlg Oeffnen()
        {
            InventurDlg view = new InventurDlg(1000);
            view.Show();
            // Lets the pending messages be handled before the test reads the grid.
            Application.DoEvents();
            return view;
        }

        private GridView View(Control form, string grid = "gridControlInventur")
        {
            return (GridView)((GridControl)Suche(form, grid)).MainView;
        }

        private List<BindInventurEntry> Zeilen()
        {
            GridView view = View(dlg);
            // Handles 0 to DataRowCount-1 are the data rows, so a list index here equals the row
            // handle used by Fokus.
            return Enumerable.Range(0, view.DataRowCount).Select(handle => (BindInventurEntry)view.GetRow(handle)).ToList();
        }

        private int Handle(Func<BindInventurEntry, bool> bedingung)
        {
            // Returns -1 when no row matches, and focusing -1 leaves no data row focused.
            return Zeilen().FindIndex(entry => bedingung(entry));
        }

        private void Fokus(Func<BindInventurEntry, bool> bedingung)
        {
            View(dlg).FocusedRowHandle = Handle(bedingung);
        }

        private string Status => Suche(dlg, "labelStatus").Text;

        #endregion

        [Fact]
        public void OeffnetGesperrtMitDenDreiListenUndEntsperrtBeimSchliessen()
        {
            dlg = Oeffnen();
            // Each row names its group, so the distinct values show which lists the view built.
            string[] gruppen = Zeilen().Select(entry => entry.GroupGeprueft).Distinct().ToArray();
            Assert.Contains("Abweichungen (ungeprüft)", gruppen);
            Assert.Contains("Wirtschaftsgüter ohne Etikett", gruppen);
            Assert.Contains("Nicht erfasste Wirtschaftsgüter", gruppen);
            Assert.Equal(new[] { "Alle Inventuren", "Inventur 2026 vom 30.11.2026, Meier" },
                ((ComboBoxEdit)Suche(dlg, "comboBoxEditInventur")).Properties.Items.Select(item => item.ToString()));
            // The asset without label shows its name.
            Assert.Contains("Alu-Leiter", Suche<DataGridView>(Suche(dlg, "gridControlInventur")).Rows.Cast<DataGridViewRow>()
                .SelectMany(row => row.Cells.Cast<DataGridViewCell>()).Select(cell => cell.FormattedValue));

            // A second view finds the lock taken: it only shows and leaves the lock alone.
            InventurDlg zweite = Oeffnen();
            Assert.Contains("schreibgeschützt", zweite.Text);
            Assert.False(Suche(zweite, "btnUebernehmen").Enabled);
            zweite.Close();
            // The host data file keeps the lock: a view over a copy of it, as a later process loads it, only shows.
            string kopie = Path.Combine(ordner, "neustart.json");
            File.Copy(Path.Combine(ordner, "hostdata.json"), kopie);
            // Points ANL_HOSTDATA at the copy so the next view loads it; the original path is
            // restored before the lock is checked.
            Environment.SetEnvironmentVariable("ANL_HOSTDATA", kopie);
            zweite = Oeffnen();
            Assert.Contains("schreibgeschützt", zweite.Text);
            zweite.Close();
            Environment.SetEnvironmentVariable("ANL_HOSTDATA", Path.Combine(ordner, "hostdata.json"));
            using (Worker worker = new Worker(1000))
            {
                // Lock fails while the first view is open and succeeds once it has been closed.
                Assert.False(worker.Lock());
                dlg.Close();
                Assert.True(worker.Lock());
            }
        }

        [Fact]
        public void ExportiertCsvUndJsonUeberDenExportDialog()
        {
            dlg = Oeffnen();
            string csv = Path.Combine(ordner, "inventur.csv");
            Klick(dlg, "btnExportCsv", ExportPfad(""));
            Assert.Equal("Letzter Export: -", Suche(dlg, "labelLetzterExport").Text);

            // The first path lies in a folder that does not exist, so the dialog stays open and
            // the second path is used; OK answers the dialog that follows the export.
            Klick(dlg, "btnExportCsv", ExportPfad(Path.Combine(ordner, "fehlt", "inventur.csv"), csv), Antwort(DialogResult.OK));
            Assert.Contains(";\"Drehmaschine\";", File.ReadAllText(csv));
            Assert.StartsWith("Letzter Export: " + DateTime.Now.ToString("dd.MM.yyyy"), Suche(dlg, "labelLetzterExport").Text);

            // The JSON export proposes the last path with its extension; the file exists already.
            string json = Path.Combine(ordner, "inventur.json");
            File.WriteAllText(json, "alt");
            // The first answer confirms the proposed path with the dialog's button, and Yes
            // answers the overwrite question.
            Klick(dlg, "btnExportJson", form => Suche<SimpleButton>(form).PerformClick(), Antwort(DialogResult.Yes));
            Assert.Contains("Drehmaschine", File.ReadAllText(json));
            Assert.Equal("Exportiert: " + json, Status);
        }

        [Fact]
        public void ImportiertCsvUndZeigtDieGescanntenWerte()
        {
            dlg = Oeffnen();
            string csv = Path.Combine(ordner, "inventur.csv");
            Klick(dlg, "btnExportCsv", ExportPfad(csv));
            List<string> zeilen = File.ReadAllLines(csv).ToList();
            // The laptop's exported line is split into fields; the edited copy is added as a new
            // line.
            string[] laptop = zeilen.First(zeile => zeile.Contains(";480;2;0;")).Split(';');
            laptop[9] = "2";
            laptop[10] = "4";
            laptop[13] = "Gescannt";
            zeilen.Add(string.Join(";", laptop));
            // A second copy with field 5 set to "x" adds exactly one line that cannot be read.
            laptop[5] = "x";
            zeilen.Add(string.Join(";", laptop));

            // Mono's file dialog hangs in a remembered folder that no longer exists; start it here.
            ((FileDialog)typeof(InventurDlg).GetField("openFileDialogImport", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dlg)).InitialDirectory = ordner;
            Action<Form> datei = form =>
            {
                All(form).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = csv;
                ((Button)form.AcceptButton).PerformClick();
            };

            // Another client's file: the message is shown and the view stays as it is.
            File.WriteAllLines(csv, zeilen.Take(1).Concat(zeilen.Skip(1).Select(zeile => "2000" + zeile.Substring(4))));
            int anzahl = Zeilen().Count;
            string meldung = null;
            Klick(dlg, "btnImportCsv", datei, form =>
            {
                // Mono keeps a message box's text in its field msgbox_text.
                meldung = (string)form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                Antwort(DialogResult.OK)(form);
            });
            Assert.StartsWith("Falscher Mandant", meldung);
            Assert.True(dlg.Visible);
            Assert.Equal(anzahl, Zeilen().Count);
            Assert.StartsWith("Exportiert: ", Status);

            File.WriteAllLines(csv, zeilen);
            Klick(dlg, "btnImportCsv", datei);
            Assert.EndsWith("fehlerhafte Zeilen: 1", Status);
            // The scanned values belong to the laptop entry that exists in the app, not to a
            // not-captured row with the same name.
            BindInventurEntry entry = Zeilen().Single(zeile => zeile.DorrinexKontoUndNummer == "480-2 Laptop" && !zeile.IsNichtInAppErfasst);
            Assert.Equal("4 - Werkstatt", entry.InventurStandort);
            Assert.Equal(2, entry.InventurMenge);
        }

        [Fact]
        public void UebernimmtDieMarkiertenAbweichungenUndGeprueft()
        {
            dlg = Oeffnen();
            GridView view = View(dlg);
            int handle = Handle(entry => entry.DorrinexFibukonto == 480 && entry.DorrinexAnlNummer == 1);
            foreach (string feld in new[] { "StandortUebernehmen", "InventarnummerUebernehmen", "MengeUebernehmen", "MarkedGeprueft" })
            {
                // Ticks the three transfer columns and the checked flag on the desk row.
                view.SetRowCellValue(handle, view.Columns[feld], true);
            }
            Klick(dlg, "btnUebernehmen");
            Assert.Equal("Übernommen: 1 Wirtschaftsgüter, 1 Inventureinträge", Status);
            dlg.Close();

            // Reopening loads the saved data, so the asserted values show what was written.
            dlg = Oeffnen();
            BindInventurEntry schreibtisch = Zeilen().Single(entry => entry.DorrinexFibukonto == 480 && entry.DorrinexAnlNummer == 1);
            Assert.Equal(new object[] { "1 - Hauptgebäude", "INV-0002-N", "3", true, "keine Abweichungen" },
                new object[] { schreibtisch.DorrinexStandort, schreibtisch.DorrinexInventarnummer, schreibtisch.DorrinexMenge, schreibtisch.Geprueft, schreibtisch.GroupGeprueft });
        }

        private void LaptopZuordnen()
        {
            // Focuses the single asset without a label and assigns the laptop to it from the
            // open-assets box.
            Fokus(entry => entry.IsWgOhneEtikett);
            ((ComboBoxEdit)Suche(dlg, "comboBoxEditOffeneWg")).SelectedItem = "480-2 Laptop";
            Klick(dlg, "btnZuordnen");
        }

        [Fact]
        public void OrdnetWgOhneEtikettZuUndHebtDieZuordnungAuf()
        {
            dlg = Oeffnen();
            // With no asset without a label focused, assigning only sets a status message.
            Klick(dlg, "btnZuordnen");
            Assert.StartsWith("Bitte ein Wirtschaftsgut ohne Etikett", Status);
            LaptopZuordnen();
            Assert.Equal("Zugeordnet: 480-2 Laptop", Status);
            // After assigning, the selection box is cleared and the laptop disappears from its
            // items and from the not-captured rows.
            Assert.Equal("", Suche(dlg, "comboBoxEditOffeneWg").Text);
            Assert.Equal("Wirtschaftsgüter ohne Etikett (zugeordnet)", Zeilen().Single(entry => entry.IsWgOhneEtikett).GroupGeprueft);
            Assert.DoesNotContain(Zeilen(), entry => entry.DorrinexKontoUndNummer == "480-2 Laptop" && entry.IsNichtInAppErfasst);
            Assert.DoesNotContain("480-2 Laptop", ((ComboBoxEdit)Suche(dlg, "comboBoxEditOffeneWg")).Properties.Items);

            Fokus(entry => entry.IsWgOhneEtikett);
            Klick(dlg, "btnZuordnungAufheben");
            Assert.Equal("Zuordnung aufgehoben: 480-2 Laptop", Status);
            BindInventurEntry ohneEtikett = Zeilen().Single(entry => entry.IsWgOhneEtikett);
            Assert.Equal(("Wirtschaftsgüter ohne Etikett", "Alu-Leiter"), (ohneEtikett.GroupGeprueft, ohneEtikett.DorrinexBezeichnung));
            Assert.Contains(Zeilen(), entry => entry.DorrinexKontoUndNummer == "480-2 Laptop" && entry.IsNichtInAppErfasst);
        }

        [Fact]
        public void EinstellungenFilternUndGruppierenDieAnsicht()
        {
            dlg = Oeffnen();
            int alle = Zeilen().Count;
            Klick(dlg, "btnEinstellungen");
            // The settings dialog stays open without a modal loop, so it is read from OpenForms.
            Form settings = Application.OpenForms.OfType<SettingsDialog>().Single();

            Klick(settings, "btnSearchFilterKonto", form =>
            {
                Suche<ListBox>(form).SelectedIndex = 0;
                Antwort(DialogResult.OK)(form);
            });
            Assert.Equal("420", Suche(settings, "txtKonten").Text);
            Assert.All(Zeilen(), entry => Assert.Equal(420UL, entry.DorrinexFibukonto));

            Klick(settings, "btnSearchFilterStandort", form =>
            {
                GridView standorte = View(form, "gridControlStandorte");
                // Picks row handle 3 in the location list, which gives the location filter value 4
                // below.
                standorte.FocusedRowHandle = 3;
                Antwort(DialogResult.OK)(form);
            });
            Assert.Equal("4", Suche(settings, "txtStandorte").Text);
            Assert.Equal(new[] { "420-1 Drehmaschine DM 300" }, Zeilen().Select(entry => entry.DorrinexKontoUndNummer));

            Suche(settings, "txtStandorte").Text = "";
            Suche(settings, "txtKonten").Text = "420;480";
            // Validation makes the edited filter texts take effect in the view.
            settings.ValidateChildren();
            // Two rows fall away when the location filter is cleared and accounts 420 and 480 are
            // filtered.
            Assert.Equal(alle - 2, Zeilen().Count);
            ((CheckEdit)Suche(settings, "checkEditFilterMitKommentar")).Checked = true;
            ((CheckEdit)Suche(settings, "checkEditFilterMitAbweichungen")).Checked = true;
            Assert.Equal(new[] { "420-2 Kompressor", "480-1 Schreibtisch\r\nhöhenverstellbar" },
                Zeilen().Select(entry => entry.DorrinexKontoUndNummer).OrderBy(text => text));

            // Ungrouping the account in the settings' group panel carries over to the view; the
            // asset level moves up below the root.
            All(Suche(settings, "gridControlGruppierung")).OfType<Button>().First(button => button.Text == "Konto").PerformClick();
            GridView main = View(dlg);
            // Group indices from the view: -1 means not grouped; the asset number moves up to
            // index 1 once the account and location groups are gone.
            Assert.Equal(new[] { 0, -1, -1, 1 }, new[] { "GroupGeprueft", "GroupFibuKonto", "GroupStandort", "GroupAnlNummer" }
                .Select(feld => main.Columns[feld].GroupIndex));
        }

        [Fact]
        public void DrucktEtikettenFuerEinWgUndFuerAlleZugeordnetenOhneEtikett()
        {
            dlg = Oeffnen();
            string datei = Path.Combine(ordner, "Listen", "ADMIN", "InventurEtiketten.csv");
            Fokus(entry => entry.DorrinexKontoUndNummer == "420-1 Drehmaschine DM 300");
            // Clicking the dialog's drop-down button prints with the current target, writing a
            // label file with a header and one label.
            Klick(dlg, "btnDrucken", form => Suche<DropDownButton>(form).PerformClick());
            string[] etiketten = File.ReadAllLines(datei);
            Assert.Equal(2, etiketten.Length);
            Assert.StartsWith("420;", etiketten[1]);
            Assert.Contains(";1;\"Drehmaschine DM 300\";", etiketten[1]);
            Assert.Equal("1 Etiketten: " + datei, Status);

            // All assigned assets without label, shown in the preview: the file is handed to the
            // system, which may find no program for it; the view stays and names the file.
            LaptopZuordnen();
            Klick(dlg, "btnDrucken", form =>
            {
                ((RadioGroup)Suche(form, "radioGroupSelection")).SelectedIndex = 1;
                DropDownButton drucken = Suche<DropDownButton>(form);
                ((DevExpress.XtraBars.PopupMenu)drucken.DropDownControl).LinksPersistInfo[1].Item.PerformClick();
                drucken.PerformClick();
            });
            Assert.Equal("1 Etiketten: " + datei, Status);
            etiketten = File.ReadAllLines(datei);
            Assert.Equal(2, etiketten.Length);
            Assert.StartsWith("480;", etiketten[1]);
            Assert.Contains(";2;\"Laptop\";", etiketten[1]);

            // The next dialog's button shows the remembered target, the preview.
            int bild = -1;
            // Cancels the third dialog after reading the image index its button shows.
            Klick(dlg, "btnDrucken", form =>
            {
                bild = Suche<DropDownButton>(form).ImageIndex;
                Antwort(DialogResult.Cancel)(form);
            });
            Assert.Equal(87, bild);
        }

        [Fact]
        public void ShowDlgGibtAnsichtUndEinstellungenBeimSchliessenFrei()
        {
            InventurDlg view = new InventurDlg(1000);
            SettingsDialog settings = null;
            // ShowDlg shows the view modally, so this answer opens the settings and then closes
            // the view from inside its loop.
            antworten.Enqueue(form =>
            {
                ((Button)Suche(form, "btnEinstellungen")).PerformClick();
                settings = Application.OpenForms.OfType<SettingsDialog>().Single();
                ((Button)Suche(form, "btnSchliessen")).PerformClick();
            });
            view.ShowDlg();
            // Closing through ShowDlg disposes both the view and the settings dialog it opened.
            Assert.True(view.IsDisposed);
            Assert.True(settings.IsDisposed);
        }

        [Fact]
        public void LoeschtDieInventurdatenNachDerFrage()
        {
            dlg = Oeffnen();
            int anzahl = Zeilen().Count;
            // Answering No keeps every row; answering Yes leaves only not-captured rows and a
            // single inventory entry in the box.
            Klick(dlg, "btnInventurdatenLoeschen", Antwort(DialogResult.No));
            Assert.Equal(anzahl, Zeilen().Count);

            Klick(dlg, "btnInventurdatenLoeschen", Antwort(DialogResult.Yes));
            Assert.All(Zeilen(), entry => Assert.True(entry.IsNichtInAppErfasst));
            Assert.Single(((ComboBoxEdit)Suche(dlg, "comboBoxEditInventur")).Properties.Items);
        }
    }
}
