/*
 * A read-only preset, identified by a string Id, that gives an AfAArt and a Nutzungsdauer for one
 * account number.
 */
using Dorrinex.BusinessModel.Anl.AnlConnect;
using RConnect.Definitions.Anl;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  public interface IAnlWgNeuanlageVorbelegung
  {
    string Id { get; }
    uint KontoNummer { get; }
    AfAArt Art { get; }
    uint Nutzungsdauer { get; }
  }
}
