/*
 * Provides a borderless settings popup for the inventory view. Its text fields and check boxes
 * bind straight to a shared Filter, and its small grouping grid mirrors the group indexes of
 * columns in the caller's main grid. Init must run before the popup is shown, because the event
 * handlers read the main grid columns, the filter and the business-year start that it stores. The
 * popup closes itself when it loses focus to anything other than its own selection dialogs or its
 * column chooser.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Dorrinex.Business.ReWe.Base;

namespace Common.App.Anl.Inventur
{
    public partial class SettingsDialog : XtraForm
    {
        DateTime wjBeginn;
        Filter filter;
        uint mandant;
        GridColumn mainGridColGroupRoot;
        GridColumn mainGridColGroupKonto;
        GridColumn mainGridColGroupStandort;
        GridColumn mainGridColGroupAnlNummer;
        /// <summary>
        /// Set while a selection dialog or the column chooser is being opened, so that the
        /// resulting loss of focus does not close the popup.
        /// </summary>
        bool auswahlDialogOffen;
        /// <summary>
        /// Set while group indexes are written from code, so that gridViewGruppierung_Layout does
        /// not push them straight back into the main grid.
        /// </summary>
        bool lockLayout;


        public SettingsDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Passing null for colAnlNummer leaves the asset-number column ungrouped here and never
        /// written back to the main grid.
        /// </summary>
        internal void Init(DateTime wjBeginn, Filter filter, uint mandantNr, GridColumn groupRoot, 
            GridColumn groupKonto, GridColumn groupStandort, GridColumn colAnlNummer)
        {
            this.wjBeginn = wjBeginn;
            this.filter = filter;
            mandant = mandantNr;
            txtKonten.DataBindings.Add("Text", filter, nameof(filter.Konten));
            txtStandorte.DataBindings.Add("Text", filter, nameof(filter.Standorte));
            // Check boxes update the filter on every click; the text fields keep the default
            // binding mode and write back on validation.
            checkEditFilterMitAbweichungen.DataBindings.Add("Checked", filter, nameof(filter.MitAbweichungen), 
                false, DataSourceUpdateMode.OnPropertyChanged);
            checkEditFilterMitKommentar.DataBindings.Add("Checked", filter, nameof(filter.MitKommentar), false,
                DataSourceUpdateMode.OnPropertyChanged);
            mainGridColGroupRoot = groupRoot;
            mainGridColGroupKonto = groupKonto;
            mainGridColGroupStandort = groupStandort;
            mainGridColGroupAnlNummer = colAnlNummer;
            SyncGroupCols(true);
        }

        private void btnSearchFilterKonto_Click(object sender, EventArgs e)
        {
            auswahlDialogOffen = true;
            IFibu fibu = FibuFactory.GetFibu();
            // A return of 0 is taken to mean that an account was chosen; kontoID is then converted
            // and added to the filter.
            if ((fibu != null) && (fibu.StarteKontensuchdialog(Handle, wjBeginn, KontenBereich.Haupt_Unterkonto, out var kontoID,
                out _, out _) == 0))
            {
                filter.AddKonto(Convert.ToUInt64(kontoID));
            }
            auswahlDialogOffen = false;
        }

        private void btnSearchFilterStandort_Click(object sender, EventArgs e)
        {
            auswahlDialogOffen = true;
            // The flag is reset also when the module cannot be loaded or its dialog throws.
            try
            {
                Assembly source = Assembly.Load("Common.App.Anl.StandortVerwaltung");

                if (source != null)
                {
                    Type type = source.GetType("Common.App.Anl.StandortVerwaltung.DialogVerwaltung");
                    object dialog = source.CreateInstance("Common.App.Anl.StandortVerwaltung.DialogVerwaltung");

                    if (dialog != null)
                    {
                        MethodInfo method = type.GetMethod("Start");
                        if (method != null)
                        {
                            // Reflection copies out or ref results back into this array, so slot 0
                            // holds the chosen location afterwards. If it still holds the
                            // placeholder text, TryParse fails and nothing is added.
                            object[] parameters = new object[] { "out standortNummer", mandant.ToString(), wjBeginn.ToString("dd.MM.yyyy"), "1" };
                            method.Invoke(dialog, parameters);
                            if (UInt64.TryParse(parameters[0].ToString(), out UInt64 value))
                            {
                                filter.AddStandort(value);
                            }
                        }
                    }
                }
            }
            finally
            {
                auswahlDialogOffen = false;
            }
        }

        private void SettingsDialog_Deactivate(object sender, EventArgs e)
        {
            OnDeactivate();
        }

        private void OnDeactivate()
        {
            if (!auswahlDialogOffen)
            {
                RectangleToScreen(Bounds);
                // The popup only closes when the mouse is outside its bounds, so a click inside it
                // does not close it.
                if (!Bounds.Contains(Control.MousePosition))
                {
                    Close();
                }
            }
        }

        private void SettingsDialog_Shown(object sender, EventArgs e)
        {
            if (!IsDisposed)
            {
                auswahlDialogOffen = true;
                // The chooser is placed over the panel area in screen coordinates and shown
                // without a border, so it looks like part of the popup. The flag keeps the popup
                // from closing when the chooser takes focus.
                gridViewGruppierung.CustomizationFormBounds = 
                    groupControlGruppierung.RectangleToScreen(panelGruppierungColChooser.Bounds);
                gridViewGruppierung.ShowCustomization();
                gridViewGruppierung.CustomizationForm.FormBorderStyle = FormBorderStyle.None;
                gridViewGruppierung.CustomizationForm.Deactivate += CustomizationForm_Deactivate;
                auswahlDialogOffen = false;
            }
        }

        private void CustomizationForm_Deactivate(object sender, EventArgs e)
        {
            // This closes the popup only when focus has left both the chooser and the popup.
            if (!auswahlDialogOffen && !IsActive)
            {
                OnDeactivate();
            }
        }

        /// <summary>
        /// With true, copies group indexes from the main grid and hides every ungrouped column,
        /// leaving it to the column chooser. With false, writes this grid's group indexes back to
        /// the main grid.
        /// </summary>
        private void SyncGroupCols(bool mainToSettings)
        {
            if (mainToSettings)
            {
                lockLayout = true;
                colGruppierungRoot.GroupIndex = mainGridColGroupRoot.GroupIndex;
                colGruppierungFibuKonto.GroupIndex = mainGridColGroupKonto.GroupIndex;
                colGruppierungStandort.GroupIndex = mainGridColGroupStandort.GroupIndex;
                if (mainGridColGroupAnlNummer != null)
                {
                    colGruppierungAnlNummer.GroupIndex = mainGridColGroupAnlNummer.GroupIndex;
                } else
                {
                    colGruppierungAnlNummer.GroupIndex = -1;
                }
                foreach (GridColumn col in colGruppierungRoot.View.Columns)
                {
                    if (col.GroupIndex < 0)
                    {
                        col.Visible = false;
                    }
                }
                lockLayout = false;
            } else
            {
                mainGridColGroupRoot.GroupIndex = colGruppierungRoot.GroupIndex;
                mainGridColGroupKonto.GroupIndex = colGruppierungFibuKonto.GroupIndex;
                mainGridColGroupStandort.GroupIndex = colGruppierungStandort.GroupIndex;
                if (mainGridColGroupAnlNummer != null)
                {
                    mainGridColGroupAnlNummer.GroupIndex = colGruppierungAnlNummer.GroupIndex;
                }
            }
        }

        /// <summary>
        /// The root column is kept at group level 0. When an asset-number column exists, it is
        /// placed one level below the deeper of account and location. For example, account 1 and
        /// location 2 put it at 3. If both are ungrouped (-1), deepestIndex stays 0 and it goes to
        /// 1.
        /// </summary>
        private void gridViewGruppierung_Layout(object sender, EventArgs e)
        {
            if (colGruppierungStandort.GroupIndex <= -1)
            {
                colGruppierungStandort.Visible = false;
            }
            if (colGruppierungFibuKonto.GroupIndex <= -1)
            {
                colGruppierungFibuKonto.Visible = false;
            }
            if (lockLayout)
            {
                return;
            }
            // Setting GroupIndex below raises Layout again; the lock stops that nested call from
            // re-running the sync.
            lockLayout = true;
            if (colGruppierungRoot.GroupIndex != 0)
            {
                colGruppierungRoot.GroupIndex = 0;
            }
            if (mainGridColGroupAnlNummer != null)
            {
                int deepestIndex = 0;
                if (colGruppierungStandort.GroupIndex > deepestIndex)
                {
                    deepestIndex = colGruppierungStandort.GroupIndex;
                }
                if (colGruppierungFibuKonto.GroupIndex > deepestIndex)
                {
                    deepestIndex = colGruppierungFibuKonto.GroupIndex;
                }
                colGruppierungAnlNummer.GroupIndex = deepestIndex + 1;
            }
            SyncGroupCols(false);
            lockLayout = false;
        }

        private void SettingsDialog_Paint(object sender, PaintEventArgs e)
        {
            // Keeps the column chooser over the panel area, in screen coordinates, on every
            // repaint while it is open.
            if (gridViewGruppierung.CustomizationForm != null)
            {
                gridViewGruppierung.CustomizationForm.Bounds =
                        groupControlGruppierung.RectangleToScreen(panelGruppierungColChooser.Bounds);
            }
        }

        private void SettingsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (gridViewGruppierung.CustomizationForm != null)
            {
                // The chooser is a separate form, so it is closed explicitly along with the popup.
                gridViewGruppierung.CustomizationForm.Close();
            }
        }
    }
}
