// Stand-in: printing of the tree grid as bricks: a header row of column captions, then one brick per cell of each expanded node.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Printing;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList.Printing
{
  /// <summary>
  /// Eine Spalte im Druck mit ihrer Lage in der Kopfzeile.
  /// </summary>
  public class PrintColumnWrapper
  {
    public PrintColumnWrapper(TreeListColumn column, Rectangle bounds)
    {
      Column = column;
      Bounds = bounds;
    }

    public TreeListColumn Column { get; private set; }
    public Rectangle Bounds { get; private set; }
  }

  public class TreeListPrinter
  {
    public TreeListPrinter(TreeList treeList)
    {
      TreeList = treeList;
    }

    public TreeList TreeList { get; private set; }
    public List<PrintColumnWrapper> PrintColumns { get; } = new List<PrintColumnWrapper>();
    internal BrickGraphics Graph { get; private set; }
    internal int Y { get; set; }
    internal int RowIndex { get; set; }

    protected virtual TreeListOperationPrintEachNode CreatePrintEachNodeOperation()
    {
      return new TreeListOperationPrintEachNode(TreeList, this, TreeList.ViewInfo, true, false, false);
    }

    /// <summary>
    /// Spalten wie am Bildschirm über die Breite des Baums; Kopfzeile mit den Spaltentiteln, dann jeder Knoten unter aufgeklappten Eltern als Zeile.
    /// </summary>
    public void Print(BrickGraphics graph)
    {
      Graph = graph;
      PrintColumns.Clear();
      TreeList.ViewInfo.CalcColumnsInfo(TreeList.Width);
      foreach (ColumnInfo spalte in TreeList.ViewInfo.ColumnsInfo)
      {
        var wrapper = new PrintColumnWrapper(spalte.Column, spalte.Bounds);
        PrintColumns.Add(wrapper);
        var brick = new TextBrick { Text = spalte.Column.Caption };
        brick.Style.Font = new Font(TreeList.Font, FontStyle.Bold);
        brick.Style.BackColor = Color.LightGray;
        brick.Style.Borders = true;
        graph.DrawBrick(brick, wrapper.Bounds);
      }
      Y = TreeList.ViewInfo.HeaderHeight;
      RowIndex = 0;
      Drucke(TreeList.Nodes, CreatePrintEachNodeOperation());
    }

    private static void Drucke(TreeListNodes nodes, TreeListOperationPrintEachNode operation)
    {
      foreach (TreeListNode node in nodes)
      {
        operation.Execute(node);
        if (operation.NeedsVisitChildren(node))
          Drucke(node.Nodes, operation);
      }
    }
  }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
  /// <summary>
  /// Druckt einen Knoten als Zeile: je Druckspalte eine Zelle (die erste um die Ebene eingerückt),
  /// dann je Zelle den Baustein aus CreateCellBrick an der Lage, die die Zelle danach hat.
  /// </summary>
  public class TreeListOperationPrintEachNode
  {
    private readonly TreeListPrinter _printer;
    private readonly TreeListViewInfo _viewInfo;
    private readonly bool _printTree;

    /// <summary>
    /// This stub ignores treeList, printImages and printCheckBoxes, so no node images or check
    /// boxes are printed; DevExpress prints them when these flags are set.
    /// </summary>
    public TreeListOperationPrintEachNode(TreeList treeList, TreeListPrinter printer, TreeListViewInfo viewInfo, bool printTree, bool printImages, bool printCheckBoxes)
    {
      _printer = printer;
      _viewInfo = viewInfo;
      _printTree = printTree;
    }

    public virtual bool NeedsVisitChildren(TreeListNode node)
    {
      return node.Expanded;
    }

    public virtual void Execute(TreeListNode node)
    {
      int hoehe = _viewInfo.CalcRowHeight(node);
      var ri = new RowInfo(_viewInfo, node) { VisibleIndex = _printer.RowIndex++ };
      foreach (PrintColumnWrapper wrapper in _printer.PrintColumns)
      {
        var bounds = new Rectangle(wrapper.Bounds.X, _printer.Y, wrapper.Bounds.Width, hoehe);
        if (_printTree && ri.Cells.Count == 0)
        {
          int einzug = System.Math.Min(bounds.Width, node.Level * TreeListViewInfo.IndentWidth);
          bounds.X += einzug;
          bounds.Width -= einzug;
        }
        var cell = new CellInfo(ri, wrapper.Column);
        cell.SetBounds(bounds, Padding.Empty);
        _viewInfo.UpdateCellInfo(cell, node, false, false);
        cell.CalcViewInfo(new GraphicsCache(_viewInfo.GInfo.Graphics));
        ri.Cells.Add(cell);
      }
      foreach (CellInfo cell in ri.Cells)
      {
        VisualBrick brick = CreateCellBrick(cell, node);
        if (brick != null)
          _printer.Graph.DrawBrick(brick, cell.Bounds);
      }
      _printer.Y += hoehe;
    }

    protected virtual VisualBrick CreateCellBrick(CellInfo cell, TreeListNode node)
    {
      var brick = new TextBrick { Text = cell.DisplayText };
      AppearanceObject appearance = cell.PaintAppearance;
      brick.Style.Font = appearance.Font;
      brick.Style.BackColor = appearance.BackColor;
      brick.Style.ForeColor = appearance.ForeColor;
      brick.Style.Borders = true;
      brick.Style.SetAlignment(appearance.TextOptions.HAlignment, VertAlignment.Center);
      return brick;
    }
  }
}
