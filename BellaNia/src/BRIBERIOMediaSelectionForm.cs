using System;
using System.Windows.Forms;

namespace BellaNia
{
    /// <summary>
    /// Asks which media a manual sensor calibration is run with: reflective (black mark) media or
    /// gap media. The caller reads ReflectiveRadioButton after OK; Cancel aborts the calibration.
    /// The printer's current sensor type is offered first.
    /// </summary>
    public partial class BRIBERIOMediaSelectionForm : Form
    {
        public BRIBERIOMediaSelectionForm()
        {
            InitializeComponent();
            if (BRIBERIO.MainForm != null && BRIBERIO.MainForm.g_DLP_PrinterObject.GetCurrentPrinterSensorType() == "R")
            {
                ReflectiveRadioButton.Checked = true;
            }
        }
    }
}
