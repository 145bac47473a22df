using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Dorrinex.BusinessModel.Anl.AnlConnect;
using Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung.ModelView;
using AfAArtTyp = RConnect.Definitions.Anl.AfAArt;

namespace Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung
{
  /// <summary>
  /// Erfasst eine neue AfA-Vorbelegung (vorbelegung null) oder ändert Art und Nutzungsdauer einer
  /// bestehenden. Nach OK stehen die Werte in kontoNummer, afaArt und nutzungsdauer.
  /// </summary>
  public partial class VorbelegungDlg : XtraForm
  {
    public uint kontoNummer;
    public AfAArtTyp afaArt;
    public uint nutzungsdauer;

    private List<uint> _schonVorbelegteKonten;
    private bool _neu;

    public VorbelegungDlg(List<AfAArt> afaArten, List<uint> schonVorbelegteKonten, Vorbelegung vorbelegung)
    {
      InitializeComponent();

      _schonVorbelegteKonten = schonVorbelegteKonten;
      _neu = vorbelegung == null;

      foreach (AfAArt art in afaArten)
      {
        comboAfAArt.Properties.Items.Add(art);
      }

      if (!_neu)
      {
        // Editing keeps the account; only type and useful life can be changed.
        Text = "AfA-Vorbelegung bearbeiten";
        kontoNummer = vorbelegung.KontoNummer;
        labelKontoAnzeige.Text = vorbelegung.KontoNummer + " " + vorbelegung.KontoBezeichnung;
        btnKonto.Enabled = false;

        // A type that is not in the list leaves the selection empty.
        comboAfAArt.EditValue = afaArten.Find(iter => iter.Art == vorbelegung.Art);
        textNutzungsdauer.Text = vorbelegung.Nutzungsdauer.ToString();
      }
    }

    private void btnKonto_Click(object sender, EventArgs e)
    {
      uint nummer;
      string bezeichnung;

      using (IAnlConnection c = AnlConnectionManager.CreateConnection())
      {
        IAnlProject prj = c.GetAnlProject();
        if (prj == null)
        {
          Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
          return;
        }

        IAnlWirtschaftsjahr wj = prj.GetAktWj();
        if (wj == null)
        {
          Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
          return;
        }

        // Only asset accounts are offered; a nonzero return means nothing was chosen.
        if (prj.GetWgNeuanlageVorbelegungsVerwaltung(wj).FibuKontoGui(true, out nummer, out bezeichnung) != 0)
        {
          return;
        }
      }

      if (_schonVorbelegteKonten.Contains(nummer))
      {
        MessageBox.Show(@"Für dieses Konto besteht bereits eine AfA-Vorbelegung.", @"Vorbelegung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      kontoNummer = nummer;
      labelKontoAnzeige.Text = nummer + " " + bezeichnung;
    }

    private void comboAfAArt_EditValueChanged(object sender, EventArgs e)
    {
      // For a new default the type's suggested useful life is proposed; 0 means no suggestion.
      AfAArt art = comboAfAArt.EditValue as AfAArt;
      if (_neu && art != null && art.VorgeschlNutzungsdauerFuerNeuanlage > 0)
      {
        textNutzungsdauer.Text = art.VorgeschlNutzungsdauerFuerNeuanlage.ToString();
      }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      if (kontoNummer == 0)
      {
        MessageBox.Show(@"Bitte wählen Sie ein Konto.", @"Vorbelegung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      AfAArt art = comboAfAArt.EditValue as AfAArt;
      if (art == null)
      {
        MessageBox.Show(@"Bitte wählen Sie eine Abschreibungsart.", @"Vorbelegung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      uint nd;
      if (!uint.TryParse(textNutzungsdauer.Text.Trim(), out nd))
      {
        MessageBox.Show(@"Bitte geben Sie die Nutzungsdauer in Jahren an.", @"Vorbelegung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      afaArt = art.Art;
      nutzungsdauer = nd;

      DialogResult = DialogResult.OK;
      Close();
    }
  }
}
