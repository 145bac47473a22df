/*
 * Shows a tree over a DataSet that it fetches by GUID from the application's named objects, and
 * exports that tree as a PDF print container into a folder for each user. Initialize must run
 * first: it resolves the data set and adds a MyTreeList that fills the control. Until then
 * ExpandAll, CollapseAll and painting do nothing, and Print returns at once. Print builds a report
 * over a second tree and gathers the current client's number, short name and fiscal-year bounds.
 * PrintToListMan then wraps the report's PDF in a container, writes it under the client data
 * directory and reports whether that save succeeded.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using RConnect.Definitions;
using Dorrinex.Framework.Base;
using Dorrinex.Business.Global.Base;
using RConnect.Definitions.Fibu;
using DevExpress.XtraReports.UI;
using Dorrinex.Print.PrintContainer;
using Dorrinex.Print.PrintCommon;
using Dorrinex.Configuration;

namespace Dorrinex.App.Anl.Base
{
	public partial class CustomTree : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Base URI for the Navigation attributes; the Initialize entry appends a fragment to it.
		/// </summary>
		private const string RootUri = "dorrinex-net://Dorrinex/App/Anl/Base/CustomTree";

        private MyTreeList _tree;
        private DataSet _dataSet;

        [Navigation(Uri = RootUri)]
        public CustomTree()
        {
            InitializeComponent();
		}

        [Navigation(Uri = RootUri + "#Initialize")]
        public void Initialize(string dataSetGUID)
        {
            // new Guid throws for a null or malformed string, so a bad argument fails before any
            // lookup.
            Guid guid = new Guid(dataSetGUID);

            // If the named object is missing or is not a DataSet, _dataSet stays null and no tree
            // is added.
            _dataSet = ApplicationFactory.Application.GetNamedObject(guid) as DataSet;

            if (_dataSet != null)
            { 
              _tree = new MyTreeList(_dataSet);

              _tree.Dock = System.Windows.Forms.DockStyle.Fill;

              this.Controls.Add(_tree);
            }
        }

        /// <summary>
        /// Refreshes the hosted tree whenever the user control itself paints.
        /// </summary>
        private void CustomTree_Paint(object sender, PaintEventArgs e)
        {
            if (_tree != null)
            {
                _tree.Refresh();
            }
        }

        public void ExpandAll()
        {
            _tree?.ExpandAll();
        }

        public void CollapseAll()
        {
            _tree?.CollapseAll();
        }

        public void Print(string title)
        {
            // Without a data set there is no tree to print.
            if (_dataSet == null)
                return;

            CustomTreeReport report = new CustomTreeReport();

            ulong mandant;
            string mandantName;
            DateTime wjBeginn, wjEnde;
            // When there is no current client or no Fibu project, this leaves number 0 and
            // MinValue dates, and the report is still built with them.
            GetMandantDaten(out mandant, out mandantName, out wjBeginn, out wjEnde);

            // The report gets its own MyTreeList instance over the same data set, not the tree
            // shown on screen; both are disposed once the container is written.
            MyTreeList reportTree = new MyTreeList(_dataSet);
            report.Init(reportTree, mandant, mandantName, wjBeginn, wjEnde);


            bool saved = PrintToListMan(report, mandant, wjBeginn, wjEnde, title);
            // Both are disposed once PrintToListMan returns, whether or not the save succeeded.
            reportTree.Dispose();
            report.Dispose();

            // Failures were already shown by PrintToListMan, so only success gets a message here.
            if (saved)
                MessageBox.Show("Die Vorschau wurde im Listenmanager abgestellt.", "EVA-Vorschau", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Outputs start as 0, an empty string and DateTime.MinValue. The name is filled once the
        /// library knows the client. The number and the fiscal-year bounds are filled only if a
        /// Fibu project exists as well, so a client without one gives a name with number 0.
        /// </summary>
        private void GetMandantDaten(out ulong mandant, out string mandantName, out DateTime wjBeginn, out DateTime wjEnde)
        {
            mandant = 0;
            wjBeginn = DateTime.MinValue;
            wjEnde = DateTime.MinValue;
            mandantName = "";
            Dorrinex.Business.Global.Base.IMandant actMandant;
            MandantFactory.GetCurrentMandant(out actMandant);
            if (actMandant != null)
            {
                using (IBOLibrary library = ResourceConnection.ConnectToLibrary())
                {
                    // The library lock is held for all the reads below and released by the using
                    // block.
                    using (library.Lock())
                    {
                        RConnect.Definitions.IMandant mand = library.GetMandant(actMandant.Nr, false);
                        if (mand != null)
                        {
                            mandantName = mand.GetKurzbezeichnung();

                            IFibuProject fibuProject = mand.GetProject(ProjektSachgebiet.Fibu, 0) as IFibuProject;
                            if (fibuProject != null)
                            {
                                wjBeginn = fibuProject.AktuellesWJ.Beginn;
                                wjEnde = fibuProject.AktuellesWJ.Ende;
                                mandant = actMandant.Nr;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exports the report as PDF into memoryStream and builds a container with one PDF item.
        /// The BinaryItem is built on that stream, so the caller keeps it open until the container
        /// is saved and closes it afterwards.
        /// </summary>
        private bool CreatePrintContainer(out PrintContainer printContainer, out MemoryStream memoryStream, XtraReport report, ulong mandantNr, DateTime wjBeginn, DateTime wjEnde, string title)
        {
            memoryStream = new MemoryStream();
            report.ExportToPdf(memoryStream);

            printContainer = new PrintContainer();

            // The client number as decimal text, which is "0" when no fiscal year was found.
            printContainer.Properties.Client = mandantNr.ToString();
            printContainer.Properties.Caption = String.Format("Auswertungspaket {0}", title);
            printContainer.Properties.Created = DateTime.Now;
            printContainer.Properties.VZ = wjBeginn;
            printContainer.Properties.VZEnd = wjEnde;
            printContainer.Properties.Creator = this.GetUserName();
            printContainer.Properties.ProjectId = "ANL";

            ContainerItem contents = new ContainerItem();

            contents.Description.BinaryItemTypes.Add(BinaryItemType.Pdf);
            contents.Description.Id = Guid.NewGuid().ToString();
            // The title appears twice: in the caption as "Auswertungspaket <title>" and as the
            // item name.
            contents.Description.Name = title;
            contents.Description.PrintItemType = PrintItemType.Analyse;
            contents.Description.SelectedByDefault = true;
            contents.Description.Selected = true;

            contents.PrintSettings = new PrintSettings();
            contents.PrintSettings.Copies = 1;
            contents.PrintSettings.AutoPaperSizeA4 = AutoPaperSize.Auto;
            contents.PrintSettings.AutoPaperSizeA3 = AutoPaperSize.Auto;
            contents.PrintSettings.ScaleToFitPageA4 = false;
            contents.PrintSettings.ScaleToFitPageA3 = false;
            contents.PrintSettings.DuplexA4 = DuplexMode.Auto;
            contents.PrintSettings.DuplexA3 = DuplexMode.Auto;
            contents.PrintSettings.PrintJobsWithDifferentPaperSizesInOneJob = true;

            BinaryItem pdfBinary = new BinaryItem(memoryStream);

            contents.AddBinaryItem(pdfBinary, BinaryItemType.Pdf);

            printContainer.Contents.Add(contents);

            return printContainer != null;
        }

        /// <summary>
        /// With authorization disabled, every container is credited to ADMIN and lands in ADMIN's
        /// folder, because PrintToListMan builds the path from this same name.
        /// </summary>
        private string GetUserName()
        {
            string userName = ApplicationFactory.Application.UserName;
            if (!ApplicationFactory.Application.AuthorizationEnabled)
            {
                userName = "ADMIN";
            }

            return userName;
        }

        /// <summary>
        /// True only when the container was saved in the list manager's folder.
        /// </summary>
        private bool PrintToListMan(XtraReport report, ulong mandantNr, DateTime wjBeginn, DateTime wjEnde, string title)
        {
            bool saved = false;
            PrintContainer printContainer = null;
            MemoryStream memoryStream = null;

            if (this.CreatePrintContainer(
                out printContainer,
                out memoryStream,
                report,
                mandantNr,
                wjBeginn,
                wjEnde,
                title))
            {
                // A fresh GUID without extension, so each print makes a new file and none is
                // overwritten.
                var filename = Guid.NewGuid().ToString();
                var directory = ConfigValues.GetConfigValue(KnownConfigElement.ClientData);
                // Example: ClientData "C:\Data" and user "U1" give
                // "C:\Data\Listen\U1\PrintContainer".
                directory = Path.Combine(directory, "Listen", this.GetUserName(), "PrintContainer");

                var fullpath = Path.Combine(directory, filename);

                // An error creating the folder or writing the file is shown as a message and
                // leaves saved false; the stream is still closed below.
                try
                {
                    if (!Directory.Exists(directory))
                        Directory.CreateDirectory(directory);

                    using (FileStream fs = new FileStream(fullpath, FileMode.Create))
                    {
                        printContainer.Save(fs);
                    }
                    saved = true;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }

                // Closed only after Save, since the container's PDF item was built on this stream.
                memoryStream.Close();
                memoryStream.Dispose();
            }
            else
            {
                // saved stays false here, so Print shows no success message.
                MessageBox.Show("Fehler beim Erstellen des Druckcontainers");
            }

            return saved;
        }
    }
}
