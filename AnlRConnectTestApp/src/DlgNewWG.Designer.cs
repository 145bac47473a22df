namespace AnlRConnectTestApp
{
    partial class DlgNewWG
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
            this.txtFibuKonto = new DevExpress.XtraEditors.TextEdit();
            this.txtAnlNummer = new DevExpress.XtraEditors.TextEdit();
            this.txtZusatznummer = new DevExpress.XtraEditors.TextEdit();
            this.txtAnschaffung = new DevExpress.XtraEditors.TextEdit();
            this.txtAKHK = new DevExpress.XtraEditors.TextEdit();
            this.txtNutzungsdauer = new DevExpress.XtraEditors.TextEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.txtBKVariante = new DevExpress.XtraEditors.TextEdit();
            this.txtBezeichnung = new DevExpress.XtraEditors.TextEdit();
            this.comboSonderAfA = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtBGZ = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtSAfABezeichnung = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtSAfASatz = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtSAfA1 = new DevExpress.XtraEditors.TextEdit();
            this.txtSAfA2 = new DevExpress.XtraEditors.TextEdit();
            this.txtSAfA3 = new DevExpress.XtraEditors.TextEdit();
            this.txtSAfA4 = new DevExpress.XtraEditors.TextEdit();
            this.txtSAfA5 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.comboAfAAusweis = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFibuKonto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnlNummer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZusatznummer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnschaffung.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAKHK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNutzungsdauer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBKVariante.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBezeichnung.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSonderAfA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBGZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSAfABezeichnung.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSAfASatz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSAfA1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSAfA2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSAfA3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSAfA4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSAfA5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAfAAusweis.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtFibuKonto
            // 
            this.txtFibuKonto.EditValue = "Fibukonto";
            this.txtFibuKonto.Location = new System.Drawing.Point(12, 12);
            this.txtFibuKonto.Name = "txtFibuKonto";
            this.txtFibuKonto.Size = new System.Drawing.Size(100, 20);
            this.txtFibuKonto.TabIndex = 0;
            // 
            // txtAnlNummer
            // 
            this.txtAnlNummer.EditValue = "Anlagennummer";
            this.txtAnlNummer.Location = new System.Drawing.Point(13, 39);
            this.txtAnlNummer.Name = "txtAnlNummer";
            this.txtAnlNummer.Size = new System.Drawing.Size(100, 20);
            this.txtAnlNummer.TabIndex = 1;
            // 
            // txtZusatznummer
            // 
            this.txtZusatznummer.EditValue = "Zusatznummer";
            this.txtZusatznummer.Location = new System.Drawing.Point(13, 66);
            this.txtZusatznummer.Name = "txtZusatznummer";
            this.txtZusatznummer.Size = new System.Drawing.Size(100, 20);
            this.txtZusatznummer.TabIndex = 2;
            // 
            // txtAnschaffung
            // 
            this.txtAnschaffung.EditValue = "Anschaffungsdatum";
            this.txtAnschaffung.Location = new System.Drawing.Point(12, 117);
            this.txtAnschaffung.Name = "txtAnschaffung";
            this.txtAnschaffung.Size = new System.Drawing.Size(100, 20);
            this.txtAnschaffung.TabIndex = 4;
            // 
            // txtAKHK
            // 
            this.txtAKHK.EditValue = "AKHK";
            this.txtAKHK.Location = new System.Drawing.Point(12, 144);
            this.txtAKHK.Name = "txtAKHK";
            this.txtAKHK.Size = new System.Drawing.Size(100, 20);
            this.txtAKHK.TabIndex = 5;
            // 
            // txtNutzungsdauer
            // 
            this.txtNutzungsdauer.EditValue = "Nutzungsdauer";
            this.txtNutzungsdauer.Location = new System.Drawing.Point(12, 171);
            this.txtNutzungsdauer.Name = "txtNutzungsdauer";
            this.txtNutzungsdauer.Size = new System.Drawing.Size(100, 20);
            this.txtNutzungsdauer.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(12, 227);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(99, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtBKVariante
            // 
            this.txtBKVariante.EditValue = "BK oder Variante";
            this.txtBKVariante.Location = new System.Drawing.Point(12, 198);
            this.txtBKVariante.Name = "txtBKVariante";
            this.txtBKVariante.Size = new System.Drawing.Size(100, 20);
            this.txtBKVariante.TabIndex = 7;
            // 
            // txtBezeichnung
            // 
            this.txtBezeichnung.EditValue = "Bezeichnung";
            this.txtBezeichnung.Location = new System.Drawing.Point(13, 91);
            this.txtBezeichnung.Name = "txtBezeichnung";
            this.txtBezeichnung.Size = new System.Drawing.Size(100, 20);
            this.txtBezeichnung.TabIndex = 3;
            // 
            // comboSonderAfA
            // 
            this.comboSonderAfA.Location = new System.Drawing.Point(252, 10);
            this.comboSonderAfA.Name = "comboSonderAfA";
            this.comboSonderAfA.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboSonderAfA.Size = new System.Drawing.Size(126, 20);
            this.comboSonderAfA.TabIndex = 9;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(171, 13);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(75, 13);
            this.labelControl1.TabIndex = 10;
            this.labelControl1.Text = "Sonder-AfA-Art";
            // 
            // txtBGZ
            // 
            this.txtBGZ.Location = new System.Drawing.Point(252, 37);
            this.txtBGZ.Name = "txtBGZ";
            this.txtBGZ.Size = new System.Drawing.Size(126, 20);
            this.txtBGZ.TabIndex = 11;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(227, 40);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(19, 13);
            this.labelControl2.TabIndex = 12;
            this.labelControl2.Text = "BGZ";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(187, 67);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 13);
            this.labelControl3.TabIndex = 13;
            this.labelControl3.Text = "Bezeichnung";
            // 
            // txtSAfABezeichnung
            // 
            this.txtSAfABezeichnung.Location = new System.Drawing.Point(253, 64);
            this.txtSAfABezeichnung.Name = "txtSAfABezeichnung";
            this.txtSAfABezeichnung.Size = new System.Drawing.Size(125, 20);
            this.txtSAfABezeichnung.TabIndex = 14;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(187, 94);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(49, 13);
            this.labelControl4.TabIndex = 15;
            this.labelControl4.Text = "SAfA-Satz";
            // 
            // txtSAfASatz
            // 
            this.txtSAfASatz.Location = new System.Drawing.Point(252, 91);
            this.txtSAfASatz.Name = "txtSAfASatz";
            this.txtSAfASatz.Size = new System.Drawing.Size(126, 20);
            this.txtSAfASatz.TabIndex = 16;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(385, 11);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(86, 13);
            this.labelControl5.TabIndex = 17;
            this.labelControl5.Text = "Inanspruchnahme";
            // 
            // txtSAfA1
            // 
            this.txtSAfA1.Location = new System.Drawing.Point(477, 8);
            this.txtSAfA1.Name = "txtSAfA1";
            this.txtSAfA1.Size = new System.Drawing.Size(100, 20);
            this.txtSAfA1.TabIndex = 18;
            // 
            // txtSAfA2
            // 
            this.txtSAfA2.Location = new System.Drawing.Point(477, 34);
            this.txtSAfA2.Name = "txtSAfA2";
            this.txtSAfA2.Size = new System.Drawing.Size(100, 20);
            this.txtSAfA2.TabIndex = 19;
            // 
            // txtSAfA3
            // 
            this.txtSAfA3.Location = new System.Drawing.Point(477, 60);
            this.txtSAfA3.Name = "txtSAfA3";
            this.txtSAfA3.Size = new System.Drawing.Size(100, 20);
            this.txtSAfA3.TabIndex = 20;
            // 
            // txtSAfA4
            // 
            this.txtSAfA4.Location = new System.Drawing.Point(477, 87);
            this.txtSAfA4.Name = "txtSAfA4";
            this.txtSAfA4.Size = new System.Drawing.Size(100, 20);
            this.txtSAfA4.TabIndex = 21;
            // 
            // txtSAfA5
            // 
            this.txtSAfA5.Location = new System.Drawing.Point(477, 113);
            this.txtSAfA5.Name = "txtSAfA5";
            this.txtSAfA5.Size = new System.Drawing.Size(100, 20);
            this.txtSAfA5.TabIndex = 22;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(119, 201);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(61, 13);
            this.labelControl6.TabIndex = 23;
            this.labelControl6.Text = "AfA-Ausweis";
            // 
            // comboAfAAusweis
            // 
            this.comboAfAAusweis.Location = new System.Drawing.Point(186, 198);
            this.comboAfAAusweis.Name = "comboAfAAusweis";
            this.comboAfAAusweis.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboAfAAusweis.Size = new System.Drawing.Size(100, 20);
            this.comboAfAAusweis.TabIndex = 24;
            // 
            // DlgNewWG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(822, 308);
            this.Controls.Add(this.comboAfAAusweis);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.txtSAfA5);
            this.Controls.Add(this.txtSAfA4);
            this.Controls.Add(this.txtSAfA3);
            this.Controls.Add(this.txtSAfA2);
            this.Controls.Add(this.txtSAfA1);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.txtSAfASatz);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.txtSAfABezeichnung);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.txtBGZ);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.comboSonderAfA);
            this.Controls.Add(this.txtBezeichnung);
            this.Controls.Add(this.txtBKVariante);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtNutzungsdauer);
            this.Controls.Add(this.txtAKHK);
            this.Controls.Add(this.txtAnschaffung);
            this.Controls.Add(this.txtZusatznummer);
            this.Controls.Add(this.txtAnlNummer);
            this.Controls.Add(this.txtFibuKonto);
            this.Name = "DlgNewWG";
            this.Text = "DlgNewWG";
            ((System.ComponentModel.ISupportInitialize)(this.txtFibuKonto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnlNummer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZusatznummer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnschaffung.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAKHK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNutzungsdauer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBKVariante.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBezeichnung.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSonderAfA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBGZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSAfABezeichnung.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSAfASatz.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSAfA1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSAfA2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSAfA3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSAfA4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSAfA5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAfAAusweis.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.TextEdit txtFibuKonto;
        private DevExpress.XtraEditors.TextEdit txtAnlNummer;
        private DevExpress.XtraEditors.TextEdit txtZusatznummer;
        private DevExpress.XtraEditors.TextEdit txtAnschaffung;
        private DevExpress.XtraEditors.TextEdit txtAKHK;
        private DevExpress.XtraEditors.TextEdit txtNutzungsdauer;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.TextEdit txtBKVariante;
        private DevExpress.XtraEditors.TextEdit txtBezeichnung;
        private DevExpress.XtraEditors.ComboBoxEdit comboSonderAfA;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtBGZ;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtSAfABezeichnung;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtSAfASatz;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtSAfA1;
        private DevExpress.XtraEditors.TextEdit txtSAfA2;
        private DevExpress.XtraEditors.TextEdit txtSAfA3;
        private DevExpress.XtraEditors.TextEdit txtSAfA4;
        private DevExpress.XtraEditors.TextEdit txtSAfA5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ComboBoxEdit comboAfAAusweis;
    }
}
