using System;
using System.Collections.Generic;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{

  /// <summary>
  /// <para>Interface für eine Verwaltung von Investitionsabzugsbeträge eines Liegenschaftsprojekts</para>
  /// </summary>
  public interface IIabVerwaltung : IDisposable, IEnumerable<IIab>
  {
    /// <summary>
    /// The guid is optional and defaults to null.
    /// </summary>
    IIab CreateIAB( string name, DateTime bildung, DateTime anlageInWjBeginn, decimal akhk, decimal betrag, System.Guid? guid = null );
    /// <summary>
    /// Searches by the internal unique id, not by FremdId.
    /// </summary>
    IIab FindById( ulong iabId );
  }
}
