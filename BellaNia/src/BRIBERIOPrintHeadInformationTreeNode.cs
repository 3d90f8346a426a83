/*
 * Tree node that shows print head information in a grid with information-only columns. The
 * constructor parents its grid control to the base class's data panel and then configures it.
 * DisplayPanelContent brings that control to the front. populateData fills it from the printer
 * object's head-info dictionary through the base class's shared grid helper.
 */
using System.Windows.Forms;

namespace BellaNia
{
    public class BRIBERIOPrintHeadInformationTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        public BRIBERIODataGridViewUserControl m_UserControl = new BRIBERIODataGridViewUserControl();

        public BRIBERIOPrintHeadInformationTreeNode(string NodeName, Panel obj)
            : base(NodeName, obj)
        {
            // The control shares DataUIPanel with the controls of other nodes, which is why
            // DisplayPanelContent calls BringToFront to show this one on top.
            this.DataUIPanel.Controls.Add(m_UserControl);
            InitUIComponent();
        }
        public override void InitUIComponent()
        {
            if (m_UserControl != null)
            {
                InitUserControl(m_UserControl);
                CreateDataGridViewStandardColumnHeadersForInformationOnly(m_UserControl.dataGridView);
                // The select-all checkbox is hidden and the dot-check details button is shown for
                // this node.
                m_UserControl.ShowSelectAllCheckBox(false);
                m_UserControl.DotCheckDetailsButton.Visible = true;
            }
        }
        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();

            if (m_UserControl != null)
            {
                // Invalidate forces a repaint so rows filled by populateData appear when the node
                // is displayed.
                m_UserControl.Invalidate();
                m_UserControl.BringToFront();
            }
        }

        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.populateData(DLP_printer);

            // Base data handling runs first; the grid is then refilled from the head-info
            // dictionary, with both flags passed as true to the shared helper.
            PopulateDataForInformationOnlyCommonGridView(m_UserControl.dataGridView, DLP_printer.m_DPL_PrinterHeadInfor_Dictionary, true, true);
        }
    }
}
