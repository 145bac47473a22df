/*
 * Runs the inventory Worker end to end on a fresh host data copy for each test. HostdatenTest
 * creates a GUID-named temp folder, copies hostdata.json into it, points ANL_HOSTDATA at the copy
 * and only then creates a Worker for client 1000. Dispose releases the worker before deleting the
 * folder. WorkerTests covers CSV and JSON export, CSV import with rejected files, the evaluation
 * lists, bulk actions, assignment of unlabeled entries, host links, locking and clearing. Tests
 * that must see persisted data copy the file, repoint the variable and create a second Worker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Common.Business.Anl.Inventur;
using Dorrinex.Framework.Base;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Business.Anl.Inventur.Tests
{
    /// <summary>
    /// Jeder Test arbeitet über Worker -> AnlConnectionManager -> Dorrinex.Cli.Anl auf einer frischen Kopie der Hostdaten.
    /// </summary>
    public abstract class HostdatenTest : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so no two tests share a folder.
        /// </summary>
        protected readonly string Ordner = Path.Combine(Path.GetTempPath(), "anl-" + Guid.NewGuid());
        protected readonly Worker worker;

        protected HostdatenTest()
        {
            Directory.CreateDirectory(Ordner);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hostdata.json"), Datei("hostdata.json"));
            Environment.SetEnvironmentVariable("ANL_HOSTDATA", Datei("hostdata.json"));
            // The variable has to be set before the Worker is created; the reload tests follow the
            // same order.
            worker = new Worker(1000);
        }

        public void Dispose()
        {
            // The worker is disposed first so it is finished with the host data before the
            // recursive delete removes the folder.
            worker.Dispose();
            Directory.Delete(Ordner, true);
        }

        protected string Datei(string name) => Path.Combine(Ordner, name);

        /// <summary>
        /// Die Zeile des Wirtschaftsguts "Konto-Anlagennummer" in der Liste.
        /// </summary>
        protected static BindInventurEntry Eintrag(IEnumerable<BindInventurEntry> liste, string wg) =>
            liste.Single(e => e.DorrinexFibukonto + "-" + e.DorrinexAnlagennummer == wg);

        /// <summary>
        /// Entries with account 0, such as new items without a label, are left out. The rest are
        /// sorted as strings, so "480-2/1" follows "480-2".
        /// </summary>
        protected static IEnumerable<string> Wgs(IEnumerable<BindInventurEntry> liste) =>
            liste.Where(e => e.DorrinexFibukonto > 0).Select(e => e.DorrinexFibukonto + "-" + e.DorrinexAnlagennummer).OrderBy(s => s);
    }

    public class WorkerTests : HostdatenTest
    {
        /// <summary>
        /// The 15 column names shared by export and import.
        /// </summary>
        private const string Kopf = "MdNr;MdKurzBez;WJBeginn;WJEnde;InventarNr;FibuKonto;AnlagenNr;ZusatzNr;AnlagenKurzBez;Menge;StandortNr;StandortBez;Kommentar;Status;ErfassungsDatum";

        [Fact]
        public void ExportToCsv()
        {
            // No export has been recorded yet; after the export the date must fall within the last
            // minute.
            Assert.Null(worker.GetLastInventarDatenExportDate());
            worker.ExportToCsv(Datei("vorlage.csv"));

            string[] zeilen = File.ReadAllLines(Datei("vorlage.csv"), Encoding.Default);
            Assert.Equal(Kopf, zeilen[0]);
            // One header row and seven assets.
            Assert.Equal(8, zeilen.Length);
            Assert.Contains("1000;\"Muster GmbH\";01.01.2026;31.12.2026;\"INV-0001\";420;1;0;\"Drehmaschine\";1;4;\"Werkstatt\";\"\";0;", zeilen);
            // An asset without a location is exported as location 0 with an empty name.
            Assert.Contains("1000;\"Muster GmbH\";01.01.2026;31.12.2026;\"INV-0005\";480;3;0;\"Regal\";2;0;\"\";\"\";0;", zeilen);
            Assert.InRange(worker.GetLastInventarDatenExportDate().Value, DateTime.Now.AddMinutes(-1), DateTime.Now);
        }

        [Fact]
        public void ExportToJson()
        {
            worker.ExportToJson(Datei("vorlage.json"));

            JObject json = JObject.Parse(File.ReadAllText(Datei("vorlage.json")));
            Assert.Equal(1000, (int)json["MandantNummer"]);
            Assert.Equal(new DateTime(2026, 12, 31), (DateTime)json["WirtschaftsjahrEnde"]);
            Assert.Equal(7, json["WgListe"].Count());
            Assert.Equal("Büro 1. OG", (string)json["StandortListe"][2]["Bezeichnung"]);
            Assert.NotNull(worker.GetLastInventarDatenExportDate());
        }

        /// <summary>
        /// Every data row gets the client and fiscal year columns in front, and the file is written
        /// with Encoding.Default like the export.
        /// </summary>
        private string Csv(string mdWj, params string[] zeilen)
        {
            File.WriteAllLines(Datei("import.csv"), new[] { Kopf }.Concat(zeilen.Select(z => mdWj + z)), Encoding.Default);
            return Datei("import.csv");
        }

        [Fact]
        public void ImportCsv()
        {
            string gestern = DateTime.Today.AddDays(-1).ToString("dd.MM.yyyy");
            // The rows cover an update of 420-1, an unlabeled new item (account 0), a row dated
            // two days ahead and a row with quantity "x".
            string datei = Csv("1000;\"Muster GmbH\";01.01.2026;31.12.2026;",
                "\"INV-0001\";420;1;0;\"Drehmaschine\";2;2;\"Lager\";\"gezählt\";Gescannt;" + gestern,
                "\"INV-0003\";480;2;0;\"Laptop\";1;3;\"\";\"\";1;" + gestern,
                "\"\";0;0;0;\"Stuhl\";5;4;\"\";\"neu\";Neu;" + gestern,
                "\"INV-0005\";480;3;0;\"Regal\";2;0;\"\";\"\";Gescannt;" + DateTime.Today.AddDays(2).ToString("dd.MM.yyyy"),
                "\"INV-0006\";420;2;0;\"Kompressor\";x;2;\"\";\"\";Gescannt;" + gestern);

            // The method returns 2 for this file.
            Assert.Equal(2, worker.ImportCsv(datei));

            // The host data file keeps the import: a worker over a copy, as a later process loads it, sees it.
            File.Copy(Datei("hostdata.json"), Datei("neustart.json"));
            Environment.SetEnvironmentVariable("ANL_HOSTDATA", Datei("neustart.json"));
            BindInventur bind;
            // The worker is disposed right after the refresh; the returned BindInventur is still
            // used afterwards.
            using (Worker neustart = new Worker(1000))
            {
                bind = neustart.RefreshInventurAuswertung();
            }
            BindInventurEntry dreh = Eintrag(bind.ErfassteWg, "420-1");
            Assert.Equal(new object[] { 2, 2ul, "gezählt" }, new object[] { dreh.InventurMenge, dreh.InventurStandortNummer, dreh.InventurNotiz });
            Assert.Equal(new[] { "420-1", "480-1", "480-2" }, Wgs(bind.ErfassteWg));
            Assert.Equal("INV-0003", Eintrag(bind.ErfassteWg, "480-2").InventurInventarnummer);
            // The new "Stuhl" row has no account, so it appears among the entries without a label.
            BindInventurEntry stuhl = bind.WgOhneEtikett.Single(e => e.DorrinexBezeichnung == "Stuhl");
            Assert.Equal(new object[] { 5, 4ul, "neu" }, new object[] { stuhl.InventurMenge, stuhl.InventurStandortNummer, stuhl.InventurNotiz });
            // The row dated in the future leaves 480-3 unrecorded.
            Assert.Contains("480-3", Wgs(bind.NichtErfassteWg));
        }

        [Theory]
        [InlineData("2000;\"Andere\";01.01.2026;31.12.2026;", "Falscher Mandant", "\"INV-0001\";420;1;0;\"Drehmaschine\";2;2;\"\";\"\";Gescannt;")]
        [InlineData("1000;\"Muster GmbH\";01.01.2025;31.12.2025;", "Falsches Wirtschaftsjahr", "\"INV-0001\";420;1;0;\"Drehmaschine\";2;2;\"\";\"\";Gescannt;")]
        [InlineData("2000;\"Andere\";01.01.2026;31.12.2026;", "Falscher Mandant", "\"\";0;0;0;\"Stuhl\";5;4;\"\";\"neu\";Neu;")]
        public void ImportCsv_FremdeDatei(string mdWj, string meldung, string zeile)
        {
            // Each row carries the wrong client or fiscal year in its leading columns.
            string datei = Csv(mdWj, zeile);

            // xUnit's Throws requires exactly Exception, not a subtype. The message starts with
            // the reason, and the third row shows that a new item row is rejected for the wrong
            // client as well.
            Assert.StartsWith(meldung, Assert.Throws<Exception>(() => worker.ImportCsv(datei)).Message);
        }

        [Fact]
        public void RefreshInventurAuswertung()
        {
            BindInventur bind = worker.RefreshInventurAuswertung();

            // The starting state of the host data has two recorded assets, one unlabeled entry and
            // five unrecorded assets.
            Assert.Equal(new[] { "420-1", "480-1" }, Wgs(bind.ErfassteWg));
            Assert.Equal("Alu-Leiter", bind.WgOhneEtikett.Single().DorrinexBezeichnung);
            Assert.Equal(new[] { "420-2", "480-2", "480-2/1", "480-3", "520-1" }, Wgs(bind.NichtErfassteWg));
            Assert.Equal("Meier: defekt, entsorgt", Eintrag(bind.NichtErfassteWg, "420-2").InventurNotiz);
        }

        [Fact]
        public void BulkExecuteWgAction()
        {
            BindInventur bind = worker.RefreshInventurAuswertung();
            BindInventurEntry tisch = Eintrag(bind.ErfassteWg, "480-1");
            // The chained assignment sets all four flags to true.
            tisch.StandortUebernehmen = tisch.InventarnummerUebernehmen = tisch.MengeUebernehmen = tisch.MarkedGeprueft = true;
            BindInventurEntry dockingstation = Eintrag(bind.NichtErfassteWg, "480-2/1");
            BindInventurEntry regal = Eintrag(bind.NichtErfassteWg, "480-3");
            dockingstation.MarkedGeprueft = regal.MarkedGeprueft = true;

            // For these three entries the counts are 1 assets and 3 entries.
            Assert.True(worker.BulkExecuteWgAction(bind, new List<BindInventurEntry> { tisch, dockingstation, regal }, out int wgCount, out int entryCount));
            Assert.Equal((1, 3), (wgCount, entryCount));

            bind = worker.RefreshInventurAuswertung();
            tisch = Eintrag(bind.ErfassteWg, "480-1");
            // After the refresh the stored asset carries the counted values, and the quantity is
            // shown as the string "3".
            Assert.Equal(new object[] { "INV-0002-N", "3", 1ul }, new object[] { tisch.DorrinexInventarnummer, tisch.DorrinexMenge, tisch.DorrinexStandortNummer });
            Assert.Equal("keine Abweichungen", tisch.GroupGeprueft);
            Assert.True(tisch.Geprueft);
            Assert.Equal("Nicht erfasste Wirtschaftsgüter (geprüft)", Eintrag(bind.NichtErfassteWg, "480-2/1").GroupGeprueft);
            Assert.Equal("Nicht erfasste Wirtschaftsgüter (geprüft)", Eintrag(bind.NichtErfassteWg, "480-3").GroupGeprueft);
            // 480-2 was not part of the call and keeps its unchecked caption.
            Assert.Equal("Nicht erfasste Wirtschaftsgüter", Eintrag(bind.NichtErfassteWg, "480-2").GroupGeprueft);
        }

        [Fact]
        public void WgZuordnen()
        {
            BindInventur bind = worker.RefreshInventurAuswertung();
            worker.WgZuordnen(bind, bind.WgOhneEtikett.Single(), Eintrag(bind.NichtErfassteWg, "480-3"));
            // The assignment updates the in-memory lists at once; the refresh below shows that it
            // was also persisted.
            Assert.DoesNotContain("480-3", Wgs(bind.NichtErfassteWg));

            bind = worker.RefreshInventurAuswertung();
            Assert.DoesNotContain("480-3", Wgs(bind.NichtErfassteWg));
            Assert.Equal("Wirtschaftsgüter ohne Etikett (zugeordnet)", bind.WgOhneEtikett.Single().GroupGeprueft);

            // Passing null removes the assignment again.
            worker.WgZuordnen(bind, bind.WgOhneEtikett.Single(), null);
            Assert.Contains("480-3", Wgs(bind.NichtErfassteWg));

            bind = worker.RefreshInventurAuswertung();
            Assert.Contains("480-3", Wgs(bind.NichtErfassteWg));
            Assert.Equal("Wirtschaftsgüter ohne Etikett", bind.WgOhneEtikett.Single().GroupGeprueft);
        }

        [Fact]
        public void UeberDieIdZugeordnetesWgOhneEtikettIstErfasst()
        {
            // The entry without label holds only the id of the shelf 480-3, not its numbers.
            JObject daten = JObject.Parse(File.ReadAllText(Datei("hostdata.json")));
            // The JSONPath finds entry 104 anywhere in the tree and sets only WgId, with no
            // account or asset number.
            daten.SelectToken("$..Eintraege[?(@.Key == 104)]")["WgId"] = 5;
            File.WriteAllText(Datei("zugeordnet.json"), daten.ToString());
            Environment.SetEnvironmentVariable("ANL_HOSTDATA", Datei("zugeordnet.json"));
            using (Worker zugeordnet = new Worker(1000))
            {
                BindInventur bind = zugeordnet.RefreshInventurAuswertung();
                Assert.Equal("Wirtschaftsgüter ohne Etikett (zugeordnet)", bind.WgOhneEtikett.Single().GroupGeprueft);
                Assert.DoesNotContain("480-3", Wgs(bind.NichtErfassteWg));
            }
        }

        [Fact]
        public void HostLinks()
        {
            var links = new List<string>();
            // The handler collects the links instead of opening them and reports success; it is
            // reset in finally so later tests are not affected.
            ApplicationFactory.Application.LinkHandler = link => { links.Add(link); return true; };
            try
            {
                BindInventur bind = worker.RefreshInventurAuswertung();
                worker.ShowWirtschaftsgutInDorrinex(Eintrag(bind.ErfassteWg, "420-1"));
                bind.WgNeuanlage(bind.WgOhneEtikett.Single(), worker);
                worker.ExecuteWgAction(bind, Eintrag(bind.NichtErfassteWg, "420-2"), BindInventur.WgActionType.VollabgangGUI);
            }
            finally
            {
                ApplicationFactory.Application.LinkHandler = null;
            }

            // The links appear in call order, and their parameters are separated by '?'.
            Assert.Equal(new[]
            {
                "anl://wgut?mandant=1000?von=01.01.2026?inventarnummer=INV-0001?afavar=1",
                "dorrinex://?Anl?StarteWgErfassen?mandant=1000?fibukonto=0?anlagennummer=0?zusatznummer=0?bezeichnung=Alu-Leiter?standort=2?inventarnummer=?menge=1?inventurid=1?inventureintragkey=104",
                "dorrinex://?Anl?StarteBewegungErfassen?mandant=1000?fibukonto=420?anlagennummer=2?zusatznummer=0?custombuschllist=7,6",
            }, links);
        }

        [Fact]
        public void FilterSperreUndLoeschen()
        {
            // The first item is the catch-all entry, followed by one item per inventory.
            Assert.Equal(new[] { "Alle Inventuren", "Inventur 2026 vom 30.11.2026, Meier" }, worker.GetInventurFilterItems().Select(i => i.ToString()));

            Assert.True(worker.Lock());
            // A second Lock fails while the lock is held; UnLock releases it.
            Assert.False(worker.Lock());
            worker.UnLock();
            Assert.True(worker.Lock());

            // The export comes first so that the clear can be seen to reset the export date.
            worker.ExportToCsv(Datei("vorlage.csv"));
            worker.ClearWjInventurData();
            Assert.Single(worker.GetInventurFilterItems());
            Assert.Null(worker.GetLastInventarDatenExportDate());
            // After clearing, all seven assets count as unrecorded.
            Assert.Equal(7, worker.RefreshInventurAuswertung().NichtErfassteWg.Count);
        }
    }
}
