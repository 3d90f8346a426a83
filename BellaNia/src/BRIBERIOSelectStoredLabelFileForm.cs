using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ValleVo;

namespace BellaNia {
    /// <summary>
    /// Lets the user pick a stored label file, the module and the stored label name, and adds it to
    /// the Stored Labels node's new-file grid with a DO_StoredFormatContext as the row's tag.
    /// Stored label files are named [Label_name]_AppEmbed_storeLabel[_@_].LBL; the part before
    /// "_AppEmbed_storeLabel" is the label name.
    /// </summary>
    public partial class BRIBERIOSelectStoredLabelFileForm : Form {
        private static readonly Regex StoredLabelFileNameRule = new Regex(@"^(.+)_AppEmbed_storeLabel(_@_)?\.LBL$", RegexOptions.IgnoreCase);
        private DataGridView dataGridView;

        public BRIBERIOSelectStoredLabelFileForm(DataGridView dataGridView)
        {
            InitializeComponent();

            this.dataGridView = dataGridView;

            MemoryModulesCB.DataSource = DO_DLP_CommandTypes.DefaultModuleValues;
        }

        private static string LabelNameFromFileName(string fileName)
        {
            Match match = StoredLabelFileNameRule.Match(Path.GetFileName(fileName));
            return match.Success ? match.Groups[1].Value : "";
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            if (SelectStoredLabelOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                StoredLabelFileNameTB.Text = SelectStoredLabelOpenFileDialog.FileName;
                StoredLabelNameTB.Text = LabelNameFromFileName(StoredLabelFileNameTB.Text);
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            if (!this.ValidateChildren())
            {
                string message = BRIBERIO.GetTextFromResource("BRIBERIO_INVALID_INPUT_DATA_ON_FORM");
                MessageBox.Show(message, (sender as Button).Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string[] rowStr = { false.ToString(), StoredLabelFileNameTB.Text, MemoryModulesCB.Text, StoredLabelNameTB.Text };
            int rowIndex = dataGridView.Rows.Add(rowStr);

            dataGridView.Rows[rowIndex].Tag = new DO_StoredFormatContext(StoredLabelFileNameTB.Text, MemoryModulesCB.Text, StoredLabelNameTB.Text);
        }

        private void StoredLabelFileNameTB_Validating(object sender, CancelEventArgs e)
        {
            string enteredStr = (sender as TextBox).Text;
            string errorMsg = "";
            if (enteredStr.Length == 0 || !File.Exists(enteredStr) || LabelNameFromFileName(enteredStr).Length == 0)
            {
                errorMsg = BRIBERIO.GetTextFromResource("BRIBERIO_STORED_LABEL_INVALID_FILE");
                e.Cancel = true;
            }
            AddStoredLabelErrorProvider.SetError(sender as TextBox, errorMsg);
        }

        private void StoredLabelNameTB_Validating(object sender, CancelEventArgs e)
        {
            string enteredStr = (sender as TextBox).Text.Trim();
            string errorMsg = "";
            if (enteredStr.Length == 0)
            {
                errorMsg = BRIBERIO.GetTextFromResource("BRIBERIO_STORED_LABEL_NAME_INVALID");
                e.Cancel = true;
            }
            AddStoredLabelErrorProvider.SetError(sender as TextBox, errorMsg);
        }
    }
}
