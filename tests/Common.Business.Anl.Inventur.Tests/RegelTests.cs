/*
 * Checks the CSV reader and line builder, the comparison of imported data with a stored inventory
 * entry, and the difference flags and group captions of the evaluation rows. The class inherits
 * HostdatenTest, so each test has its own copy of the host data and a Worker for client 1000.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Dorrinex.BusinessModel.Anl.AnlConnect;
using Xunit;

namespace Common.Business.Anl.Inventur.Tests
{
    public class RegelTests : HostdatenTest
    {
        [Fact]
        public void CsvReader_TrennerImTextLeerzeilenUndTrennerAmEnde()
        {
            // The input covers a quoted field containing the separator, an empty line, a trailing
            // separator and a stray quote inside an unquoted field.
            File.WriteAllText(Datei("r.csv"), "a;\"b;c\";d\r\n\r\nx;y;\r\nRohr;2\"\r\n", Encoding.Default);
            var reader = new CsvReader(Datei("r.csv"));
            reader.ReadCsv(';', '"');

            // The empty line is dropped, the trailing ';' yields an empty last field, and `2"`
            // keeps its quote as literal text.
            Assert.Equal(new[] { "a|b;c|d", "x|y|", "Rohr|2\"" }, reader.LineInfoList.Select(l => string.Join("|", l.Select(f => f.FieldValue))));
            // TextDelimiter records that the field was quoted in the source.
            Assert.True(reader.LineInfoList[0][1].TextDelimiter);
        }

        [Fact]
        public void CsvReader_BuildLineMitFormel()
        {
            var zeile = new CsvLineInfo { new CsvFieldInfo("a ", false), new CsvFieldInfo("b", true), new CsvFieldInfo("c", true), new CsvFieldInfo("d", false), new CsvFieldInfo("e", false) };
            var reader = new CsvReader(Datei("w.csv"));

            // Fields flagged true are written in quotes, and the trailing space of "a " is
            // removed. In this line the third field takes the formula and the fourth the range.
            // With empty strings the original values c and d are kept.
            Assert.Equal("a;\"b\";\"=SUMME(X)\";420-499;e", reader.BuildLine(zeile, '"', ';', "=SUMME(X)", "420-499"));
            Assert.Equal("a;\"b\";\"c\";d;e", reader.BuildLine(zeile, '"', ';', "", ""));
        }

        [Fact]
        public void DataInventurEntry_HasEqualContent()
        {
            // Inventory 1 of the current fiscal year of client 1000, entry with key 102.
            IAnlInventur inventur = AnlConnectionManager.CreateConnection().GetAnlProject(1000).GetAktWj().InventurVerwaltung.Find(1);
            IAnlInventurEintrag eintrag = inventur.FindByKey(102);
            // A factory, so that every variant starts from the same values that match entry 102.
            Func<DataInventurEntry> daten = () => new DataInventurEntry { Inventarnummer = "INV-0002-N", Standortnummer = 1, Menge = 3, Kommentar = "Ein Tisch fehlt", DatumErfasst = new DateTime(2026, 11, 30), Fibukonto = 480, Anlagennummer = 1 };

            Assert.True(daten().HasEqualContent(eintrag));
            DataInventurEntry anders = daten();
            anders.Kommentar = "ein Tisch fehlt";
            // The comment comparison is case-sensitive.
            Assert.False(anders.HasEqualContent(eintrag));
            anders = daten();
            anders.Standortnummer = null;
            // A missing location does not equal location 1.
            Assert.False(anders.HasEqualContent(eintrag));
            // Ohne Standort gilt wie Standort 0 eines neuen Eintrags.
            Assert.True(new DataInventurEntry { Inventarnummer = "", Kommentar = "" }.HasEqualContent(inventur.CreateEintrag()));
        }

        [Fact]
        public void BindInventurEntry_AbweichungenUndGruppen()
        {
            BindInventur bind = worker.RefreshInventurAuswertung();
            BindInventurEntry tisch = Eintrag(bind.ErfassteWg, "480-1");

            // The table entry 480-1 differs from the stored asset in location, inventory number
            // and quantity.
            Assert.True(tisch.IsStandortDiff() && tisch.IsInventarnummerDiff() && tisch.IsMengeDiff());
            Assert.Equal("Abweichungen (ungeprüft)", tisch.GroupGeprueft);
            tisch.Geprueft = true;
            Assert.Equal("Abweichungen (geprüft)", tisch.GroupGeprueft);
            tisch.InventarnummerUebernehmen = true;
            // Once the inventory number is taken over, the displayed stored number shows the
            // counted one prefixed with '*'.
            Assert.Equal("*INV-0002-N", tisch.DorrinexInventarnummer);
            Assert.Equal("keine Abweichungen", Eintrag(bind.ErfassteWg, "420-1").GroupGeprueft);

            BindInventurEntry leiter = bind.WgOhneEtikett.Single();
            // The single entry without a label reports no quantity difference.
            Assert.False(leiter.IsMengeDiff());
            Assert.Equal("Wirtschaftsgüter ohne Etikett", leiter.GroupGeprueft);
            Assert.Equal("2 - Lager", leiter.GroupStandort);

            Assert.Equal("Nicht erfasste Wirtschaftsgüter", Eintrag(bind.NichtErfassteWg, "480-2").GroupGeprueft);
            // 520-1 gets its own caption because a full disposal already exists for it.
            Assert.Equal("Nicht erfasste Wirtschaftsgüter (Vollabgang bereits angelegt)", Eintrag(bind.NichtErfassteWg, "520-1").GroupGeprueft);
            BindInventurEntry regal = Eintrag(bind.NichtErfassteWg, "480-3");
            // With no location the group reads "ohne Standort"; account and number groups are
            // built as "Konto 480" and "3 - Regal".
            Assert.Equal(new[] { "ohne Standort", "Konto 480", "3 - Regal" }, new[] { regal.GroupStandort, regal.GroupFibuKonto, regal.GroupAnlNummer });
            Assert.Equal("2/1 - Dockingstation zum Laptop", Eintrag(bind.NichtErfassteWg, "480-2/1").GroupAnlNummer);
        }
    }
}
