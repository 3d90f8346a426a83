/*
 * Shows the printer's media label settings as an editable grid inside the node's data panel. The
 * constructor adds a grid user control to DataUIPanel and creates its standard column headers.
 * populateData fills the grid from the printer object's media label hashtable, and updateData
 * passes the same grid and table to UpdateDataForCommonGridView. BuildConfigurationCmd returns the
 * command text built from the grid's rows. Each override calls its base method before doing its
 * own work.
 */
using System.Collections;
using System.Windows.Forms;

using ValleVo;

namespace BellaNia
{
    public class BRIBERIOPrinterMediaLabelSettingTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        /// <summary>
        /// Created by a field initializer, which runs before the base constructor, so the control
        /// already exists if an override runs during construction.
        /// </summary>
        public BRIBERIODataGridViewUserControl m_PrinterMediaLabelUserControl = new BRIBERIODataGridViewUserControl();

        public BRIBERIOPrinterMediaLabelSettingTreeNode( string NodeName, Panel panel )
            : base( NodeName, panel)
        {
            DataUIPanel.Controls.Add(m_PrinterMediaLabelUserControl);
            InitUIComponent();
        }

        public override void InitUIComponent()
        {
            if (m_PrinterMediaLabelUserControl == null) {
                return;
            }

            InitUserControl( m_PrinterMediaLabelUserControl );
            CreateDataGridViewStandardColumnHeaders( m_PrinterMediaLabelUserControl.dataGridView );
        }


        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();
            // Runs after the base display step so this grid ends up above the panel's other child
            // controls.
            if (m_PrinterMediaLabelUserControl != null)
                m_PrinterMediaLabelUserControl.BringToFront();
        }

        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.populateData(DLP_printer);
            DataGridView dataGridView = m_PrinterMediaLabelUserControl.dataGridView;
            Hashtable DLP_KcQQQ_Hashtable = DLP_printer.m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary;
            PopulateDataForCommonGridView(dataGridView, DLP_KcQQQ_Hashtable, true, true);
        }

        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.updateData(DLP_printer);
            DataGridView dataGridView = m_PrinterMediaLabelUserControl.dataGridView;
            Hashtable DLP_KcQQQ_Hashtable = DLP_printer.m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary;
            UpdateDataForCommonGridView(dataGridView, DLP_KcQQQ_Hashtable);
        }

        public override string BuildConfigurationCmd()
        {
            // The base call's return value is discarded; only the string built from this node's
            // grid is returned.
            base.BuildConfigurationCmd();
            DataGridView dataGridView = m_PrinterMediaLabelUserControl.dataGridView;
            return BuildConfigurationCmdFrDataGridView(dataGridView);
        }
    }
}
