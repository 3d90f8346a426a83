using System;
using System.Drawing;
using System.Windows.Forms;

namespace BellaNia
{
    /// <summary>
    /// Cell of BRIBERIODataGridViewComboBoxColumn. It holds and shows a string. With choices in the
    /// BRIBERIODataGridViewCBCellAttributes of its Tag it is edited in a combo box of that style
    /// (DropDown lets a value be typed, DropDownList only picked) and shows a drop-down button;
    /// without them (no Tag, or null choices) in a text box. A cell whose attributes say read only
    /// cannot be edited.
    /// </summary>
    /// <remarks>
    /// It derives from DataGridViewCell rather than DataGridViewTextBoxCell because Mono's text box
    /// cell always puts its own text box in place of the editing control named by EditType.
    /// </remarks>
    public class BRIBERIODataGridViewComboBoxCell : DataGridViewCell
    {
        public BRIBERIODataGridViewCBCellAttributes CellAttributes
        {
            get
            {
                return this.Tag as BRIBERIODataGridViewCBCellAttributes;
            }
        }

        private bool HasChoices
        {
            get
            {
                return CellAttributes != null && CellAttributes.Choices != null;
            }
        }

        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly || (CellAttributes != null && CellAttributes.BReadOnly);
            }
            set
            {
                base.ReadOnly = value;
            }
        }

        public override Type EditType
        {
            get
            {
                return HasChoices ? typeof(BRIBERIODataGridViewComboBoxEditingControl) : typeof(DataGridViewTextBoxEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }

        public override Type FormattedValueType
        {
            get
            {
                return typeof(string);
            }
        }

        /// <summary>
        /// Leaves the value alone when the text is the same (null and "" count as the same):
        /// Mono's EndEdit writes the edited value back even when nothing was changed, and each
        /// write raises CellValueChanged.
        /// </summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            string oldText = GetValue(rowIndex) as string;
            string newText = value as string;
            if ((value == null || newText != null) && string.Equals(oldText ?? "", newText ?? ""))
            {
                return true;
            }
            return base.SetValue(rowIndex, value);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            string value = initialFormattedValue as string;
            BRIBERIODataGridViewComboBoxEditingControl comboBox = this.DataGridView.EditingControl as BRIBERIODataGridViewComboBoxEditingControl;
            if (comboBox != null)
            {
                comboBox.SetChoices(CellAttributes, value);
                return;
            }

            TextBox textBox = this.DataGridView.EditingControl as TextBox;
            if (textBox != null)
            {
                textBox.Text = (value == null) ? "" : value;
            }
        }

        /// <summary>
        /// Mono's base leaves the editing control showing on the grid after the edit; it is hidden
        /// here. (Elsewhere the base has already taken it out of the grid.)
        /// </summary>
        public override void DetachEditingControl()
        {
            base.DetachEditingControl();
            Control editingControl = (this.DataGridView != null) ? this.DataGridView.EditingControl : null;
            if (editingControl != null && editingControl.Parent == this.DataGridView)
            {
                editingControl.Visible = false;
            }
        }

        /// <summary>
        /// Typing a character on the current cell starts an edit with it, as in a text cell.
        /// </summary>
        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            if (e.Alt || e.Control)
            {
                return false;
            }
            return (char.IsLetterOrDigit((char)e.KeyCode) && !(e.KeyCode >= Keys.F1 && e.KeyCode <= Keys.F24)) ||
                   (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.Divide) ||
                   (e.KeyCode >= Keys.OemSemicolon && e.KeyCode <= Keys.Oem102) ||
                   (e.KeyCode == Keys.Space && !e.Shift);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                                      DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
                                      DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                      DataGridViewPaintParts paintParts)
        {
            bool selected = (cellState & DataGridViewElementStates.Selected) != 0;

            if ((paintParts & DataGridViewPaintParts.Background) != 0)
            {
                Color backColor = (selected && (paintParts & DataGridViewPaintParts.SelectionBackground) != 0) ?
                    cellStyle.SelectionBackColor : cellStyle.BackColor;
                using (SolidBrush brush = new SolidBrush(backColor))
                {
                    graphics.FillRectangle(brush, cellBounds);
                }
            }

            if ((paintParts & DataGridViewPaintParts.Border) != 0)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            if ((paintParts & DataGridViewPaintParts.ContentForeground) == 0)
            {
                return;
            }

            Rectangle borders = BorderWidths(advancedBorderStyle);
            Rectangle contentBounds = new Rectangle(cellBounds.X + borders.X + cellStyle.Padding.Left,
                                                    cellBounds.Y + borders.Y + cellStyle.Padding.Top,
                                                    cellBounds.Width - borders.X - borders.Width - cellStyle.Padding.Horizontal,
                                                    cellBounds.Height - borders.Y - borders.Height - cellStyle.Padding.Vertical);

            if (HasChoices && !ReadOnly && contentBounds.Width > 2 * SystemInformation.VerticalScrollBarWidth)
            {
                int buttonWidth = SystemInformation.VerticalScrollBarWidth;
                ControlPaint.DrawComboButton(graphics, contentBounds.Right - buttonWidth, contentBounds.Y, buttonWidth, contentBounds.Height, ButtonState.Flat);
                contentBounds.Width -= buttonWidth;
            }

            string text = formattedValue as string;
            if (!string.IsNullOrEmpty(text))
            {
                contentBounds.Inflate(-2, 0);
                TextRenderer.DrawText(graphics, text, cellStyle.Font, contentBounds,
                                      selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor,
                                      TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine |
                                      TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }
    }
}
