// Stands in for ComponentOne's C1.Win.C1FlexGrid (C1FlexGrid for the .NET Compact Framework), with the members
// FormPPCDiveTables uses: a grid whose row 0 and column 0 are fixed (captions), handing its cells on to a DataGridView
// (row 0 = column headers, column 0 = row headers). StyleInfo and SupportInfo are kept, not read.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	public enum AllowSortingEnum
	{
		None,
		SingleColumn
	}

	public class CellStyle
	{
		private Color m_BackColor = Color.Empty;
		private Color m_ForeColor = Color.Empty;

		public Color BackColor
		{
			get { return m_BackColor; }
			set { m_BackColor = value; }
		}

		public Color ForeColor
		{
			get { return m_ForeColor; }
			set { m_ForeColor = value; }
		}
	}

	public class CellStyleCollection
	{
		private Hashtable m_Styles = new Hashtable();

		public CellStyle Add(string name)
		{
			CellStyle style = new CellStyle();
			m_Styles[name] = style;
			return style;
		}

		public CellStyle this[string name]
		{
			get { return (CellStyle)m_Styles[name]; }
		}
	}

	public class OwnerDrawCellEventArgs : EventArgs
	{
		private int m_Row;
		private int m_Col;
		private string m_Text;
		private CellStyle m_Style;

		public OwnerDrawCellEventArgs(int row, int col, string text, CellStyle style)
		{
			m_Row = row;
			m_Col = col;
			m_Text = text;
			m_Style = style;
		}

		public int Row { get { return m_Row; } }
		public int Col { get { return m_Col; } }
		public string Text { get { return m_Text; } }

		public CellStyle Style
		{
			get { return m_Style; }
			set { m_Style = value; }
		}
	}

	public class Column
	{
		private C1FlexGrid m_Grid;
		private int m_Index;

		internal Column(C1FlexGrid grid, int index)
		{
			m_Grid = grid;
			m_Index = index;
		}

		public int Width
		{
			get { return m_Index == 0 ? m_Grid.View.RowHeadersWidth : m_Grid.View.Columns[m_Index - 1].Width; }
			set
			{
				if (m_Index == 0)
					m_Grid.View.RowHeadersWidth = value;
				else
					m_Grid.View.Columns[m_Index - 1].Width = value;
			}
		}

		public string Caption
		{
			get { return Convert.ToString(m_Grid[0, m_Index]); }
			set { m_Grid[0, m_Index] = value; }
		}
	}

	public class ColumnCollection
	{
		private C1FlexGrid m_Grid;

		internal ColumnCollection(C1FlexGrid grid)
		{
			m_Grid = grid;
		}

		public int Count
		{
			get { return m_Grid.View.ColumnCount + 1; }
			set
			{
				m_Grid.View.ColumnCount = Math.Max(value - 1, 0);
				m_Grid.ApplySorting();
			}
		}

		public Column this[int index]
		{
			get { return new Column(m_Grid, index); }
		}
	}

	public class Row
	{
		private C1FlexGrid m_Grid;
		private int m_Index;

		internal Row(C1FlexGrid grid, int index)
		{
			m_Grid = grid;
			m_Index = index;
		}

		public string Caption
		{
			get { return Convert.ToString(m_Grid[m_Index, 0]); }
			set { m_Grid[m_Index, 0] = value; }
		}
	}

	public class RowCollection
	{
		private C1FlexGrid m_Grid;

		internal RowCollection(C1FlexGrid grid)
		{
			m_Grid = grid;
		}

		public int Count
		{
			get { return m_Grid.View.RowCount + 1; }
			// Here Count never reads below 1, because the fixed row is always counted. In
			// C1FlexGrid, setting Count to 0 leaves no rows.
			set { m_Grid.View.RowCount = Math.Max(value - 1, 0); }
		}

		public Row this[int index]
		{
			get { return new Row(m_Grid, index); }
		}
	}

	public class C1FlexGrid : Control
	{
		private DataGridView m_View;
		private ColumnCollection m_Cols;
		private RowCollection m_Rows;
		private CellStyleCollection m_Styles = new CellStyleCollection();
		private AllowSortingEnum m_AllowSorting = AllowSortingEnum.SingleColumn;
		private string m_StyleInfo;
		private string m_SupportInfo;

		public C1FlexGrid()
		{
			m_View = new DataGridView();
			m_View.Dock = DockStyle.Fill;
			m_View.AllowUserToAddRows = false;
			m_View.AllowUserToDeleteRows = false;
			m_View.ReadOnly = true;
			m_Cols = new ColumnCollection(this);
			m_Rows = new RowCollection(this);
			Controls.Add(m_View);
		}

		internal DataGridView View
		{
			get { return m_View; }
		}

		public ColumnCollection Cols
		{
			get { return m_Cols; }
		}

		public RowCollection Rows
		{
			get { return m_Rows; }
		}

		public CellStyleCollection Styles
		{
			get { return m_Styles; }
		}

		public AllowSortingEnum AllowSorting
		{
			get { return m_AllowSorting; }
			set { m_AllowSorting = value; ApplySorting(); }
		}

		public string StyleInfo
		{
			get { return m_StyleInfo; }
			set { m_StyleInfo = value; }
		}

		public string SupportInfo
		{
			get { return m_SupportInfo; }
			set { m_SupportInfo = value; }
		}

		// Row 0 and column 0 are the fixed captions.
		private DataGridViewCell Cell(int row, int col)
		{
			// Here there is always exactly one fixed row and one fixed column. C1FlexGrid lets
			// Rows.Fixed and Cols.Fixed set how many there are.
			if (row == 0)
				return col == 0 ? (DataGridViewCell)m_View.TopLeftHeaderCell : m_View.Columns[col - 1].HeaderCell;
			if (col == 0)
				return m_View.Rows[row - 1].HeaderCell;
			return m_View.Rows[row - 1].Cells[col - 1];
		}

		public object this[int row, int col]
		{
			get { return Cell(row, col).Value; }
			set { Cell(row, col).Value = value; }
		}

		public void SetCellStyle(int row, int col, CellStyle style)
		{
			// Only the back and fore colours of the style reach the cell. A C1FlexGrid CellStyle
			// also carries font and alignment, which have no counterpart in this stub.
			DataGridViewCell cell = Cell(row, col);
			cell.Style.BackColor = style.BackColor;
			cell.Style.ForeColor = style.ForeColor;
		}

		internal void ApplySorting()
		{
			foreach (DataGridViewColumn column in m_View.Columns)
				column.SortMode = m_AllowSorting == AllowSortingEnum.None ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			m_View.BackgroundColor = BackColor;
			m_View.DefaultCellStyle.BackColor = BackColor;
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);
			m_View.DefaultCellStyle.ForeColor = ForeColor;
		}
	}
}
