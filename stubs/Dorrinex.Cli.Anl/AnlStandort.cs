// Stand-in: the host's Standorte of a fiscal year (IAnlStandortVerwaltung, IAnlStandort).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dorrinex.BusinessModel.Anl.AnlConnect;
using RConnect.Daten;

namespace Dorrinex.Cli.Anl
{
  /// <summary>
  /// Die Standorte des Wirtschaftsjahres.
  /// </summary>
  public class AnlStandortVerwaltung : IAnlStandortVerwaltung
  {
    private readonly AnlWirtschaftsjahr _wj;

    public AnlStandortVerwaltung(AnlWirtschaftsjahr wj)
    {
      _wj = wj;
    }

    public IAnlConnection Connection
    {
      get { return _wj.Project.Connection; }
    }

    #region IAnlStandortVerwaltung

    /// <summary>
    /// Der Standort mit der Nummer; null, wenn es ihn nicht gibt.
    /// </summary>
    public IAnlStandort FindStandort(ulong nummer)
    {
      Standort standort = _wj.Daten.Standorte.FirstOrDefault(s => s.Nummer == nummer);
      return standort == null ? null : new AnlStandort(standort);
    }

    public IAnlStandort CreateStandort(ulong nummer, string bezeichnung)
    {
      throw new NotImplementedException();
    }

    public void DeleteStandort(ulong nummer, bool deleteUnterStandorte)
    {
      throw new NotImplementedException();
    }

    public IEnumerator<IAnlStandort> GetEnumerator()
    {
      return _wj.Daten.Standorte.Select(s => (IAnlStandort)new AnlStandort(s)).ToList().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public void Dispose()
    {
    }

    #endregion
  }

  /// <summary>
  /// Ein Standort.
  /// </summary>
  public class AnlStandort : IAnlStandort
  {
    private readonly Standort _daten;

    public AnlStandort(Standort daten)
    {
      _daten = daten;
    }

    #region IAnlStandort

    public ulong Nummer
    {
      get { return _daten.Nummer; }
    }

    public string Bezeichnung
    {
      get { return _daten.Bezeichnung; }
    }

    public ulong? ParentStandort
    {
      get { return _daten.Parent; }
    }

    public void SetBezeichnung(string bezeichnung)
    {
      throw new NotImplementedException();
    }

    public void SetParentStandort(ulong? standort)
    {
      throw new NotImplementedException();
    }

    public void Dispose()
    {
    }

    #endregion
  }
}
