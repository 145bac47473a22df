// Stand-in: the host's business objects behind the RConnect interfaces (library, client, projects,
// ledger), over the host data.
using System;
using System.Collections.Generic;
using System.Linq;
using RConnect.Definitions;
using RConnect.Definitions.Anl;
using RConnect.Definitions.Fibu;

namespace RConnect.Objekte
{
  internal partial class BOLibrary : IBOLibrary
  {
    private readonly Daten.Hostdaten _daten;

    public BOLibrary(Daten.Hostdaten daten)
    {
      _daten = daten;
    }

    public IContext Lock()
    {
      return new Kontext();
    }

    public IMandant GetMandant(ulong mandantNr, bool exklusiv)
    {
      Daten.Mandant mandant = _daten.FindMandant(mandantNr);
      return mandant == null ? null : new MandantObjekt(mandant);
    }

    public IMandanten GetMandanten()
    {
      MandantenListe liste = new MandantenListe();
      liste.AddRange(_daten.Mandanten.Select(m => new MandantenEintrag { MandantNr = m.Nummer, Kurzbezeichnung = m.Kurzbezeichnung, Bezeichnung = m.Bezeichnung }));
      return liste;
    }

    public void Dispose()
    {
    }
  }

  internal class Kontext : IContext
  {
    public void Dispose()
    {
    }
  }

  internal class MandantenListe : List<MandantenEintrag>, IMandanten
  {
  }

  internal partial class MandantObjekt : IMandant
  {
    private readonly Daten.Mandant _mandant;

    public MandantObjekt(Daten.Mandant mandant)
    {
      _mandant = mandant;
    }

    public string GetKurzbezeichnung()
    {
      return _mandant.Kurzbezeichnung;
    }

    public IProject GetProject(ProjektSachgebiet sachgebiet, uint projektNr)
    {
      switch (sachgebiet)
      {
        case ProjektSachgebiet.Anlagenbuchhaltung: return new AnlProject(_mandant);
        case ProjektSachgebiet.Finanzbuchhaltung: return new FibuProject(_mandant);
        default: return null;
      }
    }

    public List<Auswertungskreis> LoadAuswertungskreise()
    {
      return _mandant.Auswertungskreise.Select(k => new Auswertungskreis { AuswertungskreisID = k.Id, Bezeichnung = k.Bezeichnung }).ToList();
    }
  }

  internal partial class AnlProject : IAnlProject
  {
    private readonly Daten.Mandant _mandant;

    public AnlProject(Daten.Mandant mandant)
    {
      _mandant = mandant;
    }

    public IAnlWirtschaftsjahr FindWJ(DateTime dateInWj)
    {
      Daten.Wirtschaftsjahr wj = _mandant.FindWj(dateInWj);
      return wj == null ? null : new AnlWirtschaftsjahr(_mandant, wj);
    }
  }

  #region Fibu

  internal partial class FibuProject : IFibuProject
  {
    private readonly Daten.Mandant _mandant;

    public FibuProject(Daten.Mandant mandant)
    {
      _mandant = mandant;
    }

    public IWirtschaftsjahr AktuellesWJ
    {
      get { return _mandant.AktWj == null ? null : new FibuWirtschaftsjahr(_mandant, _mandant.AktWj); }
    }

    public IWirtschaftsjahr GetWJ(DateTime dateInWj)
    {
      Daten.Wirtschaftsjahr wj = _mandant.FindWj(dateInWj);
      return wj == null ? null : new FibuWirtschaftsjahr(_mandant, wj);
    }
  }

  internal partial class FibuWirtschaftsjahr : IWirtschaftsjahr
  {
    private readonly Daten.Mandant _mandant;
    private readonly Daten.Wirtschaftsjahr _wj;

    public FibuWirtschaftsjahr(Daten.Mandant mandant, Daten.Wirtschaftsjahr wj)
    {
      _mandant = mandant;
      _wj = wj;
    }

    public DateTime Beginn { get { return _wj.Beginn; } }
    public DateTime Ende { get { return _wj.Ende; } }

    public IKonto GetKonto(ulong nummer)
    {
      Daten.Konto konto = _mandant.FindKonto(nummer);
      return konto == null ? null : new FibuKonto(konto);
    }
  }

  /// <summary>
  /// Ein Konto; Personenkonto ist es, wenn es einen Kontakt hat.
  /// </summary>
  internal partial class FibuKonto : IKonto, IPersKonto, IKontakt
  {
    private readonly Daten.Konto _konto;

    public FibuKonto(Daten.Konto konto)
    {
      _konto = konto;
    }

    public IPersKonto GetPersKonto()
    {
      return _konto.Kontakt.Length > 0 ? this : null;
    }

    public IKontakt GetKontakt()
    {
      return this;
    }

    public string Name { get { return _konto.Kontakt; } }
  }

  #endregion
}
