/*
 * Tests put the module's settings page from AnlSettingsTabControlProvider on a form and check how
 * it reads and writes App.ini, which sits in the folder of a fresh hostdata.json copy named by
 * ANL_HOSTDATA. Each test writes App.ini first; Oeffnen then shows the form and calls LoadPage, so
 * the page reads the file as written. Schalter and Schluessel are parallel arrays: checkbox i
 * mirrors ini key i, and Haken reads the checkboxes in that order. Dispose disposes the form and
 * deletes the temp folder. Other tests cover saving and its error path, Reset, EnableControls, the
 * PageChanging hook on SettingsBO and the category tree.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Dorrinex.App.Global.IniSettings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dorrinex.App.Anl.IniSettings.Tests
{
    /// <summary>
    /// Die Seite des Moduls, wie der Einstellungsdialog sie zeigt, über App.ini im Ordner einer frischen Kopie der Hostdaten.
    /// </summary>
    public class UserControlAnlTests : IDisposable
    {
        /// <summary>
        /// Index i here and in Schluessel belong together; their order is also the order of Haken
        /// and of the expected arrays.
        /// </summary>
        private static readonly string[] Schalter = { "checkAnlAllg_StammdatenProtokoll", "checkAnlAllg_DB_Stammdaten", "checkAnlAllg_DB_Aenderung_WG", "checkAnlAllg_DB_Aenderung_IAB" };
        private static readonly string[] Schluessel = { "STAMMDATENPROTOKOLL", "DBPROTOKOLL_STAMMDATEN", "DBPROTOKOLL_WG", "DBPROTOKOLL_IAB" };

        private readonly string _ordner = Path.Combine(Path.GetTempPath(), "anl-ini-" + Guid.NewGuid().ToString("N"));
        private readonly Form _fenster = new Form();
        private SettingsUserControlTemplate _seite;

        public UserControlAnlTests()
        {
            Directory.CreateDirectory(_ordner);
            string daten = Path.Combine(_ordner, "hostdata.json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hostdata.json"), daten);
            Environment.SetEnvironmentVariable("ANL_HOSTDATA", daten);
        }

        public void Dispose()
        {
            _fenster.Dispose();
            Directory.Delete(_ordner, true);
        }

        private string Ini => Path.Combine(_ordner, "App.ini");

        private void Oeffnen()
        {
            _seite = new AnlSettingsTabControlProvider().GetUserControl(true, true);
            _seite.Dock = DockStyle.Fill;
            _fenster.Controls.Add(_seite);
            _fenster.Show();
            _seite.LoadPage();
        }

        /// <summary>
        /// Find searches nested controls and takes the first match; with no match, indexing [0]
        /// throws.
        /// </summary>
        private T Ctrl<T>(string name) where T : Control => (T)_seite.Controls.Find(name, true)[0];

        private bool[] Haken() => Array.ConvertAll(Schalter, s => Ctrl<CheckBox>(s).Checked);

        [Fact]
        public void ZeigtDieSchalterWieAppIniSieHaelt()
        {
            // Expected values: STAMMDATENPROTOKOLL=1 is checked, DBPROTOKOLL_STAMMDATEN=0 is not,
            // DBPROTOKOLL_WG=2 counts as checked, and DBPROTOKOLL_IAB=1 sits under [FIBU], not
            // [ANL], so its box stays unchecked.
            File.WriteAllText(Ini, "[FIBU]\nDBPROTOKOLL_IAB=1\n[ANL]\nSTAMMDATENPROTOKOLL=1\nDBPROTOKOLL_STAMMDATEN=0\nDBPROTOKOLL_WG=2\n");
            Oeffnen();

            Assert.Equal(new[] { true, false, true, false }, Haken());
            // Loading the page does not count as a change.
            Assert.False(_seite.IsModified);
        }

        [Fact]
        public void SpeichernSchreibtEinsUndNullUndMeldetFehler()
        {
            // Only STAMMDATENPROTOKOLL is set; the [FIBU] key X=5 checks that saving keeps keys
            // the page does not own.
            File.WriteAllText(Ini, "[FIBU]\nX=5\n[ANL]\nSTAMMDATENPROTOKOLL=1\n");
            Oeffnen();
            Ctrl<CheckBox>(Schalter[0]).Checked = false;
            Ctrl<CheckBox>(Schalter[2]).Checked = true;
            Assert.True(_seite.IsModified);

            Assert.True(_seite.Save());
            Assert.False(_seite.IsModified);
            string[] zeilen = File.ReadAllLines(Ini);
            Assert.Contains("X=5", zeilen);
            // Save writes all four keys as 1 or 0, including the untouched ones: the first box was
            // unchecked and the third checked, so the values are 0,0,1,0.
            string[] erwartet = { "0", "0", "1", "0" };
            for (int i = 0; i < 4; i++)
                Assert.Contains(Schluessel[i] + "=" + erwartet[i], zeilen);

            // App.ini kann nicht geschrieben werden: SaveError zeigt die Meldung, die Seite bleibt geändert.
            File.Delete(Ini);
            // A directory with the ini's name makes the write fail.
            Directory.CreateDirectory(Ini);
            Ctrl<CheckBox>(Schalter[1]).Checked = true;
            string meldung = null;
            Timer timer = new Timer { Interval = 100 };
            // The timer catches the message box Save shows, records its caption and closes it, so
            // Save can return.
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f != _fenster)
                    {
                        meldung = f.Text;
                        f.Close();
                        break;
                    }
            };
            timer.Start();
            bool gespeichert = _seite.Save();
            timer.Dispose();

            Assert.False(gespeichert);
            Assert.Equal("Einstellungen", meldung);
            Assert.True(_seite.IsModified);
        }

        [Fact]
        public void ResetLaedtDieAllgemeineSeiteAusDerDatei()
        {
            File.WriteAllText(Ini, "[ANL]\nSTAMMDATENPROTOKOLL=1\n");
            Oeffnen();
            Ctrl<CheckBox>(Schalter[0]).Checked = false;
            // The file is changed after opening, so Reset must reread it: the unsaved uncheck is
            // dropped and the new DBPROTOKOLL_IAB=1 is picked up.
            File.WriteAllText(Ini, "[ANL]\nSTAMMDATENPROTOKOLL=1\nDBPROTOKOLL_IAB=1\n");

            _seite.Reset();

            Assert.Equal(new[] { true, false, false, true }, Haken());
            Assert.False(_seite.IsModified);
        }

        [Fact]
        public void EnableControlsSchaltetDieEditoren()
        {
            Oeffnen();

            _seite.EnableControls(false);
            Assert.All(Schalter, s => Assert.False(Ctrl<CheckBox>(s).Enabled));

            _seite.EnableControls(true);
            Assert.All(Schalter, s => Assert.True(Ctrl<CheckBox>(s).Enabled));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ReiterWechselFragtSettingsBO(bool ablehnen)
        {
            Oeffnen();
            SettingsUserControlTemplate.SettingsPageType? verlassen = null;
            // The handler records which page type is being left and refuses the switch when
            // ablehnen is true, which keeps the Global tab selected.
            EventHandler<PageChangingEventArgs> handler = (s, e) =>
            {
                verlassen = e.PageType;
                e.Cancel = ablehnen;
            };
            SettingsBO.Instance.PageChanging += handler;
            try
            {
                TabControl optionen = Ctrl<TabControl>("xtraTabControlOptions");
                optionen.SelectedTab = Ctrl<TabPage>("xtraTabPageLocal");

                Assert.Equal(SettingsUserControlTemplate.SettingsPageType.Global, verlassen);
                Assert.Equal(ablehnen ? "xtraTabPageGlobal" : "xtraTabPageLocal", optionen.SelectedTab.Name);
            }
            finally
            {
                // SettingsBO.Instance outlives the test, so the handler is removed even when an
                // assertion fails.
                SettingsBO.Instance.PageChanging -= handler;
            }
        }

        [Fact]
        public void BaumMitAllgemeinWaehltDieSeite()
        {
            int absoluteId = 5;
            // The category passed in (3) becomes the root's Id, and absoluteId is handed out per
            // node and advanced: the root gets 5, its child gets 6.
            TreeNodeCategory wurzel = new AnlSettingsTabControlProvider().GetTreeNodes(3, ref absoluteId);

            // The next provider goes on after both nodes.
            Assert.Equal(7, absoluteId);
            Assert.Equal(("DORRINEX Anlagenbuchhaltung", 3, 5), (wurzel.Text, wurzel.Id, wurzel.AbsoluteId));
            TreeNodeCategory allgemein = Assert.Single(wurzel.Children);
            Assert.Equal(("Allgemein", 0, 6), (allgemein.Text, allgemein.Id, allgemein.AbsoluteId));
            Assert.Same(wurzel, allgemein.Parent);

            Oeffnen();
            TabControl global = Ctrl<TabControl>("xtraTabControlGlobalTabs");
            // The empty page is selected first, so the switch made by SelectPage can be seen.
            global.SelectedTab = Ctrl<TabPage>("xtraTabPageEmpty");
            _seite.SelectPage(allgemein);
            Assert.Equal("xtraTabPageAnlAllg", global.SelectedTab.Name);
            Assert.Equal("xtraTabPageEmptyInd", Ctrl<TabControl>("xtraTabControlLocalTabs").SelectedTab.Name);
        }
    }
}
