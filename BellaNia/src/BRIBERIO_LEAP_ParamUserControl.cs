namespace BellaNia
{
    /// <summary>
    /// LEAP / EAP-FAST credentials pane of the WIFI node's WPA/WPA2 settings: the same user name
    /// and password boxes as the WPA/WPA2-Enterprise pane (items 45 and 46).
    /// </summary>
    public class BRIBERIO_LEAP_ParamUserControl : DOCPWPA_WPA2_ParamUserControl
    {
        public BRIBERIO_LEAP_ParamUserControl()
        {
            this.CredentialsGroupBox.Text = "LEAP / EAP-FAST Credentials";
            this.Name = "BRIBERIO_LEAP_ParamUserControl";
        }
    }
}
