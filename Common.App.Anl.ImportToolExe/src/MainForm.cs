using System;
using System.Windows.Forms;
using System.Xml;

namespace Common.App.Anl.ImportTool
{
    /// <summary>
    /// Main window of the import tool: lists the asset data fields an import fills.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Reads the data fields from the data field file; a file that cannot be read throws with
        /// its name in the message.
        /// </summary>
        /// <param name="settingsfile">Path of AnlDataFields.xml</param>
        public MainForm(string settingsfile)
        {
            InitializeComponent();

            XmlDocument datenfelder = new XmlDocument();
            try
            {
                datenfelder.Load(settingsfile);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Die Datenfelder konnten nicht aus {0} gelesen werden: {1}", settingsfile, ex.Message), ex);
            }

            foreach (XmlNode feld in datenfelder.DocumentElement.SelectNodes("DataField"))
            {
                this.lstDatenfelder.Items.Add(feld.InnerText);
            }
        }
    }
}
