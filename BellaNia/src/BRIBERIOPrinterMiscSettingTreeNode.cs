/*
 * Shows the printer's miscellaneous settings as a grid in the node's data panel. It is built the
 * same way as the other settings nodes: one grid user control, standard column headers, and data
 * moved between the grid and the printer object's misc hashtable. Commands come only from the
 * grid's rows.
 */
using System.Windows.Forms;
using System.Collections;
using ValleVo;

namespace BellaNia
{
    class BRIBERIOPrinterMiscSettingTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        /// <summary>
        /// Assigned by a field initializer before the base constructor runs, so it is never null
        /// once construction starts.
        /// </summary>
        public BRIBERIODataGridViewUserControl m_UserControl = new BRIBERIODataGridViewUserControl();

        public BRIBERIOPrinterMiscSettingTreeNode(string NodeName, Panel panel)
            : base(     NodeName, panel )
        {
            DataUIPanel.Controls.Add(m_UserControl);
            InitUIComponent();
        }

        public override void InitUIComponent()
        {
            if (m_UserControl == null) {
                return;
            }

            InitUserControl( m_UserControl );
            CreateDataGridViewStandardColumnHeaders( m_UserControl.dataGridView );
        }

        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();
            if ( m_UserControl !=null )
                m_UserControl.BringToFront();
        }

        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.populateData(DLP_printer);
            DataGridView dataGridView = m_UserControl.dataGridView;
            Hashtable DLP_KcQQQ_Hashtable = DLP_printer.m_DLP_KcQQQ_ForMisc_Dictionary;
            // Uses the misc table, not the media label table, as the source for the rows.
            PopulateDataForCommonGridView( dataGridView, DLP_KcQQQ_Hashtable, true, true );
        }

        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.updateData(DLP_printer);
            DataGridView dataGridView = m_UserControl.dataGridView;
            Hashtable DLP_KcQQQ_Hashtable = DLP_printer.m_DLP_KcQQQ_ForMisc_Dictionary;
            UpdateDataForCommonGridView(dataGridView, DLP_KcQQQ_Hashtable);
        }

        public override string BuildConfigurationCmd()
        {
            base.BuildConfigurationCmd();
            DataGridView dataGridView = m_UserControl.dataGridView;
            // Whatever the base method produced is dropped; the grid alone decides the command
            // text.
            return BuildConfigurationCmdFrDataGridView( dataGridView );
        }
    }
}
