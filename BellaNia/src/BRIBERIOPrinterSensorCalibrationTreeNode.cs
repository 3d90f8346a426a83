/*
 * Shows the printer's sensor-calibration settings in an editable grid and turns the grid back into
 * a configuration command. The grid control sits in the base class's DataUIPanel. populateData
 * fills the grid from the printer object's sensor-calibration Hashtable, and updateData refreshes
 * it from that same table. BuildConfigurationCmd serialises the grid through a base-class helper.
 */
using System.Windows.Forms;
using ValleVo;
using System.Collections;

namespace BellaNia
{
    class BRIBERIOPrinterSensorCalibrationTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        /// <summary>
        /// Created with the node, so the null check in InitUIComponent passes when the constructor
        /// calls it.
        /// </summary>
        public BRIBERIOSensorCalibrationUserControl m_UserControl = new BRIBERIOSensorCalibrationUserControl();

        public BRIBERIOPrinterSensorCalibrationTreeNode(string NodeName, Panel panel)
            : base(NodeName, panel)
        {
            // The control is added to the base panel before being configured; DisplayPanelContent
            // later only has to bring it to the front.
            DataUIPanel.Controls.Add(m_UserControl);
            InitUIComponent();
        }
        #region Public Methods
        public override void InitUIComponent()
        {
            if (m_UserControl == null)
            {
                return;
            }
            InitUserControl(m_UserControl);
            CreateDataGridViewStandardColumnHeaders(m_UserControl.dataGridView);
        }
        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.populateData(DLP_printer);

            DataGridView dataGrid = m_UserControl.dataGridView;
            Hashtable mainTable = DLP_printer.m_DLP_KcQQQ_ForSensorCalibration_Dictionary;
            PopulateDataForCommonGridView(dataGrid, mainTable, true, true);
        }
        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.updateData(DLP_printer);

            DataGridView dataGrid = m_UserControl.dataGridView;
            Hashtable mainTable = DLP_printer.m_DLP_KcQQQ_ForSensorCalibration_Dictionary;
            // Refreshes the rows that populateData built, using the same table, instead of
            // rebuilding the grid.
            UpdateDataForCommonGridView(dataGrid, mainTable);

        }
        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();
            if (m_UserControl != null)
            {
                m_UserControl.BringToFront();
            }
        }
        public override string BuildConfigurationCmd()
        {
            // The base result is discarded; only the string built from the grid is returned.
            base.BuildConfigurationCmd();
            DataGridView dataGrid = m_UserControl.dataGridView;
            string out_cmd = BuildConfigurationCmdFrDataGridView(dataGrid);
            return (out_cmd);
        }
        #endregion
    }
}
