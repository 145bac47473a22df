namespace Common.Business.Anl.Inventur
{
    using System.Collections.Generic;

    /// <summary>
    /// Einzelnen Zeilen der CSV Datei
    /// </summary>
    public class CsvLineInfo : List<CsvFieldInfo>
    {
    }
}
