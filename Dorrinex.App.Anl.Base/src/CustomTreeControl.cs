/*
 * A DevExpress TreeList bound to the DataSet's "DataRows" table, styled cell by cell from a
 * "RowFormat" table and sized from a "ColumnFormat" table, with a view info and a printer that
 * merge a cell with flagged cells to its right. RowFormat rows are keyed by row ID and column
 * field name, and an empty column name marks an entry for the whole row. The same key drives bold
 * text, back colour, the file opened on double-click and the MergeWithPrevCol flag.
 * MyTreeListViewInfo merges cells on screen and records them in MergedCellsDict, which the draw
 * handler reads to left-align them. MyPrintEachNodeOperation repeats the merge for printing by
 * skipping merged cells and widening the cell before them.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System.Drawing;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraTreeList.ViewInfo.Painter;
using DevExpress.Utils.Drawing;
using DevExpress.Utils;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Printing;
using DevExpress.XtraTreeList.Nodes.Operations;
using System.Diagnostics;
using DevExpress.Utils.Paint;
using DevExpress.XtraEditors.Repository;

namespace Dorrinex.App.Anl.Base
{
	#region MyTreeList

	public class MyTreeList : TreeList
	{
		/// <summary>
		/// DataRows column holding each row's ID; the view info and the print operation read it
		/// too.
		/// </summary>
		public const string DATA_COL_ROW_ID = "ID";
		private const string FORMAT_COL_ROW_ID = "RowID";
		private const string FORMAT_COL_COLUMN_NAME = "ColumnName";
		private const string FORMAT_COL_BOLD = "Bold";
		private const string FORMAT_COL_BACK_COLOR = "BackColor";
		private const string FORMAT_COL_FILE_PATH = "FilePath";
		private const string COLUMN_FORMAT_COL_NAME = "ColName";
		private const string COLUMN_FORMAT_HORZ_ALIGN = "HorizontalAlign";
		private const string COLUMN_FORMAT_WIDTH = "Width";
		/// <summary>
		/// Public because the view info and the print operation check this flag as well.
		/// </summary>
		public const string FORMAT_COL_MERGE_WITH_PREV_COL = "MergeWithPrevCol";

		private RepositoryItemMemoEdit _repositoryItemMultilineEdit;
		private DataTable _formatTable;
		private DataSet _dataSet;
		public DataTable FormatTable
		{
			get { return _formatTable; }
		}

		public MyTreeList(DataSet dataSet)
		{
			_dataSet = dataSet;
			// Optional table: without it there is no styling, no file opening and no merging.
			_formatTable = dataSet.Tables["RowFormat"];

			if(_formatTable != null)
			{
				// The (RowID, ColumnName) key lets Rows.Find look up format rows; setting it fails
				// if two rows share the same pair.
				_formatTable.PrimaryKey = new DataColumn[] { 
					_formatTable.Columns[FORMAT_COL_ROW_ID], 
					_formatTable.Columns[FORMAT_COL_COLUMN_NAME] };
			}

			this.DataSource = dataSet.Tables["DataRows"];

			this.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(MyTreeList_NodeCellStyle);
			this.DoubleClick += new EventHandler(MyTreeList_DoubleClick);
			this.OptionsPrint.UsePrintStyles = false;
			this.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(MyTreeList_CustomNodeCellEdit);
			this.OptionsView.ShowIndicator = false;
			this.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			this.OptionsBehavior.Editable = false;
			this.OptionsMenu.EnableColumnMenu = false;
			this.OptionsPrint.PrintBandHeader = false;
			this.OptionsPrint.PrintRowFooterSummary = false;
			this.OptionsPrint.PrintReportFooter = false;
			this.OptionsView.EnableAppearanceOddRow = true;
			this.OptionsFilter.AllowFilterEditor = false;
			// Double-click is kept for opening files, so it does not also expand nodes.
			this.OptionsBehavior.AllowExpandOnDblClick = false;
		}

		private void MyTreeList_DoubleClick(object sender, EventArgs e)
		{
			// Hit-tests the current mouse position, since the event carries no coordinates.
			var hitInfo = this.CalcHitInfo(this.PointToClient(Control.MousePosition));
			if (hitInfo != null && hitInfo.Node != null && hitInfo.Column != null)
			{
				// Falls back to the entry for the whole row (empty column name) when the clicked
				// cell has no file or starting it failed.
				if (!this.OpenFile(hitInfo.Node, hitInfo.Column.FieldName))
					this.OpenFile(hitInfo.Node, "");
			}
		}

		/// <summary>
		/// Returns true only if the format row names a file that exists and Process.Start did not
		/// throw; the wait cursor is reset either way.
		/// </summary>
		private bool OpenFile(TreeListNode node, string colFieldName)
        {
			var result = false;

			DataRow row = this.GetFormatRow(node, colFieldName);

			if (row != null)
			{
                string path = row[FORMAT_COL_FILE_PATH] as string;
				if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path))
				{
					var process = new System.Diagnostics.Process();
					process.StartInfo.FileName = path;
					process.StartInfo.Verb = "open";
					process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
					try
					{
						Cursor.Current = Cursors.WaitCursor;
						process.Start();
						result = true;
					}
					catch (Exception)
					{
						result = false;
					}
					finally
					{
						Cursor.Current = Cursors.Default;
						process.Dispose();
					}
				}
            }

			return result;
        }

		/// <summary>
		/// Runs from OnBindingContextChanged when no columns exist yet. After the base builds the
		/// columns, this expands all nodes, turns off editing and sorting, then applies
		/// ColumnFormat alignment and widths.
		/// </summary>
		public override void PopulateColumns()
		{
			base.PopulateColumns();

			ExpandAll();
			this.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(MyTreeList_CustomDrawNodeCell);


			foreach(TreeListColumn col in this.Columns)
			{
				col.OptionsColumn.AllowEdit = false;
			}

			DataTable colFormatTable = _dataSet.Tables["ColumnFormat"];

            foreach (TreeListColumn column in this.Columns)
            {
                column.OptionsColumn.AllowSort = false;
            }

			if(colFormatTable != null)
			{
				// Widths are shares of the control width: ColumnFormat widths 1, 2 and 1 add up to
				// 4, so a control 400 wide gives columns of 100, 200 and 100. Multiplying before
				// dividing keeps the integer result exact. The cast needs each width to be stored
				// as a long.
				int sumWidth = 0;
				foreach(DataRow row in colFormatTable.Rows)
				{
					// The total of all format widths is the divisor for each column's share below;
					// an empty width (DBNull) counts for nothing.
					object width = row[COLUMN_FORMAT_WIDTH];
					if(!Convert.IsDBNull(width))
						sumWidth += (int) (long) width;

				}

				foreach(DataRow formatRow in colFormatTable.Rows)
				{
					string colName = formatRow[COLUMN_FORMAT_COL_NAME] as string;
					if(!string.IsNullOrEmpty(colName))
					{
						TreeListColumn col = this.Columns.ColumnByFieldName(colName);

						if(col != null)
						{
							string horzAlign = formatRow[COLUMN_FORMAT_HORZ_ALIGN] as string;
                            if(!string.IsNullOrEmpty(horzAlign))
							{
								// Only "center" and "right" change the alignment; any other text
								// keeps the current alignment but still turns on UseTextOptions.
								switch(horzAlign)
								{
									case "center" :
										col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
										break;
									case "right" :
										col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                                        break;
								}
                                col.AppearanceCell.Options.UseTextOptions = true;
							}

							object width = formatRow[COLUMN_FORMAT_WIDTH];
							if(!Convert.IsDBNull(width))
							{
								// Uses the control width at the time the columns are built; the
								// shares are computed once.
								col.Width = this.Width * (int) (long) width/sumWidth;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns null for a null node, an ID of 0 or less, a missing format table, or no row with
		/// that ID and column name.
		/// </summary>
		private DataRow GetFormatRow(TreeListNode node, string colFieldName)
		{
			DataRow formatRow = null;
			if(node != null)
			{
				long id = Convert.ToInt64(node.GetValue(DATA_COL_ROW_ID));
				if(id > 0 && _formatTable != null)
					formatRow = _formatTable.Rows.Find(new object[] { id, colFieldName });
			}
			return formatRow;
		}

		/// <summary>
		/// Bold is set only for "1"; anything else keeps the style the appearance already has. A
		/// new Font is created on every call.
		/// </summary>
		private void FormatNodeCell(GetCustomNodeCellStyleEventArgs e, string colFieldName)
		{
			if(_formatTable != null)
			{
				DataRow formatRow = this.GetFormatRow(e.Node, colFieldName);

				if(formatRow != null)
				{
					FontStyle fontStyle = e.Appearance.Font.Style;
					string bold = Convert.ToString(formatRow[FORMAT_COL_BOLD]);
					if(!string.IsNullOrEmpty(bold) && bold.Equals("1"))
					{
						fontStyle = FontStyle.Bold;
					}

					Font font = new Font(e.Appearance.Font, fontStyle);
					e.Appearance.Font = font;

					// A value of 0 or none means no colour. Other values are read as a full ARGB
					// integer, so the top byte is the alpha.
					int backColor = formatRow.IsNull(FORMAT_COL_BACK_COLOR) ? 0 : Convert.ToInt32(formatRow[FORMAT_COL_BACK_COLOR]);
					if(backColor != 0)
					{
						e.Appearance.BackColor = Color.FromArgb(backColor);
						e.Appearance.Options.UseBackColor = true;
					}
				}
			}
		}

		/// <summary>
		/// Whole-row entry first, then the cell entry. Since the second call starts from the font
		/// the first one set, bold from either entry applies, and a non-zero colour in the cell
		/// entry replaces the row colour.
		/// </summary>
		private void MyTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
		{
			FormatNodeCell(e, "");
			FormatNodeCell(e, e.Column.FieldName);
		}

		/// <summary>
		/// Any cell whose text contains CRLF gets a shared word-wrapping memo editor, created once
		/// on first need.
		/// </summary>
		private void MyTreeList_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
		{
			object cellValue = e.Node.GetValue(e.Column.FieldName);

			if(cellValue != null && cellValue.ToString().Contains("\r\n"))
			{
				if(_repositoryItemMultilineEdit == null)
				{
					_repositoryItemMultilineEdit = new RepositoryItemMemoEdit();
					_repositoryItemMultilineEdit.WordWrap = true;
				}
				e.RepositoryItem = _repositoryItemMultilineEdit;
			}
		}

		/// <summary>
		/// Merged cells are drawn left-aligned; the key (node Id, ColumnIndex) matches the one
		/// CalcRowCellsInfo stores.
		/// </summary>
		private void MyTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			KeyValuePair<int, int> mergedCellKey = new KeyValuePair<int, int>(e.Node.Id, e.Column.ColumnIndex);
			if (ViewInfo.MergedCellsDict.ContainsKey(mergedCellKey))
			{
				e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
			}
			
		}

		protected override void OnBindingContextChanged(EventArgs e)
		{
			base.OnBindingContextChanged(e);
			// Forces the tree to initialize against its data before checking whether columns
			// exist.
			this.ForceInitialize();

			if(this.Columns.Count == 0)
			{
				this.PopulateColumns();
			}
		}

		/// <summary>
		/// A column whose cell was folded into the one before it has no CellInfo. In that case
		/// focus moves one column left and the editor opens there; in the first visible column no
		/// editor is shown.
		/// </summary>
		public override void ShowEditor()
		{
			CellInfo cellInfo = this.FocusedRow[this.FocusedColumn];
			if(cellInfo != null)
				cellInfo.PaintAppearance.TextOptions.HAlignment = HorzAlignment.Near;

			if(cellInfo == null)
			{
				if(this.FocusedColumn.VisibleIndex == 0)
					return;
				this.FocusedColumn = this.VisibleColumns[this.FocusedColumn.VisibleIndex - 1];
				base.ShowEditor();
			}
			else            
				base.ShowEditor();
		}

		/// <summary>
		/// Makes the tree lay out rows with MyTreeListViewInfo, which the ViewInfo property below
		/// casts to.
		/// </summary>
		protected override global::DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo CreateViewInfo()
		{
			return new MyTreeListViewInfo(this);
		}

		public new MyTreeListViewInfo ViewInfo
		{
			get { return (MyTreeListViewInfo) base.ViewInfo; }
		}

		public override bool CanShowEditor
		{
			get
			{
				return base.CanShowEditor;
			}
		}

		/// <summary>
		/// Printing goes through MyTreeListPrinter so that merged cells print merged.
		/// </summary>
		protected override DevExpress.XtraTreeList.Printing.TreeListPrinter CreatePrinter()
		{
			return new MyTreeListPrinter(this);
        }
    }

	#endregion

	#region MyTreeListViewInfo

	public class MyTreeListViewInfo : TreeListViewInfo
	{
		/// <summary>
		/// Keys (node Id, ColumnIndex) of the left cell that survives each merge; entries are only
		/// added, never removed.
		/// </summary>
		public Dictionary<KeyValuePair<int, int>, bool> MergedCellsDict
		{
			get;
			private set;
		} = new Dictionary<KeyValuePair<int, int>, bool>();

		public MyTreeListViewInfo(TreeList fTreeList)
			: base(fTreeList)
		{
		}

		/// <summary>
		/// True when the format row for this row's ID and the cell's field sets MergeWithPrevCol.
		/// An ID of 0, a missing table or row, or a null flag gives false.
		/// </summary>
		private bool IsMergeWithPrevCol(RowInfo ri, int cellIndex)
		{
			var result = false;

			TreeListColumn col = ri.Cells[cellIndex].Column;

			long id = Convert.ToInt64(ri.Node.GetValue(MyTreeList.DATA_COL_ROW_ID));

			if (id != 0 && ((MyTreeList)TreeList).FormatTable != null)
			{
				var formatRow = ((MyTreeList)TreeList).FormatTable.Rows.Find(new object[] 
					{ 
						id, 
						col.FieldName 
					});

				if (formatRow != null)
				{
					result = !formatRow.IsNull(MyTreeList.FORMAT_COL_MERGE_WITH_PREV_COL) && Convert.ToBoolean(formatRow[MyTreeList.FORMAT_COL_MERGE_WITH_PREV_COL]);
				}
			}
			return result;
		}

		/// <summary>
		/// Walks right to left so merges chain. With cells A, B, C where B and C are flagged, index
		/// 2 widens B over C, then index 1 widens A over that wide B, so A spans all three.
		/// </summary>
		protected override void CalcRowCellsInfo(RowInfo ri)
		{
			base.CalcRowCellsInfo(ri);
			// Turns off the focused-row appearance on every layout pass.
			if (base.TreeList.OptionsSelection.EnableAppearanceFocusedRow)
				base.TreeList.OptionsSelection.EnableAppearanceFocusedRow = false;
			for (int cellIndex = ri.Cells.Count - 1; cellIndex > 0; cellIndex--)
			{
				if (IsMergeWithPrevCol(ri, cellIndex))
				{
					CellInfo prevCell = ri.Cells[cellIndex - 1];
					CellInfo currCell = ri.Cells[cellIndex];

					prevCell.PaintAppearance.TextOptions.HAlignment = HorzAlignment.Near;

                    #region Linie entfernen, wenn die Zelle gemergt wird
					// Removes the first vertical grid line at prevCell's right edge, so no
					// separator is drawn inside the merged area.
					for (int i = ri.Lines.Count - 1; i >= 0; i--)
					{
						LineInfo line = ri.Lines[i];
						if (object.ReferenceEquals(line.Appearance, PaintAppearance.VertLine) &&
							line.Bounds.X == prevCell.Bounds.X + prevCell.Bounds.Width)
						{
							ri.Lines.RemoveAt(i);
							break;
						}
					}
                    #endregion

                    // The new bounds run from prevCell's left edge to currCell's right edge, at
                    // prevCell's height.
                    Rectangle bounds = new Rectangle(prevCell.Bounds.X, prevCell.Bounds.Y,
						currCell.Bounds.Right - prevCell.Bounds.X, prevCell.Bounds.Height);
					prevCell.SetBounds(bounds, Padding.Empty);
					// The editor area sits one pixel inside the merged bounds on each side.
					bounds.Inflate(-1, -1);
					using (GraphicsCache cache = new GraphicsCache(GInfo.Graphics))
					{
						prevCell.CalcViewInfo(cache);
					}

					prevCell.EditorViewInfo.Bounds = bounds;
					// Replaces both cells with the widened prevCell at the same index, so the row
					// has one cell fewer.
					ri.Cells.RemoveRange(cellIndex - 1, 2);
					ri.Cells.Insert(cellIndex - 1, prevCell);

					KeyValuePair<int, int> kvp = new KeyValuePair<int, int>(ri.Node.Id, prevCell.Column.ColumnIndex);
					if(!MergedCellsDict.ContainsKey(kvp))
					{
						MergedCellsDict.Add(kvp, true);
					}
					UpdateCellInfo(prevCell, prevCell.RowInfo.Node, false, false);
				}
			}
		}
	}

	#endregion

	#region MyTreeListPrinter

	public class MyTreeListPrinter : TreeListPrinter
	{
		public MyTreeListPrinter(TreeList treeList)
			: base(treeList)
		{

		}

		/// <summary>
		/// Swaps in the print operation that merges cells on paper.
		/// </summary>
		protected override TreeListOperationPrintEachNode CreatePrintEachNodeOperation()
		{
			return new MyPrintEachNodeOperation(this.TreeList, this, TreeList.ViewInfo);
		}
	}

	public class MyPrintEachNodeOperation : TreeListOperationPrintEachNode
	{
		TreeList treeList;
		TreeListPrinter printer;

		public MyPrintEachNodeOperation(TreeList treeList, TreeListPrinter printer, TreeListViewInfo viewInfo)
			: base(treeList, printer, viewInfo, true, false, false)
		{
			this.treeList = treeList;
			this.printer = printer;
		}

		/// <summary>
		/// Same lookup as the view info: MergeWithPrevCol for this row's ID and the given column,
		/// false if anything is missing.
		/// </summary>
		private bool IsMergedWithPrevCol(RowInfo ri, TreeListColumn col)
		{
			bool result = false;

			long id = Convert.ToInt64(ri.Node.GetValue(MyTreeList.DATA_COL_ROW_ID));

			if (id != 0 && ((MyTreeList) treeList).FormatTable != null)
			{
				var formatRow = ((MyTreeList) treeList).FormatTable.Rows.Find(new object[] 
				{ 
					id, 
					col.FieldName 
				});
				if (formatRow != null)
				{
					result = !formatRow.IsNull(MyTreeList.FORMAT_COL_MERGE_WITH_PREV_COL) && Convert.ToBoolean(formatRow[MyTreeList.FORMAT_COL_MERGE_WITH_PREV_COL]);
				}
			}
			return result;
		}

		/// <summary>
		/// A flagged cell gets no brick at all and prints nothing. Any other cell takes the widths
		/// of the following print columns that are flagged, and stops at the first later one that
		/// is not. With columns A, B, C where only B is flagged, A grows by B's width and C prints
		/// alone.
		/// </summary>
		protected override VisualBrick CreateCellBrick(CellInfo cell, TreeListNode node)
		{
			VisualBrick brick = null;
			if (!IsMergedWithPrevCol(cell.RowInfo, cell.Column))
			{
				brick = base.CreateCellBrick(cell, node);

				bool needChangeAlign = false;

				foreach (PrintColumnWrapper wrapper in printer.PrintColumns)
				{
					if (wrapper.Column.VisibleIndex > cell.Column.VisibleIndex)
					{
						if (IsMergedWithPrevCol(cell.RowInfo, wrapper.Column))
						{
							Rectangle bounds = cell.EditorViewInfo.Bounds;
							bounds.Width += wrapper.Bounds.Width;
							cell.EditorViewInfo.Bounds = bounds;
							cell.SetBounds(bounds, Padding.Empty);
							needChangeAlign = true;
						}
						else
							break;
					}
				}
				if (needChangeAlign)
					brick.Style.SetAlignment(HorzAlignment.Near, VertAlignment.Center);

			}
			return brick;
		}
	}

	#endregion
}
