/*
 * Shows a print dialog where the user picks one of two scopes and a print target, then closes with
 * OK and exposes both through Modus and DruckZiel. The last confirmed scope and the last picked
 * target are kept in static fields, so they carry over to later dialogs. The drop-down menu items
 * only change the remembered target and the main button's icon. Only a click on the main button
 * copies the choices and closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace Common.App.Anl.Inventur
{
    public partial class PrintDialog : DevExpress.XtraEditors.XtraForm
    {
        public enum ModusEnum { Einzelwirtschaftsgut, AlleWgOhneEtikett };
        public enum DruckZielEnum { DirektDruck, ListManager, Vorschau }
        public ModusEnum Modus { get; set; }
        public DruckZielEnum DruckZiel { get; set; }

        public PrintDialog()
        {
            InitializeComponent();
            RefreshPrintButton();
            this.Refresh();
            // Preselects the scope last confirmed by any dialog instance; index 1 is the second
            // radio item, which OnOK maps back to AlleWgOhneEtikett.
            if (defaultModus == ModusEnum.AlleWgOhneEtikett)
            {
                radioGroupSelection.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Gives the main button the image index of the menu item that matches the remembered
        /// target, so its icon shows what a click will do.
        /// </summary>
        private void RefreshPrintButton()
        {
            switch (defaultDruckZiel)
            {
                case DruckZielEnum.DirektDruck:
                    dropDownButtonPrint.ImageIndex = barButtonItemDirektDruck.ImageIndex;
                    break;
                case DruckZielEnum.ListManager:
                    dropDownButtonPrint.ImageIndex = barButtonStandardDruck.ImageIndex;
                    break;
                case DruckZielEnum.Vorschau:
                    dropDownButtonPrint.ImageIndex = barButtonItemDruckVorschau.ImageIndex;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Static, so a target picked in one dialog is the default in the next; it starts as
        /// ListManager.
        /// </summary>
        private static DruckZielEnum defaultDruckZiel = DruckZielEnum.ListManager;

        /// <summary>
        /// Menu items never close the dialog; they only switch the remembered target.
        /// </summary>
        private void barButtonStandardDruck_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            defaultDruckZiel = DruckZielEnum.ListManager;
            RefreshPrintButton();
        }

        private void barButtonItemDruckVorschau_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            defaultDruckZiel = DruckZielEnum.Vorschau;
            RefreshPrintButton();
        }

        private void barButtonItemDirektDruck_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            defaultDruckZiel = DruckZielEnum.DirektDruck;
            RefreshPrintButton();
        }

        private void dropDownButtonPrint_Click(object sender, EventArgs e)
        {
            // Commits the remembered target even if the user never opened the menu.
            DruckZiel = defaultDruckZiel;
            OnOK();
        }

        private void OnOK()
        {
            // Any other index matches no case and leaves Modus unchanged.
            switch (radioGroupSelection.SelectedIndex)
            {
                case 0: Modus = ModusEnum.Einzelwirtschaftsgut;
                    break;
                case 1: Modus = ModusEnum.AlleWgOhneEtikett;
                    break;
            }
            // Stored statically so the constructor of the next dialog preselects this scope.
            defaultModus = Modus;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private static ModusEnum defaultModus = ModusEnum.Einzelwirtschaftsgut;
    }
}
