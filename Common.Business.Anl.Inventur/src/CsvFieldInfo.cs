namespace Common.Business.Anl.Inventur
{
    /// <summary>
    /// Feldinformationen der CSV Datei
    /// </summary>
    public class CsvFieldInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CsvFieldInfo"/> class.
        /// </summary>
        public CsvFieldInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CsvFieldInfo"/> class.
        /// </summary>
        /// <param name="fValue">fValue</param>
        /// <param name="tDelimiter">tDelimiter</param>
        public CsvFieldInfo(string fValue, bool tDelimiter)
        {
            // Sets both values in one step.
            this.FieldValue = fValue;
            this.TextDelimiter = tDelimiter;
        }

        /// <summary>
        /// Gets or sets FieldValue
        /// </summary>
        public string FieldValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether TextDelimiter
        /// </summary>
        public bool TextDelimiter { get; set; }
    }
}
