/*
 * Gathers a client's number and name, the current fiscal year's dates, its assets and its
 * locations, and moves them between the project model, a JSON file and a semicolon separated CSV
 * file. Create fills these from the IAnlProject and runs at the start of both ToJson and ToCsv, so
 * each export reflects the project at that moment. FormatDataForCsv lays out a header and one row
 * per asset in a fixed order of 15 columns, and Import reads the same positions back, sorting rows
 * by status into WgListe or WgListeOhneEtikett. Export and import both pass values through
 * SanitizeString.
 */
namespace Common.Business.Anl.Inventur
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using Dorrinex.BusinessModel.Anl.AnlConnect;
    using Dorrinex.Framework.Base;

    using Newtonsoft.Json;

    /// <summary>
    /// Enthält Daten des aktuellen WJ
    /// </summary>
    [DataContract]
    public class DataInventarTemplate
    {
        /// <summary>
        /// Gets or sets Mandantnummer
        /// </summary>
        [DataMember]
        public ulong MandantNummer { get; set; }

        /// <summary>
        /// Gets or sets Bezeichnung des Mandanten
        /// </summary>
        [DataMember]
        public string MandantBezeichnung { get; set; }

        /// <summary>
        /// Gets or sets WirtschaftsjahrBeginn
        /// </summary>
        [DataMember]
        public DateTime WirtschaftsjahrBeginn { get; set; }

        /// <summary>
        /// Gets or sets WirtschaftsjahrEnde
        /// </summary>
        [DataMember]
        public DateTime WirtschaftsjahrEnde { get; set; }

        /// <summary>
        /// Gets WIrtschaftgutListe
        /// </summary>
        [DataMember]
        public List<DataWirtschaftsgut> WgListe { get; private set; }

        /// <summary>
        /// Gets alle erfassten Wirtschaftsgüter OHNE Etikett - jedes wird neu erstellt - ohne Anlagennummer
        /// </summary>
        [DataMember]
        public List<DataWirtschaftsgut> WgListeOhneEtikett { get; private set; }

        /// <summary>
        /// Gets Standortliste aller Standorte im WJ
        /// </summary>
        [DataMember]
        public List<DataStandort> StandortListe { get; private set; }

        /// <summary>
        /// Gets AnlProject
        /// </summary>
        private IAnlProject AnlProject { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataInventarTemplate"/> class.
        /// </summary>
        /// <param name="anlProject">IAnlProject</param>
        public DataInventarTemplate(IAnlProject anlProject)
        {
            // The lists are created only here and have private setters; Create and Import change
            // their contents rather than replacing them.
            this.WgListe = new List<DataWirtschaftsgut>();
            this.WgListeOhneEtikett = new List<DataWirtschaftsgut>();
            this.StandortListe = new List<DataStandort>();
            this.AnlProject = anlProject;
        }

        /// <summary>
        /// Bereinigt Eingabestring von unzulässigen Zeichen.
        /// </summary>
        /// <param name="input">Eingabestring </param>
        /// <returns>Bereinigter String.</returns>
        private static string SanitizeString(string input)
        {
            // Null or empty input gives an empty string rather than null, so every CSV field gets
            // a value.
            var value = "";
            if (!string.IsNullOrEmpty(input))
            {
                // CR and LF become the two-character texts backslash-r and backslash-n so a value
                // stays on one line for CsvReader, each quote gets a backslash before it, and
                // semicolons, the field delimiter, are removed; for example a;b becomes ab.
                value = input.Replace("\r", "\\r").Replace("\n", "\\n").Replace("\"", "\\\"").Replace(";", string.Empty);
            }

            return value;
        }

        /// <summary>
        /// Enum der Werte, die im csv Template erwartet werden
        /// </summary>
        public enum InventurStatus
        {
            /// <summary>
            /// Nicht gescannt - soll vorhanden sein, aber nicht gescannt
            /// </summary>
            NichtGescannt,

            /// <summary>
            /// gescannt - soll vorhanden sein und wurde gescannt
            /// </summary>
            Gescannt,

            /// <summary>
            /// neu - nicht in der Datenbank vorhanden - wird neu erstellt und in LISA angelegt
            /// </summary>
            Neu,
        }

        /// <summary>
        /// Zeile der CSV Datei - verwaltung Name der Eintragung, Wert und ob Texttrenner sein sollen.
        /// </summary>
        private struct CsvData
        {
            /// <summary>
            /// Gets LineName
            /// </summary>
            public readonly string LineName;

            /// <summary>
            /// Gets Value
            /// </summary>
            public readonly string Value;

            /// <summary>
            /// Gets a value indicating whether Gets
            /// </summary>
            public readonly bool UseTextDelimiter;

            /// <summary>
            /// Initializes a new instance of the <see cref="CsvData"/> struct.
            /// </summary>
            /// <param name="lineName">lineName</param>
            /// <param name="value">value</param>
            /// <param name="useTextDelimiter">useTextDelimiter</param>
            public CsvData(string lineName, string value, bool useTextDelimiter)
            {
                this.LineName = lineName;
                // Every value written to the CSV passes through SanitizeString here; LineName is
                // used as given.
                this.Value = DataInventarTemplate.SanitizeString(value);
                this.UseTextDelimiter = useTextDelimiter;
            }
        }

        /// <summary>
        /// Formatiert für CSV.
        /// </summary>
        /// <returns>lineInfoList</returns>
        private List<CsvLineInfo> FormatDataForCsv()
        {
            // With an empty WgListe no lines at all are returned, not even the header.
            var lineInfoList = new List<CsvLineInfo>();

            int lineCounter = 0;
            foreach (var inventarData in this.WgListe)
            {
                var lineInfo = new CsvLineInfo();

                // The location name comes from the first location with the same number; with no
                // match it is null, which CsvData turns into an empty field.
                var standortBez = this.StandortListe
                    .Where(dataStandort => dataStandort.Nummer.Equals(inventarData.Standortnummer))
                    .Select(dataStandort => dataStandort.Bezeichnung).FirstOrDefault();
                // This order fixes the column positions Import reads by index: 0 to 3 client and
                // fiscal year, 4 inventory number, 5 to 7 account, asset and extra number, 8 short
                // name, 9 quantity, 10 and 11 location, 12 comment, 13 status, 14 capture date.
                // Moving a column here without changing Import makes Import read the wrong values.
                var csvData = new List<CsvData>
                {
                    new CsvData("MdNr", this.MandantNummer.ToString(), false),
                    new CsvData("MdKurzBez", this.MandantBezeichnung, true),
                    new CsvData("WJBeginn", this.WirtschaftsjahrBeginn.ToString("dd.MM.yyyy"), false),
                    new CsvData("WJEnde", this.WirtschaftsjahrEnde.ToString("dd.MM.yyyy"), false),
                    new CsvData("InventarNr", inventarData.Inventarnummer, true),
                    new CsvData("FibuKonto", inventarData.Fibukonto.ToString(), false),
                    new CsvData("AnlagenNr", inventarData.Anlagennummer.ToString(), false),
                    new CsvData("ZusatzNr", inventarData.Zusatznummer.ToString(), false),
                    new CsvData("AnlagenKurzBez", inventarData.Kurzbezeichnung, true),
                    new CsvData("Menge", inventarData.Menge.ToString(), false),
                    new CsvData("StandortNr", inventarData.Standortnummer.ToString(), false),
                    new CsvData("StandortBez", standortBez, true),
                    new CsvData("Kommentar", inventarData.Kommentar, true),
                    new CsvData("Status", "0", false),  // immer 0 für Nicht Prüfung
                    new CsvData("ErfassungsDatum", null, false)
                };

                // Zeilen Namen aus der CsvData struct-Liste holen
                if (lineCounter == 0)
                {
                    // The header is built once, from the first asset's list, with the column names
                    // unquoted.
                    var headerLine = new CsvLineInfo();
                    headerLine.AddRange(csvData.Select(data => new CsvFieldInfo { FieldValue = data.LineName, TextDelimiter = false }));
                    lineInfoList.Add(headerLine);
                }

                lineCounter++;

                // Werte aus der CsvData struct-Liste holen
                lineInfo.AddRange(csvData.Select(data => new CsvFieldInfo { FieldValue = data.Value, TextDelimiter = data.UseTextDelimiter }));

                // The last value, the capture date, is empty, so the written line ends with a
                // semicolon; ReadCsv turns that into an empty last field, which keeps index 14
                // present on import.
                lineInfoList.Add(lineInfo);
            }

            return lineInfoList;
        }

        /// <summary>
        /// converts to json
        /// </summary>
        /// <param name="path">path</param>
        public void ToJson(string path)
        {
            // Nothing is written, and no file is created, when Create returns false because there
            // is no project.
            if (this.Create())
            {
                using (StreamWriter sw = new StreamWriter(path))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    // The class carries DataContract, so Json.NET writes only the DataMember
                    // properties and leaves out AnlProject.
                    serializer.Serialize(sw, this);
                }
            }
        }

        /// <summary>
        /// convert to csv
        /// </summary>
        /// <param name="path">path</param>
        public void ToCsv(string path)
        {
            if (this.Create())
            {
                // CsvReader serves only as the writer here; the list is set directly and no file
                // is read.
                var reader = new CsvReader(path)
                {
                    LineInfoList = this.FormatDataForCsv()
                };
                // Arguments are text delimiter, then field delimiter, in WriteCsv's order.
                reader.WriteCsv(path, '"', ';');
            }
        }

        /// <summary>
        /// import from csv
        /// </summary>
        /// <param name="path">path</param>
        /// <returns>IEnumerable string</returns>
        public IEnumerable<string> Import(string path)
        {
            var reader = new CsvReader(path);
            // ReadCsv takes the field delimiter first; errors while opening or reading the file
            // are not caught here and reach the caller.
            reader.ReadCsv(';', '"');

            // Holds one message per failing row; a failing row is skipped and the remaining rows
            // are still processed.
            var errorListe = new List<string>();

            int i = 0;
            // Skip(1) drops the header line that FormatDataForCsv writes.
            foreach (var lineInfo in reader.LineInfoList.Skip(1))
            {
                // Sanitize to remove containing separators
                foreach (var fieldInfo in lineInfo)
                {
                    fieldInfo.FieldValue = SanitizeString(fieldInfo.FieldValue);
                }

                try
                {
                    // A row with fewer than 14 fields throws on the index and lands in the error
                    // list. Enum.Parse accepts names or numbers: the exported 0 maps to
                    // NichtGescannt, 1 to Gescannt, 2 to Neu, and a number outside these is
                    // accepted too but matches neither branch below.
                    var dataWirtschaftsgut = new DataWirtschaftsgut(null, DateTime.Now)
                    {
                        Status = (InventurStatus)Enum.Parse(typeof(InventurStatus), lineInfo[13].FieldValue),
                    };
                    // Client and fiscal year come from the first row whose values parse; if one of
                    // these parses throws, i stays 0 and the next row tries again. DateTime.Parse
                    // follows the current culture, which has to accept the day-first dd.MM.yyyy
                    // text written on export.
                    if (i == 0)
                    {
                        this.MandantNummer = ulong.Parse(lineInfo[0].FieldValue);
                        this.MandantBezeichnung = lineInfo[1].FieldValue;
                        this.WirtschaftsjahrBeginn = DateTime.Parse(lineInfo[2].FieldValue);
                        this.WirtschaftsjahrEnde = DateTime.Parse(lineInfo[3].FieldValue);
                        i++;
                    }

                    // Scanned rows carry all asset fields; column 11, the location name, is not
                    // read back.
                    if (dataWirtschaftsgut.Status == DataInventarTemplate.InventurStatus.Gescannt)
                    {
                        dataWirtschaftsgut.Inventarnummer = lineInfo[4].FieldValue;
                        dataWirtschaftsgut.Fibukonto = ulong.Parse(lineInfo[5].FieldValue);
                        dataWirtschaftsgut.Anlagennummer = ulong.Parse(lineInfo[6].FieldValue);
                        dataWirtschaftsgut.Zusatznummer = ulong.Parse(lineInfo[7].FieldValue);
                        dataWirtschaftsgut.Kurzbezeichnung = lineInfo[8].FieldValue;
                        dataWirtschaftsgut.Menge = int.Parse(lineInfo[9].FieldValue);
                        dataWirtschaftsgut.Standortnummer = ulong.Parse(lineInfo[10].FieldValue);
                        dataWirtschaftsgut.Kommentar = lineInfo[12].FieldValue;
                        // An empty or unparsable capture date leaves ErfassungsDatum null; a date
                        // later than now throws, so the row is reported and not added.
                        if (DateTime.TryParse(lineInfo[14].FieldValue, out DateTime erfasst))
                        {
                            dataWirtschaftsgut.ErfassungsDatum = erfasst;
                            if (dataWirtschaftsgut.ErfassungsDatum > DateTime.Now)
                            {
                                throw new Exception("Erfassungsdatum kann nicht in der Zukunft liegen.");
                            }
                        }

                        // The lists are appended to, not cleared, so rows from several imports add
                        // up until Create runs.
                        this.WgListe.Add(dataWirtschaftsgut);
                    }

                    // Rows with status Neu have no label, so inventory, account, asset and extra
                    // numbers are not read and the item goes to WgListeOhneEtikett. Rows with
                    // status NichtGescannt are added to neither list.
                    if (dataWirtschaftsgut.Status == InventurStatus.Neu)
                    {
                        dataWirtschaftsgut.Kurzbezeichnung = lineInfo[8].FieldValue;
                        dataWirtschaftsgut.Standortnummer = ulong.Parse(lineInfo[10].FieldValue);
                        dataWirtschaftsgut.Kommentar = lineInfo[12].FieldValue;
                        dataWirtschaftsgut.Menge = int.Parse(lineInfo[9].FieldValue);
                        if (DateTime.TryParse(lineInfo[14].FieldValue, out DateTime erfasst))
                        {
                            dataWirtschaftsgut.ErfassungsDatum = erfasst;
                            if (dataWirtschaftsgut.ErfassungsDatum > DateTime.Now)
                            {
                                throw new Exception("Erfassungsdatum kann nicht in der Zukunft liegen.");
                            }
                        }

                        this.WgListeOhneEtikett.Add(dataWirtschaftsgut);
                    }
                }
                catch (Exception e)
                {
                    errorListe.Add(e.Message);
                }
            }

            return errorListe;
        }

        private bool Create()
        {
            // Without a project Create returns false before clearing anything, so all data stays
            // as it was.
            if (this.AnlProject == null)
            {
                return false;
            }

            // Starts from empty lists, so a second call or a call after Import writes no rows twice.
            this.StandortListe.Clear();
            this.WgListe.Clear();
            this.WgListeOhneEtikett.Clear();
            this.MandantNummer = this.AnlProject.GetMandantenNummer();
            this.MandantBezeichnung = this.AnlProject.GetMandatenBezeichnung();
            var wirtschaftsjahr = this.AnlProject.GetAktWj();
            // With no current fiscal year the lists stay empty, the dates keep their earlier
            // values and Create still returns true.
            if (wirtschaftsjahr != null)
            {
                this.WirtschaftsjahrBeginn = wirtschaftsjahr.Beginn;
                this.WirtschaftsjahrEnde = wirtschaftsjahr.Ende;
                // Progress runs from 1 to the asset count plus one; the location loop raises
                // events without moving Current, and each asset moves it by one. Example: 3 assets
                // give a maximum of 4, and Current ends at 4.
                var eventArgs = new ProgressEventArgs(string.Empty, "Inventur", "Erstelle Inventardatei...", 1, (int)wirtschaftsjahr.WirtschaftsgutVerwaltung.Count() + 1);
                ApplicationFactory.Application.OnRaiseProgress(this, eventArgs);
                foreach (var anlStandort in wirtschaftsjahr.StandortVerwaltung)
                {
                    ApplicationFactory.Application.OnRaiseProgress(this, eventArgs);
                    this.StandortListe.Add(new DataStandort(anlStandort));
                }

                var hashTableWg = new Dictionary<string, DataWirtschaftsgut>();
                foreach (var wg in wirtschaftsjahr.WirtschaftsgutVerwaltung)
                {
                    // Assets are keyed by inventory number: only the first asset with a given
                    // number is kept, while later ones are dropped but still counted for progress.
                    var key = wg.InventarNummer;
                    if (!hashTableWg.ContainsKey(key))
                    {
                        // Each asset's location is taken as of the fiscal year's start date.
                        hashTableWg.Add(key, new DataWirtschaftsgut(wg, wirtschaftsjahr.Beginn));
                    }

                    eventArgs.Current++;
                    ApplicationFactory.Application.OnRaiseProgress(this, eventArgs);
                }

                this.WgListe.AddRange(hashTableWg.Values);
                eventArgs.MaxCount = 0;
                ApplicationFactory.Application.OnRaiseProgress(this, eventArgs);
            }

            return true;
        }
    }
}
