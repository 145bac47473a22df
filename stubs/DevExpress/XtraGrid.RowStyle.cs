// Stand-in: the DevExpress grid's row styling (GridView.RowStyle), applied to the cells of the data rows.
using System;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
  public class RowStyleEventArgs : EventArgs
  {
    public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
    {
      RowHandle = rowHandle;
      Appearance = appearance;
    }

    public int RowHandle { get; }
    public AppearanceObject Appearance { get; }
  }

  public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

  public partial class GridView
  {
    /// <summary>
    /// Asked for each cell of a data row as it is shown; the font set in Appearance is the cell's font.
    /// </summary>
    public event RowStyleEventHandler RowStyle;

    private void Tabelle_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      if (RowStyle == null || e.RowIndex >= _zeilen.Count || _zeilen[e.RowIndex].Handle < 0)
      {
        return;
      }
      RowStyleEventArgs args = new RowStyleEventArgs(_zeilen[e.RowIndex].Handle, new AppearanceObject { Font = e.CellStyle.Font ?? GridControl.Tabelle.Font });
      RowStyle(this, args);
      e.CellStyle.Font = args.Appearance.Font;
    }
  }
}
