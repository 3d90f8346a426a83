/*
 * Sends ICMP echo requests on a BackgroundWorker once the window is first shown, and adds each
 * result line to the list box. DoWork never touches controls: it passes every line as the
 * ReportProgress user state, and ProgressChanged adds that line on the thread that started the
 * worker. Closing the form only requests cancellation. The loop checks for it before each echo, so
 * a send or pause that is already running finishes first.
 */
using System;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;

namespace ValleVo.DO_TCPIP
{
    /// <summary>
    /// Pings the context's address in the background as soon as it is shown, and lists each
    /// reply and a summary. The window is modeless; closing it stops the pings.
    /// </summary>
    public partial class DO_ICMP_Ping_Form : Form
    {
        private DO_ICMP_Ping_Context m_Context;

        public DO_ICMP_Ping_Form(DO_ICMP_Ping_Context Context)
        {
            InitializeComponent();
            m_Context = Context;
            this.Text = "Ping " + m_Context.IPAddress;
        }

        private void DO_ICMP_Ping_Form_Shown(object sender, EventArgs e)
        {
            // Shown is raised only on the first display, so the worker is started once.
            PingBackgroundWorker.RunWorkerAsync();
        }

        private void PingBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            int received = 0;
            // The buffer holds zero bytes and is sent as each echo's data; its length sets the
            // data size, so a Size of 32 sends 32 bytes.
            byte[] buffer = new byte[m_Context.Size];
            worker.ReportProgress(0, String.Format("Pinging {0} with {1} bytes of data:", m_Context.IPAddress, m_Context.Size));
            using (Ping pinger = new Ping())
            {
                // The loop stops after NumPing echoes or as soon as cancellation has been
                // requested.
                for (int i = 0; i < m_Context.NumPing && !worker.CancellationPending; i++)
                {
                    string line;
                    try
                    {
                        // Each echo waits up to 1000 ms. A timeout gives a reply with a
                        // non-success status rather than an exception.
                        PingReply reply = pinger.Send(m_Context.IPAddress, 1000, buffer);
                        if (reply.Status == IPStatus.Success)
                        {
                            received++;
                            line = String.Format("Reply from {0}: bytes={1} time={2}ms", reply.Address, m_Context.Size, reply.RoundtripTime);
                        }
                        else
                        {
                            // A failed echo is shown by its status name, for example TimedOut.
                            line = reply.Status.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Ping.Send wraps failures such as an unresolvable host in a
                        // PingException, and its inner exception holds the more specific message.
                        line = (ex.InnerException != null) ? ex.InnerException.Message : ex.Message;
                    }
                    worker.ReportProgress(0, line);
                    // There is no pause after the last echo, so 4 echoes with a 1000 ms interval
                    // wait three times.
                    if (i + 1 < m_Context.NumPing)
                        Thread.Sleep(m_Context.PingInterval);
                }
            }
            // Example: 4 echoes with 3 replies gives Sent = 4, Received = 3, Lost = 1.
            worker.ReportProgress(0, String.Format("Packets: Sent = {0}, Received = {1}, Lost = {2}", m_Context.NumPing, received, m_Context.NumPing - received));
        }

        private void PingBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ResultListBox.Items.Add(e.UserState as string);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DO_ICMP_Ping_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This only sets CancellationPending, and the DoWork loop reads that flag.
            PingBackgroundWorker.CancelAsync();
        }
    }
}
