using RConnect.Definitions.Anl;

namespace AnlRConnectTestApp
{
  /// <summary>
  /// Vertritt ein einzelnes Positionsfilterelement, basierend auf <see cref="PositionFilterItem"/>. 
  /// </summary>
  internal class FilterItem: PositionFilterItem 
  {
    /// <summary>
    /// Erzeugt eine neue Instanz der Klasse <see cref="FilterItem"/>,
    /// die eine einzelne Position durch ihre Nummer spezifiziert.
    /// </summary>
    public FilterItem(ulong nummer) : base(nummer)
    {
    }

    /// <summary>
    /// Erzeugt eine neue Instanz der Klasse <see cref="FilterItem"/>,
    /// die einen Positionsbereich spezifiziert. 
    /// </summary>
    public FilterItem(ulong von, ulong bis) : base(von, bis)
    {
    }

    /// <summary>
    /// Gibt die Repräsentation des Filterelements in Form einer Zeichenkette zurück. 
    /// </summary>
    /// <returns>
    /// Die Repräsentation des Filterelements in Form einer Zeichenkette.
    /// </returns> 
    public override string ToString()
    {
      // Nummer 0 marks a range item, so a range is printed only when no single number is set.
      string sFilter; 
      if (Nummer > 0)
      {
        sFilter = Nummer.ToString();
      }
      else
      {
        // A range from 100 to 199 is shown as "100 - 199".
        sFilter = Von.ToString();
        sFilter += " - "; 
        sFilter += Bis.ToString();
      }
      return sFilter; 
    }
  }
}
