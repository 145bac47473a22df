// Stand-in: the host's assets of a fiscal year (IWirtschaftsgutVerwaltung, IWirtschaftsgut).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dorrinex.BusinessModel.Anl.AnlConnect;
using RConnect.Daten;

namespace Dorrinex.Cli.Anl
{
  /// <summary>
  /// Die Wirtschaftsgüter, die im Wirtschaftsjahr im Bestand sind.
  /// </summary>
  public class AnlWirtschaftsgutVerwaltung : IWirtschaftsgutVerwaltung
  {
    private readonly AnlWirtschaftsjahr _wj;

    public AnlWirtschaftsgutVerwaltung(AnlWirtschaftsjahr wj)
    {
      _wj = wj;
    }

    public IAnlConnection Connection
    {
      get { return _wj.Project.Connection; }
    }

    #region IWirtschaftsgutVerwaltung

    public IWirtschaftsgut FindWirtschaftsgut(ulong fibuKonto, ulong nummer, ulong zusatzNummer)
    {
      return Create(Bestand().FirstOrDefault(wg => wg.FibuKonto == fibuKonto && wg.Nummer == nummer && wg.ZusatzNummer == zusatzNummer));
    }

    public IWirtschaftsgut FindWirtschaftsgutById(ulong wgId)
    {
      return Create(Bestand().FirstOrDefault(wg => wg.Id == wgId));
    }

    public ulong GetNextFreeWirtschaftsgutNummer(ulong fibuKonto)
    {
      throw new NotImplementedException();
    }

    public long Count()
    {
      return Bestand().LongCount();
    }

    public IEnumerator<IWirtschaftsgut> GetEnumerator()
    {
      return Bestand().Select(Create).ToList().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public void Dispose()
    {
    }

    #endregion

    private IEnumerable<Wirtschaftsgut> Bestand()
    {
      return _wj.Project.Mandant.WirtschaftsgueterIm(_wj.Daten);
    }

    private IWirtschaftsgut Create(Wirtschaftsgut wg)
    {
      return wg == null ? null : new AnlWirtschaftsgut(Connection, _wj.Project.Mandant, wg);
    }
  }

  /// <summary>
  /// Ein Wirtschaftsgut des Mandanten.
  /// </summary>
  public class AnlWirtschaftsgut : AnlObject, IWirtschaftsgut
  {
    private readonly Mandant _mandant;
    private readonly Wirtschaftsgut _daten;

    public AnlWirtschaftsgut(IAnlConnection connection, Mandant mandant, Wirtschaftsgut daten) : base(connection)
    {
      _mandant = mandant;
      _daten = daten;
    }

    #region IWirtschaftsgut

    public ulong Id
    {
      get { return _daten.Id; }
    }

    public IWgVariantenContainer Varianten
    {
      get { throw new NotImplementedException(); }
    }

    public ulong FibuKonto
    {
      get { return _daten.FibuKonto; }
    }

    public ulong Nummer
    {
      get { return _daten.Nummer; }
    }

    public ulong ZusatzNummer
    {
      get { return _daten.ZusatzNummer; }
    }

    public string Bezeichnung
    {
      get { return _daten.Bezeichnung; }
    }

    public string KurzBezeichnung
    {
      get { return _daten.KurzBezeichnung; }
    }

    public string InventarNummer
    {
      get { return _daten.InventarNummer; }
    }

    /// <summary>
    /// Standort zum Datum; null, wenn keiner gilt.
    /// </summary>
    public ulong? GetStandort(DateTime dateInWj)
    {
      return _daten.GetStandort(dateInWj);
    }

    public DateTime? AbgangsDatum
    {
      get { return _daten.AbgangsDatum; }
    }

    public int Menge
    {
      get { return _daten.Menge; }
    }

    public string FibuKontoKurzBezeichnung
    {
      get { return _mandant.FindKonto(_daten.FibuKonto)?.KurzBezeichnung ?? ""; }
    }

    public void SetInventarNummer(string inventarNummer)
    {
      _daten.InventarNummer = inventarNummer;
    }

    /// <summary>
    /// Der Standort gilt ab dem Datum.
    /// </summary>
    public void SetStandort(ulong standortNummer, DateTime dateInWj)
    {
      _daten.SetStandort(standortNummer, dateInWj);
    }

    public void SetMenge(int menge)
    {
      _daten.Menge = menge;
    }

    #endregion
  }
}
