using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorrinex.BusinessModel.Anl.AnlConnect;

namespace Common.App.Anl.StandortVerwaltung
{
    /// <summary>
    /// Lists the Standorte of one client's fiscal year and hands back the chosen number. The host
    /// and the inventory settings load it by name and call Start.
    /// </summary>
    public partial class DialogVerwaltung : XtraForm
    {
        private List<IAnlStandort> standorte = new List<IAnlStandort>();

        public DialogVerwaltung()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the Standorte of the fiscal year that contains wjBeginn (dd.MM.yyyy) for the
        /// choice. standortNummer is the chosen number, or "" when the dialog is cancelled or no
        /// row is chosen. modus "1" is the choice; it is the only mode.
        /// </summary>
        public void Start(out string standortNummer, string mandant, string wjBeginn, string modus)
        {
            standortNummer = "";
            using (IAnlConnection connection = AnlConnectionManager.CreateConnection())
            {
                IAnlWirtschaftsjahr wj = connection.GetAnlProject(Convert.ToUInt64(mandant))
                    ?.FindWj(DateTime.ParseExact(wjBeginn, "dd.MM.yyyy", CultureInfo.InvariantCulture));
                if (wj != null)
                {
                    standorte = wj.StandortVerwaltung.OrderBy(standort => standort.Nummer).ToList();
                }
                gridControlStandorte.DataSource = standorte;

                if (ShowDialog() == DialogResult.OK)
                {
                    int index = gridViewStandorte.GetDataSourceRowIndex(gridViewStandorte.FocusedRowHandle);
                    if (index >= 0 && index < standorte.Count)
                    {
                        standortNummer = standorte[index].Nummer.ToString();
                    }
                }
            }
        }

        private void gridControlStandorte_DoubleClick(object sender, EventArgs e)
        {
            btnOk.PerformClick();
        }
    }
}
