// Stand-in: the host's defaults for new assets (AfA-Vorbelegungen) of a fiscal year, its account
// picker and the chart-of-accounts template file, over the host data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorrinex.BusinessModel.Anl.AnlConnect;
using Newtonsoft.Json;
using RConnect.Daten;
using RConnect.Definitions.Anl;

namespace Dorrinex.Cli.Anl
{
  /// <summary>
  /// Die AfA-Vorbelegungen eines Wirtschaftsjahres. Änderungen gelten sofort in den Hostdaten und werden in ihre Datei geschrieben.
  /// </summary>
  public class AnlWgNeuanlageVorbelegungsVerwaltung : IAnlWgNeuanlageVorbelegungsVerwaltung
  {
    /// <summary>
    /// Name der Vorlagendatei im Ordner der Hostdaten.
    /// </summary>
    private const string VorlageDateiname = "AfA-Vorbelegungen.Kontenrahmenvorlage.json";

    private readonly Mandant _mandant;
    private readonly Wirtschaftsjahr _wj;

    public AnlWgNeuanlageVorbelegungsVerwaltung(Mandant mandant, Wirtschaftsjahr wj)
    {
      _mandant = mandant;
      _wj = wj;
    }

    #region Vorbelegungen

    /// <summary>
    /// Refuses (null) an account that is not in the client's accounts or already has a default.
    /// </summary>
    public IAnlWgNeuanlageVorbelegung CreateVorbelegung(uint kontoNummer, AfAArt afaArt, uint nutzungsdauer)
    {
      if (_mandant.FindKonto(kontoNummer) == null || _wj.Vorbelegungen.Any(v => v.KontoNummer == kontoNummer))
      {
        return null;
      }

      Vorbelegung neu = new Vorbelegung { Id = Guid.NewGuid().ToString(), KontoNummer = kontoNummer, Art = afaArt.ToString(), Nutzungsdauer = nutzungsdauer };
      _wj.Vorbelegungen.Add(neu);
      _mandant.Hostdaten.Speichern();
      return new AnlWgNeuanlageVorbelegung(neu);
    }

    /// <summary>
    /// 0, or 1 when there is no default with that Id.
    /// </summary>
    public int UpdateVorbelegung(string id, AfAArt afaArt, uint nutzungsdauer)
    {
      Vorbelegung v = _wj.Vorbelegungen.FirstOrDefault(x => x.Id == id);
      if (v == null)
      {
        return 1;
      }
      v.Art = afaArt.ToString();
      v.Nutzungsdauer = nutzungsdauer;
      _mandant.Hostdaten.Speichern();
      return 0;
    }

    /// <summary>
    /// 0, or 1 when there is no default with that Id.
    /// </summary>
    public int DeleteVorbelegung(string id)
    {
      if (_wj.Vorbelegungen.RemoveAll(x => x.Id == id) == 0)
      {
        return 1;
      }
      _mandant.Hostdaten.Speichern();
      return 0;
    }

    public IEnumerator<IAnlWgNeuanlageVorbelegung> GetEnumerator()
    {
      return _wj.Vorbelegungen.Select(v => (IAnlWgNeuanlageVorbelegung)new AnlWgNeuanlageVorbelegung(v)).ToList().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    #endregion

    #region Fibu-Konten

    /// <summary>
    /// 0 with the account's name, or 1 and "" when the client has no such account.
    /// </summary>
    public int GetFibuKontoNummerBezeichnung(uint kontoNummer, out string bezeichnung)
    {
      Konto konto = _mandant.FindKonto(kontoNummer);
      bezeichnung = konto != null ? konto.Bezeichnung : "";
      return konto != null ? 0 : 1;
    }

    /// <summary>
    /// Shows the client's accounts (only asset accounts when anlageKonten) to choose one: 0 when
    /// one was chosen, 1 when the user cancelled.
    /// </summary>
    public int FibuKontoGui(bool anlageKonten, out uint kontoNummer, out string kontoBezeichnung)
    {
      kontoNummer = 0;
      kontoBezeichnung = "";

      List<Konto> konten = _mandant.Konten.Where(k => !anlageKonten || k.Anlagenkonto).OrderBy(k => k.Nummer).ToList();

      using (FibuKontoAuswahl dlg = new FibuKontoAuswahl(konten))
      {
        if (dlg.ShowDialog() != DialogResult.OK || dlg.Konto == null)
        {
          return 1;
        }
        kontoNummer = (uint)dlg.Konto.Nummer;
        kontoBezeichnung = dlg.Konto.Bezeichnung;
      }
      return 0;
    }

    #endregion

    #region Kontenrahmen-Vorlage

    /// <summary>
    /// Writes the fiscal year's defaults (account, type, useful life) to the template file: 0, or
    /// -1 when it cannot be written.
    /// </summary>
    public int SaveVorbelegungenKontenrahmenVorlage()
    {
      string dateipfad;
      GetVorbelegungenKontenrahmenVorlageDateipfad(out dateipfad);
      try
      {
        List<Vorbelegung> vorlage = _wj.Vorbelegungen.Select(v => new Vorbelegung { KontoNummer = v.KontoNummer, Art = v.Art, Nutzungsdauer = v.Nutzungsdauer }).ToList();
        File.WriteAllText(dateipfad, JsonConvert.SerializeObject(vorlage, Formatting.Indented));
      }
      catch (IOException)
      {
        return -1;
      }
      catch (UnauthorizedAccessException)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Replaces the fiscal year's defaults by those of the template: 0, 1 when there is no template
    /// file, -1 when it cannot be read.
    /// </summary>
    public int LoadVorbelegungenKontenrahmenVorlage()
    {
      string dateipfad;
      GetVorbelegungenKontenrahmenVorlageDateipfad(out dateipfad);
      if (!File.Exists(dateipfad))
      {
        return 1;
      }

      List<Vorbelegung> vorlage;
      try
      {
        vorlage = JsonConvert.DeserializeObject<List<Vorbelegung>>(File.ReadAllText(dateipfad));
      }
      catch (Exception e) when (e is IOException || e is JsonException)
      {
        return -1;
      }

      _wj.Vorbelegungen.Clear();
      foreach (Vorbelegung v in vorlage)
      {
        v.Id = Guid.NewGuid().ToString();
        _wj.Vorbelegungen.Add(v);
      }
      _mandant.Hostdaten.Speichern();
      return 0;
    }

    /// <summary>
    /// The template file lies in the host data's folder; the path is given whether or not the file exists.
    /// </summary>
    public int GetVorbelegungenKontenrahmenVorlageDateipfad(out string dateipfad)
    {
      dateipfad = Path.Combine(Hostdaten.Aktuell.Ordner, VorlageDateiname);
      return 0;
    }

    /// <summary>
    /// 0, 1 when there is no template file, -1 when it cannot be deleted.
    /// </summary>
    public int DeleteVorbelegungenKontenrahmenVorlage()
    {
      string dateipfad;
      GetVorbelegungenKontenrahmenVorlageDateipfad(out dateipfad);
      if (!File.Exists(dateipfad))
      {
        return 1;
      }
      try
      {
        File.Delete(dateipfad);
      }
      catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
      {
        return -1;
      }
      return 0;
    }

    #endregion

    public void Dispose()
    {
    }
  }

  /// <summary>
  /// Eine AfA-Vorbelegung der Hostdaten; eine unbekannte Art steht dort als Zahl.
  /// </summary>
  public class AnlWgNeuanlageVorbelegung : IAnlWgNeuanlageVorbelegung
  {
    private readonly Vorbelegung _daten;

    public AnlWgNeuanlageVorbelegung(Vorbelegung daten)
    {
      _daten = daten;
    }

    public string Id { get { return _daten.Id; } }
    public uint KontoNummer { get { return _daten.KontoNummer; } }
    public AfAArt Art { get { return (AfAArt)Enum.Parse(typeof(AfAArt), _daten.Art); } }
    public uint Nutzungsdauer { get { return _daten.Nutzungsdauer; } }
  }

  /// <summary>
  /// Auswahl eines Fibu-Kontos aus einer Liste.
  /// </summary>
  public class FibuKontoAuswahl : Form
  {
    private readonly List<Konto> _konten;
    private readonly ListBox _liste = new ListBox { Name = "listKonten", Dock = DockStyle.Fill, IntegralHeight = false };

    public FibuKontoAuswahl(List<Konto> konten)
    {
      _konten = konten;
      Text = "Konto auswählen";
      ClientSize = new System.Drawing.Size(360, 300);
      StartPosition = FormStartPosition.CenterParent;
      MinimizeBox = MaximizeBox = false;

      foreach (Konto k in konten)
      {
        _liste.Items.Add(k.Nummer + " " + k.Bezeichnung);
      }

      Button ok = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
      Button abbrechen = new Button { Name = "btnCancel", Text = "Abbrechen", DialogResult = DialogResult.Cancel };
      FlowLayoutPanel knoepfe = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
      knoepfe.Controls.Add(abbrechen);
      knoepfe.Controls.Add(ok);

      Controls.Add(_liste);
      Controls.Add(knoepfe);
      AcceptButton = ok;
      CancelButton = abbrechen;
    }

    /// <summary>
    /// Das gewählte Konto, null ohne Auswahl.
    /// </summary>
    public Konto Konto
    {
      get { return _liste.SelectedIndex >= 0 ? _konten[_liste.SelectedIndex] : null; }
    }
  }
}
