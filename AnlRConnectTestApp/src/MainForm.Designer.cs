namespace AnlRConnectTestApp
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelOben = new DevExpress.XtraEditors.PanelControl();
            this.txtFilter = new DevExpress.XtraEditors.TextEdit();
            this.listBoxFilter = new System.Windows.Forms.ListBox();
            this.btnFilterHinzufuegen = new DevExpress.XtraEditors.SimpleButton();
            this.btnFilterEntfernen = new DevExpress.XtraEditors.SimpleButton();
            this.btnNeuesWG = new DevExpress.XtraEditors.SimpleButton();
            this.btnFehlendeTaxonomien = new DevExpress.XtraEditors.SimpleButton();
            this.btnCustomCode = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageAnlagenspiegel = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageVorschau = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageIAB = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageProgrammverbindung = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageWG = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlAnlagenspiegel = new DevExpress.XtraGrid.GridControl();
            this.gridViewAnlagenspiegel = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlVorschau = new DevExpress.XtraGrid.GridControl();
            this.gridViewVorschau = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlIAB = new DevExpress.XtraGrid.GridControl();
            this.gridViewIAB = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlProgrammverbindung = new DevExpress.XtraGrid.GridControl();
            this.gridViewProgrammverbindung = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlWG = new DevExpress.XtraGrid.GridControl();
            this.gridViewWG = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlDetail = new DevExpress.XtraGrid.GridControl();
            this.gridViewDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.panelOben)).BeginInit();
            this.panelOben.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAnlagenspiegel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAnlagenspiegel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVorschau)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVorschau)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlIAB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewIAB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProgrammverbindung)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProgrammverbindung)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOben
            // 
            this.panelOben.Controls.Add(this.txtFilter);
            this.panelOben.Controls.Add(this.listBoxFilter);
            this.panelOben.Controls.Add(this.btnFilterHinzufuegen);
            this.panelOben.Controls.Add(this.btnFilterEntfernen);
            this.panelOben.Controls.Add(this.btnNeuesWG);
            this.panelOben.Controls.Add(this.btnFehlendeTaxonomien);
            this.panelOben.Controls.Add(this.btnCustomCode);
            this.panelOben.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOben.Location = new System.Drawing.Point(0, 0);
            this.panelOben.Name = "panelOben";
            this.panelOben.Size = new System.Drawing.Size(1000, 100);
            this.panelOben.TabIndex = 0;
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new System.Drawing.Point(12, 12);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(100, 20);
            this.txtFilter.TabIndex = 0;
            // 
            // listBoxFilter
            // 
            this.listBoxFilter.FormattingEnabled = true;
            this.listBoxFilter.Location = new System.Drawing.Point(234, 10);
            this.listBoxFilter.Name = "listBoxFilter";
            this.listBoxFilter.Size = new System.Drawing.Size(150, 82);
            this.listBoxFilter.TabIndex = 3;
            // 
            // btnFilterHinzufuegen
            // 
            this.btnFilterHinzufuegen.Location = new System.Drawing.Point(118, 10);
            this.btnFilterHinzufuegen.Name = "btnFilterHinzufuegen";
            this.btnFilterHinzufuegen.Size = new System.Drawing.Size(110, 23);
            this.btnFilterHinzufuegen.TabIndex = 1;
            this.btnFilterHinzufuegen.Text = "Filter hinzufügen";
            this.btnFilterHinzufuegen.Click += new System.EventHandler(this.btnFilterHinzufuegen_Click);
            // 
            // btnFilterEntfernen
            // 
            this.btnFilterEntfernen.Location = new System.Drawing.Point(118, 39);
            this.btnFilterEntfernen.Name = "btnFilterEntfernen";
            this.btnFilterEntfernen.Size = new System.Drawing.Size(110, 23);
            this.btnFilterEntfernen.TabIndex = 2;
            this.btnFilterEntfernen.Text = "Filter entfernen";
            this.btnFilterEntfernen.Click += new System.EventHandler(this.btnFilterEntfernen_Click);
            // 
            // btnNeuesWG
            // 
            this.btnNeuesWG.Location = new System.Drawing.Point(400, 10);
            this.btnNeuesWG.Name = "btnNeuesWG";
            this.btnNeuesWG.Size = new System.Drawing.Size(140, 23);
            this.btnNeuesWG.TabIndex = 4;
            this.btnNeuesWG.Text = "Neues Wirtschaftsgut";
            this.btnNeuesWG.Click += new System.EventHandler(this.btnNeuesWG_Click);
            // 
            // btnFehlendeTaxonomien
            // 
            this.btnFehlendeTaxonomien.Location = new System.Drawing.Point(546, 10);
            this.btnFehlendeTaxonomien.Name = "btnFehlendeTaxonomien";
            this.btnFehlendeTaxonomien.Size = new System.Drawing.Size(140, 23);
            this.btnFehlendeTaxonomien.TabIndex = 5;
            this.btnFehlendeTaxonomien.Text = "Fehlende Taxonomien";
            this.btnFehlendeTaxonomien.Click += new System.EventHandler(this.btnFehlendeTaxonomien_Click);
            // 
            // btnCustomCode
            // 
            this.btnCustomCode.Location = new System.Drawing.Point(692, 10);
            this.btnCustomCode.Name = "btnCustomCode";
            this.btnCustomCode.Size = new System.Drawing.Size(100, 23);
            this.btnCustomCode.TabIndex = 6;
            this.btnCustomCode.Text = "Custom Code";
            this.btnCustomCode.Click += new System.EventHandler(this.btnCustomCode_Click);
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 100);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabPageAnlagenspiegel;
            this.tabControl.Size = new System.Drawing.Size(1000, 420);
            this.tabControl.TabIndex = 1;
            this.tabControl.TabPages.AddRange(new System.Windows.Forms.TabPage[] {
            this.tabPageAnlagenspiegel,
            this.tabPageVorschau,
            this.tabPageIAB,
            this.tabPageProgrammverbindung,
            this.tabPageWG});
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.Details);
            // 
            // tabPageAnlagenspiegel
            // 
            this.tabPageAnlagenspiegel.Controls.Add(this.gridControlAnlagenspiegel);
            this.tabPageAnlagenspiegel.Name = "tabPageAnlagenspiegel";
            this.tabPageAnlagenspiegel.Text = "Anlagenspiegel";
            // 
            // tabPageVorschau
            // 
            this.tabPageVorschau.Controls.Add(this.gridControlVorschau);
            this.tabPageVorschau.Name = "tabPageVorschau";
            this.tabPageVorschau.Text = "AfA-Vorschau";
            // 
            // tabPageIAB
            // 
            this.tabPageIAB.Controls.Add(this.gridControlIAB);
            this.tabPageIAB.Name = "tabPageIAB";
            this.tabPageIAB.Text = "IAB";
            // 
            // tabPageProgrammverbindung
            // 
            this.tabPageProgrammverbindung.Controls.Add(this.gridControlProgrammverbindung);
            this.tabPageProgrammverbindung.Name = "tabPageProgrammverbindung";
            this.tabPageProgrammverbindung.Text = "Programmverbindung";
            // 
            // tabPageWG
            // 
            this.tabPageWG.Controls.Add(this.gridControlWG);
            this.tabPageWG.Name = "tabPageWG";
            this.tabPageWG.Text = "Wirtschaftsgüter";
            // 
            // gridControlAnlagenspiegel
            // 
            this.gridControlAnlagenspiegel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlAnlagenspiegel.MainView = this.gridViewAnlagenspiegel;
            this.gridControlAnlagenspiegel.Name = "gridControlAnlagenspiegel";
            this.gridControlAnlagenspiegel.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAnlagenspiegel});
            // 
            // gridViewAnlagenspiegel
            // 
            this.gridViewAnlagenspiegel.GridControl = this.gridControlAnlagenspiegel;
            this.gridViewAnlagenspiegel.Name = "gridViewAnlagenspiegel";
            this.gridViewAnlagenspiegel.OptionsBehavior.Editable = false;
            this.gridViewAnlagenspiegel.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.Details);
            this.gridViewAnlagenspiegel.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView_RowStyle);
            // 
            // gridControlVorschau
            // 
            this.gridControlVorschau.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlVorschau.MainView = this.gridViewVorschau;
            this.gridControlVorschau.Name = "gridControlVorschau";
            this.gridControlVorschau.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewVorschau});
            // 
            // gridViewVorschau
            // 
            this.gridViewVorschau.GridControl = this.gridControlVorschau;
            this.gridViewVorschau.Name = "gridViewVorschau";
            this.gridViewVorschau.OptionsBehavior.Editable = false;
            this.gridViewVorschau.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.Details);
            this.gridViewVorschau.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView_RowStyle);
            // 
            // gridControlIAB
            // 
            this.gridControlIAB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlIAB.MainView = this.gridViewIAB;
            this.gridControlIAB.Name = "gridControlIAB";
            this.gridControlIAB.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewIAB});
            // 
            // gridViewIAB
            // 
            this.gridViewIAB.GridControl = this.gridControlIAB;
            this.gridViewIAB.Name = "gridViewIAB";
            this.gridViewIAB.OptionsBehavior.Editable = false;
            this.gridViewIAB.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.Details);
            // 
            // gridControlProgrammverbindung
            // 
            this.gridControlProgrammverbindung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlProgrammverbindung.MainView = this.gridViewProgrammverbindung;
            this.gridControlProgrammverbindung.Name = "gridControlProgrammverbindung";
            this.gridControlProgrammverbindung.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewProgrammverbindung});
            // 
            // gridViewProgrammverbindung
            // 
            this.gridViewProgrammverbindung.GridControl = this.gridControlProgrammverbindung;
            this.gridViewProgrammverbindung.Name = "gridViewProgrammverbindung";
            this.gridViewProgrammverbindung.OptionsBehavior.Editable = false;
            this.gridViewProgrammverbindung.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.Details);
            // 
            // gridControlWG
            // 
            this.gridControlWG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlWG.MainView = this.gridViewWG;
            this.gridControlWG.Name = "gridControlWG";
            this.gridControlWG.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewWG});
            // 
            // gridViewWG
            // 
            this.gridViewWG.GridControl = this.gridControlWG;
            this.gridViewWG.Name = "gridViewWG";
            this.gridViewWG.OptionsBehavior.Editable = false;
            this.gridViewWG.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.Details);
            // 
            // gridControlDetail
            // 
            this.gridControlDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridControlDetail.MainView = this.gridViewDetail;
            this.gridControlDetail.Name = "gridControlDetail";
            this.gridControlDetail.Location = new System.Drawing.Point(0, 520);
            this.gridControlDetail.Size = new System.Drawing.Size(1000, 180);
            this.gridControlDetail.TabIndex = 2;
            this.gridControlDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDetail});
            // 
            // gridViewDetail
            // 
            this.gridViewDetail.GridControl = this.gridControlDetail;
            this.gridViewDetail.Name = "gridViewDetail";
            this.gridViewDetail.OptionsBehavior.Editable = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.gridControlDetail);
            this.Controls.Add(this.panelOben);
            this.Name = "MainForm";
            this.Text = "AnlRConnectTestApp";
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelOben)).EndInit();
            this.panelOben.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAnlagenspiegel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAnlagenspiegel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlVorschau)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVorschau)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlIAB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewIAB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProgrammverbindung)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProgrammverbindung)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDetail)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelOben;
        private DevExpress.XtraEditors.TextEdit txtFilter;
        private System.Windows.Forms.ListBox listBoxFilter;
        private DevExpress.XtraEditors.SimpleButton btnFilterHinzufuegen;
        private DevExpress.XtraEditors.SimpleButton btnFilterEntfernen;
        private DevExpress.XtraEditors.SimpleButton btnNeuesWG;
        private DevExpress.XtraEditors.SimpleButton btnFehlendeTaxonomien;
        private DevExpress.XtraEditors.SimpleButton btnCustomCode;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabPageAnlagenspiegel;
        private DevExpress.XtraTab.XtraTabPage tabPageVorschau;
        private DevExpress.XtraTab.XtraTabPage tabPageIAB;
        private DevExpress.XtraTab.XtraTabPage tabPageProgrammverbindung;
        private DevExpress.XtraTab.XtraTabPage tabPageWG;
        private DevExpress.XtraGrid.GridControl gridControlAnlagenspiegel;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAnlagenspiegel;
        private DevExpress.XtraGrid.GridControl gridControlVorschau;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewVorschau;
        private DevExpress.XtraGrid.GridControl gridControlIAB;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewIAB;
        private DevExpress.XtraGrid.GridControl gridControlProgrammverbindung;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewProgrammverbindung;
        private DevExpress.XtraGrid.GridControl gridControlWG;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewWG;
        private DevExpress.XtraGrid.GridControl gridControlDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDetail;
    }
}
