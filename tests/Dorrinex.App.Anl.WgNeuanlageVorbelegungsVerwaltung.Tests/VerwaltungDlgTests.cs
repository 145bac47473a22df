/*
 * Tests drive VerwaltungDlg, the non-modal list of account presets, together with its Worker,
 * against a fresh hostdata.json copy. Hostdaten can edit the JSON, writes it to a new temp folder
 * and points ANL_HOSTDATA there; Dispose deletes that folder again. Modal dialogs are answered by
 * one shared timer: Antworten queues steps before the click that opens them, and each tick takes
 * the newest visible modal form. It records that form's type name in _gesehen and runs the next
 * step on it, or cancels it when the queue is empty. The remaining helpers find controls by name,
 * pick an account, focus a grid row and encode Enabled states as digits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung.Business;
using Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung.ModelView;
using Newtonsoft.Json.Linq;
using Xunit;
using AfAArtTyp = RConnect.Definitions.Anl.AfAArt;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung.Tests
{
  public class VerwaltungDlgTests : IDisposable
  {
    private const DialogResult Ja = DialogResult.Yes, Nein = DialogResult.No;
    private VerwaltungDlg _dlg;
    private Timer _timer;
    /// <summary>
    /// Steps stay queued across Antworten calls; the timer is created once, and later calls only
    /// add steps.
    /// </summary>
    private readonly Queue<Action<Form>> _schritte = new Queue<Action<Form>>();
    /// <summary>Typen der modalen Fenster, die der Reihe nach beantwortet wurden.</summary>
    private readonly List<string> _gesehen = new List<string>();

    #region Hilfen

    /// <summary>Frische Kopie der Hostdaten in einem eigenen Ordner (dort liegt auch die Vorlage).</summary>
    private static void Hostdaten(Action<JObject> aendern = null)
    {
      JObject daten = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hostdata.json")));
      aendern?.Invoke(daten);
      string ordner = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "anl003-" + Guid.NewGuid().ToString("N"))).FullName;
      File.WriteAllText(Path.Combine(ordner, "hostdata.json"), daten.ToString());
      Environment.SetEnvironmentVariable("ANL_HOSTDATA", Path.Combine(ordner, "hostdata.json"));
    }

    private void Oeffnen()
    {
      _dlg = new VerwaltungDlg();
      _dlg.Show();
    }

    /// <summary>
    /// Beantwortet die nächsten modalen Fenster der Reihe nach; ein Fenster ohne Schritt wird abgebrochen.
    /// </summary>
    private void Antworten(params Action<Form>[] schritte)
    {
      schritte.ToList().ForEach(_schritte.Enqueue);
      if (_timer != null)
      {
        return;
      }
      Form zuletzt = null;
      _timer = new Timer { Interval = 50 };
      _timer.Tick += (s, e) =>
      {
        // The last visible modal form is the innermost dialog; skipping the form handled on the
        // last tick keeps it from being answered twice while it closes.
        Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
        if (f == null || f == zuletzt)
        {
          return;
        }
        zuletzt = f;
        _gesehen.Add(f.GetType().Name);
        // BeginInvoke posts the step to run after the tick returns; when no step is queued, the
        // form is cancelled.
        f.BeginInvoke(_schritte.Count > 0 ? _schritte.Dequeue() : (x => x.DialogResult = DialogResult.Cancel), f);
      };
      _timer.Start();
    }

    private static Action<Form> Antwort(DialogResult r)
    {
      return f => f.DialogResult = r;
    }

    private static T C<T>(Form f, string name) where T : Control
    {
      return (T)f.Controls.Find(name, true)[0];
    }

    private static void Klick(Form f, string name)
    {
      C<Button>(f, name).PerformClick();
    }

    /// <summary>Wählt im Kontodialog des Hosts das Konto und bestätigt.</summary>
    private static Action<Form> Konto(uint nummer)
    {
      return f =>
      {
        ListBox liste = f.Controls.OfType<ListBox>().Single();
        // Matching on the number plus a space keeps, for example, 42 from matching 420; when
        // nothing matches, the index becomes -1.
        liste.SelectedIndex = liste.Items.Cast<string>().ToList().FindIndex(k => k.StartsWith(nummer + " "));
        Klick(f, "btnOK");
      };
    }

    private static void Art(Form f, AfAArtTyp art)
    {
      ComboBoxEdit combo = C<ComboBoxEdit>(f, "comboAfAArt");
      // First throws when no item has the requested Art.
      combo.SelectedItem = combo.Properties.Items.Cast<AfAArt>().First(a => a.Art == art);
    }

    private List<Vorbelegung> Liste()
    {
      // The grid's DataSource is the list itself, so a test reads the current presets straight
      // from it.
      return (List<Vorbelegung>)C<GridControl>(_dlg, "gridVorbelegungen").DataSource;
    }

    private string Zeilen()
    {
      return string.Join("|", Liste().Select(v => $"{v.KontoNummer} {v.KontoBezeichnung} {v.ArtCaption} {v.Nutzungsdauer}"));
    }

    private void Fokus(uint konto)
    {
      GridView view = (GridView)C<GridControl>(_dlg, "gridVorbelegungen").MainView;
      // The list index is turned into a row handle; an account not in the list gives index -1.
      view.FocusedRowHandle = view.GetRowHandle(Liste().FindIndex(v => v.KontoNummer == konto));
    }

    private string Aktiv(params string[] namen)
    {
      // One digit per control, in the order given; "100" means only the first control is enabled.
      return string.Concat(namen.Select(n => C<Control>(_dlg, n).Enabled ? "1" : "0"));
    }

    public void Dispose()
    {
      _timer?.Stop();
      _dlg?.Dispose();
      string ordner = Path.GetDirectoryName(Environment.GetEnvironmentVariable("ANL_HOSTDATA") ?? "");
      // The name check limits deletion to folders made by Hostdaten.
      if (ordner.Contains("anl003-") && Directory.Exists(ordner))
      {
        Directory.Delete(ordner, true);
      }
    }

    #endregion

    [Fact]
    public void ListeZeigtVorbelegungenDesAktuellenWj()
    {
      Hostdaten();
      Oeffnen();
      Assert.Equal("420 Technische Anlagen und Maschinen linear 10|480 Betriebs- und Geschäftsausstattung degressiv mit automatischem Übergang 13|520 Pkw ? 6", Zeilen());
    }

    [Fact]
    public void NeueVorbelegungLehntVorbelegtesKontoUndLeereNutzungsdauerAb()
    {
      Hostdaten();
      Oeffnen();
      string vorschlag = null;
      // Trace: the preset dialog picks 420 in the account dialog, and the message box after OK is
      // answered. Then 490 is picked, the Art's suggested duration is saved and cleared, and OK
      // brings a message box; finally the duration is put back and OK ends the chain.
      Antworten(
        f => Klick(f, "btnKonto"), Konto(420), Antwort(DialogResult.OK),
        f => Klick(f, "btnKonto"), Konto(490),
        f => { Art(f, AfAArtTyp.gebLAfa33); vorschlag = C<TextEdit>(f, "textNutzungsdauer").Text; C<TextEdit>(f, "textNutzungsdauer").Text = ""; Klick(f, "btnOK"); },
        Antwort(DialogResult.OK),
        f => { C<TextEdit>(f, "textNutzungsdauer").Text = vorschlag; Klick(f, "btnOK"); });
      // The click returns only after the whole chain of nested modal dialogs has closed.
      Klick(_dlg, "btnNew");

      // Choosing gebLAfa33 fills in 33 years as the suggestion.
      Assert.Equal("33", vorschlag);
      Assert.Equal("VorbelegungDlg FibuKontoAuswahl MessageBoxForm VorbelegungDlg FibuKontoAuswahl VorbelegungDlg MessageBoxForm VorbelegungDlg", string.Join(" ", _gesehen));
      Assert.Equal(4, Liste().Count);
      Assert.Contains("490 Sonstige Betriebsausstattung lineare Gebäude-AfA 3% 33", Zeilen());
    }

    [Fact]
    public void BearbeitenPerKnopfUndDoppelklick()
    {
      Hostdaten();
      Oeffnen();
      // The first step answers the edit dialog for 480 opened by btnEdit, the second the one for
      // 520 opened by the double-click.
      Antworten(
        f => { Art(f, AfAArtTyp.linear); C<TextEdit>(f, "textNutzungsdauer").Text = "8"; Klick(f, "btnOK"); },
        f => { Art(f, AfAArtTyp.vollAfa); C<TextEdit>(f, "textNutzungsdauer").Text = "1"; Klick(f, "btnOK"); });
      Fokus(480);
      Klick(_dlg, "btnEdit");
      Fokus(520);
      // The grid's own table raises the double-click of the grid.
      typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(C<GridControl>(_dlg, "gridVorbelegungen").Controls.OfType<DataGridView>().Single(), new object[] { EventArgs.Empty });

      Assert.Equal("420 Technische Anlagen und Maschinen linear 10|480 Betriebs- und Geschäftsausstattung linear 8|520 Pkw volle Abschreibung (im 1. Jahr) 1", Zeilen());
    }

    [Fact]
    public void LoeschenNachRueckfrage()
    {
      Hostdaten();
      Oeffnen();
      // The first delete is refused, so the count stays at 3; the second is confirmed and removes
      // 420.
      Antworten(Antwort(Nein), Antwort(Ja));
      Fokus(420);
      Klick(_dlg, "btnDelete");
      Assert.Equal(3, Liste().Count);
      Klick(_dlg, "btnDelete");
      Assert.Equal("480 520", string.Join(" ", Liste().Select(v => v.KontoNummer)));
    }

    [Fact]
    public void VorlageSpeichernLadenLoeschen()
    {
      Hostdaten();
      Oeffnen();
      string[] vorlage = { "buttonVorlageSpeichern", "buttonVorlageLaden", "buttonVorlageLoeschen" };
      // Without a template only saving is enabled; saving the first time asks nothing and enables
      // loading and deleting.
      Assert.Equal("100", Aktiv(vorlage));
      Klick(_dlg, "buttonVorlageSpeichern");
      Assert.Equal("111", Aktiv(vorlage));
      Assert.Empty(_gesehen);

      // Löschen der Vorbelegung 420: ja; Vorlage überschreiben: nein; Vorlage laden: ja; Vorlage löschen: ja.
      Antworten(Antwort(Ja), Antwort(Nein), Antwort(Ja), Antwort(Ja));
      Fokus(420);
      Klick(_dlg, "btnDelete");
      Klick(_dlg, "buttonVorlageSpeichern");
      Klick(_dlg, "buttonVorlageLaden");
      // Loading the template saved before the delete brings 420 back.
      Assert.Equal("420 480 520", string.Join(" ", Liste().Select(v => v.KontoNummer)));
      Klick(_dlg, "buttonVorlageLoeschen");
      Assert.Equal("100", Aktiv(vorlage));
      // Four dialogs were seen, one per queued answer.
      Assert.Equal(4, _gesehen.Count);
    }

    [Theory]
    [InlineData("Lesen", "000000")]
    [InlineData("LesendAendern", "111010")]
    [InlineData("Vollzugriff", "111111")]
    public void RechteSteuernDieKnoepfe(string recht, string aktiv)
    {
      Hostdaten(d => d["Rechte"] = new JObject { ["Stammdaten | Anlagenbuchhaltung | AfA-Vorbelegung"] = recht });
      // An empty template file is written before the dialog opens, so a template exists while the
      // rights are checked.
      new Worker().GetVorbelegungenKontenrahmenVorlageDateipfad(out string dateipfad);
      File.WriteAllText(dateipfad, "[]");
      Oeffnen();
      // Digits follow the order btnNew, btnEdit, btnDelete, save, load and delete template; for
      // example, LesendAendern enables all but template saving and template deleting.
      Assert.Equal(aktiv, Aktiv("btnNew", "btnEdit", "btnDelete", "buttonVorlageSpeichern", "buttonVorlageLaden", "buttonVorlageLoeschen"));
    }

    [Theory]
    [InlineData(-1)]
    [InlineData(-2)]
    public void WorkerOhneProjektOderWirtschaftsjahr(int code)
    {
      // Case -1 changes AktuellerMandant, and case -2 empties the first client's list of
      // Wirtschaftsjahre; VorbelegungenEinlesen returns the matching code.
      Hostdaten(d => { if (code == -1) d["AktuellerMandant"] = 4711; else d["Mandanten"][0]["Wirtschaftsjahre"] = new JArray(); });
      Worker worker = new Worker();
      Assert.Equal(code, worker.VorbelegungenEinlesen());
      // keine opens no connection at all.
      Assert.Equal(0, worker.VorbelegungenKontenrahmenVorlageOperation(Worker.VorlageOperation.keine));
    }

    [Fact]
    public void WorkerVomHostAbgelehnt()
    {
      Hostdaten();
      Worker worker = new Worker();
      // When the host refuses, both creating and deleting return -3.
      Assert.Equal(-3, worker.VorbelegungAnlegen(new Vorbelegung("") { KontoNummer = 420 }));
      Assert.Equal(-3, worker.VorbelegungLoeschen(new Vorbelegung("unbekannt")));
    }
  }
}
