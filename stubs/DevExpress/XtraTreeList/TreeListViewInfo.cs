// Stand-in: the tree grid's layout (rows, cells, grid lines, hit test) and its painter, on System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Paint;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.Utils.Drawing
{
  public class GraphicsCache : IDisposable
  {
    public GraphicsCache(Graphics graphics)
    {
      Graphics = graphics;
    }

    public Graphics Graphics { get; private set; }

    /// <summary>
    /// Dispose does nothing in this stub; the DevExpress GraphicsCache releases the pens, brushes
    /// and other drawing objects it has cached.
    /// </summary>
    public void Dispose()
    {
    }
  }
}

namespace DevExpress.Utils.Paint
{
  /// <summary>
  /// Graphics zum Messen, auch ohne sichtbares Steuerelement.
  /// </summary>
  public class GraphicsInfo
  {
    private static readonly Graphics _messen = Graphics.FromImage(new Bitmap(1, 1));

    public Graphics Graphics => _messen;
  }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
  public class TreeListPaintAppearance
  {
    public AppearanceObject Row { get; } = new AppearanceObject { BackColor = Color.White, ForeColor = Color.Black };
    public AppearanceObject OddRow { get; } = new AppearanceObject { BackColor = Color.FromArgb(242, 242, 242), ForeColor = Color.Black };
    public AppearanceObject FocusedRow { get; } = new AppearanceObject { BackColor = SystemColors.Highlight, ForeColor = SystemColors.HighlightText };
    public AppearanceObject FocusedCell { get; } = new AppearanceObject { BackColor = SystemColors.Highlight, ForeColor = SystemColors.HighlightText };
    public AppearanceObject HeaderPanel { get; } = new AppearanceObject { BackColor = SystemColors.Control, ForeColor = Color.Black };
    public AppearanceObject HorzLine { get; } = new AppearanceObject { BackColor = Color.LightGray };
    public AppearanceObject VertLine { get; } = new AppearanceObject { BackColor = Color.LightGray };
  }

  /// <summary>
  /// Eine Linie des Gitters; gezeichnet in der Hintergrundfarbe ihrer Darstellung.
  /// </summary>
  public class LineInfo
  {
    public LineInfo(Rectangle bounds, AppearanceObject appearance)
    {
      Bounds = bounds;
      Appearance = appearance;
    }

    public Rectangle Bounds { get; set; }
    public AppearanceObject Appearance { get; set; }
  }

  public class ColumnInfo
  {
    public ColumnInfo(TreeListColumn column, Rectangle bounds)
    {
      Column = column;
      Bounds = bounds;
    }

    public TreeListColumn Column { get; private set; }
    public Rectangle Bounds { get; private set; }
  }

  public class CellEditorViewInfo
  {
    public Rectangle Bounds { get; set; }
  }

  /// <summary>
  /// Eine Zelle einer Zeile: Spalte, Lage, Wert, Darstellung und der Bereich, in dem der Text steht.
  /// </summary>
  public class CellInfo
  {
    private Padding _padding;

    public CellInfo(RowInfo rowInfo, TreeListColumn column)
    {
      RowInfo = rowInfo;
      Column = column;
    }

    public RowInfo RowInfo { get; private set; }
    public TreeListColumn Column { get; private set; }
    public Rectangle Bounds { get; private set; }
    public object Value { get; set; }
    public string DisplayText { get; set; } = "";
    public RepositoryItem Item { get; set; }
    public AppearanceObject PaintAppearance { get; set; } = new AppearanceObject();
    public CellEditorViewInfo EditorViewInfo { get; private set; }

    public void SetBounds(Rectangle bounds, Padding padding)
    {
      Bounds = bounds;
      _padding = padding;
    }

    /// <summary>
    /// Der Textbereich: die Zelle ohne ihren Innenabstand.
    /// </summary>
    public void CalcViewInfo(GraphicsCache cache)
    {
      EditorViewInfo = new CellEditorViewInfo
      {
        Bounds = new Rectangle(Bounds.X + _padding.Left, Bounds.Y + _padding.Top,
          Math.Max(0, Bounds.Width - _padding.Horizontal), Math.Max(0, Bounds.Height - _padding.Vertical))
      };
    }
  }

  /// <summary>
  /// Eine Zeile: ihr Knoten, ihre Zellen und die Linien, die das Gitter in ihr zieht.
  /// </summary>
  public class RowInfo
  {
    public RowInfo(TreeListViewInfo viewInfo, TreeListNode node)
    {
      ViewInfo = viewInfo;
      Node = node;
    }

    public TreeListViewInfo ViewInfo { get; private set; }
    public TreeListNode Node { get; private set; }
    public int VisibleIndex { get; set; }
    public Rectangle Bounds { get; set; }
    public Rectangle ButtonBounds { get; set; }
    public List<CellInfo> Cells { get; } = new List<CellInfo>();
    public List<LineInfo> Lines { get; } = new List<LineInfo>();

    /// <summary>
    /// Die Zelle der Spalte, null wenn die Spalte keine eigene Zelle hat.
    /// </summary>
    public CellInfo this[TreeListColumn column] => Cells.FirstOrDefault(c => c.Column == column);
  }

  /// <summary>
  /// Berechnet die sichtbaren Zeilen mit ihren Zellen und Linien (in Inhaltskoordinaten).
  /// </summary>
  public class TreeListViewInfo
  {
    internal const int IndentWidth = 18;
    internal static readonly Padding CellPadding = new Padding(2, 0, 2, 0);

    public TreeListViewInfo(TreeList treeList)
    {
      TreeList = treeList;
    }

    public TreeList TreeList { get; private set; }
    public GraphicsInfo GInfo { get; } = new GraphicsInfo();
    public TreeListPaintAppearance PaintAppearance { get; } = new TreeListPaintAppearance();
    public List<ColumnInfo> ColumnsInfo { get; } = new List<ColumnInfo>();
    public List<RowInfo> RowsInfo { get; } = new List<RowInfo>();
    public Size ContentSize { get; private set; }
    public int HeaderHeight => TreeList.Font.Height + 6;

    public virtual void CalcViewInfo()
    {
      RowsInfo.Clear();
      CalcColumnsInfo(TreeList.ClientSize.Width - (TreeList.VerticalScroll.Visible ? SystemInformation.VerticalScrollBarWidth : 0));
      int breite = ColumnsInfo.Sum(c => c.Bounds.Width);
      int y = HeaderHeight;
      foreach (TreeListNode node in TreeList.GetVisibleNodes())
      {
        int hoehe = CalcRowHeight(node);
        var ri = new RowInfo(this, node) { VisibleIndex = RowsInfo.Count, Bounds = new Rectangle(0, y, breite, hoehe) };
        if (node.HasChildren)
        {
          ri.ButtonBounds = new Rectangle(node.Level * IndentWidth + 4, y + (hoehe - 9) / 2, 9, 9);
        }
        CalcRowCellsInfo(ri);
        RowsInfo.Add(ri);
        y += hoehe;
      }
      ContentSize = new Size(breite, y);
    }

    /// <summary>
    /// Die sichtbaren Spalten nebeneinander; mit AutoWidth im Verhältnis ihrer Breiten auf die ganze Breite verteilt.
    /// </summary>
    public void CalcColumnsInfo(int breite)
    {
      ColumnsInfo.Clear();
      List<TreeListColumn> spalten = TreeList.VisibleColumns;
      int summe = spalten.Sum(c => c.Width);
      bool verteilen = TreeList.OptionsView.AutoWidth && summe > 0;
      int x = 0, teil = 0;
      foreach (TreeListColumn column in spalten)
      {
        teil += column.Width;
        int rechts = verteilen ? (int)((long)teil * breite / summe) : teil;
        ColumnsInfo.Add(new ColumnInfo(column, new Rectangle(x, 0, rechts - x, HeaderHeight)));
        x = rechts;
      }
    }

    /// <summary>
    /// Zeilenhöhe: eine Textzeile, bei Memo-Zellen so viele Zeilen, wie der Wert hat.
    /// </summary>
    public int CalcRowHeight(TreeListNode node)
    {
      int zeilen = 1;
      foreach (TreeListColumn column in TreeList.VisibleColumns)
      {
        if (TreeList.GetCellEdit(node, column) is RepositoryItemMemoEdit)
        {
          zeilen = Math.Max(zeilen, Convert.ToString(node.GetValue(column.FieldName)).Split('\n').Length);
        }
      }
      return zeilen * TreeList.Font.Height + 5;
    }

    /// <summary>
    /// Je sichtbarer Spalte eine Zelle und rechts von ihr eine senkrechte Linie, unten eine waagrechte.
    /// Die erste Spalte beginnt nach dem Einzug der Ebene.
    /// </summary>
    protected virtual void CalcRowCellsInfo(RowInfo ri)
    {
      Rectangle zeile = ri.Bounds;
      foreach (ColumnInfo spalte in ColumnsInfo)
      {
        TreeListColumn column = spalte.Column;
        int x = spalte.Bounds.X;
        int rechts = spalte.Bounds.Right - 1;
        int links = ri.Cells.Count == 0 ? Math.Min(rechts, x + (ri.Node.Level + 1) * IndentWidth) : x;
        var cell = new CellInfo(ri, column);
        cell.SetBounds(new Rectangle(links, zeile.Y, rechts - links, zeile.Height - 1), CellPadding);
        UpdateCellInfo(cell, ri.Node, ri.Node == TreeList.FocusedNode && column == TreeList.FocusedColumn, ri.Node == TreeList.FocusedNode);
        cell.CalcViewInfo(new GraphicsCache(GInfo.Graphics));
        ri.Cells.Add(cell);
        ri.Lines.Add(new LineInfo(new Rectangle(rechts, zeile.Y, 1, zeile.Height), PaintAppearance.VertLine));
      }
      ri.Lines.Add(new LineInfo(new Rectangle(0, zeile.Bottom - 1, zeile.Width, 1), PaintAppearance.HorzLine));
    }

    /// <summary>
    /// Wert, Editor und Darstellung der Zelle: Zeile, Spalte, Fokus, dann das Ereignis NodeCellStyle.
    /// </summary>
    public virtual void UpdateCellInfo(CellInfo cell, TreeListNode node, bool focusedCell, bool focusedRow)
    {
      cell.Value = node.GetValue(cell.Column.FieldName);
      cell.DisplayText = Convert.ToString(cell.Value);
      cell.Item = TreeList.GetCellEdit(node, cell.Column);

      AppearanceObject appearance = Kopie(GetRowAppearance(cell.RowInfo));
      appearance.Font = TreeList.Font;
      AppearanceObject spalte = cell.Column.AppearanceCell;
      if (spalte.Options.UseTextOptions)
      {
        appearance.TextOptions.HAlignment = spalte.TextOptions.HAlignment;
        appearance.TextOptions.VAlignment = spalte.TextOptions.VAlignment;
        appearance.TextOptions.WordWrap = spalte.TextOptions.WordWrap;
      }
      if (spalte.Options.UseBackColor)
        appearance.BackColor = spalte.BackColor;
      if (spalte.Options.UseForeColor)
        appearance.ForeColor = spalte.ForeColor;
      if (spalte.Options.UseFont)
        appearance.Font = spalte.Font;
      AppearanceObject fokus = focusedCell && TreeList.OptionsSelection.EnableAppearanceFocusedCell ? PaintAppearance.FocusedCell
        : focusedRow && TreeList.OptionsSelection.EnableAppearanceFocusedRow ? PaintAppearance.FocusedRow : null;
      if (fokus != null)
      {
        appearance.BackColor = fokus.BackColor;
        appearance.ForeColor = fokus.ForeColor;
      }
      TreeList.RaiseNodeCellStyle(new GetCustomNodeCellStyleEventArgs(node, cell.Column, appearance));
      cell.PaintAppearance = appearance;
    }

    public AppearanceObject GetRowAppearance(RowInfo ri)
    {
      return TreeList.OptionsView.EnableAppearanceOddRow && ri.VisibleIndex % 2 == 1 ? PaintAppearance.OddRow : PaintAppearance.Row;
    }

    /// <summary>
    /// Was unter dem Punkt (Inhaltskoordinaten) liegt: Spaltenkopf, Knopf, Zelle oder Zeile.
    /// </summary>
    public TreeListHitInfo CalcHitInfo(Point pt)
    {
      var hit = new TreeListHitInfo();
      if (pt.Y < HeaderHeight)
      {
        ColumnInfo spalte = ColumnsInfo.FirstOrDefault(c => c.Bounds.Contains(pt));
        if (spalte != null)
        {
          hit.Column = spalte.Column;
          hit.HitInfoType = HitInfoType.Column;
        }
        return hit;
      }
      RowInfo ri = RowsInfo.FirstOrDefault(r => r.Bounds.Contains(pt));
      if (ri != null)
      {
        hit.Node = ri.Node;
        hit.HitInfoType = ri.ButtonBounds.Contains(pt) ? HitInfoType.Button : HitInfoType.Row;
        CellInfo cell = ri.Cells.FirstOrDefault(c => pt.X >= c.Bounds.Left && pt.X <= c.Bounds.Right);
        if (cell != null)
        {
          hit.Column = cell.Column;
          hit.HitInfoType = HitInfoType.Cell;
        }
      }
      return hit;
    }

    internal static AppearanceObject Kopie(AppearanceObject quelle)
    {
      var kopie = new AppearanceObject { Font = quelle.Font, BackColor = quelle.BackColor, ForeColor = quelle.ForeColor };
      kopie.TextOptions.HAlignment = quelle.TextOptions.HAlignment;
      kopie.TextOptions.VAlignment = quelle.TextOptions.VAlignment;
      kopie.TextOptions.WordWrap = quelle.TextOptions.WordWrap;
      kopie.Options.UseTextOptions = quelle.Options.UseTextOptions;
      kopie.Options.UseBackColor = quelle.Options.UseBackColor;
      kopie.Options.UseFont = quelle.Options.UseFont;
      kopie.Options.UseForeColor = quelle.Options.UseForeColor;
      return kopie;
    }
  }
}

namespace DevExpress.XtraTreeList.ViewInfo.Painter
{
  /// <summary>
  /// Zeichnet Spaltenköpfe, Zeilen mit Knöpfen, Zellen (nach CustomDrawNodeCell) und Linien.
  /// </summary>
  public class TreeListPainter
  {
    /// <summary>
    /// This stub paints with plain System.Drawing fills, lines and text, not with a skin as
    /// DevExpress does for headers, rows and expand buttons.
    /// </summary>
    public virtual void Draw(TreeListViewInfo viewInfo, GraphicsCache cache)
    {
      Graphics g = cache.Graphics;
      TreeList treeList = viewInfo.TreeList;
      AppearanceObject kopf = viewInfo.PaintAppearance.HeaderPanel;
      foreach (ColumnInfo spalte in viewInfo.ColumnsInfo)
      {
        Rectangle r = spalte.Bounds;
        using (var brush = new SolidBrush(kopf.BackColor))
          g.FillRectangle(brush, r);
        g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
        Text(g, spalte.Column.Caption, treeList.Font, kopf.ForeColor, Rectangle.Inflate(r, -2, 0), HorzAlignment.Near, false);
      }

      foreach (RowInfo ri in viewInfo.RowsInfo)
      {
        using (var brush = new SolidBrush(viewInfo.GetRowAppearance(ri).BackColor))
          g.FillRectangle(brush, ri.Bounds);
        if (ri.Node.HasChildren)
        {
          Rectangle b = ri.ButtonBounds;
          g.FillRectangle(Brushes.White, b);
          g.DrawRectangle(Pens.Gray, b);
          g.DrawLine(Pens.Black, b.X + 2, b.Y + 4, b.Right - 2, b.Y + 4);
          if (!ri.Node.Expanded)
            g.DrawLine(Pens.Black, b.X + 4, b.Y + 2, b.X + 4, b.Bottom - 2);
        }
        foreach (CellInfo cell in ri.Cells)
        {
          var e = new CustomDrawNodeCellEventArgs(cache, cell.Bounds, TreeListViewInfo.Kopie(cell.PaintAppearance), ri.Node, cell.Column, cell.DisplayText);
          treeList.RaiseCustomDrawNodeCell(e);
          if (e.Handled)
            continue;
          if (!e.Appearance.BackColor.IsEmpty)
          {
            using (var brush = new SolidBrush(e.Appearance.BackColor))
              g.FillRectangle(brush, cell.Bounds);
          }
          var memo = cell.Item as RepositoryItemMemoEdit;
          Text(g, e.CellText, e.Appearance.Font, e.Appearance.ForeColor, cell.EditorViewInfo.Bounds, e.Appearance.TextOptions.HAlignment, memo != null && memo.WordWrap);
        }
        foreach (LineInfo line in ri.Lines)
        {
          using (var brush = new SolidBrush(line.Appearance.BackColor))
            g.FillRectangle(brush, line.Bounds);
        }
      }
    }

    private static void Text(Graphics g, string text, Font font, Color farbe, Rectangle r, HorzAlignment ausrichtung, bool umbrechen)
    {
      using (var format = new StringFormat())
      using (var brush = new SolidBrush(farbe.IsEmpty ? Color.Black : farbe))
      {
        format.Alignment = ausrichtung == HorzAlignment.Center ? StringAlignment.Center
          : ausrichtung == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
        format.LineAlignment = StringAlignment.Center;
        format.Trimming = StringTrimming.EllipsisCharacter;
        if (!umbrechen)
          format.FormatFlags = StringFormatFlags.NoWrap;
        g.DrawString(text, font, brush, r, format);
      }
    }
  }
}
