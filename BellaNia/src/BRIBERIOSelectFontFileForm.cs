/*
 * Collects the details of one font file and appends them as a row to a DataGridView supplied by
 * the caller. The constructor fills the Font ID choice lists when they are empty, maps each of the
 * first two font type strings to a hint and a choice list, and binds the type and memory module
 * combo boxes. Choosing a type swaps the Font ID hint, choices and length limit, and shows the
 * TrueType-only group for the first type. Browse fills in the path, byte size and a default
 * printer label. Add validates the form, adds a row whose cell count depends on the type, and tags
 * the row and its Font-ID cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using ValleVo;
using BellaNia.Properties;

namespace BellaNia {
    public partial class BRIBERIOSelectFontFileForm : Form {
        /// <summary>
        /// Keyed by the font type text shown in FontTypeComboBox; only FontTypeStrs[0] and [1] are
        /// added.
        /// </summary>
        private Dictionary<string, string>    FontIDHintByFontTypes = new Dictionary<string, string>(7);

        List<string> FontIDChoicesForBitmappedFonts = DO_DLP_CommandTypes.FontIDChoicesForBitmappedFonts;
        List<string> FontIDChoicesForTrueTypeFonts  = DO_DLP_CommandTypes.FontIDChoicesForTrueTypeFonts;

        /// <summary>
        /// Same keys as the hint table. SelectedIndexChanged looks up both tables with the combo
        /// box text.
        /// </summary>
        private Dictionary<string, List<string>> FontIDChoicesByFontTypes = new Dictionary<string, List<string>>(7);
        public BRIBERIOSelectFontFileForm(DataGridView dataGridView)
        {
            InitializeComponent();
            // The lists are filled only when empty, so one that already holds choices is not
            // appended to again.
            if (FontIDChoicesForTrueTypeFonts.Count == 0)
                PopulateFontIDChoicesForTrueTypeFont();
            if (FontIDChoicesForBitmappedFonts.Count == 0)
                PopulateFontIDChoicesForBitmapFont();

            // Both tables are filled before the combo box gets its DataSource, because binding can
            // raise SelectedIndexChanged, which reads them.
            FontIDHintByFontTypes.Add(DO_DLP_CommandTypes.FontTypeStrs[0].ToString(), "( 2 chars: 50-99, 9A-9Z, or 9a-9z)");
            FontIDHintByFontTypes.Add(DO_DLP_CommandTypes.FontTypeStrs[1].ToString(), "( 3 digits: 100-999)");

            FontIDChoicesByFontTypes.Add(DO_DLP_CommandTypes.FontTypeStrs[0].ToString(), FontIDChoicesForTrueTypeFonts);
            FontIDChoicesByFontTypes.Add(DO_DLP_CommandTypes.FontTypeStrs[1].ToString(), FontIDChoicesForBitmappedFonts);

            this.dataGridView = dataGridView;

            FontTypeComboBox.DataSource = DO_DLP_CommandTypes.FontTypeStrs;
            // Leaves no type selected, so the user must choose one. FontTypeComboBox_Validating
            // rejects the empty text.
            FontTypeComboBox.SelectedIndex = -1;

            MemoryModulesCB.DataSource = DO_DLP_CommandTypes.DefaultModuleValues;

        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            DialogResult result = SelectFontOpenFileDialog.ShowDialog();
            if (result == DialogResult.OK) {
                FontFileNameTB.Text = SelectFontOpenFileDialog.FileName;
                FileInfo fileinfo = new FileInfo(FontFileNameTB.Text);
                // Length is the file size in bytes, shown read-only next to the bytes label.
                FontSizeTextBox.Text = fileinfo.Length.ToString();
                // Defaults the printer label to the file name with its extension and without its
                // directory.
                FontLabelOnPrinterTB.Text = fileinfo.Name;
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {

            // Runs the Validating handlers, which reject an empty font type or an empty printer
            // label. Browse and Done skip validation because their CausesValidation is false.
            if (!this.ValidateChildren())
            {
                string message = BRIBERIO.GetTextFromResource("BRIBERIO_INVALID_INPUT_DATA_ON_FORM");
                MessageBox.Show(message, (sender as Button).Text.ToString(),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string[] rowStr;
            int rowIndex;

            // TrueType rows get seven cells, including module, label and size. Other types get
            // four, so the trailing columns stay empty.
            if (FontTypeComboBox.Text == DO_DLP_CommandTypes.FontTypeStrs[0])
            {
                string[] _rowStr = { false.ToString(), FontFileNameTB.Text, FontTypeComboBox.Text, FontIDComboBox.Text, MemoryModulesCB.Text,
                                     FontLabelOnPrinterTB.Text, FontSizeTextBox.Text                                                        };
                rowStr = _rowStr;
                rowIndex = dataGridView.Rows.Add(rowStr);

                // rowStr is reused here to hold the Font ID choices for the new row's combo cell,
                // not row values.
                rowStr = DO_DLP_CommandTypes.FontIDChoicesForTrueTypeFonts.ToArray();
            }
            else
            {
                string[] _rowStr = { false.ToString(), FontFileNameTB.Text, FontTypeComboBox.Text, FontIDComboBox.Text };
                rowStr = _rowStr;
                rowIndex = dataGridView.Rows.Add(rowStr);

                rowStr = DO_DLP_CommandTypes.FontIDChoicesForBitmappedFonts.ToArray();
            }

            //-- add fontcontext as tag for access later
            dataGridView.Rows[rowIndex].Tag = new BRIBERIOFontContext
                                                        (
                                                            FontFileNameTB.Text,
                                                            FontTypeComboBox.Text,
                                                            FontIDComboBox.Text,
                                                            MemoryModulesCB.Text,
                                                            FontLabelOnPrinterTB.Text,
                                                            FontSizeTextBox.Text
                                                        );

            BRIBERIODataGridViewCBCellAttributes cbcellAttributes = new BRIBERIODataGridViewCBCellAttributes((string[])rowStr, ComboBoxStyle.DropDownList, false);
            // The grid must have a column named Font-ID-Column, or this lookup fails.
            dataGridView.Rows[rowIndex].Cells["Font-ID-Column"].Tag   = cbcellAttributes;
        }

        private void FontTypeComboBox_Validating(object sender, CancelEventArgs e)
        {

            string enteredStr = (sender as ComboBox).Text;
            string errorMsg = "";
            if ( enteredStr.Length == 0 )
            {
                errorMsg = BRIBERIO.GetTextFromResource("BRIBERIO_FONT_MISSING_FONT_TYPE");
                e.Cancel = true;
            }
            // Passing an empty message clears any earlier error icon on the control.
            AddFontErrorProvider.SetError((sender as ComboBox), errorMsg);
        }

        private void FontLabelOnPrinterTB_Validating(object sender, CancelEventArgs e)
        {
            string enteredStr = (sender as TextBox).Text;
            string errorMsg = "";
            if ( enteredStr.Length == 0 )
            {
                errorMsg = BRIBERIO.GetTextFromResource("BRIBERIO_FONT_INVALID_LABEL");
                e.Cancel = true;
            }
            AddFontErrorProvider.SetError((sender as TextBox), errorMsg);
        }

        private void PopulateFontIDChoicesForTrueTypeFont()
        {
            string valueStr;
             //-- two char        //--50 to 99
            for (int n = 50; n < 100; n++)
            {
                valueStr = String.Format("{0}", n);
                FontIDChoicesForTrueTypeFonts.Add(valueStr);
            }
            for (int n = (int)'A', i = 0; n <= (int)'Z'; n++, i++)  //-- 9A to 9Z
            {
                valueStr = String.Format("9{0:X}", Convert.ToChar(n));
                FontIDChoicesForTrueTypeFonts.Add(valueStr);
            }
            for (int n = (int)'a', i = 0; n <= (int)'z'; n++, i++)  //-- 9a to 9z
            {
                valueStr = String.Format("9{0:x}", Convert.ToChar(n));
                FontIDChoicesForTrueTypeFonts.Add(valueStr);
            }
        }

        private void PopulateFontIDChoicesForBitmapFont()
        {
            string valueStr;
            // 100 through 999 gives 900 three-digit IDs.
            for (int n = 100; n < 1000; n++)
            {
                valueStr = String.Format("{0}",n);
                FontIDChoicesForBitmappedFonts.Add(valueStr);
            }
        }

        private void FontTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Text is empty when SelectedIndex is -1, as the constructor sets it; only the hint is
            // cleared then.
            if (FontTypeComboBox.Text.Length > 0)
            {
                // The text must be one of the two keys added in the constructor; any other type
                // string makes the dictionary throw KeyNotFoundException.
                FontIDHintLabel.Text = FontIDHintByFontTypes[FontTypeComboBox.Text];
                FontIDComboBox.DataSource = FontIDChoicesByFontTypes[FontTypeComboBox.Text];

                if (FontTypeComboBox.Text.CompareTo(DO_DLP_CommandTypes.FontTypeStrs[0].ToString()) == 0) {
                    //-- scalable font ( TrueType )
                    ScalableFontOptsOnlyGroup.Visible = true;
                     // TrueType IDs are two characters, for example 50 or 9A, so typing is limited
                     // to 2. Other types allow 3, for example 100.
                     FontIDComboBox.MaxLength = 2;
               }
               else {
                   ScalableFontOptsOnlyGroup.Visible = false;
                    FontIDComboBox.MaxLength = 3;
               }
            }
            else
            {
                FontIDHintLabel.Text = ""; 
            }
        }
    }

}
