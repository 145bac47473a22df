/*
 * Checks label generation for one client and fiscal year against a fresh copy of the host data for
 * each test. The constructor copies hostdata.json to a temp file under a new GUID name and points
 * ANL_HOSTDATA at it, and Dispose deletes that file and the CSV beside it. Each test builds an
 * EtikettVerwaltung through Verwaltung, calls AnalyzeContent and then checks the labels it
 * enumerates, the filters, the CSV rows, the traced errors or the exception. ANL_HOSTDATA is
 * process-wide, which is why parallel test runs are switched off for the assembly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.Business.Anl.Etiketten;
using RConnect.Definitions.Anl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Business.Anl.Etiketten.Tests
{
  /// <summary>
  /// Etiketten über EtikettVerwaltung -> RConnect -> eine frische Kopie der Hostdaten je Test.
  /// </summary>
  public class EtikettenTests : IDisposable
  {
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own file name; the GUID
    /// also keeps File.Copy from failing on an existing target.
    /// </summary>
    private readonly string _pfad = Path.Combine(Path.GetTempPath(), "etiketten-" + Guid.NewGuid() + ".json");

    public EtikettenTests()
    {
      File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hostdata.json"), _pfad);
      // Must happen before any EtikettVerwaltung is built in the test, because the variable is
      // read by the code under test and shared by the whole process.
      Environment.SetEnvironmentVariable("ANL_HOSTDATA", _pfad);
    }

    public void Dispose()
    {
      File.Delete(_pfad);
      // Removes the CSV that CsvKopfUndZeilen writes next to the JSON copy; File.Delete does not
      // throw when a test wrote no CSV.
      File.Delete(Path.ChangeExtension(_pfad, ".csv"));
    }

    /// <summary>
    /// The defaults give client 1000 and the fiscal year 01.01.2026 to 31.12.2026. Empty filter
    /// strings leave all seven labels, and the Technik/Seriennummer free field supplies values such
    /// as "DM300-4711".
    /// </summary>
    private static EtikettVerwaltung Verwaltung(uint mandant = 1000, string beginn = "01.01.2026", int kreis = 0)
    {
      return new EtikettVerwaltung(mandant, DateTime.Parse(beginn), new DateTime(2026, 12, 31), kreis)
      {
        GliederungNach = PositionsArt.Wirtschaftsgut,
        FilterListe = "", FilterVon = "", FilterBis = "",
        FreiesFeldKategorie = "Technik", FreiesFeld = "Seriennummer"
      };
    }

    private static string Nummern(EtikettVerwaltung verwaltung)
    {
      // Builds a compact fingerprint such as "420 1|480 2/1" that shows both which labels were
      // produced and their order.
      return string.Join("|", verwaltung.Select(e => e.FibuKonto + " " + e.AnlNummer));
    }

    [Fact]
    public void EinEtikettJeWirtschaftsgut()
    {
      EtikettVerwaltung verwaltung = Verwaltung();

      Assert.True(verwaltung.AnalyzeContent());

      // The labels are ordered by account and then by asset number, and "2/1" sorts directly after
      // "2".
      Assert.Equal("420 1|420 2|480 1|480 2|480 2/1|480 3|520 1", Nummern(verwaltung));
      Etikett dreh = verwaltung[0];
      Assert.Equal(("Technische Anlagen und Maschinen", "Drehmaschine DM 300", "INV-0001"), (dreh.FibuKontoBez, dreh.WgBezeichnung, dreh.InventarNummer));
      Assert.Equal((100UL, "Fertigung", 10UL, "Serienfertigung"), (dreh.KostenStelleNummer, dreh.KostenStelleBez, dreh.KostenTraegerNummer, dreh.KostenTraegerBez));
      Assert.Equal((4UL, "Werkstatt", new DateTime(2022, 3, 15)), (dreh.StandortNummer, dreh.StandortBez, dreh.DatumAnschaffung));
      Assert.Equal(("DM300-4711", 70001UL, "Schmidt Büromöbel KG"), (dreh.FreiesFeld, dreh.LieferantNummer, dreh.LieferantBezeichnung));
      Etikett laptop = verwaltung[3];
      // A split cost center reports number 0 and sets the split flag, while the cost carrier stays
      // unsplit.
      Assert.Equal((0UL, true, false), (laptop.KostenStelleNummer, laptop.KostenStelleHasAufteilung, laptop.KostenTraegerHasAufteilung));
      // Index 5 is "480 3", which has no location (number 0) and no supplier (null name).
      Assert.Equal((0UL, null), (verwaltung[5].StandortNummer, verwaltung[5].LieferantBezeichnung));
    }

    /// <summary>
    /// The list "2;3-9;" selects asset 2 and the range 3 to 9. With grouping by position, the range
    /// 500 to 999 matches only account 520, but a non-empty list ("420") takes precedence over the
    /// range. A non-numeric bound ("x") filters nothing.
    /// </summary>
    [Theory]
    [InlineData(PositionsArt.Wirtschaftsgut, "2;3-9;", "", "", "420 2|480 2|480 2/1|480 3")]
    [InlineData(PositionsArt.Wirtschaftsgut, "", "1", "1", "420 1|480 1|520 1")]
    [InlineData(PositionsArt.WirtschaftsgutPosition, "", "500", "999", "520 1")]
    [InlineData(PositionsArt.WirtschaftsgutPosition, "420", "500", "999", "420 1|420 2")]
    [InlineData(PositionsArt.Wirtschaftsgut, "", "1", "x", "420 1|420 2|480 1|480 2|480 2/1|480 3|520 1")]
    public void FilterListeUndBereich(PositionsArt nach, string liste, string von, string bis, string erwartet)
    {
      EtikettVerwaltung verwaltung = Verwaltung();
      verwaltung.GliederungNach = nach;
      verwaltung.FilterListe = liste;
      verwaltung.FilterVon = von;
      verwaltung.FilterBis = bis;

      Assert.True(verwaltung.AnalyzeContent());

      Assert.Equal(erwartet, Nummern(verwaltung));
    }

    [Fact]
    public void CsvKopfUndZeilen()
    {
      EtikettVerwaltung verwaltung = Verwaltung();
      Assert.True(verwaltung.AnalyzeContent());
      string datei = Path.ChangeExtension(_pfad, ".csv");

      using (StreamWriter writer = new StreamWriter(datei))
      {
        // A fresh Etikett writes the header, because the header does not depend on any label data.
        new Etikett().WriteHeaderToCSV(writer);
        foreach (Etikett etikett in verwaltung)
        {
          // The user "Meier" and the company name go into every row, next to the period and client
          // number taken from the Verwaltung.
          etikett.WriteToCSV(writer, verwaltung, "Meier", "Muster GmbH");
        }
      }

      string[] zeilen = File.ReadAllLines(datei);
      // One header row plus the seven labels.
      Assert.Equal(8, zeilen.Length);
      // Every field, the last one included, ends with ';', so 22 separators mean 22 fields per
      // row.
      Assert.All(zeilen, z => Assert.Equal(22, z.Count(c => c == ';')));
      Assert.StartsWith("Konto;Kontobezeichnung;Anlagennummer;", zeilen[0]);
      Assert.EndsWith(";Freies Feld - Kategorie;Freies Feld - Bezeichnung;Freies Feld - Wert;", zeilen[0]);
      Assert.Equal("420;\"Technische Anlagen und Maschinen\";1;\"Drehmaschine DM 300\";0;\"\";100;\"Fertigung\";10;\"Serienfertigung\";4;\"Werkstatt\";"
                 + "15.03.2022;\"INV-0001\";Meier;01.01.2026;31.12.2026;1000;\"Muster GmbH\";\"Technik\";\"Seriennummer\";\"DM300-4711\";", zeilen[1]);
      Assert.StartsWith("480;\"Betriebs- und Geschäftsausstattung\";1;\"Schreibtisch höhenverstellbar\";", zeilen[3]);
      // For the split cost center the number field stays empty and the text reads "Aufteilung".
      Assert.Contains(";2;\"Laptop\";0;\"\";;\"Aufteilung\";;\"\";3;\"Büro 1. OG\";01.02.2025;", zeilen[4]);
    }

    [Theory]
    [InlineData(4711u, "01.01.2026", "Konnte Mandant 4711 nicht laden.")]
    [InlineData(1000u, "01.01.2025", "Kein Wirtschaftsjahr zum")]
    public void FehlerGebenFalseUndTrace(uint mandant, string beginn, string meldung)
    {
      // Tracing is an internal type, so its static TraceSource is reached through reflection.
      TraceSource quelle = (TraceSource)typeof(EtikettVerwaltung).Assembly.GetType("Common.Business.Anl.Etiketten.Tracing")
        .GetField("Trace", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
      StringWriter trace = new StringWriter();
      TextWriterTraceListener listener = new TextWriterTraceListener(trace);
      // The level is raised to All so that error messages reach the listener whatever the
      // configured switch says.
      quelle.Switch.Level = SourceLevels.All;
      quelle.Listeners.Add(listener);
      try
      {
        EtikettVerwaltung verwaltung = Verwaltung(mandant, beginn);

        Assert.False(verwaltung.AnalyzeContent());

        // Flushes so that buffered output is in the StringWriter before it is read.
        listener.Flush();
        Assert.Contains(meldung, trace.ToString());
        // A failed analysis leaves the label list empty.
        Assert.Empty(verwaltung);
      }
      finally
      {
        // Detached in finally so that later tests do not write into this test's writer.
        quelle.Listeners.Remove(listener);
      }
    }

    [Fact]
    public void UnbekannterAuswertungskreisWirft()
    {
      // Area 7 is not supported; both construction and analysis run inside the lambda, so the
      // exception may come from either.
      Assert.Throws<InvalidOperationException>(() => Verwaltung(kreis: 7).AnalyzeContent());
    }
  }
}
