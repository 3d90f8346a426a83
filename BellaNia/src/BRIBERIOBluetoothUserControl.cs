/*
 * Code-behind whose constructor only builds the designer layout: a grid above read-only address
 * and service boxes.
 */
using System.Windows.Forms;

namespace BellaNia
{
    public partial class BRIBERIOBluetoothUserControl : UserControl
    {
        public BRIBERIOBluetoothUserControl()
        {
            InitializeComponent();
        }

    }
}
