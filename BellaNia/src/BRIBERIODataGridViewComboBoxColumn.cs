using System;
using System.Windows.Forms;

namespace BellaNia
{
    /// <summary>
    /// Text column whose cells are edited through a combo box set up per cell from the
    /// BRIBERIODataGridViewCBCellAttributes in the cell's Tag (the "New Value" and "Font ID"
    /// columns). It holds plain strings, so rows can be added with any text, and it is not a
    /// DataGridViewComboBoxColumn.
    /// </summary>
    public class BRIBERIODataGridViewComboBoxColumn : DataGridViewColumn
    {
        private DataGridView m_HookedDataGridView;

        public BRIBERIODataGridViewComboBoxColumn() : base(new BRIBERIODataGridViewComboBoxCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                if (value != null && !(value is BRIBERIODataGridViewComboBoxCell))
                {
                    throw new InvalidCastException("The cell template must be a BRIBERIODataGridViewComboBoxCell.");
                }
                base.CellTemplate = value;
            }
        }

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            if (m_HookedDataGridView != null)
            {
                m_HookedDataGridView.CellBeginEdit -= DataGridView_CellBeginEdit;
            }
            m_HookedDataGridView = this.DataGridView;
            if (m_HookedDataGridView != null)
            {
                m_HookedDataGridView.CellBeginEdit += DataGridView_CellBeginEdit;
            }
        }

        /// <summary>
        /// Stops the edit of a cell whose attributes say read only; the grid itself only looks at
        /// the read-only flags of the grid, column, row and cell.
        /// </summary>
        private void DataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == this.Index && e.RowIndex >= 0 &&
                m_HookedDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
            {
                e.Cancel = true;
            }
        }
    }
}
