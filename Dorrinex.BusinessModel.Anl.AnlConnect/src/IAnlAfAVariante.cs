/*
 * Declares an AfA variant with a number and a name, and a disposable, enumerable list of variants
 * that can return the steuerrechtliche one.
 */
using System;
using System.Collections.Generic;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  public interface IAnlAfAVariante : IDisposable
  {
    ulong Nummer { get; }
    string Bezeichnung { get; }
  }

  public interface IAnlAfAVariantenList : IEnumerable<IAnlAfAVariante>, IDisposable
  {
    IAnlAfAVariante GetSteuerrechtlicheAfAVariante();
  }
}
