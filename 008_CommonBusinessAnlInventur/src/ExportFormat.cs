namespace Common.Business.Anl.Inventur
{
    /// <summary>
    /// Holds the chosen export format. CSV is the only value, and it is also the default.
    /// </summary>
    public class ExportFormat
    {
        public enum InventurExportFormat
        {
            CSV
        }

        private InventurExportFormat _activExportFormat;
        /// <summary>
        /// Gibt das aktuelle Exportformat zurück
        /// </summary>
        public InventurExportFormat GetActiveExportFormat()
        {
            return _activExportFormat;
        }
        /// <summary>
        /// Setze das aktuelle Exportformat
        /// </summary>
        public void SetActivExportFormat(InventurExportFormat exportFormat)
        {
            _activExportFormat = exportFormat;
        }
    }
}
