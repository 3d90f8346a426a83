/*
 * Builds the main window with no arguments and checks what its constructor sets up: the static
 * MainForm reference, the menu strip, the configuration tree's root and System node, the toolbar's
 * communication method list and one resource text.
 */
using System.Linq;
using System.Windows.Forms;
using ValleVo;
using Xunit;

// Every test drives the one main window the program keeps in BRIBERIO.MainForm, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BellaNia.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowBuildsItsMenusToolbarAndConfigurationTree()
        {
            using (BRIBERIO main = new BRIBERIO(null, null))
            {
                Assert.Same(main, BRIBERIO.MainForm);
                Assert.NotNull(main.MainMenuStrip);
                Assert.Equal(BRIBERIO.BRIBERIO_TREEVIEW_ROOT_NODE_NAME, main.treeViewBRIBERIO.Nodes[0].Name);
                Assert.IsAssignableFrom<BRIBERIOGenericConfigurePrinterTreeNode>(main.treeViewBRIBERIO.Nodes[0].Nodes[BRIBERIO.BRIBERIO_TREEVIEW_SYSTEM_NAME]);
                // MenuStrip and StatusStrip both derive from ToolStrip, so both are excluded to
                // find the toolbar.
                ToolStrip toolbar = main.Controls.OfType<ToolStrip>().First(t => !(t is MenuStrip) && !(t is StatusStrip));
                ToolStripComboBox methods = toolbar.Items.OfType<ToolStripComboBox>().Single();
                // The list must hold exactly these three names, in this order.
                Assert.Equal(new[] { DO_Global.DO_COMMUNCATION_METHOD.RS232.ToString(), DO_Global.DO_COMMUNCATION_METHOD.TCPIP.ToString(), DO_Global.DO_COMMUNCATION_METHOD.USB.ToString() },
                             methods.Items.Cast<string>().ToArray());
                Assert.Equal("BRIBERIO", BRIBERIO.GetTextFromResource("BRIBERIO_APPLICATION_NAME"));
            }
        }
    }
}
