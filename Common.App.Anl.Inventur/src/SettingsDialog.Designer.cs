namespace Common.App.Anl.Inventur
{
    partial class SettingsDialog
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControlFilter = new DevExpress.XtraEditors.GroupControl();
            this.checkEditFilterMitKommentar = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditFilterMitAbweichungen = new DevExpress.XtraEditors.CheckEdit();
            this.btnSearchFilterStandort = new DevExpress.XtraEditors.SimpleButton();
            this.resourceImageCollection16 = new Dorrinex.Resources.ImageCollections.ResourceImageCollection();
            this.btnSearchFilterKonto = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtStandorte = new DevExpress.XtraEditors.TextEdit();
            this.txtKonten = new DevExpress.XtraEditors.TextEdit();
            this.groupControlGruppierung = new DevExpress.XtraEditors.GroupControl();
            this.gridControlGruppierung = new DevExpress.XtraGrid.GridControl();
            this.gridViewGruppierung = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGruppierungRoot = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGruppierungFibuKonto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGruppierungStandort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGruppierungAnlNummer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPlaceholder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelGruppierungColChooser = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFilter)).BeginInit();
            this.groupControlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFilterMitKommentar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFilterMitAbweichungen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourceImageCollection16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandorte.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKonten.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGruppierung)).BeginInit();
            this.groupControlGruppierung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlGruppierung)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGruppierung)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGruppierungColChooser)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlFilter
            // 
            this.groupControlFilter.Controls.Add(this.checkEditFilterMitKommentar);
            this.groupControlFilter.Controls.Add(this.checkEditFilterMitAbweichungen);
            this.groupControlFilter.Controls.Add(this.btnSearchFilterStandort);
            this.groupControlFilter.Controls.Add(this.btnSearchFilterKonto);
            this.groupControlFilter.Controls.Add(this.labelControl2);
            this.groupControlFilter.Controls.Add(this.labelControl1);
            this.groupControlFilter.Controls.Add(this.txtStandorte);
            this.groupControlFilter.Controls.Add(this.txtKonten);
            this.groupControlFilter.Location = new System.Drawing.Point(12, 12);
            this.groupControlFilter.Name = "groupControlFilter";
            this.groupControlFilter.Size = new System.Drawing.Size(403, 114);
            this.groupControlFilter.TabIndex = 7;
            this.groupControlFilter.Text = "Filter";
            // 
            // checkEditFilterMitKommentar
            // 
            this.checkEditFilterMitKommentar.Location = new System.Drawing.Point(211, 90);
            this.checkEditFilterMitKommentar.Name = "checkEditFilterMitKommentar";
            this.checkEditFilterMitKommentar.Properties.Caption = "nur mit Kommentar";
            this.checkEditFilterMitKommentar.Size = new System.Drawing.Size(118, 19);
            this.checkEditFilterMitKommentar.TabIndex = 3;
            // 
            // checkEditFilterMitAbweichungen
            // 
            this.checkEditFilterMitAbweichungen.Location = new System.Drawing.Point(63, 90);
            this.checkEditFilterMitAbweichungen.Name = "checkEditFilterMitAbweichungen";
            this.checkEditFilterMitAbweichungen.Properties.Caption = "nur mit Abweichungen";
            this.checkEditFilterMitAbweichungen.Size = new System.Drawing.Size(142, 19);
            this.checkEditFilterMitAbweichungen.TabIndex = 2;
            // 
            // btnSearchFilterStandort
            // 
            this.btnSearchFilterStandort.ImageOptions.ImageIndex = 60;
            this.btnSearchFilterStandort.ImageOptions.ImageList = this.resourceImageCollection16;
            this.btnSearchFilterStandort.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnSearchFilterStandort.Location = new System.Drawing.Point(368, 61);
            this.btnSearchFilterStandort.Name = "btnSearchFilterStandort";
            this.btnSearchFilterStandort.Size = new System.Drawing.Size(30, 25);
            this.btnSearchFilterStandort.TabIndex = 4;
            this.btnSearchFilterStandort.Click += new System.EventHandler(this.btnSearchFilterStandort_Click);
            // 
            // resourceImageCollection16
            // 
            this.resourceImageCollection16.ImageSize = new System.Drawing.Size(16, 16);
            this.resourceImageCollection16.ImageStream = null;
            this.resourceImageCollection16.IsDpiAware = DevExpress.Utils.DefaultBoolean.True;
            this.resourceImageCollection16.ListKey = "Images16";
            // 
            // btnSearchFilterKonto
            // 
            this.btnSearchFilterKonto.ImageOptions.ImageIndex = 60;
            this.btnSearchFilterKonto.ImageOptions.ImageList = this.resourceImageCollection16;
            this.btnSearchFilterKonto.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnSearchFilterKonto.Location = new System.Drawing.Point(368, 26);
            this.btnSearchFilterKonto.Name = "btnSearchFilterKonto";
            this.btnSearchFilterKonto.Size = new System.Drawing.Size(30, 25);
            this.btnSearchFilterKonto.TabIndex = 3;
            this.btnSearchFilterKonto.Click += new System.EventHandler(this.btnSearchFilterKonto_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(5, 67);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Standorte";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(19, 32);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(34, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Konten";
            // 
            // txtStandorte
            // 
            this.txtStandorte.EnterMoveNextControl = true;
            this.txtStandorte.Location = new System.Drawing.Point(59, 64);
            this.txtStandorte.Name = "txtStandorte";
            this.txtStandorte.Size = new System.Drawing.Size(303, 20);
            this.txtStandorte.TabIndex = 1;
            // 
            // txtKonten
            // 
            this.txtKonten.EnterMoveNextControl = true;
            this.txtKonten.Location = new System.Drawing.Point(59, 29);
            this.txtKonten.Name = "txtKonten";
            this.txtKonten.Size = new System.Drawing.Size(303, 20);
            this.txtKonten.TabIndex = 0;
            // 
            // groupControlGruppierung
            // 
            this.groupControlGruppierung.Controls.Add(this.gridControlGruppierung);
            this.groupControlGruppierung.Controls.Add(this.panelGruppierungColChooser);
            this.groupControlGruppierung.Location = new System.Drawing.Point(12, 132);
            this.groupControlGruppierung.Name = "groupControlGruppierung";
            this.groupControlGruppierung.Size = new System.Drawing.Size(403, 230);
            this.groupControlGruppierung.TabIndex = 6;
            this.groupControlGruppierung.Text = "Gruppierung";
            // 
            // gridControlGruppierung
            // 
            this.gridControlGruppierung.Location = new System.Drawing.Point(5, 23);
            this.gridControlGruppierung.MainView = this.gridViewGruppierung;
            this.gridControlGruppierung.Name = "gridControlGruppierung";
            this.gridControlGruppierung.Size = new System.Drawing.Size(393, 89);
            this.gridControlGruppierung.TabIndex = 2;
            this.gridControlGruppierung.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewGruppierung});
            // 
            // gridViewGruppierung
            // 
            this.gridViewGruppierung.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGruppierungRoot,
            this.colGruppierungFibuKonto,
            this.colGruppierungStandort,
            this.colGruppierungAnlNummer,
            this.colPlaceholder});
            this.gridViewGruppierung.GridControl = this.gridControlGruppierung;
            this.gridViewGruppierung.GroupCount = 2;
            this.gridViewGruppierung.Name = "gridViewGruppierung";
            this.gridViewGruppierung.OptionsCustomization.AllowColumnResizing = false;
            this.gridViewGruppierung.OptionsCustomization.AllowFilter = false;
            this.gridViewGruppierung.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewGruppierung.OptionsFind.AllowFindPanel = false;
            this.gridViewGruppierung.OptionsMenu.EnableColumnMenu = false;
            this.gridViewGruppierung.OptionsView.ShowColumnHeaders = false;
            this.gridViewGruppierung.OptionsView.ShowIndicator = false;
            this.gridViewGruppierung.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colGruppierungRoot, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colGruppierungFibuKonto, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colGruppierungStandort, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewGruppierung.Layout += new System.EventHandler(this.gridViewGruppierung_Layout);
            // 
            // colGruppierungRoot
            // 
            this.colGruppierungRoot.Caption = "Abweichung";
            this.colGruppierungRoot.Name = "colGruppierungRoot";
            this.colGruppierungRoot.OptionsColumn.AllowMove = false;
            this.colGruppierungRoot.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colGruppierungRoot.Visible = true;
            this.colGruppierungRoot.VisibleIndex = 0;
            // 
            // colGruppierungFibuKonto
            // 
            this.colGruppierungFibuKonto.Caption = "Konto";
            this.colGruppierungFibuKonto.Name = "colGruppierungFibuKonto";
            this.colGruppierungFibuKonto.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colGruppierungFibuKonto.OptionsColumn.AllowSize = false;
            this.colGruppierungFibuKonto.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colGruppierungFibuKonto.Visible = true;
            this.colGruppierungFibuKonto.VisibleIndex = 0;
            // 
            // colGruppierungStandort
            // 
            this.colGruppierungStandort.Caption = "Standort";
            this.colGruppierungStandort.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Value;
            this.colGruppierungStandort.Name = "colGruppierungStandort";
            this.colGruppierungStandort.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colGruppierungStandort.OptionsColumn.AllowSize = false;
            this.colGruppierungStandort.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colGruppierungStandort.Visible = true;
            this.colGruppierungStandort.VisibleIndex = 0;
            // 
            // colGruppierungAnlNummer
            // 
            this.colGruppierungAnlNummer.Caption = "Wirtschaftsgut";
            this.colGruppierungAnlNummer.Name = "colGruppierungAnlNummer";
            this.colGruppierungAnlNummer.OptionsColumn.AllowMove = false;
            this.colGruppierungAnlNummer.Visible = true;
            this.colGruppierungAnlNummer.VisibleIndex = 1;
            // 
            // colPlaceholder
            // 
            this.colPlaceholder.Name = "colPlaceholder";
            this.colPlaceholder.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colPlaceholder.OptionsColumn.AllowMove = false;
            this.colPlaceholder.Visible = true;
            this.colPlaceholder.VisibleIndex = 2;
            // 
            // panelGruppierungColChooser
            // 
            this.panelGruppierungColChooser.Location = new System.Drawing.Point(5, 118);
            this.panelGruppierungColChooser.Name = "panelGruppierungColChooser";
            this.panelGruppierungColChooser.Size = new System.Drawing.Size(393, 107);
            this.panelGruppierungColChooser.TabIndex = 3;
            // 
            // SettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 374);
            this.Controls.Add(this.groupControlFilter);
            this.Controls.Add(this.groupControlGruppierung);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SettingsDialog";
            this.Text = "Einstellungen";
            this.Deactivate += new System.EventHandler(this.SettingsDialog_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsDialog_FormClosing);
            this.Shown += new System.EventHandler(this.SettingsDialog_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SettingsDialog_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFilter)).EndInit();
            this.groupControlFilter.ResumeLayout(false);
            this.groupControlFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFilterMitKommentar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFilterMitAbweichungen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourceImageCollection16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandorte.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKonten.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGruppierung)).EndInit();
            this.groupControlGruppierung.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlGruppierung)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGruppierung)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGruppierungColChooser)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.GroupControl groupControlFilter;
        private DevExpress.XtraEditors.CheckEdit checkEditFilterMitKommentar;
        private DevExpress.XtraEditors.CheckEdit checkEditFilterMitAbweichungen;
        private DevExpress.XtraEditors.SimpleButton btnSearchFilterStandort;
        private DevExpress.XtraEditors.SimpleButton btnSearchFilterKonto;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtStandorte;
        private DevExpress.XtraEditors.TextEdit txtKonten;
        private DevExpress.XtraEditors.GroupControl groupControlGruppierung;
        private DevExpress.XtraGrid.GridControl gridControlGruppierung;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewGruppierung;
        private DevExpress.XtraGrid.Columns.GridColumn colGruppierungFibuKonto;
        private DevExpress.XtraGrid.Columns.GridColumn colGruppierungStandort;
        private DevExpress.XtraEditors.PanelControl panelGruppierungColChooser;
        private Dorrinex.Resources.ImageCollections.ResourceImageCollection resourceImageCollection16;
        private DevExpress.XtraGrid.Columns.GridColumn colGruppierungRoot;
        private DevExpress.XtraGrid.Columns.GridColumn colGruppierungAnlNummer;
        private DevExpress.XtraGrid.Columns.GridColumn colPlaceholder;
    }
}
