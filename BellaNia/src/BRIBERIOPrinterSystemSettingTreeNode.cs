using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    /// <summary>
    /// Settings page that shows the printer's general system values in a single grid and builds its
    /// configuration command from that grid.
    /// </summary>
    public class BRIBERIOPrinterSystemSettingTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        //! Common DLPPrinterSystemSetting UserControl
        public BRIBERIODataGridViewUserControl m_UserControl = new BRIBERIODataGridViewUserControl();

        /// \brief Constructor
        /// \param NodeName The name of this TreeView Node
        /// \param obj The associated UI Panel of this TreeView Node
        public BRIBERIOPrinterSystemSettingTreeNode(string NodeName, Panel obj)
            : base(NodeName, obj)
        {
            //! add specific UserControl to parent panel
            DataUIPanel.Controls.Add(m_UserControl);

            //! Do specific UI INIT
            InitUIComponent();
        }


        #region Publics
        // \brief Do common initialization for DataGridView
        public override void InitUIComponent()
        {
            // Guard so initialization does nothing when no user control is present, leaving the
            // panel without grid columns.
            if (m_UserControl == null)
            {
                return;
            }
            // Base initialization runs before the column headers are created, so the columns are
            // added to a control already set up by the base class.
            InitUserControl(m_UserControl);
            CreateDataGridViewStandardColumnHeaders(m_UserControl.dataGridView);
        }


        // \brief Display contents of specific UI Component
        public override void DisplayPanelContent()
        {
            //! Show the gridview to the user
            base.DisplayPanelContent();
            if (m_UserControl != null)
            {
                // Several pages share one parent panel, so this page's control is raised above the
                // others to make it the visible one.
                m_UserControl.BringToFront();
            }
        }


        // \brief Populate needed data for this BRIBERIOGenericConfigurePrinterTreeNode
        // \param DLP_printer The DLPPrinterObject populated with all its data inside
        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            // The base call runs first, then the grid is filled from the system-settings table of
            // the same printer object.
            base.populateData(DLP_printer);
            DataGridView ds = m_UserControl.dataGridView;
            Hashtable h = DLP_printer.m_DLP_KcQQQ_ForSystemSettings_Dictionary;
            PopulateDataForCommonGridView(ds, h, true, true);
        }

        // \brief update data for BRIBERIOGenericConfigurePrinterTreeNode
        // \param DLP_printer The DLPPrinterObject populated with all its data inside
        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.updateData(DLP_printer);
            DataGridView ds = m_UserControl.dataGridView;
            Hashtable h = DLP_printer.m_DLP_KcQQQ_ForSystemSettings_Dictionary;
            // This refreshes the rows already in the grid from the table rather than building them
            // again.
            UpdateDataForCommonGridView(ds, h);

        }

        // \brief Build a command string from this BRIBERIOGenericConfigurePrinterTreeNode
        public override string BuildConfigurationCmd()
        {
            // The base result is discarded; only the string built from this page's grid is
            // returned.
            base.BuildConfigurationCmd();
            DataGridView ds = m_UserControl.dataGridView;
            string CmdStr = BuildConfigurationCmdFrDataGridView(ds);
            return CmdStr;
        }
        #endregion
    }
}
