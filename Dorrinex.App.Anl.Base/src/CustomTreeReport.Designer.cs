namespace Dorrinex.App.Anl.Base
{
    partial class CustomTreeReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pageHeaderBand = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.xrLabelMandant = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelWirtschaftsjahr = new DevExpress.XtraReports.UI.XRLabel();
            this.detailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.printableComponentContainer = new DevExpress.XtraReports.UI.PrintableComponentContainer();
            // 
            // pageHeaderBand
            // 
            this.pageHeaderBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelMandant,
            this.xrLabelWirtschaftsjahr});
            this.pageHeaderBand.HeightF = 60F;
            this.pageHeaderBand.Name = "pageHeaderBand";
            // 
            // xrLabelMandant
            // 
            this.xrLabelMandant.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.xrLabelMandant.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabelMandant.Name = "xrLabelMandant";
            this.xrLabelMandant.SizeF = new System.Drawing.SizeF(627F, 25F);
            // 
            // xrLabelWirtschaftsjahr
            // 
            this.xrLabelWirtschaftsjahr.Font = new System.Drawing.Font("Arial", 9.75F);
            this.xrLabelWirtschaftsjahr.LocationFloat = new DevExpress.Utils.PointFloat(0F, 25F);
            this.xrLabelWirtschaftsjahr.Name = "xrLabelWirtschaftsjahr";
            this.xrLabelWirtschaftsjahr.SizeF = new System.Drawing.SizeF(627F, 23F);
            // 
            // detailBand
            // 
            this.detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.printableComponentContainer});
            this.detailBand.HeightF = 100F;
            this.detailBand.Name = "detailBand";
            // 
            // printableComponentContainer
            // 
            this.printableComponentContainer.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.printableComponentContainer.Name = "printableComponentContainer";
            this.printableComponentContainer.SizeF = new System.Drawing.SizeF(627F, 100F);
            // 
            // CustomTreeReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.pageHeaderBand,
            this.detailBand});
            this.Margins = new System.Drawing.Printing.Margins(100, 100, 100, 100);

        }

        #endregion

        private DevExpress.XtraReports.UI.PageHeaderBand pageHeaderBand;
        private DevExpress.XtraReports.UI.XRLabel xrLabelMandant;
        private DevExpress.XtraReports.UI.XRLabel xrLabelWirtschaftsjahr;
        private DevExpress.XtraReports.UI.DetailBand detailBand;
        private DevExpress.XtraReports.UI.PrintableComponentContainer printableComponentContainer;
    }
}
