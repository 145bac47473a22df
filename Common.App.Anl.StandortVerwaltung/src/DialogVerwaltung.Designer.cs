namespace Common.App.Anl.StandortVerwaltung
{
    partial class DialogVerwaltung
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
            this.gridControlStandorte = new DevExpress.XtraGrid.GridControl();
            this.gridViewStandorte = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNummer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBezeichnung = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnAbbrechen = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStandorte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStandorte)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlStandorte
            // 
            this.gridControlStandorte.Location = new System.Drawing.Point(12, 12);
            this.gridControlStandorte.MainView = this.gridViewStandorte;
            this.gridControlStandorte.Name = "gridControlStandorte";
            this.gridControlStandorte.Size = new System.Drawing.Size(360, 240);
            this.gridControlStandorte.TabIndex = 0;
            this.gridControlStandorte.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStandorte});
            this.gridControlStandorte.DoubleClick += new System.EventHandler(this.gridControlStandorte_DoubleClick);
            // 
            // gridViewStandorte
            // 
            this.gridViewStandorte.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNummer,
            this.colBezeichnung});
            this.gridViewStandorte.GridControl = this.gridControlStandorte;
            this.gridViewStandorte.Name = "gridViewStandorte";
            this.gridViewStandorte.OptionsBehavior.Editable = false;
            this.gridViewStandorte.OptionsView.ShowGroupPanel = false;
            // 
            // colNummer
            // 
            this.colNummer.Caption = "Nummer";
            this.colNummer.FieldName = "Nummer";
            this.colNummer.Name = "colNummer";
            this.colNummer.Visible = true;
            this.colNummer.VisibleIndex = 0;
            this.colNummer.Width = 70;
            // 
            // colBezeichnung
            // 
            this.colBezeichnung.Caption = "Bezeichnung";
            this.colBezeichnung.FieldName = "Bezeichnung";
            this.colBezeichnung.Name = "colBezeichnung";
            this.colBezeichnung.Visible = true;
            this.colBezeichnung.VisibleIndex = 1;
            this.colBezeichnung.Width = 260;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(216, 262);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            // 
            // btnAbbrechen
            // 
            this.btnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbbrechen.Location = new System.Drawing.Point(297, 262);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new System.Drawing.Size(75, 23);
            this.btnAbbrechen.TabIndex = 2;
            this.btnAbbrechen.Text = "Abbrechen";
            // 
            // DialogVerwaltung
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAbbrechen;
            this.ClientSize = new System.Drawing.Size(384, 297);
            this.Controls.Add(this.btnAbbrechen);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gridControlStandorte);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogVerwaltung";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Standort auswählen";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStandorte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStandorte)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControlStandorte;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStandorte;
        private DevExpress.XtraGrid.Columns.GridColumn colNummer;
        private DevExpress.XtraGrid.Columns.GridColumn colBezeichnung;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnAbbrechen;
    }
}
