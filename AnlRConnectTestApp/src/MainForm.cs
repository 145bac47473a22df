/*
 * Connects to the host library, asks the user for a client, and opens the asset project and its
 * fiscal year; Laden then fills five tab grids. Laden rebuilds every table after loading, after
 * each filter change and after a new asset is saved. Only the Anlagenspiegel and AfA-Vorschau
 * queries use the filter list box. Details runs on tab changes and on focused-row changes, and
 * binds the lower grid to the focused row's sub list. The fields _mandant, _anlProject and _wj are
 * set in MainForm_Load, and Laden and every button handler rely on them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using RConnect.Definitions;
using RConnect.Definitions.Anl;
using RConnect.Definitions.Fibu;

namespace AnlRConnectTestApp
{
    /// <summary>
    /// Connects to the host library, lets the user choose the client and shows the tables of that
    /// client's current fiscal year, one tab a table; the grid below shows the focused row's sub list.
    /// </summary>
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        private IBOLibrary _library;
        private IMandant _mandant;
        private IAnlProject _anlProject;
        private IAnlWirtschaftsjahr _wj;
        /// <summary>
        /// Created once, so RowStyle reuses it instead of building a new Font for each bold row.
        /// </summary>
        private Font _fett;

        public MainForm()
        {
            InitializeComponent();
            _fett = new Font(Font, FontStyle.Bold);
        }

        #region Mandant

        private void MainForm_Load(object sender, EventArgs e)
        {
            _library = ResourceConnection.ConnectToLibrary();

            using (MandantenAuswahl auswahl = new MandantenAuswahl(_library.GetMandanten()))
            {
                // If the client choice is cancelled, the form closes and the method returns before
                // Laden, so no table is loaded.
                if (auswahl.ShowDialog(this) != DialogResult.OK)
                {
                    Close();
                    return;
                }
                _mandant = _library.GetMandant(auswahl.MandantNr, false);
            }

            // The current fiscal year is the ledger's; the asset project opens the same year.
            _anlProject = (IAnlProject)_mandant.GetProject(ProjektSachgebiet.Anlagenbuchhaltung, 0);
            IFibuProject fibuProject = (IFibuProject)_mandant.GetProject(ProjektSachgebiet.Finanzbuchhaltung, 0);
            // The title and every query below use the year that FindWJ returns for the ledger
            // year's start date.
            _wj = _anlProject.FindWJ(fibuProject.AktuellesWJ.Beginn);

            Text = _mandant.GetKurzbezeichnung() + " " + _wj.Beginn.ToString("dd.MM.yyyy") + " - " + _wj.Ende.ToString("dd.MM.yyyy");
            Laden();
        }

        #endregion

        #region Tabellen

        private AuswertungsParameter Parameter(bool mitFilter, params PositionsArt[] ebenen)
        {
            // Each call builds a new parameter object for _wj with the client's first
            // Auswertungskreis, or with null when the client has none.
            AuswertungsParameter parameter = new AuswertungsParameter(_wj, _mandant.LoadAuswertungskreise().FirstOrDefault());
            // Laden passes accounts before assets, and the Wirtschaftsgüter query then reads
            // accounts at the first level and assets below them.
            parameter.GliederungsEbenen.AddRange(ebenen);
            // The filter numbers are account numbers.
            parameter.FilterNach = PositionsArt.WirtschaftsgutPosition;
            if (mitFilter)
            {
                // Every item in the list box is a FilterItem added by btnFilterHinzufuegen_Click;
                // Cast would throw on any other item type.
                parameter.PositionenFilter.AddRange(listBoxFilter.Items.Cast<FilterItem>());
            }
            return parameter;
        }

        /// <summary>
        /// The account positions of the fiscal year, unfiltered.
        /// </summary>
        private IList<IAuswPosition> Konten()
        {
            return _wj.LoadAuswertung(Parameter(false, PositionsArt.WirtschaftsgutPosition)).WurzelPosition.Unterpositionen;
        }

        private void Laden()
        {
            IAuswPosition wurzel = _wj.LoadAuswertung(Parameter(true, PositionsArt.WirtschaftsgutPosition, PositionsArt.Wirtschaftsgut)).WurzelPosition;
            // The root position itself is not shown; its SubItems become the rows.
            Zeigen(gridControlAnlagenspiegel, new TableItem(wurzel).SubItems);

            IAnlAfAVorschau vorschau = _wj.LoadAfAVorschau(Parameter(true, PositionsArt.WirtschaftsgutPosition, PositionsArt.Wirtschaftsgut));
            Zeigen(gridControlVorschau, new VorschauTableItem(vorschau, vorschau.WurzelPosition).SubItems);

            Zeigen(gridControlIAB, _anlProject.GetInvestitionsabzugsbetraege().Select(iab => new IABTableItem(iab)).ToList());

            Zeigen(gridControlProgrammverbindung, Konten().Select(konto => new ProgrammVerbindungItem(konto, _wj)).ToList());

            // Loaded again without the filter, so the Wirtschaftsgüter tab lists every asset of
            // the year, whatever the filter.
            wurzel = _wj.LoadAuswertung(Parameter(false, PositionsArt.WirtschaftsgutPosition, PositionsArt.Wirtschaftsgut)).WurzelPosition;
            // The typed range variable casts each sub-position, and a sub-position of another type
            // throws InvalidCastException; each asset is looked up by account number, asset number
            // and ZusatzNummer.
            Zeigen(gridControlWG, (from konto in wurzel.Unterpositionen
                                   from IAuswPositionWirtschaftsgut wg in konto.Unterpositionen
                                   select new WGTableItem(_wj.WirtschaftsgutVerwaltung.FindWirtschaftsgut(konto.Nummer, wg.Nummer, wg.ZusatzNummer, 0), _wj)).ToList());

            // The detail grid is refreshed because the data sources it took its list from have
            // just been replaced.
            Details(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the rows; columns holding sub lists stay hidden, the detail grid shows those.
        /// </summary>
        private static void Zeigen<T>(GridControl grid, List<T> zeilen)
        {
            grid.DataSource = zeilen;
            foreach (PropertyDescriptor eigenschaft in TypeDescriptor.GetProperties(typeof(T)))
            {
                // Any property whose type implements IList is hidden, for example IABBelege and
                // RueckgaengigmachungBetrag on IAB rows.
                if (typeof(IList).IsAssignableFrom(eigenschaft.PropertyType))
                {
                    ((GridView)grid.MainView).Columns[eigenschaft.Name].Visible = false;
                }
            }
        }

        /// <summary>
        /// The detail grid shows the sub list of the focused row of the selected tab.
        /// </summary>
        private void Details(object sender, EventArgs e)
        {
            // If no page is selected, grid and zeile become null and the detail grid gets no data;
            // First throws if a page holds no GridControl, but every designer tab page holds one.
            GridControl grid = tabControl.SelectedTabPage?.Controls.OfType<GridControl>().First();
            object zeile = ((GridView)grid?.MainView)?.GetFocusedRow();
            VorschauTableItem vorschau = zeile as VorschauTableItem;
            // Each sub list shows its own columns.
            gridViewDetail.Columns.Clear();
            // The current year's month count sets the row count, and later years with fewer months
            // get their element type's default value; for example, 12 current months against a
            // year with 6 leaves rows 7 to 12 at the default.
            if (vorschau != null)
            {
                // One row a month, one column a year.
                gridControlDetail.DataSource = Enumerable.Range(0, vorschau.AfAJahrAktuellMonate.Count).Select(m => new
                {
                    Monat = m + 1,
                    AfAJahrAktuell = vorschau.AfAJahrAktuellMonate[m],
                    AfAJahr1 = vorschau.AfAJahr1Monate.ElementAtOrDefault(m),
                    AfAJahr2 = vorschau.AfAJahr2Monate.ElementAtOrDefault(m),
                    AfAJahr3 = vorschau.AfAJahr3Monate.ElementAtOrDefault(m),
                    AfAJahr4 = vorschau.AfAJahr4Monate.ElementAtOrDefault(m),
                    AfAJahr5 = vorschau.AfAJahr5Monate.ElementAtOrDefault(m)
                }).ToList();
            }
            else
            {
                // The first matching row type supplies the list: an IAB row gives IABBelege, a
                // Programmverbindung row gives SubItems, and an asset row gives Bewegungen; any
                // other row leaves the detail grid empty.
                gridControlDetail.DataSource = (IList)(zeile as IABTableItem)?.IABBelege ?? (IList)(zeile as ProgrammVerbindungItem)?.SubItems
                    ?? (zeile as WGTableItem)?.Bewegungen;
            }
        }

        private void gridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Rows that are not BaseTableItem instances keep the grid's default font.
            BaseTableItem zeile = ((GridView)sender).GetRow(e.RowHandle) as BaseTableItem;
            if (zeile != null && zeile.Bold)
            {
                e.Appearance.Font = _fett;
            }
        }

        #endregion

        #region Filter

        /// <summary>
        /// Takes a number ("420") or a range ("400-499") into the filter list.
        /// </summary>
        private void btnFilterHinzufuegen_Click(object sender, EventArgs e)
        {
            string[] teile = txtFilter.Text.Split('-');
            ulong von, bis;
            // Worked example: "420" gives one part and "400-499" gives von 400 and bis 499; "-5"
            // splits into an empty part and "5", fails TryParse and returns without reloading, as
            // do "4-5-6" and any text that is not a number.
            if (teile.Length == 1 && ulong.TryParse(teile[0], out von))
            {
                listBoxFilter.Items.Add(new FilterItem(von));
            }
            else if (teile.Length == 2 && ulong.TryParse(teile[0], out von) && ulong.TryParse(teile[1], out bis))
            {
                listBoxFilter.Items.Add(new FilterItem(von, bis));
            }
            else
            {
                return;
            }
            // All tables are reloaded at once, so the new filter entry takes effect immediately.
            Laden();
        }

        private void btnFilterEntfernen_Click(object sender, EventArgs e)
        {
            // With no entry selected, nothing is removed and nothing is reloaded.
            if (listBoxFilter.SelectedItem != null)
            {
                listBoxFilter.Items.Remove(listBoxFilter.SelectedItem);
                Laden();
            }
        }

        #endregion

        #region Buttons

        private void btnNeuesWG_Click(object sender, EventArgs e)
        {
            using (DlgNewWG dlg = new DlgNewWG(_wj))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Tables are reloaded only when the dialog ends with OK.
                    Laden();
                }
            }
        }

        /// <summary>
        /// Lists the accounts whose AfA the E-Bilanz cannot assign.
        /// </summary>
        private void btnFehlendeTaxonomien_Click(object sender, EventArgs e)
        {
            // Uses the unfiltered account list, so the filter list box does not narrow this check.
            List<ulong> konten = Konten().Where(konto => konto.GetWert(AnlWert.EBilanz_AfANichtZuordenbar) != 0).Select(konto => konto.Nummer).ToList();
            using (FehlendeTaxonomienForm form = new FehlendeTaxonomienForm(konten))
            {
                form.ShowDialog(this);
            }
        }

        private void btnCustomCode_Click(object sender, EventArgs e)
        {
            // Passes the client, project and year chosen at load; the tables are not reloaded
            // afterwards.
            new CustomCode().Run(_mandant, _anlProject, _wj);
        }

        #endregion
    }
}
