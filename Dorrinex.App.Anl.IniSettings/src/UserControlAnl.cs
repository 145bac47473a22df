/*
 * Shows four on/off options from section "ANL" of App.ini as check boxes, tracks whether the user
 * changed them and writes them back. LoadSettings reads each key through IniAccess into its box,
 * each box's CheckedChanged handler sets _isModified, and Save writes the keys back as "1" or "0".
 * SelectPages, EnableControls and Reset all act on the tab pages the base template provides, with
 * xtraTabPageAnlAllg added as the only global page. Switching the outer tab first asks
 * SettingsBO.Instance whether the page may change.
 */
using Dorrinex.App.Global.IniSettings;
using Dorrinex.Configuration;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Repository;

namespace Dorrinex.App.Anl.IniSettings
{
    public class UserControlAnl : SettingsUserControlTemplate
    {
        private System.ComponentModel.IContainer components;
        XtraTabPage xtraTabPageAnlAllg;
        private CheckEdit checkAnlAllg_DB_Stammdaten;
        private CheckEdit checkAnlAllg_StammdatenProtokoll;
        private CheckEdit checkAnlAllg_DB_Aenderung_IAB;
        private CheckEdit checkAnlAllg_DB_Aenderung_WG;

        /// <summary>
        /// The flags go to the base template before InitializeComponent builds the page and wires
        /// the handlers.
        /// </summary>
        public UserControlAnl(bool showLocal, bool showGlobal)
            : base(showLocal, showGlobal)
        {
            InitializeComponent();
        }

        #region Laden usw.

        /// <summary>
        /// Settings aus configFile auslesen
        /// </summary>
        protected override void LoadSettings()
        {
            LoadAnlAllg();
        }

        private void LoadAnlAllg()
        {
            try
            {
                // Each value is converted with Convert.ToBoolean; an exception from any read or
                // conversion is swallowed, so that box and the ones after it keep their current
                // state.
                checkAnlAllg_StammdatenProtokoll.Checked = Convert.ToBoolean(IniAccess.GetKonfigurationsWert("ANL", "STAMMDATENPROTOKOLL", 0, "App.ini"));
                checkAnlAllg_DB_Stammdaten.Checked = Convert.ToBoolean(IniAccess.GetKonfigurationsWert("ANL", "DBPROTOKOLL_STAMMDATEN", 0, "App.ini"));
                checkAnlAllg_DB_Aenderung_WG.Checked = Convert.ToBoolean(IniAccess.GetKonfigurationsWert("ANL", "DBPROTOKOLL_WG", 0, "App.ini"));
                checkAnlAllg_DB_Aenderung_IAB.Checked = Convert.ToBoolean(IniAccess.GetKonfigurationsWert("ANL", "DBPROTOKOLL_IAB", 0, "App.ini"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Speichern der Einstellungen
        /// </summary>
        public override bool Save()
        {
            return (SaveAnlAllg());
        }

        private bool SaveAnlAllg()
        {
            // Keys are written in a fixed order; the first failed write reports through SaveError
            // and returns false, so later keys stay unwritten and _isModified stays set.
            if (!IniAccess.SetKonfigurationsEinstellung("ANL", "STAMMDATENPROTOKOLL", checkAnlAllg_StammdatenProtokoll.Checked ? "1" : "0", "App.ini"))
            {
                SaveError("Allgemeineinstellungen", SettingsBO.ConfigFolder);
                return false;
            }

            if (!IniAccess.SetKonfigurationsEinstellung("ANL", "DBPROTOKOLL_STAMMDATEN", checkAnlAllg_DB_Stammdaten.Checked ? "1" : "0", "App.ini"))
            {
                SaveError("Allgemeineinstellungen", SettingsBO.ConfigFolder);
                return false;
            }

            if (!IniAccess.SetKonfigurationsEinstellung("ANL", "DBPROTOKOLL_WG", checkAnlAllg_DB_Aenderung_WG.Checked ? "1" : "0", "App.ini"))
            {
                SaveError("Allgemeineinstellungen", SettingsBO.ConfigFolder);
                return false;
            }

            if (!IniAccess.SetKonfigurationsEinstellung("ANL", "DBPROTOKOLL_IAB", checkAnlAllg_DB_Aenderung_IAB.Checked ? "1" : "0", "App.ini"))
            {
                SaveError("Allgemeineinstellungen", SettingsBO.ConfigFolder);
                return false;
            }

            // Cleared only after all four writes succeeded.
            _isModified = false;

            return true;
        }


        #endregion

        #region Eventhandler

        /// <summary>
        /// Eventhandler für das Umstellen der Reitenkarten
        /// </summary>
        private void xtraTabControlOptions_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // The type passed is the opposite of the target page: switching to xtraTabPageLocal
            // reports Global, any other target reports Local.
            SettingsUserControlTemplate.SettingsPageType pageType = SettingsUserControlTemplate.SettingsPageType.Local;
            if (e.Page == xtraTabPageLocal)
                pageType = SettingsUserControlTemplate.SettingsPageType.Global;

            // If SettingsBO refuses, the switch is cancelled and the current page stays shown.
            if (!SettingsBO.Instance.OnPageChanging(pageType))
                e.Cancel = true;
        }
        #endregion



        /// <summary>
        /// Auswählen der passenden Seite in SelectedTabPage
        /// </summary>
        protected override void SelectPages(TreeNodeCategory node)
        {
            // The root node and the "Allgemein" child, which GetTreeNodes creates with Id 0, both
            // show the general page globally and the empty page locally; any other node leaves the
            // selection as it is.
            if (node.Parent == null)
            {
                xtraTabControlGlobalTabs.SelectedTabPage = xtraTabPageAnlAllg;
                xtraTabControlLocalTabs.SelectedTabPage = xtraTabPageEmptyInd;
            }
            else if (node.Id == 0)
            {
                xtraTabControlGlobalTabs.SelectedTabPage = xtraTabPageAnlAllg;
                xtraTabControlLocalTabs.SelectedTabPage = xtraTabPageEmptyInd;

            }
        }



        #region UserControl

        /// <summary>
        /// Enables/Disables Controls
        /// </summary>
        public override void EnableControls(bool enable)
        {
            // Reititer englobal/lokal/Rubrik holen
            XtraTabPage page = xtraTabControlOptions.SelectedTabPage;
            // Returns without touching _isEnabled when no outer page is selected; the first child
            // of the outer page is cast to XtraTabControl to find the inner page.
            if (page == null) return;

            // Reiter Global/Local global
            XtraTabPage area = ((XtraTabControl)page.Controls[0]).SelectedTabPage;
            if (area == null) return;

            _isEnabled = enable;

            // Panels are skipped so only the editors inside the selected inner page change state.
            foreach (Control ctrl in area.Controls)
            {
                if (!(ctrl is PanelControl))
                    ctrl.Enabled = enable;
            }

        }


        public override void Reset()
        {
            // Only the inner page xtraTabPageAnlAllg is reloaded from App.ini, but _isModified is
            // cleared whenever the first child is an XtraTabControl, even if nothing was reloaded.
            XtraTabControl tabCtrl = xtraTabControlOptions.SelectedTabPage.Controls[0] as XtraTabControl;
            if (tabCtrl != null)
            {
                if (tabCtrl.SelectedTabPage == xtraTabPageAnlAllg)
                    LoadAnlAllg();

                _isModified = false;
            }
        }

        /// <summary>
        /// Each of the four check boxes has its own handler, and all of them only mark the control
        /// as modified for Save.
        /// </summary>
        private void checkAnlAllg_StammdatenProtokoll_CheckedChanged(object sender, EventArgs e)
        {
            _isModified = true;
        }

        private void checkAnlAllg_DB_Stammdaten_CheckedChanged(object sender, EventArgs e)
        {
            _isModified = true;
        }

        private void checkAnlAllg_DB_Aenderung_WG_CheckedChanged(object sender, EventArgs e)
        {
            _isModified = true;
        }

        private void checkAnlAllg_DB_Aenderung_IAB_CheckedChanged(object sender, EventArgs e)
        {
            _isModified = true;
        }

        #endregion


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabPageAnlAllg = new DevExpress.XtraTab.XtraTabPage();
            this.checkAnlAllg_DB_Aenderung_IAB = new DevExpress.XtraEditors.CheckEdit();
            this.checkAnlAllg_DB_Aenderung_WG = new DevExpress.XtraEditors.CheckEdit();
            this.checkAnlAllg_DB_Stammdaten = new DevExpress.XtraEditors.CheckEdit();
            this.checkAnlAllg_StammdatenProtokoll = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlOptions)).BeginInit();
            this.xtraTabControlOptions.SuspendLayout();
            this.xtraTabPageGlobal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlGlobalTabs)).BeginInit();
            this.xtraTabControlGlobalTabs.SuspendLayout();
            this.xtraTabPageLocal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlLocalTabs)).BeginInit();
            this.xtraTabControlLocalTabs.SuspendLayout();
            this.xtraTabPageAnlAllg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkAnlAllg_DB_Aenderung_IAB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAnlAllg_DB_Aenderung_WG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAnlAllg_DB_Stammdaten.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAnlAllg_StammdatenProtokoll.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControlOptions
            // 
            this.xtraTabControlOptions.LookAndFeel.SkinName = "Dorrinex";
            this.xtraTabControlOptions.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xtraTabControlOptions.SelectedTabPage = this.xtraTabPageGlobal;
            this.xtraTabControlOptions.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControlOptions_SelectedPageChanging);
            // 
            // xtraTabControlGlobalTabs
            // 
            this.xtraTabControlGlobalTabs.LookAndFeel.SkinName = "Dorrinex";
            this.xtraTabControlGlobalTabs.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xtraTabControlGlobalTabs.SelectedTabPage = this.xtraTabPageAnlAllg;
            this.xtraTabControlGlobalTabs.Size = new System.Drawing.Size(420, 406);
            this.xtraTabControlGlobalTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageAnlAllg});
            this.xtraTabControlGlobalTabs.Controls.SetChildIndex(this.xtraTabPageAnlAllg, 0);
            this.xtraTabControlGlobalTabs.Controls.SetChildIndex(this.xtraTabPageEmpty, 0);
            // 
            // xtraTabPageLocal
            // 
            this.xtraTabPageLocal.Size = new System.Drawing.Size(420, 406);
            // 
            // xtraTabPageEmptyInd
            // 
            this.xtraTabPageEmptyInd.Size = new System.Drawing.Size(420, 406);
            // 
            // xtraTabPageEmpty
            // 
            this.xtraTabPageEmpty.Size = new System.Drawing.Size(420, 406);
            // 
            // xtraTabControlLocalTabs
            // 
            this.xtraTabControlLocalTabs.Size = new System.Drawing.Size(420, 406);
            // 
            // xtraTabPageAnlAllg
            // 
            this.xtraTabPageAnlAllg.Controls.Add(this.checkAnlAllg_DB_Aenderung_IAB);
            this.xtraTabPageAnlAllg.Controls.Add(this.checkAnlAllg_DB_Aenderung_WG);
            this.xtraTabPageAnlAllg.Controls.Add(this.checkAnlAllg_DB_Stammdaten);
            this.xtraTabPageAnlAllg.Controls.Add(this.checkAnlAllg_StammdatenProtokoll);
            this.xtraTabPageAnlAllg.Name = "xtraTabPageAnlAllg";
            this.xtraTabPageAnlAllg.Size = new System.Drawing.Size(420, 406);
            this.xtraTabPageAnlAllg.Text = "xtraTabPage1";
            // 
            // checkAnlAllg_DB_Aenderung_IAB
            // 
            this.checkAnlAllg_DB_Aenderung_IAB.Location = new System.Drawing.Point(14, 87);
            this.checkAnlAllg_DB_Aenderung_IAB.Name = "checkAnlAllg_DB_Aenderung_IAB";
            this.checkAnlAllg_DB_Aenderung_IAB.Properties.Appearance.Options.UseTextOptions = true;
            this.checkAnlAllg_DB_Aenderung_IAB.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.checkAnlAllg_DB_Aenderung_IAB.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.checkAnlAllg_DB_Aenderung_IAB.Properties.Caption = "Neuanlage/ Änderung/ Löschung Investitionsabzugsbetrag in DB protokollieren";
            this.checkAnlAllg_DB_Aenderung_IAB.Properties.GlyphVAlignment = DevExpress.Utils.VertAlignment.Top;
            this.checkAnlAllg_DB_Aenderung_IAB.Size = new System.Drawing.Size(387, 30);
            this.checkAnlAllg_DB_Aenderung_IAB.TabIndex = 3;
            this.checkAnlAllg_DB_Aenderung_IAB.CheckedChanged += new System.EventHandler(this.checkAnlAllg_DB_Aenderung_IAB_CheckedChanged);
            // 
            // checkAnlAllg_DB_Aenderung_WG
            // 
            this.checkAnlAllg_DB_Aenderung_WG.Location = new System.Drawing.Point(14, 62);
            this.checkAnlAllg_DB_Aenderung_WG.Name = "checkAnlAllg_DB_Aenderung_WG";
            this.checkAnlAllg_DB_Aenderung_WG.Properties.Caption = "Neuanlage/ Änderung/ Löschung Wirtschaftsgut in DB protokollieren";
            this.checkAnlAllg_DB_Aenderung_WG.Size = new System.Drawing.Size(361, 19);
            this.checkAnlAllg_DB_Aenderung_WG.TabIndex = 2;
            this.checkAnlAllg_DB_Aenderung_WG.CheckedChanged += new System.EventHandler(this.checkAnlAllg_DB_Aenderung_WG_CheckedChanged);
            // 
            // checkAnlAllg_DB_Stammdaten
            // 
            this.checkAnlAllg_DB_Stammdaten.Location = new System.Drawing.Point(14, 37);
            this.checkAnlAllg_DB_Stammdaten.Name = "checkAnlAllg_DB_Stammdaten";
            this.checkAnlAllg_DB_Stammdaten.Properties.Caption = "Stammdatenänderung in DB protokollieren";
            this.checkAnlAllg_DB_Stammdaten.Size = new System.Drawing.Size(361, 19);
            this.checkAnlAllg_DB_Stammdaten.TabIndex = 1;
            this.checkAnlAllg_DB_Stammdaten.CheckedChanged += new System.EventHandler(this.checkAnlAllg_DB_Stammdaten_CheckedChanged);
            // 
            // checkAnlAllg_StammdatenProtokoll
            // 
            this.checkAnlAllg_StammdatenProtokoll.Location = new System.Drawing.Point(14, 12);
            this.checkAnlAllg_StammdatenProtokoll.Name = "checkAnlAllg_StammdatenProtokoll";
            this.checkAnlAllg_StammdatenProtokoll.Properties.Caption = "Änderungen (Stammdaten, WG, IAB) im Listenmanager protokollieren";
            this.checkAnlAllg_StammdatenProtokoll.Size = new System.Drawing.Size(361, 19);
            this.checkAnlAllg_StammdatenProtokoll.TabIndex = 0;
            this.checkAnlAllg_StammdatenProtokoll.CheckedChanged += new System.EventHandler(this.checkAnlAllg_StammdatenProtokoll_CheckedChanged);
            // 
            // UserControlAnl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UserControlAnl";
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlOptions)).EndInit();
            this.xtraTabControlOptions.ResumeLayout(false);
            this.xtraTabPageGlobal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlGlobalTabs)).EndInit();
            this.xtraTabControlGlobalTabs.ResumeLayout(false);
            this.xtraTabPageLocal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlLocalTabs)).EndInit();
            this.xtraTabControlLocalTabs.ResumeLayout(false);
            this.xtraTabPageAnlAllg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkAnlAllg_DB_Aenderung_IAB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAnlAllg_DB_Aenderung_WG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAnlAllg_DB_Stammdaten.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAnlAllg_StammdatenProtokoll.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        #region cleanup

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not from a finalizer; the
            // base template then releases its own parts.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
