// Stand-in: the tree grid, drawn on a scrollable WinForms control: nodes from a data table by key and parent field,
// columns from its fields, expand/collapse, cell style/edit/draw events, hit test, a cell editor and printing.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Printing;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraTreeList.ViewInfo.Painter;

namespace DevExpress.XtraEditors.Repository
{
  /// <summary>
  /// Mehrzeiliger Text: die Zeile wird so hoch wie der Wert Zeilen hat.
  /// </summary>
  public class RepositoryItemMemoEdit : RepositoryItemTextEdit
  {
    public bool WordWrap { get; set; } = true;
  }
}

namespace DevExpress.XtraTreeList
{
  #region Optionen

  public enum DrawFocusRectStyle
  {
    None,
    CellFocus,
    RowFocus
  }

  public class TreeListOptionsView
  {
    /// <summary>
    /// ShowIndicator is only held in this stub, which draws no row indicator column; DevExpress
    /// draws one at the left of the rows by default.
    /// </summary>
    public bool ShowIndicator { get; set; } = true;
    /// <summary>
    /// FocusRectStyle is held, but this stub draws no focus rectangle, unlike DevExpress, which
    /// draws one around the focused cell by default.
    /// </summary>
    public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
    public bool EnableAppearanceOddRow { get; set; }
    /// <summary>
    /// Spalten im Verhältnis ihrer Breiten über die ganze Breite verteilen.
    /// </summary>
    public bool AutoWidth { get; set; } = true;
  }

  public class TreeListOptionsSelection
  {
    public bool EnableAppearanceFocusedCell { get; set; } = true;
    public bool EnableAppearanceFocusedRow { get; set; } = true;
  }

  public class TreeListOptionsBehavior
  {
    public bool Editable { get; set; } = true;
    /// <summary>
    /// AllowExpandOnDblClick is held, but this stub has no double-click handling, so a double click
    /// does not toggle a node; DevExpress expands or collapses on double click when this is true.
    /// </summary>
    public bool AllowExpandOnDblClick { get; set; } = true;
  }

  public class TreeListOptionsMenu
  {
    public bool EnableColumnMenu { get; set; } = true;
  }

  public class TreeListOptionsFilter
  {
    public bool AllowFilterEditor { get; set; } = true;
  }

  /// <summary>
  /// The printer in this stub reads none of these print options; in DevExpress they decide whether
  /// print styles, the band header, row footer summaries and the report footer go into the
  /// printout.
  /// </summary>
  public class TreeListOptionsPrint
  {
    public bool UsePrintStyles { get; set; } = true;
    public bool PrintBandHeader { get; set; } = true;
    public bool PrintRowFooterSummary { get; set; } = true;
    public bool PrintReportFooter { get; set; } = true;
  }

  #endregion

  #region Ereignisse und Trefferinfo

  public enum HitInfoType
  {
    None,
    Column,
    Row,
    Cell,
    Button
  }

  public class TreeListHitInfo
  {
    public TreeListNode Node { get; set; }
    public TreeListColumn Column { get; set; }
    public HitInfoType HitInfoType { get; set; }
  }

  public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

  public class GetCustomNodeCellStyleEventArgs : EventArgs
  {
    public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance)
    {
      Node = node;
      Column = column;
      Appearance = appearance;
    }

    public TreeListNode Node { get; private set; }
    public TreeListColumn Column { get; private set; }
    public AppearanceObject Appearance { get; private set; }
  }

  public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

  public class CustomDrawNodeCellEventArgs : EventArgs
  {
    public CustomDrawNodeCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, TreeListColumn column, string cellText)
    {
      Cache = cache;
      Bounds = bounds;
      Appearance = appearance;
      Node = node;
      Column = column;
      CellText = cellText;
    }

    public GraphicsCache Cache { get; private set; }
    public Graphics Graphics => Cache.Graphics;
    public Rectangle Bounds { get; private set; }
    public AppearanceObject Appearance { get; private set; }
    public TreeListNode Node { get; private set; }
    public TreeListColumn Column { get; private set; }
    public string CellText { get; set; }
    public bool Handled { get; set; }
  }

  public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

  public class GetCustomNodeCellEditEventArgs : EventArgs
  {
    public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column)
    {
      Node = node;
      Column = column;
    }

    public TreeListNode Node { get; private set; }
    public TreeListColumn Column { get; private set; }
    /// <summary>
    /// Editor der Zelle; null für einzeiligen Text.
    /// </summary>
    public RepositoryItem RepositoryItem { get; set; }
  }

  #endregion

  /// <summary>
  /// Baum mit Spalten: jede Zeile der Datenquelle ist ein Knoten unter dem Knoten, dessen Schlüssel
  /// ihr Elternfeld nennt (sonst oben). Gezeichnet nach der Berechnung durch ViewInfo.
  /// </summary>
  public class TreeList : ScrollableControl, IPrintable
  {
    private readonly TreeListPainter _painter = new TreeListPainter();
    private TreeListViewInfo _viewInfo;
    private object _dataSource;
    private bool _initialized;
    private TreeListNode _focusedNode;
    private TreeListColumn _focusedColumn;
    private TextBox _editor;

    public TreeList()
    {
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
        | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
      BackColor = Color.White;
      AutoScroll = true;
      Columns = new TreeListColumnCollection(this);
    }

    #region Eigenschaften

    protected override Size DefaultSize => new Size(400, 200);

    public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
    public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
    public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
    public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
    public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
    public TreeListOptionsPrint OptionsPrint { get; } = new TreeListOptionsPrint();

    public string KeyFieldName { get; set; } = "ID";
    public string ParentFieldName { get; set; } = "ParentID";
    public TreeListColumnCollection Columns { get; private set; }
    public TreeListNodes Nodes { get; } = new TreeListNodes();

    /// <summary>
    /// Eine DataTable oder DataView.
    /// </summary>
    public object DataSource
    {
      get { return _dataSource; }
      set
      {
        _dataSource = value;
        if (_initialized)
          BindData();
      }
    }

    public List<TreeListColumn> VisibleColumns
    {
      get { return Columns.Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToList(); }
    }

    public TreeListViewInfo ViewInfo
    {
      get { return _viewInfo ?? (_viewInfo = CreateViewInfo()); }
    }

    public TreeListNode FocusedNode
    {
      get { return _focusedNode; }
      set
      {
        // This setter raises no event in this stub; DevExpress raises FocusedNodeChanged when the
        // focused node changes.
        _focusedNode = value;
        Invalidate();
      }
    }

    public TreeListColumn FocusedColumn
    {
      get { return _focusedColumn; }
      set
      {
        // This setter raises no event in this stub; DevExpress raises FocusedColumnChanged when
        // the focused column changes.
        _focusedColumn = value;
        Invalidate();
      }
    }

    /// <summary>
    /// Die Zeile des fokussierten Knotens, null wenn er nicht sichtbar ist.
    /// </summary>
    public RowInfo FocusedRow
    {
      get
      {
        ViewInfo.CalcViewInfo();
        return ViewInfo.RowsInfo.FirstOrDefault(r => r.Node == FocusedNode);
      }
    }

    #endregion

    #region Ereignisse

    public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
    public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
    public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;

    internal void RaiseNodeCellStyle(GetCustomNodeCellStyleEventArgs e)
    {
      NodeCellStyle?.Invoke(this, e);
    }

    internal void RaiseCustomDrawNodeCell(CustomDrawNodeCellEventArgs e)
    {
      CustomDrawNodeCell?.Invoke(this, e);
    }

    internal RepositoryItem GetCellEdit(TreeListNode node, TreeListColumn column)
    {
      var e = new GetCustomNodeCellEditEventArgs(node, column);
      CustomNodeCellEdit?.Invoke(this, e);
      return e.RepositoryItem;
    }

    #endregion

    #region Daten und Spalten

    /// <summary>
    /// Bindet die Datenquelle, falls noch nicht geschehen; ohne Spalten werden sie erzeugt.
    /// </summary>
    public void ForceInitialize()
    {
      if (_initialized)
        return;
      _initialized = true;
      BindData();
    }

    private DataTable Table
    {
      get { return _dataSource as DataTable ?? (_dataSource as DataView)?.Table; }
    }

    private void BindData()
    {
      Nodes.Clear();
      _focusedNode = null;
      DataTable table = Table;
      if (table == null)
        return;

      var knoten = new List<TreeListNode>();
      var nachSchluessel = new Dictionary<string, TreeListNode>();
      for (int i = 0; i < table.Rows.Count; i++)
      {
        var node = new TreeListNode(this, table.Rows[i], i, null);
        knoten.Add(node);
        string schluessel = Schluessel(node, KeyFieldName);
        if (schluessel != null && !nachSchluessel.ContainsKey(schluessel))
          nachSchluessel.Add(schluessel, node);
      }
      foreach (TreeListNode node in knoten)
      {
        TreeListNode parent;
        string schluessel = Schluessel(node, ParentFieldName);
        if (schluessel != null && nachSchluessel.TryGetValue(schluessel, out parent) && parent != node)
        {
          node.ParentNode = parent;
          parent.Nodes.Add(node);
        }
        else
          Nodes.Add(node);
      }
      if (Columns.Count == 0)
        PopulateColumns();
      Invalidate();
    }

    private static string Schluessel(TreeListNode node, string feld)
    {
      object wert = node.GetValue(feld);
      return wert == null || wert == DBNull.Value ? null : Convert.ToString(wert, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Eine Spalte je Feld der Datenquelle; Schlüssel- und Elternfeld ausgeblendet.
    /// </summary>
    public virtual void PopulateColumns()
    {
      Columns.Clear();
      DataTable table = Table;
      if (table == null)
        return;
      int sichtbar = 0;
      foreach (DataColumn dataColumn in table.Columns)
      {
        TreeListColumn column = Columns.Add();
        column.FieldName = dataColumn.ColumnName;
        column.Caption = dataColumn.Caption;
        column.VisibleIndex = dataColumn.ColumnName == KeyFieldName || dataColumn.ColumnName == ParentFieldName ? -1 : sichtbar++;
      }
      Invalidate();
    }

    public void ExpandAll()
    {
      SetExpanded(Nodes, true);
    }

    public void CollapseAll()
    {
      SetExpanded(Nodes, false);
    }

    private static void SetExpanded(TreeListNodes nodes, bool expanded)
    {
      foreach (TreeListNode node in nodes)
      {
        node.Expanded = expanded;
        SetExpanded(node.Nodes, expanded);
      }
    }

    /// <summary>
    /// Die Knoten, deren Vorfahren alle aufgeklappt sind, in Anzeigereihenfolge.
    /// </summary>
    internal IEnumerable<TreeListNode> GetVisibleNodes()
    {
      return Sichtbar(Nodes);
    }

    private static IEnumerable<TreeListNode> Sichtbar(TreeListNodes nodes)
    {
      foreach (TreeListNode node in nodes)
      {
        yield return node;
        if (node.Expanded)
        {
          foreach (TreeListNode kind in Sichtbar(node.Nodes))
            yield return kind;
        }
      }
    }

    #endregion

    #region Anzeige und Maus

    protected virtual TreeListViewInfo CreateViewInfo()
    {
      return new TreeListViewInfo(this);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      ViewInfo.CalcViewInfo();
      if (AutoScrollMinSize != ViewInfo.ContentSize)
        AutoScrollMinSize = ViewInfo.ContentSize;
      e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
      _painter.Draw(ViewInfo, new GraphicsCache(e.Graphics));
    }

    /// <summary>
    /// Trefferinfo zu einem Punkt in Client-Koordinaten.
    /// </summary>
    public TreeListHitInfo CalcHitInfo(Point pt)
    {
      ViewInfo.CalcViewInfo();
      return ViewInfo.CalcHitInfo(new Point(pt.X - AutoScrollPosition.X, pt.Y - AutoScrollPosition.Y));
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      Focus();
      HideEditor();
      TreeListHitInfo hit = CalcHitInfo(e.Location);
      if (hit.HitInfoType == HitInfoType.Button)
        hit.Node.Expanded = !hit.Node.Expanded;
      else if (hit.HitInfoType == HitInfoType.Cell)
      {
        FocusedNode = hit.Node;
        FocusedColumn = hit.Column;
      }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      if (e.Clicks == 1 && CalcHitInfo(e.Location).HitInfoType == HitInfoType.Cell)
        ShowEditor();
    }

    #endregion

    #region Editor

    public virtual bool CanShowEditor
    {
      get { return OptionsBehavior.Editable && FocusedNode != null && FocusedColumn != null && FocusedColumn.OptionsColumn.AllowEdit; }
    }

    /// <summary>
    /// Öffnet über der fokussierten Zelle ein Textfeld; beim Verlassen geht der Text in die Datenzeile.
    /// </summary>
    public virtual void ShowEditor()
    {
      // This stub always opens a plain TextBox, whatever RepositoryItem the cell has, and writes
      // the text straight into the data row when the box loses focus; DevExpress opens the editor
      // of the cell's repository item instead.
      RowInfo ri = FocusedRow;
      CellInfo cell = ri != null ? ri[FocusedColumn] : null;
      if (!CanShowEditor || cell == null)
        return;
      HideEditor();
      var memo = cell.Item as RepositoryItemMemoEdit;
      Rectangle bounds = cell.Bounds;
      bounds.Offset(AutoScrollPosition);
      TreeListNode node = FocusedNode;
      string feld = FocusedColumn.FieldName;
      var editor = new TextBox { Bounds = bounds, Text = cell.DisplayText, Multiline = memo != null, WordWrap = memo != null && memo.WordWrap, BorderStyle = BorderStyle.None };
      editor.Leave += (s, e) =>
      {
        if (editor.Text != cell.DisplayText)
          node.SetValue(feld, editor.Text);
        HideEditor();
      };
      _editor = editor;
      Controls.Add(editor);
      editor.Focus();
    }

    public void HideEditor()
    {
      TextBox editor = _editor;
      _editor = null;
      if (editor != null)
      {
        Controls.Remove(editor);
        editor.Dispose();
        Invalidate();
      }
    }

    #endregion

    #region Druck

    protected virtual TreeListPrinter CreatePrinter()
    {
      return new TreeListPrinter(this);
    }

    void IPrintable.CreateArea(BrickGraphics graph)
    {
      ForceInitialize();
      CreatePrinter().Print(graph);
    }

    #endregion
  }
}
