namespace Common.App.Anl.Inventur
{
    partial class PrintDialog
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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.radioGroupSelection = new DevExpress.XtraEditors.RadioGroup();
            this.groupControlUmfang = new DevExpress.XtraEditors.GroupControl();
            this.resourceImageCollectionDorrinex24 = new Dorrinex.Resources.ImageCollections.ResourceImageCollection();
            this.dropDownButtonPrint = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuPrintButtons = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonStandardDruck = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDruckVorschau = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDirektDruck = new DevExpress.XtraBars.BarButtonItem();
            this.barManagerPrintDropDown = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSelection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlUmfang)).BeginInit();
            this.groupControlUmfang.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resourceImageCollectionDorrinex24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPrintButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerPrintDropDown)).BeginInit();
            this.SuspendLayout();
            // 
            // radioGroupSelection
            // 
            this.radioGroupSelection.Location = new System.Drawing.Point(5, 23);
            this.radioGroupSelection.Name = "radioGroupSelection";
            this.radioGroupSelection.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Nur dieses Wirtschaftsgut"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Alle Wirtschaftsgüter ohne Etikett")});
            this.radioGroupSelection.Size = new System.Drawing.Size(218, 77);
            this.radioGroupSelection.TabIndex = 1;
            // 
            // groupControlUmfang
            // 
            this.groupControlUmfang.Controls.Add(this.radioGroupSelection);
            this.groupControlUmfang.Location = new System.Drawing.Point(12, 12);
            this.groupControlUmfang.Name = "groupControlUmfang";
            this.groupControlUmfang.Size = new System.Drawing.Size(232, 107);
            this.groupControlUmfang.TabIndex = 1;
            this.groupControlUmfang.Text = "Druckumfang";
            // 
            // resourceImageCollectionDorrinex24
            // 
            this.resourceImageCollectionDorrinex24.ImageSize = new System.Drawing.Size(24, 24);
            this.resourceImageCollectionDorrinex24.ImageStream = null;
            this.resourceImageCollectionDorrinex24.ListKey = "Images24";
            // 
            // dropDownButtonPrint
            // 
            this.dropDownButtonPrint.DropDownControl = this.popupMenuPrintButtons;
            this.dropDownButtonPrint.ImageIndex = 89;
            this.dropDownButtonPrint.ImageList = this.resourceImageCollectionDorrinex24;
            this.dropDownButtonPrint.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dropDownButtonPrint.Location = new System.Drawing.Point(187, 125);
            this.dropDownButtonPrint.Name = "dropDownButtonPrint";
            this.dropDownButtonPrint.Size = new System.Drawing.Size(57, 34);
            this.dropDownButtonPrint.TabIndex = 0;
            this.dropDownButtonPrint.Click += new System.EventHandler(this.dropDownButtonPrint_Click);
            // 
            // popupMenuPrintButtons
            // 
            this.popupMenuPrintButtons.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonStandardDruck),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDruckVorschau),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDirektDruck)});
            this.popupMenuPrintButtons.Manager = this.barManagerPrintDropDown;
            this.popupMenuPrintButtons.Name = "popupMenuPrintButtons";
            // 
            // barButtonStandardDruck
            // 
            this.barButtonStandardDruck.Caption = "Listenmanager";
            this.barButtonStandardDruck.Id = 0;
            this.barButtonStandardDruck.ImageOptions.ImageIndex = 89;
            this.barButtonStandardDruck.Name = "barButtonStandardDruck";
            this.barButtonStandardDruck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonStandardDruck_ItemClick);
            // 
            // barButtonItemDruckVorschau
            // 
            this.barButtonItemDruckVorschau.Caption = "Druckvorschau";
            this.barButtonItemDruckVorschau.Id = 1;
            this.barButtonItemDruckVorschau.ImageOptions.ImageIndex = 87;
            this.barButtonItemDruckVorschau.Name = "barButtonItemDruckVorschau";
            this.barButtonItemDruckVorschau.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDruckVorschau_ItemClick);
            // 
            // barButtonItemDirektDruck
            // 
            this.barButtonItemDirektDruck.Caption = "Direktdruck";
            this.barButtonItemDirektDruck.Id = 2;
            this.barButtonItemDirektDruck.ImageOptions.ImageIndex = 88;
            this.barButtonItemDirektDruck.Name = "barButtonItemDirektDruck";
            this.barButtonItemDirektDruck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDirektDruck_ItemClick);
            // 
            // barManagerPrintDropDown
            // 
            this.barManagerPrintDropDown.DockControls.Add(this.barDockControlTop);
            this.barManagerPrintDropDown.DockControls.Add(this.barDockControlBottom);
            this.barManagerPrintDropDown.DockControls.Add(this.barDockControlLeft);
            this.barManagerPrintDropDown.DockControls.Add(this.barDockControlRight);
            this.barManagerPrintDropDown.Form = this;
            this.barManagerPrintDropDown.Images = this.resourceImageCollectionDorrinex24;
            this.barManagerPrintDropDown.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonStandardDruck,
            this.barButtonItemDruckVorschau,
            this.barButtonItemDirektDruck});
            this.barManagerPrintDropDown.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManagerPrintDropDown;
            this.barDockControlTop.Size = new System.Drawing.Size(253, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 166);
            this.barDockControlBottom.Manager = this.barManagerPrintDropDown;
            this.barDockControlBottom.Size = new System.Drawing.Size(253, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManagerPrintDropDown;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 166);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(253, 0);
            this.barDockControlRight.Manager = this.barManagerPrintDropDown;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 166);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnCancel.Location = new System.Drawing.Point(113, 125);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(68, 34);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Abbrechen";
            // 
            // PrintDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(253, 166);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dropDownButtonPrint);
            this.Controls.Add(this.groupControlUmfang);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PrintDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Drucken";
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSelection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlUmfang)).EndInit();
            this.groupControlUmfang.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resourceImageCollectionDorrinex24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPrintButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerPrintDropDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private DevExpress.XtraEditors.RadioGroup radioGroupSelection;
        private DevExpress.XtraEditors.GroupControl groupControlUmfang;
        private Dorrinex.Resources.ImageCollections.ResourceImageCollection resourceImageCollectionDorrinex24;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonPrint;
        private DevExpress.XtraBars.PopupMenu popupMenuPrintButtons;
        private DevExpress.XtraBars.BarButtonItem barButtonStandardDruck;
        private DevExpress.XtraBars.BarManager barManagerPrintDropDown;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDruckVorschau;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDirektDruck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;


    }
}
