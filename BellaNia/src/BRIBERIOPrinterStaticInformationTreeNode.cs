/*
 * Shows a printer's static details in a two-column, read-only grid inside a tree node's panel, and
 * picks the node's icon from the printer model. The constructor adds the grid control to the
 * shared panel and builds its columns. Each call to populateData refills the rows from a printer
 * object. DisplayPanelContent lifts the grid above the panel's other controls. Which
 * connection-address rows appear depends on the global printer type held on the main form.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ValleVo;

namespace BellaNia
{
    public class BRIBERIOPrinterStaticInformationTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        /// <summary>
        /// The grid control is created with the field, so it already exists when the constructor
        /// adds it to the panel.
        /// </summary>
        public BRIBERIODataGridViewUserControl m_PrinterStaticUserControl = new BRIBERIODataGridViewUserControl();
       

        public BRIBERIOPrinterStaticInformationTreeNode(string NodeName, Panel obj)
            : base(NodeName, obj)
        {
            // The control is hosted in the panel before InitUIComponent sets up its columns.
            DataUIPanel.Controls.Add(m_PrinterStaticUserControl);
            InitUIComponent();
        }


        /// <summary>
        /// Adds to the base setup for this grid: the select-all checkbox is hidden and the boot
        /// code version button is shown. If uc is not a BRIBERIODataGridViewUserControl, the casts
        /// throw InvalidCastException.
        /// </summary>
        public override void InitUserControl(UserControl uc) // StaticInformation
        {
            base.InitUserControl(uc);
            ((BRIBERIODataGridViewUserControl)uc).ShowSelectAllCheckBox(false);
            ((BRIBERIODataGridViewUserControl)uc).GetBootCodeVersionButton.Visible = true;
        }
        
        public override void InitUIComponent()
        {
            if (m_PrinterStaticUserControl == null)
                return;
            InitUserControl(m_PrinterStaticUserControl);
            DataGridView dgv = m_PrinterStaticUserControl.dataGridView;
            // Clearing first means repeated calls leave exactly two columns instead of appending
            // duplicates. The column names set here are the keys used later for sorting.
            dgv.Columns.Clear();
            dgv.Columns.Add("Name-Column", "Name");
            dgv.Columns["Name-Column"].ReadOnly = true;
            dgv.Columns.Add("Information-Column", "Information");
            dgv.Columns["Information-Column"].ReadOnly = true;
        }


        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();
            if (m_PrinterStaticUserControl != null)
            {
                // BringToFront puts this grid on top of any other controls in the panel, so it is
                // the one shown.
                m_PrinterStaticUserControl.BringToFront();
            }
        }




        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.populateData(DLP_printer);
            DataGridView dgv = m_PrinterStaticUserControl.dataGridView;

            // The rows are cleared so each call shows only the given printer's data.
            dgv.Rows.Clear();
            dgv.Rows.Add("Printer Serial Number", DLP_printer.GetPrinterSerialNumber());
            dgv.Rows.Add("Version Information", DLP_printer.PrinterVersion);
            dgv.Rows.Add("Printer Key", DLP_printer.PrinterKey);
            dgv.Rows.Add("Printer Date Time", DLP_printer.GetFormatedPrinterDateAndTime(DLP_printer.PrinterDateTime));

            // At most one address block is added, chosen by the global printer type; any other
            // type adds none. An empty formatted address adds nothing, so a WIFI printer with an
            // empty radio address gets neither the MAC row nor the WIFI type row.
            if (BRIBERIO.MainForm.g_PrinterType == BRIBERIO.BRIBERIO_PRINTER_TYPES.WIFI)
            {
                string WIFIMACAddress = DLP_printer.GetPrinterFormatedRadioMACAddress();
                if (WIFIMACAddress.Length > 0)
                {
                    dgv.Rows.Add("WIFI MAC Address", WIFIMACAddress);
                    dgv.Rows.Add("WIFI Type", DLP_printer.GetPrinterWIFIType());
                }
            }
            else if (BRIBERIO.MainForm.g_PrinterType == BRIBERIO.BRIBERIO_PRINTER_TYPES.WIRED_LAN)
            {
                string MACAddress = DLP_printer.GetPrinterFormatedWiredLANMACAddress();
                if (MACAddress.Length > 0)
                {
                    dgv.Rows.Add("MAC Address", MACAddress);
                }
            }
            else if (BRIBERIO.MainForm.g_PrinterType == BRIBERIO.BRIBERIO_PRINTER_TYPES.BLUETOOTH)
            {
                string MacAdress = DLP_printer.GetPrinterFormatedBluetoohMACAddress();


                if (MacAdress.Length > 0)
                {
                    dgv.Rows.Add("Bluetooth Device Address", MacAdress);
                }
            }

            // The control appends the boot code rows itself, after the fixed rows, so they are
            // included in the sort below.
            m_PrinterStaticUserControl.AddBootCodeVersionsToDataGridView();

            // Sorting by name overrides the insert order, so rows show alphabetically; for
            // example, "MAC Address" comes before "Printer Key".
            dgv.Sort(dgv.Columns["Name-Column"], ListSortDirection.Ascending);

            string ImageKey = GetImageKeyNameForTreeNode(DLP_printer.PrinterVersion);
            this.ImageKey = ImageKey;
            // The selected icon uses the same key with "_2" added, so "H-Class" becomes
            // "H-Class_2". Both keys must exist in the tree's image list for an icon to appear.
            this.SelectedImageKey = ImageKey + "_2";
        }

        /// <summary>
        /// Maps the model derived from the version string to an image key. Unknown or unlisted
        /// models fall through to the default case and get "Denali-T2".
        /// </summary>
        private string GetImageKeyNameForTreeNode(string VersionInfor)
        {
            string imageKey = "";
            switch (DO_Global.GetPrinterModelByVersionInfor(VersionInfor))
            {
                case DO_Global.DO_PRINTER_MODEL.DO_PRINTER_E:
                    imageKey = "E-Class";
                    break;
                case DO_Global.DO_PRINTER_MODEL.DO_PRINTER_EMIII_ADV:
                    imageKey = "EIII_Advance.ico";
                    break;
                case DO_Global.DO_PRINTER_MODEL.DO_PRINTER_EMIII_PRO:
                    imageKey = "EIII_Pro";
                    break;
                case DO_Global.DO_PRINTER_MODEL.DO_PRINTER_EMIII_PRO_PLUS:
                    imageKey = "EIII_Pro_Plus";
                    break;
                case DO_Global.DO_PRINTER_MODEL.DO_PRINTER_H:
                    imageKey = "H-Class";
                    break;
                case DO_Global.DO_PRINTER_MODEL.DO_PRINTER_IIIPLUS:
                    imageKey = "S_Class";
                    break;
                case DO_Global.DO_PRINTER_MODEL.DO_PRINTER_MII_A:
                    imageKey = "A_Class_Mark_II.ico";
                    break;
                case DO_Global.DO_PRINTER_MODEL.DO_PRINTER_MII_M:
                    imageKey = "M_Class_Mark_II.ico";
                    break;
                case DO_Global.DO_PRINTER_MODEL.DO_PRINTER_MII_E:
                    imageKey = "I-Class";
                    break;
                case DO_Global.DO_PRINTER_MODEL.DO_PRINTER_MII_I:
                    imageKey = "I-Class";
                    break;
                case DO_Global.DO_PRINTER_MODEL.DO_PRINTER_T1:
                    imageKey = "Denali-T2";
                    break;
                case DO_Global.DO_PRINTER_MODEL.DO_PRINTER_T1C:
                    imageKey = "RL3.ico";
                    break;
                case DO_Global.DO_PRINTER_MODEL.DO_PRINTER_UNKNOWN:
                default:
                    imageKey = "Denali-T2";
                    break;
            }
            return imageKey;
        }
    }
}
