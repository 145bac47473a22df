// Stand-in: the nodes and columns of the tree grid (nodes from the rows of the data source, columns from its fields).
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.Utils;

namespace DevExpress.XtraTreeList.Nodes
{
  /// <summary>
  /// Ein Knoten: eine Zeile der Datenquelle mit ihren Kindknoten.
  /// </summary>
  public class TreeListNode
  {
    private bool _expanded;

    internal TreeListNode(TreeList treeList, DataRow row, int id, TreeListNode parentNode)
    {
      TreeList = treeList;
      Row = row;
      Id = id;
      ParentNode = parentNode;
    }

    public TreeList TreeList { get; private set; }
    internal DataRow Row { get; private set; }

    /// <summary>
    /// Index der Zeile in der Datenquelle.
    /// </summary>
    public int Id { get; private set; }
    public TreeListNode ParentNode { get; internal set; }
    public TreeListNodes Nodes { get; } = new TreeListNodes();
    public bool HasChildren => Nodes.Count > 0;
    public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

    public bool Expanded
    {
      get { return _expanded; }
      set
      {
        _expanded = value;
        TreeList.Invalidate();
      }
    }

    public object GetValue(string fieldName)
    {
      return Row.Table.Columns.Contains(fieldName) ? Row[fieldName] : null;
    }

    internal void SetValue(string fieldName, object value)
    {
      Row[fieldName] = value;
    }
  }

  public class TreeListNodes : List<TreeListNode>
  {
  }
}

namespace DevExpress.XtraTreeList.Columns
{
  public class TreeListOptionsColumn
  {
    public bool AllowEdit { get; set; } = true;
    /// <summary>
    /// Kein Sortieren per Spaltenkopf in der Vertretung; der Wert wird gehalten.
    /// </summary>
    public bool AllowSort { get; set; } = true;
  }

  /// <summary>
  /// Eine Spalte: ein Feld der Datenquelle. VisibleIndex -1 heißt ausgeblendet.
  /// </summary>
  public class TreeListColumn
  {
    private int _width = 75;

    public TreeList TreeList { get; internal set; }
    public string FieldName { get; set; } = "";
    public string Caption { get; set; } = "";
    public int VisibleIndex { get; set; } = -1;
    public bool Visible => VisibleIndex >= 0;
    /// <summary>
    /// Index in der Spaltenliste des Baums.
    /// </summary>
    public int ColumnIndex => TreeList == null ? -1 : TreeList.Columns.IndexOf(this);
    public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
    public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

    public int Width
    {
      get { return _width; }
      set
      {
        _width = value;
        TreeList?.Invalidate();
      }
    }
  }

  public class TreeListColumnCollection : IEnumerable<TreeListColumn>
  {
    private readonly List<TreeListColumn> _columns = new List<TreeListColumn>();
    private readonly TreeList _treeList;

    internal TreeListColumnCollection(TreeList treeList)
    {
      _treeList = treeList;
    }

    public int Count => _columns.Count;
    public TreeListColumn this[int index] => _columns[index];

    public TreeListColumn ColumnByFieldName(string fieldName)
    {
      return _columns.FirstOrDefault(c => c.FieldName == fieldName);
    }

    public int IndexOf(TreeListColumn column)
    {
      return _columns.IndexOf(column);
    }

    public TreeListColumn Add()
    {
      var column = new TreeListColumn { TreeList = _treeList };
      _columns.Add(column);
      return column;
    }

    public void Clear()
    {
      _columns.Clear();
    }

    public IEnumerator<TreeListColumn> GetEnumerator()
    {
      return _columns.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
