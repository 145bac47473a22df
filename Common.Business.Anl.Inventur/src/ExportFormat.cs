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

        private InventurExportFormat _activeExportFormat;
        /// <summary>
        /// Gibt das aktuelle Exportformat zurück
        /// </summary>
        public InventurExportFormat GetActiveExportFormat()
        {
            return _activeExportFormat;
        }
        /// <summary>
        /// Setze das aktuelle Exportformat
        /// </summary>
        public void SetActiveExportFormat(InventurExportFormat exportFormat)
        {
            _activeExportFormat = exportFormat;
        }
    }
}
