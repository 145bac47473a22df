using System;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  /// <summary>
  /// <para>Interface für einen "Sonderabschreibungsplan" eines Wirtschaftsguts</para>
  /// </summary>
  public interface ISonderAfA : IAnlObject, IAnlConnectionObject
  {
    /// <summary>
    /// <para>Findet den definierten Wert zum jährlichen Sonder-AfA-Index für das Datum in "Jahr"</para>
    /// </summary>
    /// <param name="datumInJahr">Datum im Jahr, für das der Index geholt wird</param>
    /// <returns>null wenn kein Index definiert ist, sonst den gefundenen Wert als int?</returns>
    int? GetJahresIndex( DateTime datumInJahr );
  }
}
