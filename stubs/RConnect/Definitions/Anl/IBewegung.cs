// Stand-in: part of the host product's business-object API (RConnect), see stubs/RConnect.
namespace RConnect.Definitions.Anl
{
  public interface IBewegung
  {
  }
}
