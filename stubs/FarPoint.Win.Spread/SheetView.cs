// Stand-in for the FarPoint Spread grid control, which no package registry serves: a sheet and
// its cells, columns, rows and headers, with only the members that the program calls, kept in a
// Windows Forms DataGridView.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread.Model
{
    public enum ReferenceStyle
    {
        A1,
        R1C1
    }
}

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// The value is the column (horizontal) or row (vertical) of DataGridViewContentAlignment's
    /// three by three positions.
    /// </summary>
    public enum CellHorizontalAlignment
    {
        Center = 1
    }

    public enum CellVerticalAlignment
    {
        Center = 1
    }

    public class SheetView : ISupportInitialize
    {
        /// <summary>
        /// A new sheet has 500 rows, the rows that the program lists and clears.
        /// </summary>
        private const int DefaultRowCount = 500;

        private int rowCount = DefaultRowCount;
        private int activeRowIndex;
        private int activeColumnIndex;

        public SheetView()
        {
            Grid = new DataGridView();
            Grid.Dock = DockStyle.Fill;
            Grid.BackgroundColor = Color.White;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.EnableHeadersVisualStyles = false;
            Grid.ShowCellToolTips = false;
            Grid.DataError += (sender, e) => e.ThrowException = false;
            Grid.CellFormatting += (sender, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Grid[e.ColumnIndex, e.RowIndex].Tag is EmptyCellType)
                {
                    e.Value = string.Empty;
                    e.FormattingApplied = true;
                }
            };
            Grid.ColumnHeaderMouseClick += (sender, e) => SortByColumn(e.ColumnIndex);
        }

        /// <summary>
        /// Kept by the designer's resources; null keeps the sheet's own defaults.
        /// </summary>
        public class DocumentModels
        {
        }

        internal DataGridView Grid { get; private set; }

        public string SheetName { get; set; }
        /// <summary>
        /// ReferenceStyle is only stored in this stub, which has no formulas; FarPoint Spread uses
        /// it for how cell references in formulas are written.
        /// </summary>
        public ReferenceStyle ReferenceStyle { get; set; }
        /// <summary>
        /// Models is only stored here: this stub keeps values and cell types in the DataGridView
        /// whatever Models holds, while a FarPoint Spread sheet keeps its data in its models.
        /// </summary>
        public DocumentModels Models { get; set; }

        public int ColumnCount
        {
            get { return Grid.ColumnCount; }
            set
            {
                // Columns made here have empty header text and rows show no numbers, while
                // FarPoint Spread labels its headers A, B, C and 1, 2, 3 by default.
                Grid.ColumnCount = value;
                foreach (DataGridViewColumn column in Grid.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                Grid.RowCount = value > 0 ? rowCount : 0;
            }
        }

        public int RowCount
        {
            get { return rowCount; }
            set
            {
                rowCount = value;
                if (Grid.ColumnCount > 0)
                {
                    Grid.RowCount = value;
                }
            }
        }

        public Cells Cells
        {
            get { return new Cells(Grid); }
        }

        public Columns Columns
        {
            get { return new Columns(Grid); }
        }

        public Rows Rows
        {
            get { return new Rows(this); }
        }

        public ColumnHeader ColumnHeader
        {
            get { return new ColumnHeader(Grid); }
        }

        public RowHeader RowHeader
        {
            get { return new RowHeader(Grid); }
        }

        public int ActiveRowIndex
        {
            get { return activeRowIndex; }
            set
            {
                activeRowIndex = value;
                ShowActiveCell();
            }
        }

        public int ActiveColumnIndex
        {
            get { return activeColumnIndex; }
            set
            {
                activeColumnIndex = value;
                ShowActiveCell();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Back to a new sheet: no columns, the default row count, no values.
        /// </summary>
        public void Reset()
        {
            Grid.Columns.Clear();
            rowCount = DefaultRowCount;
            activeRowIndex = 0;
            activeColumnIndex = 0;
        }

        public object GetValue(int row, int column)
        {
            return Grid[column, row].Value;
        }

        public void SetValue(int row, int column, object value)
        {
            Grid[column, row].Value = value;
        }

        /// <summary>
        /// The text that the cell shows.
        /// </summary>
        public string GetText(int row, int column)
        {
            DataGridViewCell cell = Grid[column, row];
            return cell.Tag is EmptyCellType ? string.Empty : Convert.ToString(cell.Value);
        }

        /// <summary>
        /// Empties the cells of the range; unless dataOnly, their cell types go back to text.
        /// </summary>
        public void ClearRange(int row, int column, int rowCount, int columnCount, bool dataOnly)
        {
            for (int r = row; r < Math.Min(row + rowCount, Grid.RowCount); r++)
            {
                for (int c = column; c < Math.Min(column + columnCount, Grid.ColumnCount); c++)
                {
                    if (!dataOnly)
                    {
                        Cells[r, c].CellType = null;
                    }
                    Grid[c, r].Value = null;
                }
            }
        }

        public void SetColumnAllowAutoSort(int column, int columnCount, bool value)
        {
            for (int c = column; c < column + columnCount; c++)
            {
                Grid.Columns[c].SortMode = value ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.NotSortable;
            }
        }

        private void ShowActiveCell()
        {
            if (activeRowIndex < Grid.RowCount && activeColumnIndex < Grid.ColumnCount && Grid.Columns[activeColumnIndex].Visible)
            {
                Grid.CurrentCell = Grid[activeColumnIndex, activeRowIndex];
            }
        }

        /// <summary>
        /// Sorts whole rows by the column's text, turning the order at each click; empty cells
        /// stay below the rest in both orders.
        /// </summary>
        private void SortByColumn(int column)
        {
            DataGridViewColumn sortColumn = Grid.Columns[column];
            if (sortColumn.SortMode != DataGridViewColumnSortMode.Programmatic)
            {
                return;
            }
            bool ascending = sortColumn.HeaderCell.SortGlyphDirection != SortOrder.Ascending;
            Grid.Sort(new RowComparer(column, ascending));
            foreach (DataGridViewColumn other in Grid.Columns)
            {
                other.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            sortColumn.HeaderCell.SortGlyphDirection = ascending ? SortOrder.Ascending : SortOrder.Descending;
        }

        private class RowComparer : IComparer
        {
            private readonly int column;
            private readonly bool ascending;

            public RowComparer(int column, bool ascending)
            {
                this.column = column;
                this.ascending = ascending;
            }

            public int Compare(object x, object y)
            {
                DataGridViewRow row1 = (DataGridViewRow)x;
                DataGridViewRow row2 = (DataGridViewRow)y;
                string text1 = Convert.ToString(row1.Cells[column].Value);
                string text2 = Convert.ToString(row2.Cells[column].Value);
                int result;
                if (text1.Length == 0 || text2.Length == 0)
                {
                    result = text2.Length - text1.Length;
                }
                else
                {
                    result = string.Compare(text1, text2, StringComparison.CurrentCultureIgnoreCase);
                    result = ascending ? result : -result;
                }
                return result != 0 ? result : row1.Index - row2.Index;
            }
        }
    }

    public class Cells
    {
        private readonly DataGridView grid;

        internal Cells(DataGridView grid)
        {
            this.grid = grid;
        }

        public Cell this[int row, int column]
        {
            get { return new Cell(grid, row, column); }
        }
    }

    public class Cell
    {
        private readonly DataGridView grid;
        private readonly int row;
        private readonly int column;

        internal Cell(DataGridView grid, int row, int column)
        {
            this.grid = grid;
            this.row = row;
            this.column = column;
        }

        public object Value
        {
            get { return grid[column, row].Value; }
            set { grid[column, row].Value = value; }
        }

        /// <summary>
        /// A new cell type keeps the cell's value; null is a plain text cell.
        /// </summary>
        public BaseCellType CellType
        {
            get { return grid[column, row].Tag as BaseCellType; }
            set
            {
                object cellValue = grid[column, row].Value;
                DataGridViewCell cell = value != null ? value.CreateGridCell() : new DataGridViewTextBoxCell();
                cell.Tag = value;
                DataGridViewCellCollection cells = grid.Rows[row].Cells;
                cells[column] = cell;
                // Mono's indexer inserts the new cell before the old one instead of replacing it.
                if (cells.Count > grid.ColumnCount)
                {
                    cells.RemoveAt(column + 1);
                }
                cell.Value = cellValue;
                cell.ReadOnly = value is EmptyCellType;
            }
        }
    }

    public class Columns
    {
        private readonly DataGridView grid;

        internal Columns(DataGridView grid)
        {
            this.grid = grid;
        }

        public Column this[int column]
        {
            get { return new Column(grid.Columns[column]); }
        }
    }

    public class Column
    {
        private readonly DataGridViewColumn column;

        internal Column(DataGridViewColumn column)
        {
            this.column = column;
        }

        public bool Locked
        {
            get { return column.ReadOnly; }
            set { column.ReadOnly = value; }
        }

        public bool Visible
        {
            get { return column.Visible; }
            set { column.Visible = value; }
        }

        public int Width
        {
            get { return column.Width; }
            set { column.Width = value; }
        }
    }

    public class Rows
    {
        private readonly SheetView sheet;

        internal Rows(SheetView sheet)
        {
            this.sheet = sheet;
        }

        public int Count
        {
            get { return sheet.RowCount; }
        }
    }

    public class ColumnHeader
    {
        private readonly DataGridView grid;

        internal ColumnHeader(DataGridView grid)
        {
            this.grid = grid;
        }

        public HeaderCells Cells
        {
            get { return new HeaderCells(grid); }
        }

        public HeaderRows Rows
        {
            get { return new HeaderRows(grid); }
        }

        public Columns Columns
        {
            get { return new Columns(grid); }
        }
    }

    /// <summary>
    /// The column header has one row.
    /// </summary>
    public class HeaderCells
    {
        private readonly DataGridView grid;

        internal HeaderCells(DataGridView grid)
        {
            this.grid = grid;
        }

        public HeaderCell this[int row, int column]
        {
            get { return new HeaderCell(grid, grid.Columns[column].HeaderCell); }
        }
    }

    public class HeaderCell
    {
        private readonly DataGridView grid;
        private readonly DataGridViewColumnHeaderCell cell;

        internal HeaderCell(DataGridView grid, DataGridViewColumnHeaderCell cell)
        {
            this.grid = grid;
            this.cell = cell;
        }

        public string Text
        {
            get { return Convert.ToString(cell.Value); }
            set { cell.Value = value; }
        }

        public Font Font
        {
            get { return cell.Style.Font; }
            set { cell.Style.Font = value; }
        }

        public Color ForeColor
        {
            get { return cell.Style.ForeColor; }
            set { cell.Style.ForeColor = value; }
        }

        public Color BackColor
        {
            get { return cell.Style.BackColor; }
            set { cell.Style.BackColor = value; }
        }

        public CellHorizontalAlignment HorizontalAlignment
        {
            get { return (CellHorizontalAlignment)Alignment.Horizontal(cell.Style.Alignment); }
            set { cell.Style.Alignment = Alignment.Of((int)value, Alignment.Vertical(cell.Style.Alignment)); }
        }

        public CellVerticalAlignment VerticalAlignment
        {
            get { return (CellVerticalAlignment)Alignment.Vertical(cell.Style.Alignment); }
            set { cell.Style.Alignment = Alignment.Of(Alignment.Horizontal(cell.Style.Alignment), (int)value); }
        }

        public HeaderRow Row
        {
            get { return new HeaderRow(grid); }
        }
    }

    public class HeaderRows
    {
        private readonly DataGridView grid;

        internal HeaderRows(DataGridView grid)
        {
            this.grid = grid;
        }

        public HeaderRow this[int row]
        {
            get { return new HeaderRow(grid); }
        }
    }

    public class HeaderRow
    {
        private readonly DataGridView grid;

        internal HeaderRow(DataGridView grid)
        {
            this.grid = grid;
        }

        public int Height
        {
            get { return grid.ColumnHeadersHeight; }
            set { grid.ColumnHeadersHeight = value; }
        }

        public CellVerticalAlignment VerticalAlignment
        {
            get { return (CellVerticalAlignment)Alignment.Vertical(grid.ColumnHeadersDefaultCellStyle.Alignment); }
            set
            {
                DataGridViewCellStyle style = grid.ColumnHeadersDefaultCellStyle;
                style.Alignment = Alignment.Of(Alignment.Horizontal(style.Alignment), (int)value);
            }
        }
    }

    public class RowHeader
    {
        private readonly DataGridView grid;

        internal RowHeader(DataGridView grid)
        {
            this.grid = grid;
        }

        public RowHeaderColumns Columns
        {
            get { return new RowHeaderColumns(grid); }
        }
    }

    /// <summary>
    /// The row header has one column.
    /// </summary>
    public class RowHeaderColumns
    {
        private readonly DataGridView grid;

        internal RowHeaderColumns(DataGridView grid)
        {
            this.grid = grid;
        }

        public RowHeaderColumn this[int column]
        {
            get { return new RowHeaderColumn(grid); }
        }
    }

    public class RowHeaderColumn
    {
        private readonly DataGridView grid;

        internal RowHeaderColumn(DataGridView grid)
        {
            this.grid = grid;
        }

        public Color BackColor
        {
            get { return grid.RowHeadersDefaultCellStyle.BackColor; }
            set { grid.RowHeadersDefaultCellStyle.BackColor = value; }
        }
    }

    /// <summary>
    /// DataGridViewContentAlignment has one bit per position: bit 4 * row + column, rows top,
    /// middle and bottom, columns left, center and right. Not set counts as middle left.
    /// </summary>
    internal static class Alignment
    {
        internal static DataGridViewContentAlignment Of(int horizontal, int vertical)
        {
            return (DataGridViewContentAlignment)(1 << (4 * vertical + horizontal));
        }

        internal static int Horizontal(DataGridViewContentAlignment alignment)
        {
            return Position(alignment) % 4;
        }

        internal static int Vertical(DataGridViewContentAlignment alignment)
        {
            return Position(alignment) / 4;
        }

        private static int Position(DataGridViewContentAlignment alignment)
        {
            int position = 0;
            if (alignment == DataGridViewContentAlignment.NotSet)
            {
                return 4;
            }
            while ((1 << position) != (int)alignment)
            {
                position++;
            }
            return position;
        }
    }
}
