using System;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
 /// <summary>
 /// <para>Dieses Interface kapselt die AwesomeAnlagen (TM) Standortklasse.</para>
 /// </summary>
 public interface IAnlStandort : IDisposable
  {
    /// <summary>
    /// <para>Ruft die Standortnummer ab.</para>
    /// </summary>
    ulong Nummer { get; }
    /// <summary>
    /// <para>Ruft die Standortbezeichnung ab.</para>
    /// </summary>
    string Bezeichnung { get; }
    /// <summary>
    /// <para>Ruft die Nummer des direkten Parent-Standorts ab.</para>
    /// </summary>
    ulong? ParentStandort { get; }
    /// <summary>
    /// <para>Aendert die vorhandene Standortbezeichnung.</para>
    /// </summary>
    /// <param name="bezeichnung">Die neue Bezeichnung</param>
    void SetBezeichnung( string bezeichnung );
    /// <summary>
    /// <para>Aendert den vorhandenen Parent-Standort.</para>
    /// </summary>
    /// <param name="standort">Die Nummer des neuen Parent-Standortes (null bedeutet, es gibt keinen Parent mehr)</param>
    void SetParentStandort( ulong? standort );
  }
}
