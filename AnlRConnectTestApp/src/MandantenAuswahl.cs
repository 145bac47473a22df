/*
 * Modal dialog that lists the clients from IMandanten in a read-only grid. After OK or a double
 * click on a row, it exposes the chosen client's number as MandantNr.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RConnect.Definitions;

namespace AnlRConnectTestApp
{
    public class MandantenAuswahl : DevExpress.XtraEditors.XtraForm
    {
        public uint MandantNr { get; set; }

        public MandantenAuswahl(IMandanten mandanten)
        {
            InitializeComponent();

            gridControlMandanten.DataSource = mandanten;
        }

        /// <summary>
        /// Reads the MandantNr column of the focused grid row. Convert.ToUInt32 throws for a value
        /// that is not a valid uint.
        /// </summary>
        void OnOk()
        {
            MandantNr = Convert.ToUInt32(gridViewMandanten.GetFocusedRowCellValue("MandantNr"));
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            OnOk();
        }

        /// <summary>
        /// DialogResult is set before Close, so the caller of ShowDialog sees OK. btnOK returns the
        /// same result through its DialogResult property.
        /// </summary>
        private void gridViewMandanten_DoubleClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            OnOk();
            this.Close();
        }

        #region Vom Windows Form-Designer generierter Code

        protected override void Dispose(bool disposing)
        {
            if (disposing) { components?.Dispose(); }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridControlMandanten = new DevExpress.XtraGrid.GridControl();
            this.gridViewMandanten = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMandanten)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMandanten)).BeginInit();
            this.SuspendLayout();
            //
            // gridControlMandanten
            //
            this.gridControlMandanten.Location = new System.Drawing.Point(12, 12);
            this.gridControlMandanten.MainView = this.gridViewMandanten;
            this.gridControlMandanten.Name = "gridControlMandanten";
            this.gridControlMandanten.Size = new System.Drawing.Size(733, 308);
            this.gridControlMandanten.TabIndex = 0;
            this.gridControlMandanten.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.gridViewMandanten
            });
            //
            // gridViewMandanten
            //
            this.gridViewMandanten.GridControl = this.gridControlMandanten;
            this.gridViewMandanten.Name = "gridViewMandanten";
            this.gridViewMandanten.OptionsBehavior.Editable = false;
            this.gridViewMandanten.DoubleClick += new System.EventHandler(this.gridViewMandanten_DoubleClick);
            //
            // btnOK
            //
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(670, 331);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // MandantenAuswahl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 366);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gridControlMandanten);
            this.Name = "MandantenAuswahl";
            this.Text = "MandantenAuswahl";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMandanten)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMandanten)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControlMandanten;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMandanten;
        private SimpleButton btnOK;

        #endregion
    }
}
