// Stand-in: the DevExpress grid's cell editing (GridView.SetRowCellValue, check boxes for yes/no columns), writing into the rows of the data source.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridView
  {
    /// <summary>
    /// Writes the value into the column's property of the data row; group rows and read-only
    /// properties stay as they are.
    /// </summary>
    public void SetRowCellValue(int rowHandle, GridColumn column, object value)
    {
      object zeile = GetRow(rowHandle);
      PropertyDescriptor eigenschaft = zeile == null ? null : TypeDescriptor.GetProperties(zeile).Find(column.FieldName, false);
      if (eigenschaft != null && !eigenschaft.IsReadOnly)
      {
        eigenschaft.SetValue(zeile, value);
        GridControl?.Tabelle.Invalidate();
      }
    }

    /// <summary>
    /// A column of a yes/no property shows check boxes; other columns keep the text column.
    /// </summary>
    private DataGridViewColumn SpalteAnlegen(GridColumn column, DataGridViewTextBoxColumn textSpalte)
    {
      if (_daten.Count == 0 || TypeDescriptor.GetProperties(_daten[0]).Find(column.FieldName, false)?.PropertyType != typeof(bool))
      {
        return textSpalte;
      }
      return new DataGridViewCheckBoxColumn { HeaderText = textSpalte.HeaderText, Width = textSpalte.Width, SortMode = textSpalte.SortMode };
    }

    /// <summary>
    /// A click on a check box of a data row turns it over, where the view and the column may be
    /// edited.
    /// </summary>
    private void Tabelle_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex < 0 || e.RowIndex >= _zeilen.Count || e.ColumnIndex < 0 || e.ColumnIndex >= _angezeigt.Count)
      {
        return;
      }
      GridColumn column = _angezeigt[e.ColumnIndex];
      int handle = _zeilen[e.RowIndex].Handle;
      if (OptionsBehavior.Editable && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly && GetRowCellValue(handle, column) is bool wert)
      {
        SetRowCellValue(handle, column, !wert);
      }
    }
  }
}
