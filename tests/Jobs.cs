using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValleVo;
using Xunit;

namespace BellaNia.Tests
{
    /// <summary>
    /// Drives the program the way a user does: menus, modal dialogs and the worker jobs they start.
    /// </summary>
    internal static class Jobs
    {
        /// <summary>
        /// Starts the main window as another program launches it ("-d TCPIP ..."), so it opens
        /// and queries the stand-in at once.
        /// </summary>
        internal static BRIBERIO StartQueried(StandInPrinter printer)
        {
            DO_RemoteLaunchContext launch = new DO_RemoteLaunchContext();
            launch.CommMethod = DO_Global.DO_COMMUNCATION_METHOD.TCPIP;
            launch.NameStr = "StandIn";
            launch.IPAddressStr = "127.0.0.1";
            launch.TCPIPPortNumber = (uint)printer.Port;
            BRIBERIO main = new BRIBERIO(null, launch);
            printer.PointAt(main);
            main.Show();
            Assert.True(Pump(() => !string.IsNullOrEmpty(main.g_DLP_PrinterObject.PrinterVersion) && IsReady(main), 60), printer.Log);
            return main;
        }

        internal static bool IsReady(BRIBERIO main)
        {
            return main.toolStripStatusLabelBRIBERIO.Text == BRIBERIO.GetTextFromResource("BRIBERIO_STATUS_READY");
        }

        internal static bool Pump(Func<bool> done, int seconds)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); !done(); Thread.Sleep(20))
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
            }
            return true;
        }

        internal static ToolStripMenuItem Menu(BRIBERIO main, string name)
        {
            return Menu(main.MainMenuStrip.Items, name);
        }

        static ToolStripMenuItem Menu(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                ToolStripMenuItem found = item.Name == name ? item : Menu(item.DropDownItems, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Runs open (which shows a modal dialog) while a timer hands every open modal dialog
        /// to handle; after 60 s the remaining dialogs are closed so that a stuck test fails
        /// instead of hanging.
        /// </summary>
        internal static void WhileModal(Action open, Action<Form> handle)
        {
            DateTime giveUp = DateTime.Now.AddSeconds(60);
            bool handling = false;
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    if (handling)
                        return;
                    handling = true;
                    try
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray())
                        {
                            if (DateTime.Now > giveUp)
                                form.Close();
                            else
                                handle(form);
                        }
                    }
                    finally
                    {
                        handling = false;
                    }
                };
                timer.Start();
                open();
            }
        }

        internal static DataGridViewRow Row(DataGridView grid, string code)
        {
            return grid.Rows.Cast<DataGridViewRow>().Single(r => ((CommandAttribute)r.Tag).ConfigureCmdStr == code);
        }

        /// <summary>
        /// Edits a New Value cell the way a user does: the cell's editing control takes the text
        /// (a combo box picks it from its list when it has one), and leaving the cell commits it.
        /// </summary>
        internal static void Edit(DataGridView grid, string code, string text)
        {
            grid.CurrentCell = Row(grid, code).Cells["New-Value-Column"];
            Assert.True(grid.BeginEdit(true));
            ComboBox combo = grid.EditingControl as ComboBox;
            if (combo != null && combo.DropDownStyle == ComboBoxStyle.DropDownList)
                combo.SelectedIndex = combo.Items.IndexOf(text);
            else
                grid.EditingControl.Text = text;
            Assert.True(grid.EndEdit());
        }

        /// <summary>
        /// Presses the main window's Send button and waits for the job to finish.
        /// </summary>
        internal static void Send(BRIBERIO main)
        {
            ((Button)main.Controls.Find("btnSend", true).Single()).PerformClick();
            Assert.True(Pump(() => IsReady(main), 60));
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
