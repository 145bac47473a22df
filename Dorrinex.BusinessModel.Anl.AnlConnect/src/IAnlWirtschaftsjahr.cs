/*
 * One Wirtschaftsjahr, bounded by Beginn and Ende, giving access to its AfA variants and to its
 * Wirtschaftsgut, inventory and Standort managers.
 */
using System;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{

  /// <summary>
  /// <para>Interface für eine Wirtschaftsjahr</para>
  /// </summary>
  public interface IAnlWirtschaftsjahr : IDisposable
  {
    DateTime Beginn { get; }
    DateTime Ende { get; }
    IAnlAfAVariantenList AfAVarianten { get; }
    IWirtschaftsgutVerwaltung WirtschaftsgutVerwaltung { get; }
    IAnlInventurVerwaltung InventurVerwaltung { get; }
    IAnlStandortVerwaltung StandortVerwaltung { get; }
  }
}
