// Stand-in: the host product's business-object API (RConnect): the ledger project, its fiscal years and accounts.
using System;

namespace RConnect.Definitions.Fibu
{
  public partial interface IFibuProject : IProject
  {
    IWirtschaftsjahr AktuellesWJ { get; }
    /// <summary>
    /// Das Wirtschaftsjahr, in dem das Datum liegt, sonst null.
    /// </summary>
    IWirtschaftsjahr GetWJ(DateTime dateInWj);
  }

  public partial interface IWirtschaftsjahr
  {
    DateTime Beginn { get; }
    DateTime Ende { get; }
    /// <summary>
    /// Das Konto mit der Nummer, sonst null.
    /// </summary>
    IKonto GetKonto(ulong nummer);
  }

  public partial interface IKonto
  {
    /// <summary>
    /// Das Personenkonto, null bei einem Sachkonto.
    /// </summary>
    IPersKonto GetPersKonto();
  }

  public interface IPersKonto
  {
    IKontakt GetKontakt();
  }

  public interface IKontakt
  {
    string Name { get; }
  }
}
