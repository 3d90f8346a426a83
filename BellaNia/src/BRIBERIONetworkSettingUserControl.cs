/*
 * Hosts two grid controls, for general and option settings, in a split that the designer code
 * builds; they are public fields so other code can reach them.
 */
using System.Windows.Forms;

namespace BellaNia
{
    public partial class BRIBERIONetworkSettingUserControl : UserControl
    {
        public BRIBERIONetworkSettingUserControl()
        {
            InitializeComponent();
        }

        public BRIBERIODataGridViewUserControl GeneralSettingUserControl;
        public BRIBERIODataGridViewUserControl OptionsSettingsUserControl;
        public GroupBox OptionSettingsGroupBox;
   
    }
}
