/*
 * A text editor form that reads a file's whole text when it is built and lets the user insert
 * control characters picked by label, undo edits, and write the text back to the same file or to a
 * newly chosen one. Each save reports success with the resource string "DO_FILE_SAVED". m_FileName
 * holds the current target, so after Save As any later Save goes to the new file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace ValleVo
{
    public partial class DO_EditForm : Form
    {
        private string m_FileName;
        /// <summary>
        /// Maps each combo box label to the control character it inserts; the keys are also the
        /// items the combo box lists.
        /// </summary>
        Dictionary<string, string> SpecialChars = new Dictionary<string, string>();

        private DO_EditForm()
        {
            InitializeComponent();
        }

        public DO_EditForm(string FileName)
        {
            InitializeComponent();
            SpecialChars.Add("0x01 <SOH>", "\x01");
            SpecialChars.Add("0x02 <STX>", "\x02");
            SpecialChars.Add("0x0A <LineFeed>", "\n");
            SpecialChars.Add("0x0D <CharReturn>", "\r");
            SpecialChars.Add("0x1B <ESC>", "\x1B");

            var temp = SpecialChars.Keys.ToList();
            // The combo box shows only the labels, and InsertButton_Click looks the chosen label
            // up again in SpecialChars to get the character.
            this.SpecialCharsComboBox.DataSource = temp;
            m_FileName = FileName;
            FileNameLabel.Text = FileName;
            // The file is read in the constructor, so a missing or unreadable file throws here
            // before the form is shown.
            string FileContent = File.ReadAllText(m_FileName);
            FileContentRichTextBox.Clear();
            FileContentRichTextBox.AppendText(FileContent);
         }

        private void CancelBt_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            string[] lines = FileContentRichTextBox.Lines;
            // WriteAllLines puts Environment.NewLine after every line, including the last, so the
            // saved line endings and any final newline can differ from the file as it was read.
            File.WriteAllLines(m_FileName, lines);
            string str = DO_Global.GetTextFromResource("DO_FILE_SAVED");
            // The resource text is used as a format string, with the file name without its folder
            // as {0}.
            str = string.Format(str, Path.GetFileName(m_FileName));
            MessageBox.Show(str, Application.ProductName);
        }

        private void InsertButton_Click(object sender, EventArgs e)
        {
            // Setting SelectedText replaces the selection, or inserts at the caret if nothing is
            // selected; the DropDownList style keeps Text to one of the listed keys.
            FileContentRichTextBox.SelectedText = SpecialChars[SpecialCharsComboBox.Text];
        }

        private void UndoButton_Click(object sender, EventArgs e)
        {
            FileContentRichTextBox.Undo();
        }

        private void SaveAsButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog.InitialDirectory = Path.GetDirectoryName(m_FileName);
            if (SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // m_FileName changes before the write, so later Save clicks target the newly
                // chosen file.
                m_FileName = SaveFileDialog.FileName;
                string[] lines = FileContentRichTextBox.Lines;
                File.WriteAllLines(m_FileName, lines);
                string str = DO_Global.GetTextFromResource("DO_FILE_SAVED");
                str = string.Format(str, Path.GetFileName(m_FileName));
                MessageBox.Show(str, Application.ProductName);
                FileNameLabel.Text = m_FileName;
            }
        }
    }
}
