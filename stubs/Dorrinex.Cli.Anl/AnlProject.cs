// Stand-in: the host's project (one client) and fiscal year of the asset register.
using System;
using Dorrinex.BusinessModel.Anl.AnlConnect;
using RConnect.Daten;

namespace Dorrinex.Cli.Anl
{
  /// <summary>
  /// Anlagenbuchhaltung eines Mandanten.
  /// </summary>
  public class AnlProject : IAnlProject
  {
    public AnlProject(AnlConnection connection, Mandant mandant)
    {
      Connection = connection;
      Mandant = mandant;
    }

    public IAnlConnection Connection { get; }

    /// <summary>
    /// Der Mandant in den Hostdaten.
    /// </summary>
    public Mandant Mandant { get; }

    #region IAnlProject

    public IAnlWirtschaftsjahr FindWj(DateTime dateInWj)
    {
      return CreateWj(Mandant.FindWj(dateInWj));
    }

    public IAnlWirtschaftsjahr GetAktWj()
    {
      return CreateWj(Mandant.AktWj);
    }

    public ulong GetMandantenNummer()
    {
      return Mandant.Nummer;
    }

    /// <summary>
    /// Die Kurzbezeichnung des Mandanten (die Inventurvorlage schreibt sie als MdKurzBez).
    /// </summary>
    public string GetMandatenBezeichnung()
    {
      return Mandant.Kurzbezeichnung;
    }

    public IIabVerwaltung GetIabVerwaltung(IABFilter filter)
    {
      throw new NotImplementedException();
    }

    public IAnlWgNeuanlageVorbelegungsVerwaltung GetWgNeuanlageVorbelegungsVerwaltung(IAnlWirtschaftsjahr wj)
    {
      return new AnlWgNeuanlageVorbelegungsVerwaltung(Mandant, ((AnlWirtschaftsjahr)wj).Daten);
    }

    public bool IsInventurDataExchangeByFile()
    {
      return Mandant.AktWj.InventurDatenaustauschPerDatei;
    }

    public void SetInventurDataExchangeByFile(bool exchangeByFile)
    {
      Mandant.AktWj.InventurDatenaustauschPerDatei = exchangeByFile;
      Mandant.Hostdaten.Speichern();
    }

    public void Dispose()
    {
    }

    #endregion

    private IAnlWirtschaftsjahr CreateWj(Wirtschaftsjahr wj)
    {
      return wj == null ? null : new AnlWirtschaftsjahr(this, wj);
    }
  }

  /// <summary>
  /// Ein Wirtschaftsjahr des Mandanten mit seinen Verwaltungen.
  /// </summary>
  public class AnlWirtschaftsjahr : IAnlWirtschaftsjahr
  {
    public AnlWirtschaftsjahr(AnlProject project, Wirtschaftsjahr daten)
    {
      Project = project;
      Daten = daten;
    }

    public AnlProject Project { get; }

    /// <summary>
    /// Das Wirtschaftsjahr in den Hostdaten.
    /// </summary>
    public Wirtschaftsjahr Daten { get; }

    #region IAnlWirtschaftsjahr

    public DateTime Beginn
    {
      get { return Daten.Beginn; }
    }

    public DateTime Ende
    {
      get { return Daten.Ende; }
    }

    public IAnlAfAVariantenList AfAVarianten
    {
      get { throw new NotImplementedException(); }
    }

    public IWirtschaftsgutVerwaltung WirtschaftsgutVerwaltung
    {
      get { return new AnlWirtschaftsgutVerwaltung(this); }
    }

    public IAnlInventurVerwaltung InventurVerwaltung
    {
      get { return new AnlInventurVerwaltung(this); }
    }

    public IAnlStandortVerwaltung StandortVerwaltung
    {
      get { return new AnlStandortVerwaltung(this); }
    }

    public void Dispose()
    {
    }

    #endregion
  }
}
