// Stand-in: the host product's business-object API (RConnect): connection to the library, clients and their projects.
using System;
using System.Collections.Generic;
using RConnect.Definitions.Anl;

namespace RConnect.Definitions
{
  /// <summary>
  /// Verbindung zur Bibliothek der Geschäftsobjekte des Hosts, über den Hostdaten.
  /// </summary>
  public static class ResourceConnection
  {
    public enum ConnectionType
    {
      WithoutRootLocking
    }

    public static IBOLibrary ConnectToLibrary()
    {
      return new Objekte.BOLibrary(Daten.Hostdaten.Aktuell);
    }

    /// <summary>
    /// Sperren führt die Vertretung nicht; die Verbindungsart ändert nichts.
    /// </summary>
    public static IBOLibrary ConnectToLibrary(ConnectionType connectionType)
    {
      return ConnectToLibrary();
    }
  }

  public partial interface IBOLibrary : IDisposable
  {
    IContext Lock();
    /// <summary>
    /// Der Mandant mit der Nummer, null wenn es ihn nicht gibt.
    /// </summary>
    IMandant GetMandant(ulong mandantNr, bool exklusiv);
    /// <summary>
    /// Liste aller Mandanten (Spalten MandantNr, Kurzbezeichnung, Bezeichnung).
    /// </summary>
    IMandanten GetMandanten();
  }

  public interface IContext : IDisposable
  {
  }

  public interface IMandanten : IList<MandantenEintrag>
  {
  }

  public class MandantenEintrag
  {
    public uint MandantNr { get; set; }
    public string Kurzbezeichnung { get; set; }
    public string Bezeichnung { get; set; }
  }

  public enum ProjektSachgebiet
  {
    Anlagenbuchhaltung,
    Finanzbuchhaltung,
    Fibu = Finanzbuchhaltung
  }

  public partial interface IMandant
  {
    string GetKurzbezeichnung();
    /// <summary>
    /// Das Projekt des Sachgebiets: IAnlProject oder IFibuProject.
    /// </summary>
    IProject GetProject(ProjektSachgebiet sachgebiet, uint projektNr);
    List<Auswertungskreis> LoadAuswertungskreise();
  }

  public interface IProject
  {
  }

  public partial interface IAnlProject : IProject
  {
    /// <summary>
    /// Das Wirtschaftsjahr, in dem das Datum liegt, sonst null.
    /// </summary>
    IAnlWirtschaftsjahr FindWJ(DateTime dateInWj);
  }

  public enum KostKreis
  {
    Kostenstelle,
    Kostentraeger
  }
}
