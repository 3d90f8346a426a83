/*
 * Shows the printer's print-control settings in one data grid and turns edits back into a command
 * string. The constructor adds the grid control to the panel and builds standard columns.
 * populateData and updateData fill the grid from the printer object's print-control hashtable, and
 * BuildConfigurationCmd reads the grid back into a command.
 */
using System.Windows.Forms;
using System.Collections;
using ValleVo;

namespace BellaNia
{
    public class BRIBERIOPrinterControlTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {

        public BRIBERIODataGridViewUserControl m_UserControl = new BRIBERIODataGridViewUserControl();

        public BRIBERIOPrinterControlTreeNode( string NodeName, Panel obj ):base( NodeName, obj)
        {
			DataUIPanel.Controls.Add( m_UserControl );

           InitUIComponent();
        }

        public override void InitUIComponent()
        {
            // C# runs field initializers before the base constructor, so m_UserControl is already
            // set here even if the base constructor calls this override.
            if (m_UserControl == null) return;

            InitUserControl(m_UserControl);

            CreateDataGridViewStandardColumnHeaders(m_UserControl.dataGridView);
        }

        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();

            if (m_UserControl != null)
            {
                // Invalidate forces a repaint. BringToFront raises the control above its siblings
                // in the same parent panel.
                m_UserControl.Invalidate();
                m_UserControl.BringToFront();
            }
        }


        public override void populateData( BRIBERIO_DLP_PrinterObject DLP_printer )
        {
            base.populateData(DLP_printer);

            DataGridView dataGridView = m_UserControl.dataGridView;
            Hashtable dict = DLP_printer.m_DLP_KcQQQ_ForPrintControl_Dictionary;
            PopulateDataForCommonGridView(dataGridView, dict, true, true);
        }

        public override void updateData( BRIBERIO_DLP_PrinterObject DLP_printer )
        {
            base.updateData(DLP_printer);

            DataGridView dataGridView = m_UserControl.dataGridView;
            Hashtable dict = DLP_printer.m_DLP_KcQQQ_ForPrintControl_Dictionary;
            UpdateDataForCommonGridView(dataGridView, dict );
        }


        public override string BuildConfigurationCmd()
        {

            // The base call's return value is discarded, so the command comes only from this
            // node's grid.
            base.BuildConfigurationCmd();
            string strRet = "";
            DataGridView dataGridView = m_UserControl.dataGridView;

            strRet = BuildConfigurationCmdFrDataGridView(dataGridView);

            return strRet;
        }


    }

}
