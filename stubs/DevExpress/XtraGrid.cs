// Stand-in: the DevExpress grid (GridControl, GridView, GridColumn), on a WinForms DataGridView that shows the data source by the view's columns, sorted and grouped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
  public enum ColumnGroupInterval
  {
    Default,
    Value
  }

  public class ViewRepositoryCollection : Collection<BaseView>
  {
    public void AddRange(BaseView[] views)
    {
      foreach (BaseView view in views)
      {
        Add(view);
      }
    }
  }

  /// <summary>
  /// The table of a GridControl; knows whether the user is moving the current cell.
  /// </summary>
  internal class GridTabelle : DataGridView
  {
    internal bool Nutzeraktion;

    protected override void OnMouseDown(MouseEventArgs e)
    {
      Nutzeraktion = true;
      try
      {
        base.OnMouseDown(e);
      }
      finally
      {
        Nutzeraktion = false;
      }
    }

    protected override bool ProcessDataGridViewKey(KeyEventArgs e)
    {
      Nutzeraktion = true;
      try
      {
        return base.ProcessDataGridViewKey(e);
      }
      finally
      {
        Nutzeraktion = false;
      }
    }
  }

  /// <summary>
  /// The grid control: a group panel above a DataGridView. What it shows is decided by its
  /// MainView (a GridView) from DataSource.
  /// </summary>
  public class GridControl : Control, ISupportInitialize
  {
    /// <summary>
    /// The row handle meaning "no row".
    /// </summary>
    public const int InvalidRowHandle = int.MinValue;

    private object _dataSource;
    private BaseView _mainView;

    internal readonly GridTabelle Tabelle;
    internal readonly FlowLayoutPanel Gruppenbereich;
    internal int InitTiefe;

    public GridControl()
    {
      // The table stays read-only: with OptionsBehavior.Editable true only yes/no cells change, by
      // a click on the check box, where a DevExpress grid also edits text cells in place.
      Tabelle = new GridTabelle
      {
        Dock = DockStyle.Fill,
        VirtualMode = true,
        ReadOnly = true,
        AllowUserToAddRows = false,
        AllowUserToDeleteRows = false,
        AllowUserToResizeRows = false,
        SelectionMode = DataGridViewSelectionMode.FullRowSelect,
        MultiSelect = false,
        BackgroundColor = SystemColors.Window
      };
      Tabelle.DoubleClick += (s, e) => OnDoubleClick(e);
      Gruppenbereich = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28, BackColor = SystemColors.ControlDark };
      Controls.Add(Tabelle);
      Controls.Add(Gruppenbereich);
    }

    public object DataSource
    {
      get { return _dataSource; }
      set
      {
        _dataSource = value;
        (MainView as GridView)?.Aufbauen(true);
      }
    }

    public BaseView MainView
    {
      get { return _mainView; }
      set
      {
        _mainView = value;
        if (value != null && value.GridControl != this)
        {
          value.GridControl = this;
        }
      }
    }

    public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

    public bool ShowOnlyPredefinedDetails { get; set; }

    protected override void OnDoubleClick(EventArgs e)
    {
      base.OnDoubleClick(e);
      (MainView as GridView)?.OnDoubleClick(e);
    }

    public void BeginInit()
    {
      InitTiefe++;
    }

    public void EndInit()
    {
      InitTiefe--;
      (MainView as GridView)?.Aufbauen(true);
    }
  }
}

namespace DevExpress.XtraGrid.Views.Base
{
  public enum ShowFilterPanelMode
  {
    Default,
    Never
  }

  public class FocusedRowChangedEventArgs : EventArgs
  {
    public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
    {
      PrevFocusedRowHandle = prevFocusedRowHandle;
      FocusedRowHandle = focusedRowHandle;
    }

    public int PrevFocusedRowHandle { get; }
    public int FocusedRowHandle { get; }
  }

  public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

  /// <summary>
  /// A view of a GridControl.
  /// </summary>
  public class BaseView : Component, ISupportInitialize
  {
    private GridControl _gridControl;
    internal int InitTiefe;

    public string Name { get; set; } = "";

    public GridControl GridControl
    {
      get { return _gridControl; }
      set
      {
        if (_gridControl == value)
        {
          return;
        }
        _gridControl = value;
        if (value != null)
        {
          if (value.MainView != this)
          {
            value.MainView = this;
          }
          Verbinden();
        }
      }
    }

    internal virtual void Verbinden()
    {
    }

    public void BeginInit()
    {
      InitTiefe++;
    }

    public virtual void EndInit()
    {
      InitTiefe--;
    }
  }
}

namespace DevExpress.XtraGrid.Views.Grid
{
  #region Optionen

  public class GridOptionsView
  {
    /// <summary>
    /// Stored only: no filter row appears above the data rows when true, unlike DevExpress, where
    /// it shows the auto filter row.
    /// </summary>
    public bool ShowAutoFilterRow { get; set; }
    public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    public bool ShowGroupPanel { get; set; } = true;
    public bool ShowIndicator { get; set; } = true;
    public bool ShowColumnHeaders { get; set; } = true;
  }

  public class GridOptionsBehavior
  {
    public bool Editable { get; set; } = true;
  }

  /// <summary>
  /// Only AllowGroup and AllowColumnResizing are read here; AllowFilter and AllowQuickHideColumns
  /// change nothing, whereas in DevExpress they switch column filtering and hiding a column by
  /// dragging its header away.
  /// </summary>
  public class GridOptionsCustomization
  {
    public bool AllowFilter { get; set; } = true;
    public bool AllowGroup { get; set; } = true;
    public bool AllowColumnResizing { get; set; } = true;
    public bool AllowQuickHideColumns { get; set; } = true;
  }

  /// <summary>
  /// None of these is read: a right click on a header, footer or the group panel opens no menu
  /// here, where DevExpress shows one while the option is true.
  /// </summary>
  public class GridOptionsMenu
  {
    public bool EnableColumnMenu { get; set; } = true;
    public bool EnableFooterMenu { get; set; } = true;
    public bool EnableGroupPanelMenu { get; set; } = true;
  }

  /// <summary>
  /// AllowFindPanel is not read and no find panel can open here, unlike DevExpress, where this lets
  /// the user show it.
  /// </summary>
  public class ColumnViewOptionsFind
  {
    public bool AllowFindPanel { get; set; } = true;
  }

  public class GridViewAppearances
  {
    /// <summary>
    /// HeaderPanel is not applied: header font and colors come from the table alone, unlike
    /// DevExpress, where they style the column headers.
    /// </summary>
    public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
  }

  #endregion

  /// <summary>
  /// Shows the grid control's data source by its columns: visible columns ordered by
  /// VisibleIndex, rows sorted by the grouped columns (GroupIndex) and the sorted columns, a
  /// header row above each group. Data row handles count the data rows in display order from 0;
  /// group rows have the handles -1, -2, ...
  /// </summary>
  public partial class GridView : BaseView
  {
    /// <summary>
    /// One row of the display: a data row (Handle >= 0) or a group header.
    /// </summary>
    private class Zeile
    {
      public int Handle;
      public string Text;
    }

    private readonly List<GridColumn> _gruppen = new List<GridColumn>();
    private List<object> _daten = new List<object>();
    private List<int> _reihenfolge = new List<int>();
    private List<Zeile> _zeilen = new List<Zeile>();
    private List<GridColumn> _angezeigt = new List<GridColumn>();
    private int _focusedRowHandle = GridControl.InvalidRowHandle;
    private int _gruppenAnzahlVorgabe;
    private bool _aufbau;
    private IBindingList _beobachteteListe;
    private Font _gruppenFont;
    private Form _customizationForm;
    private ListBox _customizationListe;

    public GridView()
    {
      Columns = new GridColumnCollection(this);
      SortInfo = new GridColumnSortInfoCollection(this);
    }

    #region Eigenschaften

    public GridColumnCollection Columns { get; }
    public GridColumnSortInfoCollection SortInfo { get; }
    public GridOptionsView OptionsView { get; } = new GridOptionsView();
    public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
    public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
    public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
    public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
    public GridViewAppearances Appearance { get; } = new GridViewAppearances();
    /// <summary>
    /// DetailHeight and ShowOnlyPredefinedDetails are not read; rows never open detail views here,
    /// while a DevExpress grid can show detail views below master rows.
    /// </summary>
    public int DetailHeight { get; set; }

    /// <summary>
    /// Number of grouped columns. Set in the designer before SortInfo: the first GroupCount
    /// entries of SortInfo are grouped.
    /// </summary>
    public int GroupCount
    {
      get { return _gruppen.Count; }
      set
      {
        _gruppenAnzahlVorgabe = value;
        GruppenAusSortierung();
      }
    }

    /// <summary>
    /// Number of data rows.
    /// </summary>
    public int DataRowCount => _reihenfolge.Count;

    #endregion

    public event EventHandler DoubleClick;
    public event EventHandler Layout;
    public event FocusedRowChangedEventHandler FocusedRowChanged;

    #region Zeilen

    public int FocusedRowHandle
    {
      get { return _focusedRowHandle; }
      set
      {
        if (value == GridControl.InvalidRowHandle || _zeilen.Any(z => z.Handle == value))
        {
          FokusSetzen(value, true);
        }
      }
    }

    public bool IsGroupRow(int rowHandle)
    {
      return rowHandle < 0 && rowHandle != GridControl.InvalidRowHandle;
    }

    /// <summary>
    /// The data source index of a data row; -1 for group rows and invalid handles.
    /// </summary>
    public int GetDataSourceRowIndex(int rowHandle)
    {
      return rowHandle >= 0 && rowHandle < _reihenfolge.Count ? _reihenfolge[rowHandle] : -1;
    }

    /// <summary>
    /// The row handle of a data source index; InvalidRowHandle if the index is not shown.
    /// </summary>
    public int GetRowHandle(int dataSourceIndex)
    {
      int handle = _reihenfolge.IndexOf(dataSourceIndex);
      return handle >= 0 ? handle : GridControl.InvalidRowHandle;
    }

    public object GetRow(int rowHandle)
    {
      int index = GetDataSourceRowIndex(rowHandle);
      return index >= 0 ? _daten[index] : null;
    }

    public object GetFocusedRow()
    {
      return GetRow(FocusedRowHandle);
    }

    public object GetRowCellValue(int rowHandle, string fieldName)
    {
      return Wert(GetRow(rowHandle), fieldName);
    }

    public object GetRowCellValue(int rowHandle, GridColumn column)
    {
      return GetRowCellValue(rowHandle, column?.FieldName);
    }

    public object GetFocusedRowCellValue(string fieldName)
    {
      return GetRowCellValue(FocusedRowHandle, fieldName);
    }

    #endregion

    #region Spaltenauswahl

    public Rectangle CustomizationFormBounds { get; set; }

    /// <summary>
    /// The open column chooser, or null.
    /// </summary>
    public Form CustomizationForm => _customizationForm;

    /// <summary>
    /// Opens the column chooser: a window listing the hidden columns. Double-clicking one groups
    /// by it (or shows it where grouping is not allowed); clicking a column in the group panel
    /// ungroups it.
    /// </summary>
    public void ShowCustomization()
    {
      if (_customizationForm == null)
      {
        _customizationListe = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        _customizationListe.DoubleClick += (s, e) =>
        {
          GridColumn column = _customizationListe.SelectedItem as GridColumn;
          if (column == null)
          {
            return;
          }
          if (OptionsCustomization.AllowGroup && column.OptionsColumn.AllowGroup != DefaultBoolean.False)
          {
            column.GroupIndex = _gruppen.Count;
          }
          else
          {
            column.Visible = true;
          }
        };
        _customizationForm = new Form
        {
          Text = "Spaltenauswahl",
          FormBorderStyle = FormBorderStyle.SizableToolWindow,
          ShowInTaskbar = false,
          StartPosition = FormStartPosition.Manual
        };
        if (!CustomizationFormBounds.IsEmpty)
        {
          _customizationForm.Bounds = CustomizationFormBounds;
        }
        _customizationForm.Controls.Add(_customizationListe);
        _customizationForm.FormClosed += (s, e) =>
        {
          _customizationForm = null;
          _customizationListe = null;
        };
        SpaltenauswahlFuellen();
      }
      _customizationForm.Show(GridControl?.FindForm());
    }

    private void SpaltenauswahlFuellen()
    {
      if (_customizationListe == null)
      {
        return;
      }
      _customizationListe.BeginUpdate();
      _customizationListe.Items.Clear();
      _customizationListe.Items.AddRange(Columns.Where(c => !c.Visible && c.GroupIndex < 0).ToArray());
      _customizationListe.EndUpdate();
    }

    #endregion

    #region Gruppierung und Sortierung

    internal int Gruppenindex(GridColumn column)
    {
      return _gruppen.IndexOf(column);
    }

    /// <summary>
    /// Groups by the column at the given level; the other grouped columns move to make room.
    /// A negative index ungroups it.
    /// </summary>
    internal void Gruppieren(GridColumn column, int index)
    {
      int alt = _gruppen.IndexOf(column);
      if (alt >= 0)
      {
        _gruppen.RemoveAt(alt);
      }
      if (index >= 0)
      {
        _gruppen.Insert(Math.Min(index, _gruppen.Count), column);
      }
      if (alt != _gruppen.IndexOf(column))
      {
        SpalteGeaendert();
      }
    }

    internal void GruppenAusSortierung()
    {
      for (int i = 0; i < Math.Min(_gruppenAnzahlVorgabe, SortInfo.Count); i++)
      {
        if (!_gruppen.Contains(SortInfo[i].Column))
        {
          Gruppieren(SortInfo[i].Column, _gruppen.Count);
        }
      }
    }

    private static int Vergleichen(object a, object b)
    {
      bool aLeer = a == null || a == DBNull.Value;
      bool bLeer = b == null || b == DBNull.Value;
      if (aLeer || bLeer)
      {
        return aLeer == bLeer ? 0 : aLeer ? -1 : 1;
      }
      if (a.GetType() == b.GetType() && a is IComparable vergleichbar)
      {
        return vergleichbar.CompareTo(b);
      }
      return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
    }

    #endregion

    #region Aufbau

    internal static object Wert(object zeile, string fieldName)
    {
      if (zeile == null || string.IsNullOrEmpty(fieldName))
      {
        return null;
      }
      return TypeDescriptor.GetProperties(zeile).Find(fieldName, false)?.GetValue(zeile);
    }

    internal override void Verbinden()
    {
      DataGridView tabelle = GridControl.Tabelle;
      tabelle.CellValueNeeded += Tabelle_CellValueNeeded;
      tabelle.CellPainting += Tabelle_CellPainting;
      tabelle.CellFormatting += Tabelle_CellFormatting;
      tabelle.RowPostPaint += Tabelle_RowPostPaint;
      tabelle.CurrentCellChanged += Tabelle_CurrentCellChanged;
      tabelle.ColumnHeaderMouseClick += Tabelle_ColumnHeaderMouseClick;
      tabelle.CellContentClick += Tabelle_CellContentClick;
      Aufbauen(true);
    }

    public override void EndInit()
    {
      base.EndInit();
      Aufbauen(true);
    }

    internal void OnDoubleClick(EventArgs e)
    {
      DoubleClick?.Invoke(this, e);
    }

    /// <summary>
    /// A column changed its place, grouping or sorting: the display is built again and Layout
    /// raised.
    /// </summary>
    internal void SpalteGeaendert()
    {
      if (Aufbauen(false))
      {
        Layout?.Invoke(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Reads the data source and builds the display. With neueDaten the first row gets the focus,
    /// else the focused data row keeps it. Answers false while initializing.
    /// </summary>
    internal bool Aufbauen(bool neueDaten)
    {
      GridControl grid = GridControl;
      if (grid == null || InitTiefe > 0 || grid.InitTiefe > 0)
      {
        return false;
      }

      int fokusDatenIndex = GetDataSourceRowIndex(_focusedRowHandle);
      int fokusGruppe = IsGroupRow(_focusedRowHandle) ? _focusedRowHandle : GridControl.InvalidRowHandle;

      DatenLesen(grid.DataSource);

      // Sortiert wird nach den Gruppenspalten, dann nach den sortierten Spalten.
      List<GridColumn> schluessel = _gruppen.Concat(Columns.Where(c => c.SortOrder != ColumnSortOrder.None && !_gruppen.Contains(c))).ToList();
      List<object[]> werte = schluessel.Select(c => _daten.Select(d => Wert(d, c.FieldName)).ToArray()).ToList();
      IEnumerable<int> reihenfolge = Enumerable.Range(0, _daten.Count);
      IOrderedEnumerable<int> sortiert = null;
      IComparer<object> vergleicher = Comparer<object>.Create(Vergleichen);
      for (int k = 0; k < schluessel.Count; k++)
      {
        object[] spaltenwerte = werte[k];
        bool absteigend = schluessel[k].SortOrder == ColumnSortOrder.Descending;
        if (sortiert == null)
        {
          sortiert = absteigend ? reihenfolge.OrderByDescending(i => spaltenwerte[i], vergleicher) : reihenfolge.OrderBy(i => spaltenwerte[i], vergleicher);
        }
        else
        {
          sortiert = absteigend ? sortiert.ThenByDescending(i => spaltenwerte[i], vergleicher) : sortiert.ThenBy(i => spaltenwerte[i], vergleicher);
        }
      }
      _reihenfolge = (sortiert ?? reihenfolge).ToList();

      // Zeilen mit Gruppenkopf vor jeder neuen Gruppe.
      _zeilen = new List<Zeile>();
      object[] vorher = null;
      int gruppenHandle = 0;
      for (int handle = 0; handle < _reihenfolge.Count; handle++)
      {
        int index = _reihenfolge[handle];
        int ebene = 0;
        while (vorher != null && ebene < _gruppen.Count && Equals(vorher[ebene], werte[ebene][index]))
        {
          ebene++;
        }
        // Each group header is always followed by its rows, with no way to collapse it, unlike
        // DevExpress, where group rows can be collapsed and expanded.
        for (; ebene < _gruppen.Count; ebene++)
        {
          _zeilen.Add(new Zeile { Handle = --gruppenHandle, Text = new string(' ', ebene * 4) + SpaltenText(_gruppen[ebene]) + ": " + werte[ebene][index] });
        }
        vorher = _gruppen.Select((c, e) => werte[e][index]).ToArray();
        _zeilen.Add(new Zeile { Handle = handle });
      }

      TabelleAufbauen(grid);
      GruppenbereichAufbauen(grid);
      SpaltenauswahlFuellen();

      int fokus = GridControl.InvalidRowHandle;
      if (_zeilen.Count > 0)
      {
        fokus = _zeilen[0].Handle;
        if (!neueDaten)
        {
          if (fokusDatenIndex >= 0 && GetRowHandle(fokusDatenIndex) != GridControl.InvalidRowHandle)
          {
            fokus = GetRowHandle(fokusDatenIndex);
          }
          else if (fokusDatenIndex >= 0 && _reihenfolge.Count > 0)
          {
            fokus = _reihenfolge.Count - 1;
          }
          else if (_zeilen.Any(z => z.Handle == fokusGruppe))
          {
            fokus = fokusGruppe;
          }
        }
      }
      FokusSetzen(fokus, true);
      return true;
    }

    private void DatenLesen(object dataSource)
    {
      object liste = dataSource is IListSource quelle ? quelle.GetList() : dataSource;
      IBindingList bindingList = liste as IBindingList;
      if (_beobachteteListe != bindingList)
      {
        if (_beobachteteListe != null)
        {
          _beobachteteListe.ListChanged -= BeobachteteListe_ListChanged;
        }
        _beobachteteListe = bindingList;
        if (bindingList != null)
        {
          bindingList.ListChanged += BeobachteteListe_ListChanged;
        }
      }

      _daten = (liste as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();

      // Without columns of its own the view shows every property of the rows.
      if (Columns.Count == 0 && liste != null)
      {
        PropertyDescriptorCollection eigenschaften = ListBindingHelper.GetListItemProperties(liste);
        if (eigenschaften.Count == 0 && _daten.Count > 0)
        {
          eigenschaften = TypeDescriptor.GetProperties(_daten[0]);
        }
        int sichtbar = 0;
        InitTiefe++;
        try
        {
          foreach (PropertyDescriptor eigenschaft in eigenschaften)
          {
            Columns.Add(new GridColumn { FieldName = eigenschaft.Name, Caption = eigenschaft.DisplayName, VisibleIndex = sichtbar++ });
          }
        }
        finally
        {
          InitTiefe--;
        }
      }
    }

    private void BeobachteteListe_ListChanged(object sender, ListChangedEventArgs e)
    {
      Aufbauen(false);
    }

    private static string SpaltenText(GridColumn column)
    {
      return string.IsNullOrEmpty(column.Caption) ? column.FieldName : column.Caption;
    }

    private void TabelleAufbauen(GridControl grid)
    {
      DataGridView tabelle = grid.Tabelle;
      _aufbau = true;
      try
      {
        tabelle.RowCount = 0;
        tabelle.Columns.Clear();
        tabelle.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
        tabelle.RowHeadersVisible = OptionsView.ShowIndicator;
        tabelle.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
        _angezeigt = Columns.Where(c => c.Visible && !_gruppen.Contains(c)).OrderBy(c => c.VisibleIndex).ToList();
        foreach (GridColumn column in _angezeigt)
        {
          DataGridViewColumn spalte = SpalteAnlegen(column, new DataGridViewTextBoxColumn
          {
            HeaderText = SpaltenText(column),
            Width = Math.Max(column.Width, Math.Max(column.MinWidth, 20)),
            SortMode = DataGridViewColumnSortMode.Programmatic
          });
          tabelle.Columns.Add(spalte);
          spalte.HeaderCell.SortGlyphDirection = column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending
            : column.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
        }
        if (_angezeigt.Count > 0)
        {
          tabelle.RowCount = _zeilen.Count;
        }
      }
      finally
      {
        _aufbau = false;
      }
    }

    private void GruppenbereichAufbauen(GridControl grid)
    {
      FlowLayoutPanel bereich = grid.Gruppenbereich;
      bereich.Visible = OptionsView.ShowGroupPanel;
      foreach (Control alt in bereich.Controls.Cast<Control>().ToList())
      {
        alt.Dispose();
      }
      foreach (GridColumn column in _gruppen)
      {
        Button button = new Button { Text = SpaltenText(column), AutoSize = true, Tag = column, BackColor = SystemColors.Control };
        // A click ungroups the column and shows it again, whereas in DevExpress a click on a group
        // panel header changes its sort order and the column is ungrouped by dragging it out.
        button.Click += (s, e) =>
        {
          GridColumn gruppiert = (GridColumn)((Control)s).Tag;
          gruppiert.GroupIndex = -1;
          gruppiert.Visible = true;
        };
        bereich.Controls.Add(button);
      }
    }

    private void FokusSetzen(int handle, bool zeileWaehlen)
    {
      int vorher = _focusedRowHandle;
      _focusedRowHandle = handle;
      DataGridView tabelle = GridControl?.Tabelle;
      if (zeileWaehlen && tabelle != null && tabelle.ColumnCount > 0)
      {
        int zeile = _zeilen.FindIndex(z => z.Handle == handle);
        _aufbau = true;
        try
        {
          tabelle.CurrentCell = zeile >= 0 && zeile < tabelle.RowCount ? tabelle[0, zeile] : null;
        }
        finally
        {
          _aufbau = false;
        }
      }
      if (vorher != handle)
      {
        FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(vorher, handle));
      }
    }

    /// <summary>
    /// The user moves the focus; where the table moves its current cell by itself (as when it is
    /// shown), it is put back on the focused row.
    /// </summary>
    private void Tabelle_CurrentCellChanged(object sender, EventArgs e)
    {
      GridTabelle tabelle = GridControl.Tabelle;
      DataGridViewCell zelle = tabelle.CurrentCell;
      if (_aufbau)
      {
        return;
      }
      if (tabelle.Nutzeraktion)
      {
        if (zelle != null && zelle.RowIndex < _zeilen.Count)
        {
          FokusSetzen(_zeilen[zelle.RowIndex].Handle, false);
        }
      }
      else if (tabelle.IsHandleCreated)
      {
        tabelle.BeginInvoke(new Action(() =>
        {
          if (!tabelle.IsDisposed)
          {
            FokusSetzen(_focusedRowHandle, true);
          }
        }));
      }
    }

    private void Tabelle_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
      if (e.RowIndex < _zeilen.Count && e.ColumnIndex < _angezeigt.Count && _zeilen[e.RowIndex].Handle >= 0)
      {
        e.Value = Wert(GetRow(_zeilen[e.RowIndex].Handle), _angezeigt[e.ColumnIndex].FieldName);
      }
    }

    /// <summary>
    /// Group rows get a plain background in their cells; their text is drawn across the row.
    /// </summary>
    private void Tabelle_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
      if (e.RowIndex >= 0 && e.RowIndex < _zeilen.Count && e.ColumnIndex >= 0 && _zeilen[e.RowIndex].Handle < 0)
      {
        bool gewaehlt = (e.State & DataGridViewElementStates.Selected) != 0;
        e.Graphics.FillRectangle(gewaehlt ? SystemBrushes.Highlight : SystemBrushes.Control, e.CellBounds);
        e.Graphics.DrawLine(SystemPens.ControlDark, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right, e.CellBounds.Bottom - 1);
        e.Handled = true;
      }
    }

    private void Tabelle_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
    {
      if (e.RowIndex >= _zeilen.Count || _zeilen[e.RowIndex].Handle >= 0)
      {
        return;
      }
      GridTabelle tabelle = GridControl.Tabelle;
      _gruppenFont = _gruppenFont ?? new Font(tabelle.Font, FontStyle.Bold);
      int links = (tabelle.RowHeadersVisible ? tabelle.RowHeadersWidth : 0) - tabelle.HorizontalScrollingOffset + 2;
      Rectangle bereich = new Rectangle(e.RowBounds.X + links, e.RowBounds.Y, Math.Max(0, e.RowBounds.Width - links), e.RowBounds.Height);
      bool gewaehlt = (e.State & DataGridViewElementStates.Selected) != 0;
      TextRenderer.DrawText(e.Graphics, _zeilen[e.RowIndex].Text, _gruppenFont, bereich, gewaehlt ? SystemColors.HighlightText : SystemColors.ControlText,
        TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
    }

    /// <summary>
    /// A click on a column header sorts by it, a second click sorts descending.
    /// </summary>
    private void Tabelle_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left || e.ColumnIndex >= _angezeigt.Count)
      {
        return;
      }
      GridColumn column = _angezeigt[e.ColumnIndex];
      if (column.OptionsColumn.AllowSort == DefaultBoolean.False)
      {
        return;
      }
      ColumnSortOrder neu = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
      foreach (GridColumn andere in _angezeigt)
      {
        andere.SortOrderOhneAufbau = ColumnSortOrder.None;
      }
      column.SortOrder = neu;
    }

    #endregion
  }
}

namespace DevExpress.XtraGrid.Columns
{
  public class OptionsColumn
  {
    public bool AllowEdit { get; set; } = true;
    /// <summary>
    /// AllowMove, AllowSize and FixedWidth are not read; headers cannot be dragged to new places
    /// here, and resizing follows only OptionsCustomization.AllowColumnResizing, unlike DevExpress,
    /// which honours them per column.
    /// </summary>
    public bool AllowMove { get; set; } = true;
    public bool AllowSize { get; set; } = true;
    public bool FixedWidth { get; set; }
    public bool ReadOnly { get; set; }
    public DefaultBoolean AllowSort { get; set; }
    public DefaultBoolean AllowGroup { get; set; }
  }

  /// <summary>
  /// A column of a GridView: shows the property FieldName of the rows under Caption.
  /// VisibleIndex -1 hides it; GroupIndex >= 0 groups by it.
  /// </summary>
  public class GridColumn
  {
    private int _visibleIndex = -1;
    private int _gruppeOhneView = -1;
    private ColumnSortOrder _sortOrder;
    private string _caption = "";
    private int _width = 75;

    public string Name { get; set; } = "";
    public string FieldName { get; set; } = "";
    public int MinWidth { get; set; }
    /// <summary>
    /// Cells are read only from the row property named by FieldName, so an unbound column stays
    /// empty, whereas DevExpress fills it through the view's unbound-data event or an expression.
    /// </summary>
    public UnboundColumnType UnboundType { get; set; }
    /// <summary>
    /// Not read: grouping always compares whole values, so rows with different times of one day
    /// fall into separate groups, where DevExpress by default groups date columns by date.
    /// </summary>
    public ColumnGroupInterval GroupInterval { get; set; }
    /// <summary>
    /// DisplayFormat is not applied: cells show the table's own formatting of the value, not
    /// FormatString, unlike DevExpress.
    /// </summary>
    public FormatInfo DisplayFormat { get; } = new FormatInfo();
    /// <summary>
    /// AppearanceCell and AppearanceHeader are kept but not applied; only RowStyle changes a cell's
    /// font here, while DevExpress styles cells and headers from them.
    /// </summary>
    public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
    public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
    public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

    /// <summary>
    /// The view the column belongs to.
    /// </summary>
    public GridView View { get; internal set; }

    public string Caption
    {
      get { return _caption; }
      set { _caption = value; View?.SpalteGeaendert(); }
    }

    public int Width
    {
      get { return _width; }
      set { _width = value; View?.SpalteGeaendert(); }
    }

    public bool Visible
    {
      get { return _visibleIndex >= 0; }
      set
      {
        if (value != Visible)
        {
          VisibleIndex = value ? (View?.Columns.Count(c => c.Visible) ?? 0) : -1;
        }
      }
    }

    public int VisibleIndex
    {
      get { return _visibleIndex; }
      set
      {
        if (value < -1)
        {
          value = -1;
        }
        if (value != _visibleIndex)
        {
          _visibleIndex = value;
          View?.SpalteGeaendert();
        }
      }
    }

    public int GroupIndex
    {
      get { return View != null ? View.Gruppenindex(this) : _gruppeOhneView; }
      set
      {
        if (View != null)
        {
          View.Gruppieren(this, value);
        }
        else
        {
          _gruppeOhneView = value;
        }
      }
    }

    public ColumnSortOrder SortOrder
    {
      get { return _sortOrder; }
      set
      {
        if (value != _sortOrder)
        {
          _sortOrder = value;
          View?.SpalteGeaendert();
        }
      }
    }

    internal ColumnSortOrder SortOrderOhneAufbau
    {
      set { _sortOrder = value; }
    }

    internal int GruppeOhneView => _gruppeOhneView;

    public override string ToString()
    {
      return string.IsNullOrEmpty(Caption) ? FieldName : Caption;
    }
  }

  public class GridColumnCollection : Collection<GridColumn>
  {
    private readonly GridView _view;

    internal GridColumnCollection(GridView view)
    {
      _view = view;
    }

    public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

    public void AddRange(GridColumn[] columns)
    {
      foreach (GridColumn column in columns)
      {
        Add(column);
      }
    }

    protected override void InsertItem(int index, GridColumn item)
    {
      base.InsertItem(index, item);
      item.View = _view;
      if (item.GruppeOhneView >= 0)
      {
        _view.Gruppieren(item, item.GruppeOhneView);
      }
      _view.SpalteGeaendert();
    }
  }

  public class GridColumnSortInfo
  {
    public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
    {
      Column = column;
      SortOrder = sortOrder;
    }

    public GridColumn Column { get; }
    public ColumnSortOrder SortOrder { get; }
  }

  public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
  {
    private readonly GridView _view;

    internal GridColumnSortInfoCollection(GridView view)
    {
      _view = view;
    }

    public void AddRange(GridColumnSortInfo[] infos)
    {
      foreach (GridColumnSortInfo info in infos)
      {
        Add(info);
      }
    }

    protected override void InsertItem(int index, GridColumnSortInfo item)
    {
      base.InsertItem(index, item);
      item.Column.SortOrder = item.SortOrder;
      _view.GruppenAusSortierung();
    }
  }
}
