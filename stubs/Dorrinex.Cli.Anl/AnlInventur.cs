// Stand-in: the host's stocktakes of a fiscal year (IAnlInventurVerwaltung, IAnlInventur,
// IAnlInventurEintrag, IAnlInventurWgOhneEtikett).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dorrinex.BusinessModel.Anl.AnlConnect;
using RConnect.Daten;

namespace Dorrinex.Cli.Anl
{
  /// <summary>
  /// Die Inventuren des Wirtschaftsjahres. Die DefaultInventur gehört nicht zur Aufzählung.
  /// </summary>
  public class AnlInventurVerwaltung : IAnlInventurVerwaltung
  {
    private readonly AnlWirtschaftsjahr _wj;

    public AnlInventurVerwaltung(AnlWirtschaftsjahr wj)
    {
      _wj = wj;
    }

    public IAnlConnection Connection
    {
      get { return _wj.Project.Connection; }
    }

    #region Sperre

    /// <summary>
    /// false, wenn die Verwaltung bereits gesperrt ist.
    /// </summary>
    public bool LockInventurVerwaltung()
    {
      if (_wj.Daten.InventurGesperrt)
      {
        return false;
      }
      _wj.Daten.InventurGesperrt = true;
      ((AnlConnection)Connection).Speichern();
      return true;
    }

    public bool UnLockInventurVerwaltung()
    {
      _wj.Daten.InventurGesperrt = false;
      ((AnlConnection)Connection).Speichern();
      return true;
    }

    public bool IsVerwaltungLocked()
    {
      return _wj.Daten.InventurGesperrt;
    }

    #endregion

    #region Inventuren

    public IAnlInventur DefaultInventur
    {
      get { return Create(_wj.Daten.DefaultInventur); }
    }

    public IAnlInventur CreateInventur()
    {
      Inventur inventur = new Inventur { Id = _wj.Daten.Inventuren.Select(i => i.Id).DefaultIfEmpty().Max() + 1 };
      _wj.Daten.Inventuren.Add(inventur);
      ((AnlConnection)Connection).Speichern();
      return Create(inventur);
    }

    /// <summary>
    /// Sucht auch die DefaultInventur; sie hält die Einträge der nicht erfassten Wirtschaftsgüter.
    /// </summary>
    public IAnlInventur Find(ulong inventurId)
    {
      return Create(_wj.Daten.Inventuren.Concat(new[] { _wj.Daten.DefaultInventur }).FirstOrDefault(i => i.Id == inventurId));
    }

    public IAnlInventur FindByAppUUID(string uuid)
    {
      return Create(_wj.Daten.Inventuren.FirstOrDefault(i => i.UUID == uuid));
    }

    /// <summary>
    /// Die Aufzählung läuft über eine Kopie der Liste, so dass sie beim Löschen weiterläuft.
    /// </summary>
    public IEnumerator<IAnlInventur> GetEnumerator()
    {
      return _wj.Daten.Inventuren.Select(Create).ToList().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    #endregion

    #region Datenaustausch

    /// <summary>
    /// Mit fileMode den Zeitpunkt des letzten Inventardaten-Exports; null, wenn keiner gespeichert ist.
    /// </summary>
    public DateTime? GetLastPortalUploadDate(bool fileMode)
    {
      if (!fileMode)
      {
        throw new NotImplementedException();
      }
      DateTime? datum = _wj.Daten.LetzterInventarDatenExport;
      return datum == DateTime.MinValue ? null : datum;
    }

    public void SetLastInventarDatenExportDate(DateTime dateTime)
    {
      _wj.Daten.LetzterInventarDatenExport = dateTime;
      ((AnlConnection)Connection).Speichern();
    }

    public bool DoPortalUpload()
    {
      throw new NotImplementedException();
    }

    public string GetEncryptedInventurFilePassword()
    {
      throw new NotImplementedException();
    }

    public void SetEncryptedInventurFilePassword(string password)
    {
      throw new NotImplementedException();
    }

    public void SetInventurFilePasswordIsGenerated(bool isGenerated)
    {
      throw new NotImplementedException();
    }

    public bool IsInventurFilePasswordGenerated
    {
      get { throw new NotImplementedException(); }
    }

    #endregion

    public void Dispose()
    {
    }

    private IAnlInventur Create(Inventur inventur)
    {
      return inventur == null ? null : new AnlInventur(Connection, _wj.Daten, inventur);
    }
  }

  /// <summary>
  /// Eine Inventur mit ihren Einträgen und Wirtschaftsgütern ohne Etikett.
  /// </summary>
  public class AnlInventur : AnlObject, IAnlInventur
  {
    private readonly Wirtschaftsjahr _wj;
    private readonly Inventur _daten;

    public AnlInventur(IAnlConnection connection, Wirtschaftsjahr wj, Inventur daten) : base(connection)
    {
      _wj = wj;
      _daten = daten;
    }

    #region Kopfdaten

    public ulong GetID()
    {
      return _daten.Id;
    }

    public void SetUUIDFromApp(string uuid)
    {
      _daten.UUID = uuid;
    }

    public string GetUUIDFromApp()
    {
      return _daten.UUID;
    }

    public void SetStandort(ulong standortNummer)
    {
      _daten.Standort = standortNummer;
    }

    public ulong GetStandort()
    {
      return _daten.Standort;
    }

    public void SetBezeichnung(string bezeichnung)
    {
      _daten.Bezeichnung = bezeichnung;
    }

    public string GetBezeichnung()
    {
      return _daten.Bezeichnung;
    }

    public void SetMitarbeiter(string mitarbeiter)
    {
      _daten.Mitarbeiter = mitarbeiter;
    }

    public string GetMitarbeiter()
    {
      return _daten.Mitarbeiter;
    }

    public void SetStatus(InventurStatusEnum status)
    {
      _daten.Status = (int)status;
    }

    public InventurStatusEnum GetStatus()
    {
      return (InventurStatusEnum)_daten.Status;
    }

    public void SetDatumErfasst(DateTime datumErfasst)
    {
      _daten.DatumErfasst = datumErfasst;
    }

    public DateTime GetDatumErfasst()
    {
      return _daten.DatumErfasst;
    }

    #endregion

    #region Einträge

    /// <summary>
    /// Der neue Eintrag gehört sofort zur Inventur, mit einem Schlüssel, den kein anderer Eintrag der Inventur hat.
    /// </summary>
    public IAnlInventurEintrag CreateEintrag()
    {
      InventurEintrag eintrag = new InventurEintrag { Key = _daten.Eintraege.Select(e => e.Key).DefaultIfEmpty().Max() + 1 };
      _daten.Eintraege.Add(eintrag);
      ((AnlConnection)Connection).Speichern();
      return new AnlInventurEintrag(Connection, eintrag);
    }

    public IAnlInventurWgOhneEtikett CreateWgOhneEtikett()
    {
      WgOhneEtikett wg = new WgOhneEtikett();
      _daten.WgOhneEtikett.Add(wg);
      ((AnlConnection)Connection).Speichern();
      return new AnlInventurWgOhneEtikett(Connection, wg);
    }

    /// <summary>
    /// Eine List&lt;IAnlInventurWgOhneEtikett&gt;.
    /// </summary>
    public IList<IAnlInventurWgOhneEtikett> GetWgListOhneEtikett()
    {
      return _daten.WgOhneEtikett.Select(wg => (IAnlInventurWgOhneEtikett)new AnlInventurWgOhneEtikett(Connection, wg)).ToList();
    }

    public IAnlInventurEintrag Find(ulong fibuKonto, ulong anlNummer, ulong zusatzNummer)
    {
      return Create(_daten.Eintraege.FirstOrDefault(e => e.Fibukonto == fibuKonto && e.Anlagennummer == anlNummer && e.Zusatznummer == zusatzNummer));
    }

    public IAnlInventurEintrag FindByKey(ulong key)
    {
      return Create(_daten.Eintraege.FirstOrDefault(e => e.Key == key));
    }

    /// <summary>
    /// Löscht die Inventur; die DefaultInventur wird dabei geleert.
    /// </summary>
    public void DeleteInventur()
    {
      if (_wj.DefaultInventur == _daten)
      {
        _wj.DefaultInventur = new Inventur { Id = _daten.Id };
      }
      else
      {
        _wj.Inventuren.Remove(_daten);
      }
    }

    public IEnumerator<IAnlInventurEintrag> GetEnumerator()
    {
      return _daten.Eintraege.Select(Create).ToList().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    #endregion

    private IAnlInventurEintrag Create(InventurEintrag eintrag)
    {
      return eintrag == null ? null : new AnlInventurEintrag(Connection, eintrag);
    }
  }

  /// <summary>
  /// Ein Eintrag einer Inventur.
  /// </summary>
  public class AnlInventurEintrag : AnlObject, IAnlInventurEintrag
  {
    private readonly InventurEintrag _daten;

    public AnlInventurEintrag(IAnlConnection connection, InventurEintrag daten) : base(connection)
    {
      _daten = daten;
    }

    #region IAnlInventurEintrag

    public ulong GetEintragKey()
    {
      return _daten.Key;
    }

    public void SetEintragKey(ulong key)
    {
      _daten.Key = key;
    }

    public ulong GetZugeordnetesWgId()
    {
      return _daten.WgId;
    }

    /// <summary>
    /// Übernimmt Id, Konto, Nummer, Zusatznummer und Inventarnummer des Wirtschaftsguts; null löscht alle fünf.
    /// </summary>
    public void SetZugeordnetesWg(IWirtschaftsgut wg)
    {
      _daten.WgId = wg?.Id ?? 0;
      _daten.Fibukonto = wg?.FibuKonto ?? 0;
      _daten.Anlagennummer = wg?.Nummer ?? 0;
      _daten.Zusatznummer = wg?.ZusatzNummer ?? 0;
      _daten.Inventarnummer = wg?.InventarNummer ?? "";
    }

    public bool IsGeprueft()
    {
      return _daten.Geprueft;
    }

    public void SetGeprueft(bool geprueft)
    {
      _daten.Geprueft = geprueft;
    }

    public string GetInventarnummer()
    {
      return _daten.Inventarnummer;
    }

    public void SetInventarnummer(string inventarNummer)
    {
      _daten.Inventarnummer = inventarNummer;
    }

    public ulong GetStandortnummer()
    {
      return _daten.Standort;
    }

    public void SetStandortnummer(ulong nummer)
    {
      _daten.Standort = nummer;
    }

    public int GetMenge()
    {
      return _daten.Menge;
    }

    public void SetMenge(int menge)
    {
      _daten.Menge = menge;
    }

    public InventurEintragStatusEnum GetStatus()
    {
      return (InventurEintragStatusEnum)_daten.Status;
    }

    public void SetStatus(InventurEintragStatusEnum status)
    {
      _daten.Status = (int)status;
    }

    public string GetKommentar()
    {
      return _daten.Kommentar;
    }

    public void SetKommentar(string kommentar)
    {
      _daten.Kommentar = kommentar;
    }

    public DateTime GetDatumErfasst()
    {
      return _daten.DatumErfasst;
    }

    public void SetDatumErfasst(DateTime erfasst)
    {
      _daten.DatumErfasst = erfasst;
    }

    public ulong GetFibukonto()
    {
      return _daten.Fibukonto;
    }

    public void SetFibukonto(ulong konto)
    {
      _daten.Fibukonto = konto;
    }

    public ulong GetAnlagennummer()
    {
      return _daten.Anlagennummer;
    }

    public void SetAnlagennummer(ulong nummer)
    {
      _daten.Anlagennummer = nummer;
    }

    public ulong GetZusatznummer()
    {
      return _daten.Zusatznummer;
    }

    public void SetZusatznummer(ulong nummer)
    {
      _daten.Zusatznummer = nummer;
    }

    #endregion
  }

  /// <summary>
  /// Ein ohne Etikett erfasstes Wirtschaftsgut; der Eintragsschlüssel verbindet es mit seinem Inventureintrag.
  /// </summary>
  public class AnlInventurWgOhneEtikett : AnlObject, IAnlInventurWgOhneEtikett
  {
    private readonly WgOhneEtikett _daten;

    public AnlInventurWgOhneEtikett(IAnlConnection connection, WgOhneEtikett daten) : base(connection)
    {
      _daten = daten;
    }

    #region IAnlInventurWgOhneEtikett

    public void SetBezeichnung(string bezeichnung)
    {
      _daten.Bezeichnung = bezeichnung;
    }

    public string GetBezeichnung()
    {
      return _daten.Bezeichnung;
    }

    public void SetStandort(ulong standort)
    {
      _daten.Standort = standort;
    }

    public ulong GetStandort()
    {
      return _daten.Standort;
    }

    public ulong GetInventurEintragKey()
    {
      return _daten.EintragKey;
    }

    public void SetInventurEintragKey(ulong key)
    {
      _daten.EintragKey = key;
    }

    #endregion
  }
}
