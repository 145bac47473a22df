namespace Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung
{
  partial class VorbelegungDlg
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
      this.labelKonto = new DevExpress.XtraEditors.LabelControl();
      this.labelKontoAnzeige = new DevExpress.XtraEditors.LabelControl();
      this.btnKonto = new DevExpress.XtraEditors.SimpleButton();
      this.labelAfAArt = new DevExpress.XtraEditors.LabelControl();
      this.comboAfAArt = new DevExpress.XtraEditors.ComboBoxEdit();
      this.labelNutzungsdauer = new DevExpress.XtraEditors.LabelControl();
      this.textNutzungsdauer = new DevExpress.XtraEditors.TextEdit();
      this.btnOK = new DevExpress.XtraEditors.SimpleButton();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(this.comboAfAArt.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textNutzungsdauer.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // labelKonto
      // 
      this.labelKonto.Location = new System.Drawing.Point(12, 17);
      this.labelKonto.Name = "labelKonto";
      this.labelKonto.Size = new System.Drawing.Size(33, 13);
      this.labelKonto.TabIndex = 0;
      this.labelKonto.Text = "Konto:";
      // 
      // labelKontoAnzeige
      // 
      this.labelKontoAnzeige.Location = new System.Drawing.Point(140, 17);
      this.labelKontoAnzeige.Name = "labelKontoAnzeige";
      this.labelKontoAnzeige.Size = new System.Drawing.Size(220, 13);
      this.labelKontoAnzeige.TabIndex = 1;
      this.labelKontoAnzeige.Text = "";
      // 
      // btnKonto
      // 
      this.btnKonto.Location = new System.Drawing.Point(366, 12);
      this.btnKonto.Name = "btnKonto";
      this.btnKonto.Size = new System.Drawing.Size(75, 23);
      this.btnKonto.TabIndex = 2;
      this.btnKonto.Text = "&Konto...";
      this.btnKonto.Click += new System.EventHandler(this.btnKonto_Click);
      // 
      // labelAfAArt
      // 
      this.labelAfAArt.Location = new System.Drawing.Point(12, 47);
      this.labelAfAArt.Name = "labelAfAArt";
      this.labelAfAArt.Size = new System.Drawing.Size(88, 13);
      this.labelAfAArt.TabIndex = 3;
      this.labelAfAArt.Text = "Abschreibungsart:";
      // 
      // comboAfAArt
      // 
      this.comboAfAArt.Location = new System.Drawing.Point(140, 44);
      this.comboAfAArt.Name = "comboAfAArt";
      this.comboAfAArt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.comboAfAArt.Size = new System.Drawing.Size(301, 20);
      this.comboAfAArt.TabIndex = 4;
      this.comboAfAArt.EditValueChanged += new System.EventHandler(this.comboAfAArt_EditValueChanged);
      // 
      // labelNutzungsdauer
      // 
      this.labelNutzungsdauer.Location = new System.Drawing.Point(12, 76);
      this.labelNutzungsdauer.Name = "labelNutzungsdauer";
      this.labelNutzungsdauer.Size = new System.Drawing.Size(115, 13);
      this.labelNutzungsdauer.TabIndex = 5;
      this.labelNutzungsdauer.Text = "Nutzungsdauer (Jahre):";
      // 
      // textNutzungsdauer
      // 
      this.textNutzungsdauer.Location = new System.Drawing.Point(140, 73);
      this.textNutzungsdauer.Name = "textNutzungsdauer";
      this.textNutzungsdauer.Size = new System.Drawing.Size(60, 20);
      this.textNutzungsdauer.TabIndex = 6;
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(285, 108);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 7;
      this.btnOK.Text = "&OK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(366, 108);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 8;
      this.btnCancel.Text = "&Abbrechen";
      // 
      // VorbelegungDlg
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(453, 143);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.textNutzungsdauer);
      this.Controls.Add(this.labelNutzungsdauer);
      this.Controls.Add(this.comboAfAArt);
      this.Controls.Add(this.labelAfAArt);
      this.Controls.Add(this.btnKonto);
      this.Controls.Add(this.labelKontoAnzeige);
      this.Controls.Add(this.labelKonto);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "VorbelegungDlg";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Neue AfA-Vorbelegung";
      ((System.ComponentModel.ISupportInitialize)(this.comboAfAArt.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textNutzungsdauer.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private DevExpress.XtraEditors.LabelControl labelKonto;
    private DevExpress.XtraEditors.LabelControl labelKontoAnzeige;
    private DevExpress.XtraEditors.SimpleButton btnKonto;
    private DevExpress.XtraEditors.LabelControl labelAfAArt;
    private DevExpress.XtraEditors.ComboBoxEdit comboAfAArt;
    private DevExpress.XtraEditors.LabelControl labelNutzungsdauer;
    private DevExpress.XtraEditors.TextEdit textNutzungsdauer;
    private DevExpress.XtraEditors.SimpleButton btnOK;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
  }
}
