/*
 * Reads a delimited text file into lines of fields, each field remembering whether it was wrapped
 * in the text delimiter, and writes such lines back out. ReadCsv fills LineInfoList, which
 * WriteCsv and BuildLine turn back into text, so the same list can be read, changed and rewritten,
 * or set from outside and only written. While reading, a start index is shared across each line:
 * CheckTextDelimiter moves it past an opening quote and picks the text that marks the field's end.
 * Reading and writing both use the platform's default encoding.
 */
namespace Common.Business.Anl.Inventur
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Custom <see cref="CsvReader"/> besitzt folgende Regel in der CSV-Datei:
    /// Es darf KEINE SemiKolon im Text erfasst werden!
    /// </summary>
    public class CsvReader
    {
        /// <summary>
        /// csv file name
        /// </summary>
        private readonly string csvFile;

        /// <summary>
        /// Gets or sets LineInfoList
        /// </summary>
        public List<CsvLineInfo> LineInfoList { get => this.lineInfoList; set => this.lineInfoList = value; }

        /// <summary>
        /// Liste der einzelnen Zeilen der csv datei.
        /// </summary>
        private List<CsvLineInfo> lineInfoList = new List<CsvLineInfo>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CsvReader"/> class.
        /// </summary>
        /// <param name="file">file name</param>
        public CsvReader(string file)
        {
            this.csvFile = file;
        }

        /// <summary>
        /// Read the CSV file
        /// </summary>
        /// <param name="fieldDelimiter">FieldDelimiter, default ;</param>
        /// <param name="textDelimiter">textDelimiter, default "</param>
        public void ReadCsv(char fieldDelimiter, char textDelimiter)
        {
            // Clearing first means a second call replaces the earlier result instead of appending
            // to it.
            this.lineInfoList.Clear();
            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing; Encoding.Default matches the encoding WriteCsv uses.
            StreamReader sr = new StreamReader(new FileStream(this.csvFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Encoding.Default);
            int readStartIndex = 0;

            while (!sr.EndOfStream)
            {
                // Each physical line is one record, and a line break inside a quoted value is not
                // joined with the next line, which is why DataInventarTemplate turns CR and LF
                // into backslash texts before writing.
                string line = sr.ReadLine();

                // Empty lines are dropped because CheckTextDelimiter reads the character at the
                // start index and would throw on a zero-length line.
                if (line.Length == 0)
                {
                    continue;
                }

                CsvLineInfo lineInfo = new CsvLineInfo();
                bool eol = false;
                while (!eol)
                {
                    CsvFieldInfo fieldInfo = new CsvFieldInfo();
                    // Sets the field's quoted flag and, for a quoted field, moves readStartIndex
                    // past the opening quote. The returned end marker is quote plus field
                    // delimiter for quoted fields, so a field delimiter inside quotes does not end
                    // the field: for the line "a;b";c the fields are a;b and c.
                    string delimiter = this.CheckTextDelimiter(ref fieldInfo, line, ref readStartIndex, fieldDelimiter, textDelimiter);

                    // Ordinal search from the current position; -1 means no further end marker, so
                    // this is the last field of the line.
                    int fieldValEnd = line.IndexOf(delimiter, readStartIndex, StringComparison.Ordinal);
                    string fieldValue;
                    if (fieldValEnd != -1)
                    {
                        fieldValue = line.Substring(readStartIndex, fieldValEnd - readStartIndex);
                        // Skips the whole end marker, two characters for a quoted field, so the
                        // next field starts right after the delimiter.
                        readStartIndex = fieldValEnd + delimiter.Length;
                        eol = false;
                    }
                    else
                    {
                        // Last field on the line: if it was quoted, the closing quote is cut off.
                        // An unquoted last field keeps any quote it contains.
                        int secondTextDelimiter = line.IndexOf(textDelimiter, readStartIndex);
                        if (fieldInfo.TextDelimiter && secondTextDelimiter >= 0)
                        {
                            fieldValue = line.Substring(readStartIndex, secondTextDelimiter - readStartIndex);
                        }
                        else
                        {
                            fieldValue = line.Substring(readStartIndex);
                        }

                        eol = true;
                    }

                    fieldInfo.FieldValue = fieldValue;
                    lineInfo.Add(fieldInfo);

                    // A line ending in a delimiter, such as a;b; would otherwise leave
                    // readStartIndex at the line length and make CheckTextDelimiter throw; instead
                    // one empty unquoted field is added, giving a, b and an empty string.
                    if (readStartIndex >= line.Length && fieldValEnd != -1)
                    {
                        fieldInfo = new CsvFieldInfo();
                        fieldInfo.FieldValue = string.Empty;
                        fieldInfo.TextDelimiter = false;
                        lineInfo.Add(fieldInfo);
                        eol = true;
                    }
                }

                this.lineInfoList.Add(lineInfo);
                // readStartIndex is declared outside the line loop, so it has to return to 0
                // before the next line.
                readStartIndex = 0;
            }

            sr.Close();
        }

        /// <summary>
        /// Schreibt die Informationen in die csv Datei.
        /// </summary>
        public void WriteCsv(string path, char textDelimiter, char fieldDelimiter)
        {
            // append is false, so an existing file is overwritten. The parameter order here is
            // text delimiter, then field delimiter, the reverse of ReadCsv.
            StreamWriter sw = new StreamWriter(path, false, Encoding.Default);

            foreach (CsvLineInfo lineInfo in this.lineInfoList)
            {
                // Empty formula and range leave every value as it is, apart from the trimming
                // BuildLine applies.
                sw.WriteLine(this.BuildLine(lineInfo, textDelimiter, fieldDelimiter, string.Empty, string.Empty));
            }

            sw.Close();
        }

        /// <summary>
        /// BuildLine
        /// </summary>
        /// <param name="lineInfo">CsvLineInfo</param>
        /// <param name="textDelimiter">textDelimiter</param>
        /// <param name="fieldDelimiter">fieldDelimiter</param>
        /// <param name="newFormula">newFormula</param>
        /// <param name="accountRange">accountRange</param>
        /// <returns>this</returns>
        public string BuildLine(CsvLineInfo lineInfo, char textDelimiter, char fieldDelimiter, string newFormula, string accountRange)
        {
            var line = string.Empty;
            string textD = string.Empty;
            string textD2 = string.Empty;

            // i is the 1-based field position; it decides which fields the formula and range
            // replace and whether a delimiter follows.
            int i = 1;
            foreach (CsvFieldInfo fieldInfo in lineInfo)
            {
                if (!string.IsNullOrEmpty(fieldInfo.FieldValue))
                {
                    // Trailing whitespace is trimmed on the stored field object itself, so
                    // building a line also changes the values held in the list.
                    fieldInfo.FieldValue = fieldInfo.FieldValue.TrimEnd();
                }

                // Quoted fields get the text delimiter on both sides; the value in between is
                // written as it is, with no quote inside it doubled or escaped.
                if (fieldInfo.TextDelimiter)
                {
                    textD = textDelimiter.ToString();
                    textD2 = textDelimiter.ToString();
                }
                else
                {
                    textD = string.Empty;
                    textD2 = string.Empty;
                }

                // newFormula must not be null, since Equals is called on it. When it is non-empty,
                // the third value is replaced by newFormula and the fourth by accountRange, each
                // still wrapped according to that field's own quoted flag.
                if (!newFormula.Equals(string.Empty))
                {
                    if (i == 3)
                    {
                        line = $"{line}{textD}{newFormula}{textD2}";
                    }
                    else if (i == 4)
                    {
                        line = $"{line}{textD}{accountRange}{textD2}";
                    }
                    else
                    {
                        line = $"{line}{textD}{fieldInfo.FieldValue}{textD2}";
                    }
                }
                else
                {
                    line = $"{line}{textD}{fieldInfo.FieldValue}{textD2}";
                }

                // The delimiter goes only between fields, so for three fields it follows fields 1
                // and 2: (1, unquoted), (Name plus a trailing space, quoted), (x, unquoted) gives
                // 1;"Name";x. An empty line info yields an empty string.
                if (lineInfo.Count > i)
                {
                    line = $"{line}{fieldDelimiter}";
                }

                i++;
            }

            return line;
        }

        private string CheckTextDelimiter(ref CsvFieldInfo fieldInfo, string line, ref int readStartIndex, char fieldDelimiter, char textDelimiter)
        {
            string delimiter;
            // Needs readStartIndex inside the line; ReadCsv keeps this by skipping empty lines and
            // stopping after a trailing delimiter.
            if (Convert.ToChar(line.Substring(readStartIndex, 1)).Equals(textDelimiter))
            {
                fieldInfo.TextDelimiter = true;
                readStartIndex++;
                delimiter = textDelimiter + fieldDelimiter.ToString();
            }
            else
            {
                fieldInfo.TextDelimiter = false;
                delimiter = fieldDelimiter.ToString();
            }

            return delimiter;
        }
    }
}
