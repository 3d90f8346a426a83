using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValleVo.DO_Utility;

namespace BellaNia
{
    public partial class BRIBERIODataGridViewUserControl : UserControl
    {
        public delegate void CellValueChanged(object sender, DataGridViewCellEventArgs e);

        public CellValueChanged m_CellValueChangedMethod;

        public BRIBERIODataGridViewUserControl()
        {
            InitializeComponent();
        }
        public void ShowSelectAllCheckBox(bool bVisible)
        {
            SelectAllCheckBox.Visible = bVisible;
        }
        private void SelectAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CommandAttribute cmd;

            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Select All writes both the attribute and the cell so the send selection matches
                // what the grid shows.
                cmd = row.Tag as CommandAttribute;
                cmd.Binclude = SelectAllCheckBox.Checked;
                row.Cells["Include-Column"].Value = cmd.Binclude;
            }
        }

        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgView = sender as DataGridView;
            if (dgView.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn &&
                e.RowIndex != -1)
            {
                // Each grid row carries its CommandAttribute in Tag; this handler toggles the flag
                // on every checkbox click rather than reading the cell. It also handles the second
                // click of a double-click, which toggles the cell again, so the two stay in step.
                CommandAttribute cmd = dgView.Rows[e.RowIndex].Tag as CommandAttribute;
                cmd.Binclude = !cmd.Binclude;
            }
        }

        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgView = sender as DataGridView;
            // Mono raises this already while Rows.Add fills a new row, before its Tag is set.
            if ((dgView.Columns[e.ColumnIndex] is BRIBERIODataGridViewComboBoxColumn) &&
                e.RowIndex != -1 && dgView.Rows[e.RowIndex].Tag != null)
            {
                CommandAttribute cmd = dgView.Rows[e.RowIndex].Tag as CommandAttribute;

                cmd.NewValue = dgView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                // Display image and checkbox base on different between New Value and Value
                DataGridViewImageCell statusCell = (DataGridViewImageCell)dgView.Rows[e.RowIndex].Cells["Status-Column"];
                statusCell.Value = ((cmd.NewValue == cmd.Value) ? Properties.Resources.Same :
                    Properties.Resources.Difference).ToBitmap();
                // The include box and the flag are set together from the same comparison, so a
                // value edited back to the current one is dropped from the selection again.
                dgView.Rows[e.RowIndex].Cells["Include-Column"].Value = (cmd.NewValue != cmd.Value) ? true : false;
                cmd.Binclude = (cmd.NewValue != cmd.Value) ? true : false;

                // invoke the cell value changed method
                if (null != m_CellValueChangedMethod) m_CellValueChangedMethod(sender, e);
            }
        }

        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
        }

        private void GetBootCodeVersionButton_Click(object sender, EventArgs e)
        {
            //
            // Notice reset printer is required to read the boot code version.
            //
            string strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_RESET_PRINTER_FOR_GET_BOOT_CODE_VERSION_WARNING");
            // Dividing by 1000 turns the configured reset delay in milliseconds into whole seconds
            // for the warning text, so 5000 shows as 5 and 1500 as 1; the second argument lets the
            // resource string place a line break.
            strMsg = string.Format(strMsg, Convert.ToInt32(BRIBERIO.MainForm.AppsSettings.PrinterResetDelayStr) / 1000, "\n");
            if (MessageBox.Show(strMsg, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }
            BRIBERIO.MainForm.GetBootCodeVersions();

            // add boot code versions, Boot 1 version and Boot 2 version to data grid view
            AddBootCodeVersionsToDataGridView();

            strMsg = string.Format("Boot1 Version: {0}\nBoot2 Version: {1}", BRIBERIO.MainForm.g_Boot1_Version, BRIBERIO.MainForm.g_Boot2_Version);
            MessageBox.Show(strMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Public so the boot rows can also be added from outside after the versions are read.
        /// </summary>
        public void AddBootCodeVersionsToDataGridView()
        {
            List<DataGridViewRow> rowCollection = new List<DataGridViewRow>();
            const string BOOT1_VERSION_STR = "Boot 1 Version";
            const string BOOT2_VERSION_STR = "Boot 2 Version";

            // Rows are replaced only when at least one version was read, so an empty read leaves
            // any earlier boot rows in place.
            if (BRIBERIO.MainForm.g_Boot1_Version.Length > 0 || BRIBERIO.MainForm.g_Boot2_Version.Length > 0)
            {
                // remove the existing boot code version rows
                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    if (row.Cells[0].Value as string == BOOT1_VERSION_STR ||
                        row.Cells[0].Value as string == BOOT2_VERSION_STR)
                    {
                        rowCollection.Add(row);
                    }
                }
                foreach (DataGridViewRow row in rowCollection)
                {
                    dataGridView.Rows.Remove(row);
                }

                // Adding fresh rows after the removal keeps exactly one row per boot version,
                // however often the button is pressed.
                dataGridView.Rows.Add(new object[] { BOOT1_VERSION_STR, BRIBERIO.MainForm.g_Boot1_Version });
                dataGridView.Rows.Add(new object[] { BOOT2_VERSION_STR, BRIBERIO.MainForm.g_Boot2_Version });
            }
        }
        private void DHCPOptionButton_Click(object sender, EventArgs e)
        {
            BRIBERIO_UserClassOptionForDHCPForm form = new BRIBERIO_UserClassOptionForDHCPForm();
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                return;

            // find the option 77(ie. User Class Option For DHCP) detail 
            // and update it's value.
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // The match is by the Name column against the known option name, so every matching
                // row is updated.
                if (row.Cells["Name-Column"].Value.ToString().CompareTo(
                    BRIBERIO_DLP_PrinterObject.DHCP_OPTION_COLUMN_NAME_STR) == 0)
                {
                    CommandAttribute cmd = row.Tag as CommandAttribute;
                    cmd.NewValue = form.GetDataForDHCPOption();
                    // Writing the cell raises the grid's value-changed handler, which only reacts
                    // to the combo box column, so the status icon is set here directly.
                    row.Cells["New-Value-Column"].Value = cmd.NewValue;

                    // Display image and checkbox base on different between New Value and Value
                    DataGridViewImageCell statusCell = (DataGridViewImageCell)row.Cells["Status-Column"];
                    statusCell.Value = ((cmd.NewValue == cmd.Value) ? Properties.Resources.Same :
                        Properties.Resources.Difference).ToBitmap();
                }
            }
        }
        private void DotCheckDetailsButton_Click(object sender, EventArgs e)
        {
            BRIBERIO_DotCheckForm DotCheckForm = new BRIBERIO_DotCheckForm();
            DotCheckForm.ShowDialog();
        }
    }
}
