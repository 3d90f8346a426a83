/*
 * Dialog for choosing a distance from the values 1 to 500, with "6" as the default. The choice is
 * kept as text in CurrentSelectedPresenterDistanceValueStr, which OK overwrites with whatever the
 * combo box holds and Cancel leaves unchanged.
 */
using System;
using System.Windows.Forms;

namespace BellaNia
{
    public partial class BRIBERIOPresenterDistanceInputForm : Form
    {
        public BRIBERIOPresenterDistanceInputForm()
        {
            InitializeComponent();
            for (int ii = 1; ii < 501; ii++)
            {
                PresenterDistanceComboBox.Items.Add(ii.ToString());
            }
            PresenterDistanceComboBox.Text = this.CurrentSelectedPresenterDistanceValueStr;
        }
        public String CurrentSelectedPresenterDistanceValueStr = "6";

        private void OKButton_Click(object sender, EventArgs e)
        {
            this.CurrentSelectedPresenterDistanceValueStr = this.PresenterDistanceComboBox.Text;
        }

        /// <summary>
        /// Applies the field again on load, so a value the caller set after construction shows as
        /// the initial text.
        /// </summary>
        private void BRIBERIOPresenterDistanceInputForm_Load(object sender, EventArgs e)
        {
            this.PresenterDistanceComboBox.Text = this.CurrentSelectedPresenterDistanceValueStr;
        }
    }
}
