// Stand-in: the host's financial accounting as the modules call it (account search dialog over the current client's accounts in the host data).
using System;
using System.Linq;
using System.Windows.Forms;
using RConnect.Daten;

namespace Dorrinex.Business.ReWe.Base
{
  /// <summary>
  /// Kontenbereich der Kontensuche.
  /// </summary>
  public enum KontenBereich
  {
    Haupt_Unterkonto
  }

  /// <summary>
  /// Die Finanzbuchhaltung des aktuellen Mandanten.
  /// </summary>
  public interface IFibu
  {
    /// <summary>
    /// Zeigt die Kontensuche; 0, wenn ein Konto gewählt wurde, sonst 1.
    /// </summary>
    int StarteKontensuchdialog(IntPtr owner, DateTime datum, KontenBereich bereich, out ulong kontoID, out string kontoNummer, out string kontoBezeichnung);
  }

  public static class FibuFactory
  {
    /// <summary>
    /// Null, wenn der Host keinen aktuellen Mandanten hat.
    /// </summary>
    public static IFibu GetFibu()
    {
      Mandant mandant = Hostdaten.Aktuell.FindMandant(Hostdaten.Aktuell.AktuellerMandant);
      return mandant == null ? null : new Fibu(mandant);
    }
  }

  internal class Fibu : IFibu
  {
    private readonly Mandant _mandant;

    public Fibu(Mandant mandant)
    {
      _mandant = mandant;
    }

    public int StarteKontensuchdialog(IntPtr owner, DateTime datum, KontenBereich bereich, out ulong kontoID, out string kontoNummer, out string kontoBezeichnung)
    {
      kontoID = 0;
      kontoNummer = kontoBezeichnung = "";
      using (Form dlg = new Form { Text = "Kontensuche", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new System.Drawing.Size(320, 260) })
      {
        ListBox liste = new ListBox { Dock = DockStyle.Top, Height = 220 };
        liste.Items.AddRange(_mandant.Konten.Select(k => (object)(k.Nummer + " - " + k.Bezeichnung)).ToArray());
        Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(152, 228) };
        Button abbrechen = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(236, 228) };
        liste.DoubleClick += (s, e) => ok.PerformClick();
        dlg.Controls.AddRange(new Control[] { liste, ok, abbrechen });
        dlg.AcceptButton = ok;
        dlg.CancelButton = abbrechen;
        if (dlg.ShowDialog(Control.FromHandle(owner)) != DialogResult.OK || liste.SelectedIndex < 0)
        {
          return 1;
        }
        Konto konto = _mandant.Konten[liste.SelectedIndex];
        kontoID = konto.Nummer;
        kontoNummer = konto.Nummer.ToString();
        kontoBezeichnung = konto.Bezeichnung;
        return 0;
      }
    }
  }
}
