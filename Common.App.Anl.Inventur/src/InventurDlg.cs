using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Common.Business.Anl.Etiketten;
using Common.Business.Anl.Inventur;
using DevExpress.XtraEditors;
using Dorrinex.Configuration;
using Dorrinex.Framework.Base;

namespace Common.App.Anl.Inventur
{
    /// <summary>
    /// Stocktake view of one client's current fiscal year: the register values next to the
    /// stocktake values of every asset, grouped as the settings say. While it is open the view
    /// holds the stocktake lock; when another holds it, the view only shows.
    /// </summary>
    public partial class InventurDlg : XtraForm
    {
        #region private fields

        /// <summary>
        /// Labels are built from the commercial evaluation circle.
        /// </summary>
        private const int AuswertungsKreisHandelsrecht = 0;

        private readonly Worker worker;
        private readonly Filter filter = new Filter();
        private BindInventur bindInventur;
        private List<BindInventurEntry> zeilen = new List<BindInventurEntry>();
        /// <summary>
        /// True when this view got the lock; only then is it released on close.
        /// </summary>
        private readonly bool gesperrt;
        private string letzterExportPfad = "";

        #endregion

        #region ctor

        public InventurDlg(uint mandantNr)
        {
            InitializeComponent();
            Static.AddHelpId(this, Static.HID_ANLAGENBUCHHALTUNG_INVENTUR);

            worker = new Worker(mandantNr);
            Text = string.Format("Inventur - {0} {1}", mandantNr, worker.MandantBezeichnung);

            gesperrt = worker.Lock();
            if (!gesperrt)
            {
                // Someone else works on the stocktake: showing, exporting and printing stay possible.
                Text += " (schreibgeschützt, die Inventur wird bereits bearbeitet)";
                gridViewInventur.OptionsBehavior.Editable = false;
                btnImportCsv.Enabled = btnUebernehmen.Enabled = btnZuordnen.Enabled = btnZuordnungAufheben.Enabled =
                    btnWgAnlegen.Enabled = btnAbgangErfassen.Enabled = btnInventurdatenLoeschen.Enabled = false;
            }

            filter.PropertyChanged += (sender, e) => ZeilenAnzeigen();
            InventurLaden();
        }

        #endregion

        /// <summary>
        /// Shows the view modally; once it is closed it is disposed.
        /// </summary>
        public void ShowDlg()
        {
            ShowDialog();
            Dispose();
        }

        #region Anzeige

        /// <summary>
        /// Reads the reconciliation, the stocktakes and the export date from the host again.
        /// </summary>
        private void InventurLaden()
        {
            bindInventur = worker.RefreshInventurAuswertung();

            string uuid = (comboBoxEditInventur.SelectedItem as InventurFilterItem)?.UUID;
            List<InventurFilterItem> items = worker.GetInventurFilterItems();
            comboBoxEditInventur.Properties.Items.Clear();
            comboBoxEditInventur.Properties.Items.AddRange(items.ToArray());
            // The chosen stocktake stays chosen while it exists, otherwise all are shown.
            comboBoxEditInventur.SelectedIndex = Math.Max(0, items.FindIndex(item => !item.ShowAll && item.UUID == uuid));

            ExportDatumAnzeigen();
            ZeilenAnzeigen();
        }

        private void ExportDatumAnzeigen()
        {
            DateTime? letzterExport = worker.GetLastInventarDatenExportDate();
            labelLetzterExport.Text = "Letzter Export: " + (letzterExport.HasValue ? letzterExport.Value.ToString("dd.MM.yyyy HH:mm") : "-");
        }

        /// <summary>
        /// Shows the rows of the three lists that pass the stocktake choice and the filter. Assets
        /// not found belong to no stocktake and are shown for every choice.
        /// </summary>
        private void ZeilenAnzeigen()
        {
            if (bindInventur == null)
            {
                return;
            }
            InventurFilterItem inventur = comboBoxEditInventur.SelectedItem as InventurFilterItem;
            ulong[] konten = Filter.GetNummern(filter.Konten);
            ulong[] standorte = Filter.GetNummern(filter.Standorte);

            zeilen = bindInventur.ErfassteWg.Concat(bindInventur.WgOhneEtikett)
                .Where(entry => inventur == null || inventur.ShowAll || entry.InventurUUID == inventur.UUID)
                .Concat(bindInventur.NichtErfassteWg)
                .Where(entry => konten.Length == 0 || konten.Contains(entry.DorrinexFibukonto))
                .Where(entry => standorte.Length == 0 || standorte.Contains(entry.DorrinexStandortNummer) || standorte.Contains(entry.InventurStandortNummer))
                .Where(entry => !filter.MitAbweichungen || entry.HasDifferenzen())
                .Where(entry => !filter.MitKommentar || !string.IsNullOrWhiteSpace(entry.InventurNotiz))
                .ToList();
            gridControlInventur.DataSource = zeilen;

            comboBoxEditOffeneWg.Properties.Items.Clear();
            comboBoxEditOffeneWg.Properties.Items.AddRange(bindInventur.NichtErfassteWg.Select(entry => (object)entry.DorrinexKontoUndNummer).ToArray());
            comboBoxEditOffeneWg.EditValue = null;
        }

        /// <summary>
        /// The row of the focused grid row; null on a group row or without rows.
        /// </summary>
        private BindInventurEntry GetFocusedEntry()
        {
            int index = gridViewInventur.GetDataSourceRowIndex(gridViewInventur.FocusedRowHandle);
            return index >= 0 && index < zeilen.Count ? zeilen[index] : null;
        }

        private void comboBoxEditInventur_SelectedIndexChanged(object sender, EventArgs e)
        {
            ZeilenAnzeigen();
        }

        #endregion

        #region Export und Import

        private void btnExportCsv_Click(object sender, EventArgs e)
        {
            Exportieren("CSV");
        }

        private void btnExportJson_Click(object sender, EventArgs e)
        {
            Exportieren("JSON");
        }

        /// <summary>
        /// The last path is proposed again, with the extension of the data type.
        /// </summary>
        private void Exportieren(string dataType)
        {
            string vorschlag = letzterExportPfad.Length > 0 ? Path.ChangeExtension(letzterExportPfad, dataType.ToLower()) : "";
            using (ExportSettingsDialog dlg = new ExportSettingsDialog(dataType, vorschlag))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                letzterExportPfad = dlg.ExportPath;
            }

            if (dataType == "CSV")
            {
                worker.ExportToCsv(letzterExportPfad);
            }
            else
            {
                worker.ExportToJson(letzterExportPfad);
            }
            ExportDatumAnzeigen();
            labelStatus.Text = "Exportiert: " + letzterExportPfad;
        }

        private void btnImportCsv_Click(object sender, EventArgs e)
        {
            if (openFileDialogImport.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            int fehler;
            try
            {
                fehler = worker.ImportCsv(openFileDialogImport.FileName);
            }
            catch (Exception ex)
            {
                // Another client's or fiscal year's file, or a failed write: the view stays as it is.
                MessageBox.Show(this, ex.Message, "Import", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            InventurLaden();
            labelStatus.Text = string.Format("Importiert: {0}, fehlerhafte Zeilen: {1}", openFileDialogImport.FileName, fehler);
        }

        #endregion

        #region Wirtschaftsgüter

        /// <summary>
        /// Takes over the marked differences and Geprüft marks of the shown rows.
        /// </summary>
        private void btnUebernehmen_Click(object sender, EventArgs e)
        {
            worker.BulkExecuteWgAction(bindInventur, zeilen, out int wgCount, out int entryCount);
            ZeilenAnzeigen();
            labelStatus.Text = string.Format("Übernommen: {0} Wirtschaftsgüter, {1} Inventureinträge", wgCount, entryCount);
        }

        /// <summary>
        /// Assigns the asset chosen among those not found to the focused asset without label.
        /// </summary>
        private void btnZuordnen_Click(object sender, EventArgs e)
        {
            BindInventurEntry entry = GetFocusedEntry();
            int index = comboBoxEditOffeneWg.SelectedIndex;
            if (entry == null || !entry.IsWgOhneEtikett || entry.IsDorrinexErfasst || index < 0 || index >= bindInventur.NichtErfassteWg.Count)
            {
                labelStatus.Text = "Bitte ein Wirtschaftsgut ohne Etikett und ein nicht erfasstes Wirtschaftsgut wählen.";
                return;
            }
            BindInventurEntry offen = bindInventur.NichtErfassteWg[index];
            worker.WgZuordnen(bindInventur, entry, offen);
            ZeilenAnzeigen();
            labelStatus.Text = "Zugeordnet: " + offen.DorrinexKontoUndNummer;
        }

        private void btnZuordnungAufheben_Click(object sender, EventArgs e)
        {
            BindInventurEntry entry = GetFocusedEntry();
            if (entry == null || !entry.IsWgOhneEtikett || !entry.IsDorrinexErfasst)
            {
                labelStatus.Text = "Bitte ein zugeordnetes Wirtschaftsgut ohne Etikett wählen.";
                return;
            }
            string zugeordnet = entry.DorrinexKontoUndNummer;
            worker.WgZuordnen(bindInventur, entry, null);
            // Read again, so the row shows the name of the asset without label once more.
            InventurLaden();
            labelStatus.Text = "Zuordnung aufgehoben: " + zugeordnet;
        }

        /// <summary>
        /// The host creates the asset from the focused row; the view then reads everything again.
        /// </summary>
        private void btnWgAnlegen_Click(object sender, EventArgs e)
        {
            BindInventurEntry entry = GetFocusedEntry();
            if (entry != null && bindInventur.WgNeuanlage(entry, worker))
            {
                InventurLaden();
            }
        }

        private void btnAbgangErfassen_Click(object sender, EventArgs e)
        {
            BindInventurEntry entry = GetFocusedEntry();
            if (entry == null || !entry.IsAbgangErfassenEnabled())
            {
                labelStatus.Text = "Für diese Zeile kann kein Abgang erfasst werden.";
                return;
            }
            worker.ExecuteWgAction(bindInventur, entry, BindInventur.WgActionType.VollabgangGUI);
            ZeilenAnzeigen();
        }

        private void btnAnzeigen_Click(object sender, EventArgs e)
        {
            BindInventurEntry entry = GetFocusedEntry();
            if (entry != null)
            {
                worker.ShowWirtschaftsgutInDorrinex(entry);
            }
        }

        private void btnInventurdatenLoeschen_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Sollen alle Inventurdaten des Wirtschaftsjahres gelöscht werden?", "Inventurdaten löschen",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                worker.ClearWjInventurData();
                InventurLaden();
            }
        }

        #endregion

        #region Einstellungen und Drucken

        /// <summary>
        /// Opens the settings below the button; they change the filter and the grouping columns of
        /// this view directly.
        /// </summary>
        private void btnEinstellungen_Click(object sender, EventArgs e)
        {
            worker.GetWjRange(out DateTime beginn, out _);
            SettingsDialog dlg = new SettingsDialog();
            dlg.Init(beginn, filter, worker.MandantNr, colGroupRoot, colGroupFibuKonto, colGroupStandort, colGroupAnlNummer);
            dlg.StartPosition = FormStartPosition.Manual;
            dlg.Location = btnEinstellungen.PointToScreen(new Point(0, btnEinstellungen.Height));
            dlg.Show(this);
        }

        /// <summary>
        /// Writes the labels of the focused asset, or of every assigned asset without label, into
        /// the label file of the user's list folder. The preview opens the file; the other targets
        /// leave it to the host's label printing.
        /// </summary>
        private void btnDrucken_Click(object sender, EventArgs e)
        {
            PrintDialog.ModusEnum modus;
            PrintDialog.DruckZielEnum druckZiel;
            using (PrintDialog dlg = new PrintDialog())
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                modus = dlg.Modus;
                druckZiel = dlg.DruckZiel;
            }

            List<BindInventurEntry> auswahl = modus == PrintDialog.ModusEnum.Einzelwirtschaftsgut
                ? new[] { GetFocusedEntry() }.Where(entry => entry != null).ToList()
                : bindInventur.WgOhneEtikett.Where(entry => entry.IsDorrinexErfasst).ToList();

            worker.GetWjRange(out DateTime beginn, out DateTime ende);
            EtikettVerwaltung verwaltung = new EtikettVerwaltung(worker.MandantNr, beginn, ende, AuswertungsKreisHandelsrecht)
            {
                FilterListe = "",
                FilterVon = "",
                FilterBis = ""
            };
            verwaltung.AnalyzeContent();
            List<Etikett> etiketten = verwaltung.Where(etikett => auswahl.Any(entry => entry.DorrinexFibukonto == etikett.FibuKonto
                && entry.DorrinexAnlagennummer == etikett.AnlNummer)).ToList();
            if (etiketten.Count == 0)
            {
                labelStatus.Text = "Keine Etiketten zu drucken.";
                return;
            }

            string benutzer = ApplicationFactory.Application.UserName;
            string ordner = Path.Combine(ConfigValues.GetConfigValue(KnownConfigElement.ClientData), "Listen", benutzer);
            Directory.CreateDirectory(ordner);
            string datei = Path.Combine(ordner, "InventurEtiketten.csv");
            using (StreamWriter writer = new StreamWriter(datei, false, Encoding.Default))
            {
                etiketten[0].WriteHeaderToCSV(writer);
                foreach (Etikett etikett in etiketten)
                {
                    etikett.WriteToCSV(writer, verwaltung, benutzer, worker.MandantBezeichnung);
                }
            }
            labelStatus.Text = string.Format("{0} Etiketten: {1}", etiketten.Count, datei);

            if (druckZiel == PrintDialog.DruckZielEnum.Vorschau)
            {
                try
                {
                    Process.Start(datei);
                }
                catch (Exception)
                {
                    // No program opens the file here; it stays written for the host's label printing.
                }
            }
        }

        #endregion

        private void btnSchliessen_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InventurDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (gesperrt)
            {
                worker.UnLock();
            }
            worker.Dispose();
            foreach (Form form in OwnedForms)
            {
                form.Dispose();
            }
        }
    }
}
