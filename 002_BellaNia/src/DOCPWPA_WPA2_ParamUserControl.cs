using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    // SKELETON: to be written in full.
    public partial class DOCPWPA_WPA2_ParamUserControl : UserControl
    {
        public CheckBox UserNameCheckBox = new CheckBox();
        public TextBox UserNameTextBox = new TextBox();
        public CheckBox PassworkCheckBox = new CheckBox();
        public TextBox PasswordTextBox = new TextBox();
    }
}
