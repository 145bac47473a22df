// Stand-in: part of the host product's business-object API (RConnect), see stubs/RConnect.
namespace RConnect.Definitions.Anl
{
  /// <summary>
  /// Abschreibungsarten des Hosts.
  /// </summary>
  public enum AfAArt
  {
    linear = 0,
    linearFAfaProz,
    degressivAutomUeberg,
    degressivManUeberg,
    degressivArithmetisch,
    keineAfa,
    vollAfa,
    gebLAfa33,
    gebLAfa25,
    gebLAfa50,
    gebLAfa40,
    gebDAfaEidg,
    gebDAfaBelg,
    gebDAfaBsp2,
    gebDAfaDK,
    gebDAfaSchweden,
    gwgSofortAfa,
    gwgPoolAfa
  }
}
