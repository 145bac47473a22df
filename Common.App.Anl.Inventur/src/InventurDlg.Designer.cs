namespace Common.App.Anl.Inventur
{
    partial class InventurDlg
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
            this.labelInventur = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditInventur = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnEinstellungen = new DevExpress.XtraEditors.SimpleButton();
            this.labelLetzterExport = new DevExpress.XtraEditors.LabelControl();
            this.gridControlInventur = new DevExpress.XtraGrid.GridControl();
            this.gridViewInventur = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroupRoot = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupFibuKonto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupStandort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroupAnlNummer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWirtschaftsgut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBezeichnung = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInventarnummer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInventurInventarnummer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInventarnummerUebernehmen = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStandort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInventurStandort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStandortUebernehmen = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMenge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInventurMenge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMengeUebernehmen = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKommentar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colErfasst = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGeprueft = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnExportCsv = new DevExpress.XtraEditors.SimpleButton();
            this.btnExportJson = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportCsv = new DevExpress.XtraEditors.SimpleButton();
            this.btnUebernehmen = new DevExpress.XtraEditors.SimpleButton();
            this.btnZuordnen = new DevExpress.XtraEditors.SimpleButton();
            this.btnZuordnungAufheben = new DevExpress.XtraEditors.SimpleButton();
            this.btnWgAnlegen = new DevExpress.XtraEditors.SimpleButton();
            this.btnAbgangErfassen = new DevExpress.XtraEditors.SimpleButton();
            this.btnAnzeigen = new DevExpress.XtraEditors.SimpleButton();
            this.btnDrucken = new DevExpress.XtraEditors.SimpleButton();
            this.btnInventurdatenLoeschen = new DevExpress.XtraEditors.SimpleButton();
            this.btnSchliessen = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditOffeneWg = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelStatus = new DevExpress.XtraEditors.LabelControl();
            this.openFileDialogImport = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditInventur.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlInventur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewInventur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOffeneWg.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelInventur
            // 
            this.labelInventur.Location = new System.Drawing.Point(12, 15);
            this.labelInventur.Name = "labelInventur";
            this.labelInventur.Size = new System.Drawing.Size(46, 13);
            this.labelInventur.TabIndex = 0;
            this.labelInventur.Text = "Inventur:";
            // 
            // comboBoxEditInventur
            // 
            this.comboBoxEditInventur.Location = new System.Drawing.Point(64, 12);
            this.comboBoxEditInventur.Name = "comboBoxEditInventur";
            this.comboBoxEditInventur.Size = new System.Drawing.Size(300, 20);
            this.comboBoxEditInventur.TabIndex = 1;
            this.comboBoxEditInventur.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditInventur_SelectedIndexChanged);
            // 
            // btnEinstellungen
            // 
            this.btnEinstellungen.Location = new System.Drawing.Point(370, 10);
            this.btnEinstellungen.Name = "btnEinstellungen";
            this.btnEinstellungen.Size = new System.Drawing.Size(100, 25);
            this.btnEinstellungen.TabIndex = 2;
            this.btnEinstellungen.Text = "Einstellungen";
            this.btnEinstellungen.Click += new System.EventHandler(this.btnEinstellungen_Click);
            // 
            // labelLetzterExport
            // 
            this.labelLetzterExport.Location = new System.Drawing.Point(490, 15);
            this.labelLetzterExport.Name = "labelLetzterExport";
            this.labelLetzterExport.Size = new System.Drawing.Size(250, 13);
            this.labelLetzterExport.TabIndex = 3;
            this.labelLetzterExport.Text = "Letzter Export: -";
            // 
            // gridControlInventur
            // 
            this.gridControlInventur.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlInventur.Location = new System.Drawing.Point(12, 44);
            this.gridControlInventur.MainView = this.gridViewInventur;
            this.gridControlInventur.Name = "gridControlInventur";
            this.gridControlInventur.Size = new System.Drawing.Size(1000, 536);
            this.gridControlInventur.TabIndex = 4;
            this.gridControlInventur.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewInventur});
            // 
            // gridViewInventur
            // 
            this.gridViewInventur.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroupRoot,
            this.colGroupFibuKonto,
            this.colGroupStandort,
            this.colGroupAnlNummer,
            this.colWirtschaftsgut,
            this.colBezeichnung,
            this.colInventarnummer,
            this.colInventurInventarnummer,
            this.colInventarnummerUebernehmen,
            this.colStandort,
            this.colInventurStandort,
            this.colStandortUebernehmen,
            this.colMenge,
            this.colInventurMenge,
            this.colMengeUebernehmen,
            this.colKommentar,
            this.colErfasst,
            this.colGeprueft});
            this.gridViewInventur.GridControl = this.gridControlInventur;
            this.gridViewInventur.Name = "gridViewInventur";
            this.gridViewInventur.OptionsCustomization.AllowGroup = false;
            this.gridViewInventur.OptionsView.ShowIndicator = false;
            // 
            // colGroupRoot
            // 
            this.colGroupRoot.Caption = "Abweichung";
            this.colGroupRoot.FieldName = "GroupGeprueft";
            this.colGroupRoot.GroupIndex = 0;
            this.colGroupRoot.Name = "colGroupRoot";
            this.colGroupRoot.OptionsColumn.AllowEdit = false;
            this.colGroupRoot.Width = 100;
            // 
            // colGroupFibuKonto
            // 
            this.colGroupFibuKonto.Caption = "Konto";
            this.colGroupFibuKonto.FieldName = "GroupFibuKonto";
            this.colGroupFibuKonto.GroupIndex = 1;
            this.colGroupFibuKonto.Name = "colGroupFibuKonto";
            this.colGroupFibuKonto.OptionsColumn.AllowEdit = false;
            this.colGroupFibuKonto.Width = 100;
            // 
            // colGroupStandort
            // 
            this.colGroupStandort.Caption = "Standort";
            this.colGroupStandort.FieldName = "GroupStandort";
            this.colGroupStandort.Name = "colGroupStandort";
            this.colGroupStandort.OptionsColumn.AllowEdit = false;
            this.colGroupStandort.Width = 100;
            // 
            // colGroupAnlNummer
            // 
            this.colGroupAnlNummer.Caption = "Wirtschaftsgut";
            this.colGroupAnlNummer.FieldName = "GroupAnlNummer";
            this.colGroupAnlNummer.GroupIndex = 2;
            this.colGroupAnlNummer.Name = "colGroupAnlNummer";
            this.colGroupAnlNummer.OptionsColumn.AllowEdit = false;
            this.colGroupAnlNummer.Width = 100;
            // 
            // colWirtschaftsgut
            // 
            this.colWirtschaftsgut.Caption = "Wirtschaftsgut";
            this.colWirtschaftsgut.FieldName = "DorrinexKontoUndNummer";
            this.colWirtschaftsgut.Name = "colWirtschaftsgut";
            this.colWirtschaftsgut.OptionsColumn.AllowEdit = false;
            this.colWirtschaftsgut.Visible = true;
            this.colWirtschaftsgut.VisibleIndex = 0;
            this.colWirtschaftsgut.Width = 200;
            // 
            // colBezeichnung
            // 
            this.colBezeichnung.Caption = "Bezeichnung";
            this.colBezeichnung.FieldName = "DorrinexBezeichnung";
            this.colBezeichnung.Name = "colBezeichnung";
            this.colBezeichnung.OptionsColumn.AllowEdit = false;
            this.colBezeichnung.Visible = true;
            this.colBezeichnung.VisibleIndex = 1;
            this.colBezeichnung.Width = 150;
            // 
            // colInventarnummer
            // 
            this.colInventarnummer.Caption = "Inventarnummer";
            this.colInventarnummer.FieldName = "DorrinexInventarnummer";
            this.colInventarnummer.Name = "colInventarnummer";
            this.colInventarnummer.OptionsColumn.AllowEdit = false;
            this.colInventarnummer.Visible = true;
            this.colInventarnummer.VisibleIndex = 2;
            this.colInventarnummer.Width = 90;
            // 
            // colInventurInventarnummer
            // 
            this.colInventurInventarnummer.Caption = "Inventarnummer Inventur";
            this.colInventurInventarnummer.FieldName = "InventurInventarnummer";
            this.colInventurInventarnummer.Name = "colInventurInventarnummer";
            this.colInventurInventarnummer.OptionsColumn.AllowEdit = false;
            this.colInventurInventarnummer.Visible = true;
            this.colInventurInventarnummer.VisibleIndex = 3;
            this.colInventurInventarnummer.Width = 90;
            // 
            // colInventarnummerUebernehmen
            // 
            this.colInventarnummerUebernehmen.Caption = "übernehmen";
            this.colInventarnummerUebernehmen.FieldName = "InventarnummerUebernehmen";
            this.colInventarnummerUebernehmen.Name = "colInventarnummerUebernehmen";
            this.colInventarnummerUebernehmen.Visible = true;
            this.colInventarnummerUebernehmen.VisibleIndex = 4;
            this.colInventarnummerUebernehmen.Width = 70;
            // 
            // colStandort
            // 
            this.colStandort.Caption = "Standort";
            this.colStandort.FieldName = "DorrinexStandort";
            this.colStandort.Name = "colStandort";
            this.colStandort.OptionsColumn.AllowEdit = false;
            this.colStandort.Visible = true;
            this.colStandort.VisibleIndex = 5;
            this.colStandort.Width = 110;
            // 
            // colInventurStandort
            // 
            this.colInventurStandort.Caption = "Standort Inventur";
            this.colInventurStandort.FieldName = "InventurStandort";
            this.colInventurStandort.Name = "colInventurStandort";
            this.colInventurStandort.OptionsColumn.AllowEdit = false;
            this.colInventurStandort.Visible = true;
            this.colInventurStandort.VisibleIndex = 6;
            this.colInventurStandort.Width = 110;
            // 
            // colStandortUebernehmen
            // 
            this.colStandortUebernehmen.Caption = "übernehmen";
            this.colStandortUebernehmen.FieldName = "StandortUebernehmen";
            this.colStandortUebernehmen.Name = "colStandortUebernehmen";
            this.colStandortUebernehmen.Visible = true;
            this.colStandortUebernehmen.VisibleIndex = 7;
            this.colStandortUebernehmen.Width = 70;
            // 
            // colMenge
            // 
            this.colMenge.Caption = "Menge";
            this.colMenge.FieldName = "DorrinexMenge";
            this.colMenge.Name = "colMenge";
            this.colMenge.OptionsColumn.AllowEdit = false;
            this.colMenge.Visible = true;
            this.colMenge.VisibleIndex = 8;
            this.colMenge.Width = 50;
            // 
            // colInventurMenge
            // 
            this.colInventurMenge.Caption = "Menge Inventur";
            this.colInventurMenge.FieldName = "InventurMenge";
            this.colInventurMenge.Name = "colInventurMenge";
            this.colInventurMenge.OptionsColumn.AllowEdit = false;
            this.colInventurMenge.Visible = true;
            this.colInventurMenge.VisibleIndex = 9;
            this.colInventurMenge.Width = 50;
            // 
            // colMengeUebernehmen
            // 
            this.colMengeUebernehmen.Caption = "übernehmen";
            this.colMengeUebernehmen.FieldName = "MengeUebernehmen";
            this.colMengeUebernehmen.Name = "colMengeUebernehmen";
            this.colMengeUebernehmen.Visible = true;
            this.colMengeUebernehmen.VisibleIndex = 10;
            this.colMengeUebernehmen.Width = 70;
            // 
            // colKommentar
            // 
            this.colKommentar.Caption = "Kommentar";
            this.colKommentar.FieldName = "InventurNotiz";
            this.colKommentar.Name = "colKommentar";
            this.colKommentar.OptionsColumn.AllowEdit = false;
            this.colKommentar.Visible = true;
            this.colKommentar.VisibleIndex = 11;
            this.colKommentar.Width = 140;
            // 
            // colErfasst
            // 
            this.colErfasst.Caption = "Erfasst";
            this.colErfasst.FieldName = "InventurErfasst";
            this.colErfasst.Name = "colErfasst";
            this.colErfasst.OptionsColumn.AllowEdit = false;
            this.colErfasst.Visible = true;
            this.colErfasst.VisibleIndex = 12;
            this.colErfasst.Width = 90;
            // 
            // colGeprueft
            // 
            this.colGeprueft.Caption = "Geprüft";
            this.colGeprueft.FieldName = "MarkedGeprueft";
            this.colGeprueft.Name = "colGeprueft";
            this.colGeprueft.Visible = true;
            this.colGeprueft.VisibleIndex = 13;
            this.colGeprueft.Width = 60;
            // 
            // btnExportCsv
            // 
            this.btnExportCsv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportCsv.Location = new System.Drawing.Point(1018, 44);
            this.btnExportCsv.Name = "btnExportCsv";
            this.btnExportCsv.Size = new System.Drawing.Size(150, 25);
            this.btnExportCsv.TabIndex = 5;
            this.btnExportCsv.Text = "Export CSV";
            this.btnExportCsv.Click += new System.EventHandler(this.btnExportCsv_Click);
            // 
            // btnExportJson
            // 
            this.btnExportJson.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportJson.Location = new System.Drawing.Point(1018, 74);
            this.btnExportJson.Name = "btnExportJson";
            this.btnExportJson.Size = new System.Drawing.Size(150, 25);
            this.btnExportJson.TabIndex = 6;
            this.btnExportJson.Text = "Export JSON";
            this.btnExportJson.Click += new System.EventHandler(this.btnExportJson_Click);
            // 
            // btnImportCsv
            // 
            this.btnImportCsv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportCsv.Location = new System.Drawing.Point(1018, 104);
            this.btnImportCsv.Name = "btnImportCsv";
            this.btnImportCsv.Size = new System.Drawing.Size(150, 25);
            this.btnImportCsv.TabIndex = 7;
            this.btnImportCsv.Text = "Import CSV";
            this.btnImportCsv.Click += new System.EventHandler(this.btnImportCsv_Click);
            // 
            // btnUebernehmen
            // 
            this.btnUebernehmen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUebernehmen.Location = new System.Drawing.Point(1018, 144);
            this.btnUebernehmen.Name = "btnUebernehmen";
            this.btnUebernehmen.Size = new System.Drawing.Size(150, 25);
            this.btnUebernehmen.TabIndex = 8;
            this.btnUebernehmen.Text = "Übernehmen";
            this.btnUebernehmen.Click += new System.EventHandler(this.btnUebernehmen_Click);
            // 
            // comboBoxEditOffeneWg
            // 
            this.comboBoxEditOffeneWg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEditOffeneWg.Location = new System.Drawing.Point(1018, 184);
            this.comboBoxEditOffeneWg.Name = "comboBoxEditOffeneWg";
            this.comboBoxEditOffeneWg.Size = new System.Drawing.Size(150, 20);
            this.comboBoxEditOffeneWg.TabIndex = 9;
            // 
            // btnZuordnen
            // 
            this.btnZuordnen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZuordnen.Location = new System.Drawing.Point(1018, 210);
            this.btnZuordnen.Name = "btnZuordnen";
            this.btnZuordnen.Size = new System.Drawing.Size(150, 25);
            this.btnZuordnen.TabIndex = 10;
            this.btnZuordnen.Text = "Zuordnen";
            this.btnZuordnen.Click += new System.EventHandler(this.btnZuordnen_Click);
            // 
            // btnZuordnungAufheben
            // 
            this.btnZuordnungAufheben.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZuordnungAufheben.Location = new System.Drawing.Point(1018, 240);
            this.btnZuordnungAufheben.Name = "btnZuordnungAufheben";
            this.btnZuordnungAufheben.Size = new System.Drawing.Size(150, 25);
            this.btnZuordnungAufheben.TabIndex = 11;
            this.btnZuordnungAufheben.Text = "Zuordnung aufheben";
            this.btnZuordnungAufheben.Click += new System.EventHandler(this.btnZuordnungAufheben_Click);
            // 
            // btnWgAnlegen
            // 
            this.btnWgAnlegen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWgAnlegen.Location = new System.Drawing.Point(1018, 280);
            this.btnWgAnlegen.Name = "btnWgAnlegen";
            this.btnWgAnlegen.Size = new System.Drawing.Size(150, 25);
            this.btnWgAnlegen.TabIndex = 12;
            this.btnWgAnlegen.Text = "Wirtschaftsgut anlegen";
            this.btnWgAnlegen.Click += new System.EventHandler(this.btnWgAnlegen_Click);
            // 
            // btnAbgangErfassen
            // 
            this.btnAbgangErfassen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbgangErfassen.Location = new System.Drawing.Point(1018, 310);
            this.btnAbgangErfassen.Name = "btnAbgangErfassen";
            this.btnAbgangErfassen.Size = new System.Drawing.Size(150, 25);
            this.btnAbgangErfassen.TabIndex = 13;
            this.btnAbgangErfassen.Text = "Abgang erfassen";
            this.btnAbgangErfassen.Click += new System.EventHandler(this.btnAbgangErfassen_Click);
            // 
            // btnAnzeigen
            // 
            this.btnAnzeigen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnzeigen.Location = new System.Drawing.Point(1018, 340);
            this.btnAnzeigen.Name = "btnAnzeigen";
            this.btnAnzeigen.Size = new System.Drawing.Size(150, 25);
            this.btnAnzeigen.TabIndex = 14;
            this.btnAnzeigen.Text = "Anzeigen";
            this.btnAnzeigen.Click += new System.EventHandler(this.btnAnzeigen_Click);
            // 
            // btnDrucken
            // 
            this.btnDrucken.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDrucken.Location = new System.Drawing.Point(1018, 380);
            this.btnDrucken.Name = "btnDrucken";
            this.btnDrucken.Size = new System.Drawing.Size(150, 25);
            this.btnDrucken.TabIndex = 15;
            this.btnDrucken.Text = "Drucken";
            this.btnDrucken.Click += new System.EventHandler(this.btnDrucken_Click);
            // 
            // btnInventurdatenLoeschen
            // 
            this.btnInventurdatenLoeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInventurdatenLoeschen.Location = new System.Drawing.Point(1018, 420);
            this.btnInventurdatenLoeschen.Name = "btnInventurdatenLoeschen";
            this.btnInventurdatenLoeschen.Size = new System.Drawing.Size(150, 25);
            this.btnInventurdatenLoeschen.TabIndex = 16;
            this.btnInventurdatenLoeschen.Text = "Inventurdaten löschen";
            this.btnInventurdatenLoeschen.Click += new System.EventHandler(this.btnInventurdatenLoeschen_Click);
            // 
            // btnSchliessen
            // 
            this.btnSchliessen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSchliessen.Location = new System.Drawing.Point(1018, 555);
            this.btnSchliessen.Name = "btnSchliessen";
            this.btnSchliessen.Size = new System.Drawing.Size(150, 25);
            this.btnSchliessen.TabIndex = 17;
            this.btnSchliessen.Text = "Schließen";
            this.btnSchliessen.Click += new System.EventHandler(this.btnSchliessen_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus.Location = new System.Drawing.Point(12, 590);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(1000, 13);
            this.labelStatus.TabIndex = 18;
            // 
            // openFileDialogImport
            // 
            this.openFileDialogImport.Filter = "CSV-Dateien (*.csv)|*.csv";
            this.openFileDialogImport.Title = "Inventurdaten importieren";
            // 
            // InventurDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1180, 612);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.btnSchliessen);
            this.Controls.Add(this.btnInventurdatenLoeschen);
            this.Controls.Add(this.btnDrucken);
            this.Controls.Add(this.btnAnzeigen);
            this.Controls.Add(this.btnAbgangErfassen);
            this.Controls.Add(this.btnWgAnlegen);
            this.Controls.Add(this.btnZuordnungAufheben);
            this.Controls.Add(this.btnZuordnen);
            this.Controls.Add(this.btnUebernehmen);
            this.Controls.Add(this.btnImportCsv);
            this.Controls.Add(this.btnExportJson);
            this.Controls.Add(this.btnExportCsv);
            this.Controls.Add(this.comboBoxEditOffeneWg);
            this.Controls.Add(this.gridControlInventur);
            this.Controls.Add(this.labelLetzterExport);
            this.Controls.Add(this.btnEinstellungen);
            this.Controls.Add(this.comboBoxEditInventur);
            this.Controls.Add(this.labelInventur);
            this.Name = "InventurDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Inventur";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InventurDlg_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditInventur.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlInventur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewInventur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOffeneWg.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelInventur;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditInventur;
        private DevExpress.XtraEditors.SimpleButton btnEinstellungen;
        private DevExpress.XtraEditors.LabelControl labelLetzterExport;
        private DevExpress.XtraGrid.GridControl gridControlInventur;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewInventur;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupRoot;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupFibuKonto;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupStandort;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupAnlNummer;
        private DevExpress.XtraGrid.Columns.GridColumn colWirtschaftsgut;
        private DevExpress.XtraGrid.Columns.GridColumn colBezeichnung;
        private DevExpress.XtraGrid.Columns.GridColumn colInventarnummer;
        private DevExpress.XtraGrid.Columns.GridColumn colInventurInventarnummer;
        private DevExpress.XtraGrid.Columns.GridColumn colInventarnummerUebernehmen;
        private DevExpress.XtraGrid.Columns.GridColumn colStandort;
        private DevExpress.XtraGrid.Columns.GridColumn colInventurStandort;
        private DevExpress.XtraGrid.Columns.GridColumn colStandortUebernehmen;
        private DevExpress.XtraGrid.Columns.GridColumn colMenge;
        private DevExpress.XtraGrid.Columns.GridColumn colInventurMenge;
        private DevExpress.XtraGrid.Columns.GridColumn colMengeUebernehmen;
        private DevExpress.XtraGrid.Columns.GridColumn colKommentar;
        private DevExpress.XtraGrid.Columns.GridColumn colErfasst;
        private DevExpress.XtraGrid.Columns.GridColumn colGeprueft;
        private DevExpress.XtraEditors.SimpleButton btnExportCsv;
        private DevExpress.XtraEditors.SimpleButton btnExportJson;
        private DevExpress.XtraEditors.SimpleButton btnImportCsv;
        private DevExpress.XtraEditors.SimpleButton btnUebernehmen;
        private DevExpress.XtraEditors.SimpleButton btnZuordnen;
        private DevExpress.XtraEditors.SimpleButton btnZuordnungAufheben;
        private DevExpress.XtraEditors.SimpleButton btnWgAnlegen;
        private DevExpress.XtraEditors.SimpleButton btnAbgangErfassen;
        private DevExpress.XtraEditors.SimpleButton btnAnzeigen;
        private DevExpress.XtraEditors.SimpleButton btnDrucken;
        private DevExpress.XtraEditors.SimpleButton btnInventurdatenLoeschen;
        private DevExpress.XtraEditors.SimpleButton btnSchliessen;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOffeneWg;
        private DevExpress.XtraEditors.LabelControl labelStatus;
        private System.Windows.Forms.OpenFileDialog openFileDialogImport;
    }
}
