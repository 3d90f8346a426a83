using System;
using System.Windows.Forms;

namespace BellaNia
{
    /// <summary>
    /// Combo box hosted by the DataGridView while a BRIBERIODataGridViewComboBoxCell is edited.
    /// Each edit loads the cell's choices and style; its text is what the cell receives.
    /// </summary>
    public class BRIBERIODataGridViewComboBoxEditingControl : ComboBox, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private int rowIndex;
        private bool valueChanged;
        private bool settingUp;
        /// <summary>
        /// The cell's value when the edit began. A DropDownList cannot show a value that is not one
        /// of its choices; until one is picked the cell keeps this value.
        /// </summary>
        private string initialValue = "";

        public BRIBERIODataGridViewComboBoxEditingControl()
        {
            this.TabStop = false;
        }

        public void SetChoices(BRIBERIODataGridViewCBCellAttributes attributes, string value)
        {
            settingUp = true;
            initialValue = (value == null) ? "" : value;

            Items.Clear();
            // Simple would show the whole list inside the cell; it is edited like DropDown.
            DropDownStyle = (attributes.CbStyle == ComboBoxStyle.DropDownList) ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            Items.AddRange(attributes.Choices);

            SelectedIndex = Items.IndexOf(initialValue);
            if (DropDownStyle != ComboBoxStyle.DropDownList)
            {
                Text = initialValue;
            }

            valueChanged = false;
            settingUp = false;
        }

        public object EditingControlFormattedValue
        {
            get
            {
                return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
            }
            set
            {
                string str = value as string;
                if (str != null)
                {
                    if (DropDownStyle == ComboBoxStyle.DropDownList)
                    {
                        SelectedIndex = Items.IndexOf(str);
                    }
                    else
                    {
                        Text = str;
                    }
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            if (DropDownStyle == ComboBoxStyle.DropDownList && SelectedIndex < 0)
            {
                return initialValue;
            }
            return Text;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            // A combo box cannot take a transparent back colour.
            if (dataGridViewCellStyle.BackColor.A == 255)
            {
                BackColor = dataGridViewCellStyle.BackColor;
            }
        }

        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        /// <summary>
        /// Keys that move inside the combo box (its list, or the caret in typed text) stay with it;
        /// the rest go to the grid.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.F4:
                    return true;
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return DropDownStyle != ComboBoxStyle.DropDownList;
                case Keys.Enter:
                case Keys.Escape:
                    return DroppedDown;
            }
            return !dataGridViewWantsInputKey;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll && DropDownStyle != ComboBoxStyle.DropDownList)
            {
                SelectAll();
            }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            NotifyDataGridViewOfValueChange();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            NotifyDataGridViewOfValueChange();
        }

        private void NotifyDataGridViewOfValueChange()
        {
            if (settingUp || dataGridView == null)
            {
                return;
            }
            valueChanged = true;
            dataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
