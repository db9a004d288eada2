// Stand-in for the FarPoint Spread grid control, which no package registry serves: the spread
// control, its events and options, with only the members that the program calls, shown through
// Windows Forms' own DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FarPoint.Win
{
    public enum DropDownOptions
    {
        ShowButton = 1
    }
}

namespace FarPoint.Win.Spread
{
    /// <summary>
    /// The DataGridView shows its scroll bars as needed.
    /// </summary>
    public enum ScrollBarPolicy
    {
        AsNeeded
    }

    /// <summary>
    /// Fixed shows the tip below the cell that the mouse rests on.
    /// </summary>
    public enum TextTipPolicy
    {
        Fixed
    }

    public class TextTipFetchEventArgs : EventArgs
    {
        public TextTipFetchEventArgs(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public bool ShowTip { get; set; }
        public string TipText { get; set; }
    }

    public delegate void TextTipFetchEventHandler(object sender, TextTipFetchEventArgs e);

    public class ChangeEventArgs : EventArgs
    {
        public ChangeEventArgs(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
    }

    public delegate void ChangeEventHandler(object sender, ChangeEventArgs e);

    public class SheetViewCollection
    {
        private readonly FpSpread spread;
        private readonly List<SheetView> sheets = new List<SheetView>();

        internal SheetViewCollection(FpSpread spread)
        {
            this.spread = spread;
        }

        public SheetView this[int index]
        {
            get { return sheets[index]; }
        }

        public void AddRange(SheetView[] sheetViews)
        {
            foreach (SheetView sheet in sheetViews)
            {
                sheets.Add(sheet);
                spread.Attach(sheet);
            }
        }
    }

    /// <summary>
    /// The spread control: shows its first sheet, raises Change after the user edits a cell and
    /// TextTipFetch when the mouse rests on a cell.
    /// </summary>
    public class FpSpread : Control, ISupportInitialize
    {
        private readonly ToolTip textTip = new ToolTip();
        private readonly Timer restTimer = new Timer();
        private DataGridViewCellEventArgs restingOn;
        private object valueBeforeEdit;

        public FpSpread()
        {
            Sheets = new SheetViewCollection(this);
            restTimer.Interval = textTip.InitialDelay;
            restTimer.Tick += (sender, e) => FetchTextTip();
        }

        public event TextTipFetchEventHandler TextTipFetch;
        public event ChangeEventHandler Change;

        public SheetViewCollection Sheets { get; private set; }
        public SheetView ActiveSheet { get; private set; }
        public ScrollBarPolicy HorizontalScrollBarPolicy { get; set; }
        public ScrollBarPolicy VerticalScrollBarPolicy { get; set; }
        public TextTipPolicy TextTipPolicy { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void Attach(SheetView sheet)
        {
            DataGridView grid = sheet.Grid;
            grid.CellBeginEdit += (sender, e) => valueBeforeEdit = grid[e.ColumnIndex, e.RowIndex].Value;
            grid.CellEndEdit += (sender, e) =>
            {
                if (!Equals(valueBeforeEdit, grid[e.ColumnIndex, e.RowIndex].Value) && Change != null)
                {
                    Change(this, new ChangeEventArgs(e.RowIndex, e.ColumnIndex));
                }
            };
            grid.CellMouseEnter += (sender, e) =>
            {
                restingOn = e;
                restTimer.Start();
            };
            grid.CellMouseLeave += (sender, e) =>
            {
                restTimer.Stop();
                textTip.Hide(grid);
            };
            // Only the first sheet attached is ever shown and made ActiveSheet, because this stub
            // has no sheet tabs; FarPoint Spread shows tabs to switch between sheets when there is
            // more than one.
            if (ActiveSheet == null)
            {
                ActiveSheet = sheet;
                Controls.Add(grid);
            }
        }

        private void FetchTextTip()
        {
            restTimer.Stop();
            if (restingOn.RowIndex < 0 || restingOn.ColumnIndex < 0 || TextTipFetch == null)
            {
                return;
            }
            TextTipFetchEventArgs args = new TextTipFetchEventArgs(restingOn.RowIndex, restingOn.ColumnIndex);
            TextTipFetch(this, args);
            if (args.ShowTip && !string.IsNullOrEmpty(args.TipText))
            {
                DataGridView grid = ActiveSheet.Grid;
                Rectangle cell = grid.GetCellDisplayRectangle(args.Column, args.Row, false);
                textTip.Show(args.TipText, grid, cell.Left, cell.Bottom, textTip.AutoPopDelay);
            }
        }
    }
}
