/*
 * Base for disposable objects that expose the IAnlConnection they belong to.
 */
using System;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  public interface IAnlConnectionObject : IDisposable
  {
    IAnlConnection Connection { get; }
  }
}
