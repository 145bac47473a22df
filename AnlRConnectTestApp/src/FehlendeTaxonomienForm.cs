/*
 * Shows each account number from the given list as one entry in a list box, in the list's order.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace AnlRConnectTestApp
{
    public partial class FehlendeTaxonomienForm : Form
    {
        public FehlendeTaxonomienForm(IList<ulong> konten)
        {
            InitializeComponent();
            foreach (ulong konto in konten)
            {
                this.listBox1.Items.Add(konto);
            }
        }
    }
}
