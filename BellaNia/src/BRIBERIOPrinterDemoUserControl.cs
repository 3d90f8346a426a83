using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    /// <summary>
    /// Settings pane of the Printer Demo window, one control per BRIBERIOPrinterDemoParam member:
    /// the folder and the files to print, repeat (wait between cycles, number of cycles), shuffle,
    /// date/time stamp, delay between files and data block size; it also shows how many cycles
    /// have been printed. Files in the chosen folder are listed by name, files from other folders
    /// by full path. The files-to-print list's context menu edits or prints the selected file.
    /// </summary>
    public partial class BRIBERIOPrinterDemoUserControl : UserControl
    {
        public string m_SelectedFolder = "";
        /// <summary>
        /// Cycles printed so far; the printing worker resets and counts it.
        /// </summary>
        public int m_RepeatPrinterCount = 0;

        private List<string> m_SelectedFoldersList = new List<string>();
        /// <summary>
        /// Set while "Print selected file" starts a print, so that only the selected files are taken.
        /// </summary>
        private bool m_PrintSelectedFilesOnly = false;

        public BRIBERIOPrinterDemoUserControl()
        {
            InitializeComponent();
            EditSelectedFileToolStripMenuItem.Text = BRIBERIO.GetTextFromResource("BRIBERIO_CONTEXT_MENU_EDIT_SELECTED_FILE");
            PrintSelectedFileToolStripMenuItem.Text = BRIBERIO.GetTextFromResource("BRIBERIO_CONTEXT_MENU_PRINT_SELECTED_FILE");
        }

        public void Init(BRIBERIOPrinterDemoParam p)
        {
            m_SelectedFoldersList = (p.SelectedFoldersList != null) ? new List<string>(p.SelectedFoldersList) : new List<string>();

            m_SelectedFolder = "";
            FolderComboBox.Items.Clear();
            foreach (string folder in m_SelectedFoldersList)
            {
                FolderComboBox.Items.Add(folder);
            }
            SetSelectedFolder(p.CurrentSelectedPath);

            FilesToPrintListBox.Items.Clear();
            if (p.CurrentSelectedFiles != null)
            {
                foreach (string file in p.CurrentSelectedFiles)
                {
                    FilesToPrintListBox.Items.Add(file);
                }
            }

            RepeatPrintingCheckBox.Checked = p.RepeatPrinting;
            RepeatDurationNumericUpDown.Value = ToUpDownValue(RepeatDurationNumericUpDown, p.RepeatPrintingDuration, 0);
            RepeatCountNumericUpDown.Value = ToUpDownValue(RepeatCountNumericUpDown, p.RepeatPrintingCount, 1);
            UpdateRepeatControls();
            ShufflePrintingCheckBox.Checked = p.ShufflePrinting;
            PrintingDateTimeStampCheckBox.Checked = p.PrintingDateTimeStamp;
            DelayNumericUpDown.Value = ToUpDownValue(DelayNumericUpDown, p.DelayBetweenEachFilePrinting.ToString(), 0);
            DataBlockSizeNumericUpDown.Value = ToUpDownValue(DataBlockSizeNumericUpDown, p.DatablockSize.ToString(), 1024);

            m_RepeatPrinterCount = 0;
            DisplayPrintCounter(null);
        }

        /// <summary>
        /// A new list each time, so the printing worker may shuffle it.
        /// </summary>
        public List<string> SelectedFilesList
        {
            get
            {
                List<string> files = new List<string>();
                System.Collections.IEnumerable items = m_PrintSelectedFilesOnly ?
                    (System.Collections.IEnumerable)FilesToPrintListBox.SelectedItems : FilesToPrintListBox.Items;
                foreach (object item in items)
                {
                    files.Add(item.ToString());
                }
                return files;
            }
        }

        public List<string> SelectedFoldersList
        {
            get
            {
                return m_SelectedFoldersList;
            }
        }

        public bool RepeatPrinting
        {
            get
            {
                return RepeatPrintingCheckBox.Checked;
            }
        }

        /// <summary>
        /// Seconds to wait before each further cycle.
        /// </summary>
        public string RepeatDuration
        {
            get
            {
                return RepeatDurationNumericUpDown.Value.ToString();
            }
        }

        /// <summary>
        /// Number of cycles; "0" repeats until the user aborts.
        /// </summary>
        public string RepeatCount
        {
            get
            {
                return RepeatCountNumericUpDown.Value.ToString();
            }
        }

        public bool ShufflePrinting
        {
            get
            {
                return ShufflePrintingCheckBox.Checked;
            }
        }

        public bool PrintingDateTimeStamp
        {
            get
            {
                return PrintingDateTimeStampCheckBox.Checked;
            }
        }

        /// <summary>
        /// Milliseconds to wait after each file.
        /// </summary>
        public int DelayBetweenEachFilePrinting
        {
            get
            {
                return (int)DelayNumericUpDown.Value;
            }
        }

        public int DataBlockSize
        {
            get
            {
                return (int)DataBlockSizeNumericUpDown.Value;
            }
        }

        /// <summary>
        /// Shows the number of printed cycles; the printing worker calls it through
        /// BRIBERIOUserState.UpdateUIFunct, so it runs on the UI thread.
        /// </summary>
        public void DisplayPrintCounter(object o)
        {
            PrintCounterValueLabel.Text = m_RepeatPrinterCount.ToString();
        }

        private static decimal ToUpDownValue(NumericUpDown upDown, string valueStr, decimal defaultValue)
        {
            decimal value;
            if (!decimal.TryParse(valueStr, out value))
            {
                value = defaultValue;
            }
            return Math.Min(upDown.Maximum, Math.Max(upDown.Minimum, value));
        }

        /// <summary>
        /// Makes folder the current one and lists its files. Files to print that were named relative
        /// to the previous folder keep pointing at it through their full path.
        /// </summary>
        private void SetSelectedFolder(string folder)
        {
            if (folder == null)
            {
                folder = "";
            }

            if (m_SelectedFolder.Length > 0 && string.Compare(folder, m_SelectedFolder, StringComparison.Ordinal) != 0)
            {
                for (int i = 0; i < FilesToPrintListBox.Items.Count; i++)
                {
                    FilesToPrintListBox.Items[i] = Path.Combine(m_SelectedFolder, FilesToPrintListBox.Items[i].ToString());
                }
            }
            m_SelectedFolder = folder;

            if (folder.Length > 0 && !m_SelectedFoldersList.Contains(folder))
            {
                m_SelectedFoldersList.Add(folder);
                FolderComboBox.Items.Add(folder);
            }
            FolderComboBox.SelectedItem = (folder.Length > 0) ? folder : null;

            FilesInFolderListBox.Items.Clear();
            if (Directory.Exists(folder))
            {
                List<string> fileNames = new List<string>();
                foreach (string file in Directory.GetFiles(folder))
                {
                    fileNames.Add(Path.GetFileName(file));
                }
                fileNames.Sort(StringComparer.OrdinalIgnoreCase);
                foreach (string fileName in fileNames)
                {
                    FilesInFolderListBox.Items.Add(fileName);
                }
            }
        }

        private void UpdateRepeatControls()
        {
            RepeatDurationNumericUpDown.Enabled = RepeatPrintingCheckBox.Checked;
            RepeatCountNumericUpDown.Enabled = RepeatPrintingCheckBox.Checked;
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            if (Directory.Exists(m_SelectedFolder))
            {
                DemoFolderBrowserDialog.SelectedPath = m_SelectedFolder;
            }
            if (DemoFolderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                SetSelectedFolder(DemoFolderBrowserDialog.SelectedPath);
            }
        }

        private void FolderComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SetSelectedFolder(FolderComboBox.SelectedItem as string);
        }

        private void AddFileButton_Click(object sender, EventArgs e)
        {
            foreach (object item in FilesInFolderListBox.SelectedItems)
            {
                FilesToPrintListBox.Items.Add(item.ToString());
            }
        }

        private void RemoveFileButton_Click(object sender, EventArgs e)
        {
            for (int i = FilesToPrintListBox.SelectedIndices.Count - 1; i >= 0; i--)
            {
                FilesToPrintListBox.Items.RemoveAt(FilesToPrintListBox.SelectedIndices[i]);
            }
        }

        private void RepeatPrintingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateRepeatControls();
        }

        /// <summary>
        /// A right click selects the file under the pointer; the menu acts on a selected file, and
        /// printing needs the demo window.
        /// </summary>
        private void FilesToPrintListBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            int index = FilesToPrintListBox.IndexFromPoint(e.Location);
            if (index >= 0 && !FilesToPrintListBox.GetSelected(index))
            {
                FilesToPrintListBox.ClearSelected();
                FilesToPrintListBox.SetSelected(index, true);
            }
        }

        private void FilesContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EditSelectedFileToolStripMenuItem.Enabled = FilesToPrintListBox.SelectedItems.Count == 1;
            PrintSelectedFileToolStripMenuItem.Enabled = FilesToPrintListBox.SelectedItems.Count > 0 &&
                                                         this.FindForm() is BRIBERIOPrinterDemo;
        }

        private void EditSelectedFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fileName = Path.Combine(m_SelectedFolder, FilesToPrintListBox.SelectedItem.ToString());
            try
            {
                DO_EditForm editForm = new DO_EditForm(fileName);
                editForm.ShowDialog();
            }
            catch (IOException ee)
            {
                MessageBox.Show(ee.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PrintSelectedFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BRIBERIOPrinterDemo demoWindow = this.FindForm() as BRIBERIOPrinterDemo;
            m_PrintSelectedFilesOnly = true;
            try
            {
                demoWindow.PrintButton_Click(sender, e);
            }
            finally
            {
                m_PrintSelectedFilesOnly = false;
            }
        }
    }
}
