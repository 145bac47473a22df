// Stand-in: the DevExpress grid's cell editing (GridView.SetRowCellValue), writing the value into the row of the data source.
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
  public static class GridViewZellen
  {
    /// <summary>
    /// Writes the value into the column's property of the data row and shows the rows again;
    /// group rows and read-only properties stay as they are.
    /// </summary>
    public static void SetRowCellValue(this GridView view, int rowHandle, GridColumn column, object value)
    {
      object zeile = view.GetRow(rowHandle);
      PropertyDescriptor eigenschaft = zeile == null ? null : TypeDescriptor.GetProperties(zeile).Find(column.FieldName, false);
      if (eigenschaft != null && !eigenschaft.IsReadOnly)
      {
        eigenschaft.SetValue(zeile, value);
        view.RefreshData();
      }
    }
  }
}
