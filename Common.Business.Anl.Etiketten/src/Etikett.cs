/*
 * Holds the data for one asset label and writes it as a semicolon-separated CSV row. The analysis
 * constructor fills the fields from several sources: the evaluation position of a Wirtschaftsgut,
 * its account position, the Wirtschaftsgut's master data and, optionally, the Fibu fiscal year.
 * WriteHeaderToCSV and WriteToCSV then emit a 22-column header and row whose column order must
 * stay in step. Each row also takes shared values from the EtikettVerwaltung passed in: AfA
 * variant, evaluation period, client number, and Freies Feld category and name.
 */
using System;
using System.IO;

using RConnect.Definitions;
using RConnect.Definitions.Anl;
using RConnect.Definitions.Fibu;

namespace Common.Business.Anl.Etiketten
{
  public class Etikett
  {
    public UInt64 FibuKonto { get; set; }
    public string FibuKontoBez { get; set; }
    public string AnlNummer { get; set; }
    public string WgBezeichnung { get; set; }
    public UInt64 KostenStelleNummer { get; set; }
    public string KostenStelleBez { get; set; }
    /// <summary>
    /// Set when a non-empty cost-centre distribution exists in the evaluation period; WriteToCSV
    /// shows it as "Aufteilung" only when no master cost centre number is set.
    /// </summary>
    public bool KostenStelleHasAufteilung { get; set; }
    public UInt64 KostenTraegerNummer { get; set; }
    public string KostenTraegerBez { get; set; }
    public bool KostenTraegerHasAufteilung { get; set; }
    public UInt64 StandortNummer { get; set; }
    public string StandortBez { get; set; }
    public DateTime DatumAnschaffung { get; set; }
    public string InventarNummer { get; set; }
    public string FreiesFeld { get; set; }
    public UInt64 LieferantNummer { get; set; }
    public string LieferantBezeichnung { get; set; }

    /// <summary>
    /// Fills fixed sample values and the current time; FreiesFeld and both supplier fields stay at
    /// their defaults.
    /// </summary>
    public Etikett()
    {
      FibuKonto = 520;
      FibuKontoBez = "Konzobezeichnung";
      AnlNummer = "520001/1";
      WgBezeichnung = "Test PKW";
      KostenStelleNummer = 123;
      KostenStelleBez = "Testkostenstelle";
      KostenTraegerNummer = 123;
      KostenTraegerBez = "Testkostenträger";
      StandortNummer = 123;
      StandortBez = "Teststandort";
      DatumAnschaffung = DateTime.Now;
      InventarNummer = "520001/1 0001";
    }

    /// <summary>
    /// Fields left unset keep their defaults: 0 for numbers, false for the flags, null for strings
    /// and DateTime.MinValue for the date. This happens when wirtschaftsgut is null or when a
    /// master-data lookup returns false.
    /// </summary>
    public Etikett(IAuswPositionWirtschaftsgut wgPos, IAuswPosition fibuKontoPos, IWirtschaftsgut wirtschaftsgut, 
                   AuswertungsParameter parameter, EtikettVerwaltung verwaltung, IWirtschaftsjahr fibuWj)
    {
      AnlNummer = wgPos.Nummer.ToString();

      // Example: Nummer 520001 with ZusatzNummer 1 gives "520001/1"; with ZusatzNummer 0 no suffix
      // is added.
      if (wgPos.ZusatzNummer > 0)
      {
        AnlNummer += "/";
        AnlNummer += wgPos.ZusatzNummer.ToString();
      }

      // Line breaks (CRLF, bare CR or LF) are normalised to Environment.NewLine here so that
      // WriteToCSV can replace exactly that sequence with a space.
      WgBezeichnung = wgPos.Bezeichnung.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", Environment.NewLine);
      InventarNummer = wgPos.InventarNummer;

      FibuKonto = fibuKontoPos.Nummer;
      FibuKontoBez = fibuKontoPos.Bezeichnung.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", Environment.NewLine);

      if (wirtschaftsgut != null)
      {
        ulong stammNr;
        string stammBez;

        // The lookup reports success through its return value; on false the number stays 0, which
        // WriteToCSV treats as having no cost centre.
        if (wirtschaftsgut.StammDaten.GetStammKostenStelle(KostKreis.Kostenstelle, out stammNr, out stammBez))
        {
          KostenStelleNummer = stammNr;
          KostenStelleBez = stammBez;
        }

        // Only whether a non-empty distribution exists between AuswBeginn and AuswEnde is kept,
        // not its contents.
        IKostVerteilungList kostenstellenVerteilungen = wirtschaftsgut.GetKostVerteilungen(KostKreis.Kostenstelle, parameter.AuswBeginn, parameter.AuswEnde);
        if (kostenstellenVerteilungen != null && kostenstellenVerteilungen.Count > 0)
        {
          KostenStelleHasAufteilung = true;
        }
        
        IKostVerteilungList kostentraegerVerteilungen = wirtschaftsgut.GetKostVerteilungen(KostKreis.Kostentraeger, parameter.AuswBeginn, parameter.AuswEnde);
        if (kostentraegerVerteilungen != null && kostentraegerVerteilungen.Count > 0)
        {
          KostenTraegerHasAufteilung = true;
        }

        if (wirtschaftsgut.StammDaten.GetStammKostenStelle(KostKreis.Kostentraeger, out stammNr, out stammBez))
        {
          KostenTraegerNummer = stammNr;
          KostenTraegerBez = stammBez;
        }

        // The location is taken as of the evaluation start date.
        if (wirtschaftsgut.StammDaten.GetStandort(parameter.AuswBeginn, out stammNr, out stammBez))
        {
          StandortNummer = stammNr;
          StandortBez = stammBez;
        }

        DatumAnschaffung = wirtschaftsgut.GetAnschaffungsDatum();

        // Category and field come from the EtikettVerwaltung, so they must be set there before the
        // analysis runs.
        FreiesFeld = wirtschaftsgut.StammDaten.GetFreiesFeldWert(verwaltung.FreiesFeldKategorie, verwaltung.FreiesFeld);

        LieferantNummer = wirtschaftsgut.StammDaten.GetLieferant(parameter.AuswBeginn);

        // The supplier name is resolved only for a positive supplier number with a Fibu fiscal
        // year at hand, going through account, personal account and contact. A null at any step
        // leaves LieferantBezeichnung null.
        if (LieferantNummer > 0 && fibuWj != null)
        {
          IKonto fibuKonto = fibuWj.GetKonto(LieferantNummer);
          if (fibuKonto != null)
          {
            IPersKonto fibuPersKonto = fibuKonto.GetPersKonto();
            if (fibuPersKonto != null)
            {
              LieferantBezeichnung = fibuPersKonto.GetKontakt().Name;
            }
          }
        }
      }
    }

    /// <summary>
    /// Column order must match WriteToCSV field for field, and every column, including the last,
    /// ends with a semicolon. Returns 0 in every case.
    /// </summary>
    public int WriteHeaderToCSV(StreamWriter csvWriter)
    {
      string line = "";
      line += "Konto;";
      line += "Kontobezeichnung;";
      line += "Anlagennummer;";
      line += "Wirtschaftsgutbezeichnung;";
      line += "Nummer AfA-Variante;";
      line += "Bezeichnung AfA-Variante;";
      line += "Nummer Kostenstelle;";
      line += "Bezeichnung Kostenstelle;";
      line += "Nummer Kostenträger;";
      line += "Bezeichnung Kostenträger;";
      line += "Nummer Standort;";
      line += "Bezeichnung Standort;";
      line += "Anschaffungsdatum;";
      line += "Inventarnummer;";
      line += "Benutzer;";
      line += "Auswertungsbeginn;";
      line += "Auswertungsende;";
      line += "Nummer Mandant;";
      line += "Bezeichnung Mandant;";
      line += "Freies Feld - Kategorie;";
      line += "Freies Feld - Bezeichnung;";
      line += "Freies Feld - Wert;";
      csvWriter.WriteLine(line);
      return 0;
    }
    /// <summary>
    /// Text columns are wrapped in double quotes; number and date columns are not. Returns 0 in
    /// every case.
    /// </summary>
    public int WriteToCSV(StreamWriter csvWriter, EtikettVerwaltung verwaltung, string bbsUser, string mandantBezeichnung)
    {
      string line = "";
      line += FibuKonto.ToString() + ";";
      // Line breaks, normalised to Environment.NewLine in the constructor, become spaces so the
      // field stays on one CSV line.
      line += "\"" + FibuKontoBez.Replace(Environment.NewLine, " ") + "\";";
      line += AnlNummer + ";";
      line += "\"" + WgBezeichnung.Replace(Environment.NewLine, " ") + "\";";
      line += verwaltung.NummerAfAVariante.ToString() + ";";
      line += "\"" + verwaltung.BezeichnungAfAVariante + "\";";


      // A cost centre number of 0 means none comes from master data, so the number column is left
      // empty. If a distribution exists, the description is then replaced by "Aufteilung".
      // Example: number 0 with KostenStelleHasAufteilung true writes ;"Aufteilung"; for the two
      // columns.
      string kostenStelleBez = KostenStelleBez;
      if (KostenStelleNummer != 0)
      {
        line += KostenStelleNummer.ToString() + ";";
      }
      else
      {
        if (KostenStelleHasAufteilung)
        {
          kostenStelleBez = "Aufteilung";
        }
        line += ";";
      }
      line += "\"" + kostenStelleBez + "\";";


      // Same rule as for the cost centre, using the cost unit's own flag.
      string kostenTraegerBez = KostenTraegerBez;
      if (KostenTraegerNummer != 0)
      {
        line += KostenTraegerNummer.ToString() + ";";
      }
      else
      {
        if (KostenTraegerHasAufteilung)
        {
          kostenTraegerBez = "Aufteilung";
        }
        line += ";";
      }
      line += "\"" + kostenTraegerBez + "\";";

      // The location has no distribution case: a number of 0 gives an empty column, and a null
      // description gives an empty quoted field.
      if (StandortNummer != 0)
      {
        line += StandortNummer.ToString() + ";";
      }
      else
      {
        line += ";";
      }
      line += "\"" + StandortBez + "\";";

      // The dots in this custom pattern are literal, so the output does not depend on the
      // culture's date separator.
      line += DatumAnschaffung.ToString("dd.MM.yyyy");
      line += ";\"";
      line += InventarNummer;
      line += "\";";
      line += bbsUser + ";";
      line += verwaltung.AuswBeginn.ToString("dd.MM.yyyy");
      line += ";";
      line += verwaltung.AuswEnde.ToString("dd.MM.yyyy");
      line += ";";
      line += verwaltung.MandantNummer.ToString();
      line += ";\"";
      line += mandantBezeichnung;
      line += "\";\"";
      line += verwaltung.FreiesFeldKategorie;
      line += "\";\"";
      line += verwaltung.FreiesFeld;
      line += "\";\"";
      line += FreiesFeld;
      line += "\";";
      csvWriter.WriteLine(line);

      return 0;
    }
  }
}
