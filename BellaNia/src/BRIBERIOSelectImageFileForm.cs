using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ValleVo;

namespace BellaNia {
    /// <summary>
    /// Lets the user pick an image file, its image type, the module and the image name, and adds
    /// it to the Images node's new-file grid with a BRIBERIOImageContext as the row's tag.
    /// Image files are named [LOGO1]_image_[data].LBL; the part before "_image_" is the image name.
    /// </summary>
    public partial class BRIBERIOSelectImageFileForm : Form {
        private static readonly Regex ImageFileNameRule = new Regex(@"^(.+?)_image_.*\.LBL$", RegexOptions.IgnoreCase);
        private DataGridView dataGridView;

        public BRIBERIOSelectImageFileForm(DataGridView dataGridView)
        {
            InitializeComponent();

            this.dataGridView = dataGridView;

            ImageTypeComboBox.DataSource = DO_DLP_CommandTypes.ImageTypeStrs;
            ImageTypeComboBox.SelectedIndex = -1;

            MemoryModulesCB.DataSource = DO_DLP_CommandTypes.DefaultModuleValues;
        }

        private static string ImageNameFromFileName(string fileName)
        {
            Match match = ImageFileNameRule.Match(Path.GetFileName(fileName));
            return match.Success ? match.Groups[1].Value : "";
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            if (SelectImageOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                ImageFileNameTB.Text = SelectImageOpenFileDialog.FileName;
                ImageNameOnPrinterTB.Text = ImageNameFromFileName(ImageFileNameTB.Text);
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

            string[] rowStr = { false.ToString(), ImageFileNameTB.Text, ImageTypeComboBox.Text, MemoryModulesCB.Text, ImageNameOnPrinterTB.Text };
            int rowIndex = dataGridView.Rows.Add(rowStr);

            dataGridView.Rows[rowIndex].Tag = new BRIBERIOImageContext(ImageFileNameTB.Text, ImageTypeComboBox.Text,
                                                                       MemoryModulesCB.Text, ImageNameOnPrinterTB.Text);
        }

        private void ImageFileNameTB_Validating(object sender, CancelEventArgs e)
        {
            string enteredStr = (sender as TextBox).Text;
            string errorMsg = "";
            if (enteredStr.Length == 0 || !File.Exists(enteredStr) || ImageNameFromFileName(enteredStr).Length == 0)
            {
                errorMsg = BRIBERIO.GetTextFromResource("BRIBERIO_IMAGE_INVALID_FILE");
                e.Cancel = true;
            }
            AddImageErrorProvider.SetError(sender as TextBox, errorMsg);
        }

        private void ImageTypeComboBox_Validating(object sender, CancelEventArgs e)
        {
            string enteredStr = (sender as ComboBox).Text;
            string errorMsg = "";
            if (Array.IndexOf(DO_DLP_CommandTypes.ImageTypeStrs, enteredStr) < 0)
            {
                errorMsg = String.Format(BRIBERIO.GetTextFromResource("BRIBERIO_IMAGE_TYPE_INVALID"), enteredStr, ImageFileNameTB.Text);
                e.Cancel = true;
            }
            AddImageErrorProvider.SetError(sender as ComboBox, errorMsg);
        }

        private void ImageNameOnPrinterTB_Validating(object sender, CancelEventArgs e)
        {
            string enteredStr = (sender as TextBox).Text.Trim();
            string errorMsg = "";
            if (enteredStr.Length == 0)
            {
                errorMsg = BRIBERIO.GetTextFromResource("BRIBERIO_IMAGE_LABEL_INVALID");
                e.Cancel = true;
            }
            AddImageErrorProvider.SetError(sender as TextBox, errorMsg);
        }
    }
}
