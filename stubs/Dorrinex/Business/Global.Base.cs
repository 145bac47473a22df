// Stand-in: the host's access to the current client (Mandant), from the host data.
using RConnect.Daten;

namespace Dorrinex.Business.Global.Base
{
  public interface IMandant
  {
    uint Nr { get; }
  }

  public static class MandantFactory
  {
    /// <summary>
    /// Der aktuelle Mandant des Hosts; null, wenn keiner gewählt ist.
    /// </summary>
    public static void GetCurrentMandant(out IMandant mandant)
    {
      uint nr = Hostdaten.Aktuell.AktuellerMandant;
      mandant = nr != 0 ? new Mandant(nr) : null;
    }

    private class Mandant : IMandant
    {
      public Mandant(uint nr)
      {
        Nr = nr;
      }

      public uint Nr { get; private set; }
    }
  }
}
