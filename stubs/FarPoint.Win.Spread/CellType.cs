// Stand-in for the FarPoint Spread grid control, which no package registry serves: the cell
// types that the program sets, each made into a DataGridView cell.
using System.Windows.Forms;

namespace FarPoint.Win.Spread.CellType
{
    public abstract class BaseCellType
    {
        internal abstract DataGridViewCell CreateGridCell();
    }

    /// <summary>
    /// A drop-down list of Items; the user's choice becomes the cell's value.
    /// </summary>
    public class ComboBoxCellType : BaseCellType
    {
        public string[] Items { get; set; }
        public DropDownOptions DropDownOptions { get; set; }

        internal override DataGridViewCell CreateGridCell()
        {
            DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
            if (Items != null)
            {
                cell.Items.AddRange(Items);
            }
            cell.DisplayStyle = DropDownOptions == DropDownOptions.ShowButton ? DataGridViewComboBoxDisplayStyle.DropDownButton : DataGridViewComboBoxDisplayStyle.Nothing;
            return cell;
        }
    }

    /// <summary>
    /// Shows nothing and is not edited; the cell keeps its value.
    /// </summary>
    public class EmptyCellType : BaseCellType
    {
        internal override DataGridViewCell CreateGridCell()
        {
            return new DataGridViewTextBoxCell();
        }
    }
}
