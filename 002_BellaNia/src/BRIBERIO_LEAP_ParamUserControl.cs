using System.Windows.Forms;

namespace BellaNia
{
    /// <summary>
    /// LEAP / EAP-FAST credentials pane of the WIFI node's WPA/WPA2 settings. The user
    /// name and password are write only on the printer; a ticked box with text sends its value
    /// (items 45 and 46).
    /// </summary>
    public partial class BRIBERIO_LEAP_ParamUserControl : UserControl
    {
        public BRIBERIO_LEAP_ParamUserControl()
        {
            InitializeComponent();
        }
    }
}
