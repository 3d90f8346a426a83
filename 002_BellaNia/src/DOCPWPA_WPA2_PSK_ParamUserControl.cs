using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    // SKELETON: to be written in full.
    public partial class DOCPWPA_WPA2_PSK_ParamUserControl : UserControl
    {
        public CheckBox PassPhraseCheckBox = new CheckBox();
        public TextBox PassPhraseTextBox = new TextBox();
    }
}
