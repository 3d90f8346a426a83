/*
 * Tree node that hosts a demo user control in the shared data panel and brings it to the front
 * when the node's content is displayed.
 */
using System.Windows.Forms;

namespace BellaNia
{
    class BRIBERIOPrinterDemoTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        /// <summary>
        /// The initializer runs before the base constructor, so the control exists even if that
        /// constructor calls InitUIComponent.
        /// </summary>
        public BRIBERIOPrinterDemoUserControl m_UserControl = new BRIBERIOPrinterDemoUserControl();
     
        public BRIBERIOPrinterDemoTreeNode(string NodeName, Panel obj) : base(NodeName, obj)
        {
            DataUIPanel.Controls.Add(m_UserControl);
            InitUIComponent();
        }

        public override void InitUIComponent()
        {
            if (m_UserControl == null)
                return;
           
            InitUserControl(m_UserControl);
           
        }

        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();
            if (m_UserControl != null)
            {
                m_UserControl.BringToFront();
            }
        }
    }
}
