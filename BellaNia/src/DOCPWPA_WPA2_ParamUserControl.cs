using System.Windows.Forms;

namespace BellaNia
{
    /// <summary>
    /// WPA-Enterprise / WPA2-Enterprise credentials pane of the WIFI node's WPA/WPA2 settings. The user
    /// name and password are write only on the printer; a ticked box with text sends its value
    /// (items 45 and 46).
    /// </summary>
    public partial class DOCPWPA_WPA2_ParamUserControl : UserControl
    {
        public DOCPWPA_WPA2_ParamUserControl()
        {
            InitializeComponent();
        }
    }
}
