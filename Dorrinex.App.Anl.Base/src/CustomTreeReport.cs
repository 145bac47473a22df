using System;
using DevExpress.XtraReports.UI;

namespace Dorrinex.App.Anl.Base
{
    /// <summary>
    /// Druck des Baums: Mandant und Wirtschaftsjahr im Seitenkopf, der Baum im Detailbereich.
    /// </summary>
    public partial class CustomTreeReport : XtraReport
    {
        public CustomTreeReport()
        {
            InitializeComponent();
        }

        public void Init(MyTreeList tree, ulong mandant, string mandantName, DateTime wjBeginn, DateTime wjEnde)
        {
            xrLabelMandant.Text = String.Format("Mandant {0} {1}", mandant, mandantName);
            xrLabelWirtschaftsjahr.Text = String.Format("Wirtschaftsjahr {0:d} - {1:d}", wjBeginn, wjEnde);
            printableComponentContainer.PrintableComponent = tree;
        }
    }
}
