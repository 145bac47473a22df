/*
 * Hands out IAnlProject objects, with or without a mandant number, and the RConnect conversion
 * helper.
 */
using System;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  public interface IAnlConnection : IDisposable
  {
    IAnlProject GetAnlProject();
    IAnlProject GetAnlProject(ulong mandantNr);
    IRConnectAnlConnectHelper GetRConnectAnlConnectHelper();
  }
}
