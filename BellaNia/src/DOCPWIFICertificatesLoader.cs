/*
 * Lets the user choose up to four certificate files, two server and two client, and sends each
 * checked one to the printer on a background worker. The four Browse handlers fill read-only text
 * boxes from one shared file dialog. SendFileButton_Click turns each checked, non-empty path into
 * a DO_WIFISecurityCertificateContext with its own certificate ID, then starts the worker with
 * that list. The worker's DoWork, ProgressChanged and RunWorkerCompleted events are all handed to
 * WorkerThreadHelper, which calls WIFICertificateLoader with the list. That method reads each
 * file, wraps it in a download command and sends it through the DPLCmd it is given, reporting
 * status lines as it goes.
 */
using System;
using ValleVo;
using ValleVo.DO_Utility;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

namespace BellaNia
{
	public partial class DOCPWIFICertificatesLoader : System.Windows.Forms.Form
	{
		#region Private Members

		/// <summary>
		/// One instance is shared by the three worker event handlers, so the work, progress and
		/// completion steps of a run all go through the same helper.
		/// </summary>
		private BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper();

		#endregion
		#region GUI Interface

		public DOCPWIFICertificatesLoader()
		{
			InitializeComponent();
		}

		/// <summary>
		/// All four Browse handlers reuse CertificateLoaderOpenFileDialog, and the text box changes
		/// only when the user presses OK, so cancelling keeps the earlier choice. The text boxes
		/// are read-only, so these handlers are the only way a path gets in.
		/// </summary>
		private void BrowseForWIFIServerCertificate1FileButton_Click(object sender, System.EventArgs e)
		{
			if (CertificateLoaderOpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				WIFIServerCertificate1TextBox.Text = CertificateLoaderOpenFileDialog.FileName;
			}
		}

		private void BrowseForWIFIServerCertificate2FileButton_Click(object sender, System.EventArgs e)
		{
			if (CertificateLoaderOpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				WIFIServerCertificate2TextBox.Text = CertificateLoaderOpenFileDialog.FileName;
			}
		}

		private void BrowseForWIFIClientCertificate1FileButton_Click(object sender, System.EventArgs e)
		{
			if (CertificateLoaderOpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				WIFIClientCertificate1TextBox.Text = CertificateLoaderOpenFileDialog.FileName;
			}
		}

		private void BrowseForWIFIClientCertificate2FileButton_Click(object sender, System.EventArgs e)
		{
			if (CertificateLoaderOpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				WIFIClientCertificate2TextBox.Text = CertificateLoaderOpenFileDialog.FileName;
			}
		}

		private void SendFileButton_Click(object sender, System.EventArgs e)
		{
			// Refuses a new send while a run is cancelling or still busy, because RunWorkerAsync
			// throws on a worker that is already running.
			if (WIFICertificateLoaderBackgroundWorker.CancellationPending)
			{
				return;
			}
			if (WIFICertificateLoaderBackgroundWorker.IsBusy)
			{
				return;
			}

			string localBufferStr;

			List<DO_WIFISecurityCertificateContext> certificatesList = new List<DO_WIFISecurityCertificateContext>();
			certificatesList.Clear();

			// A certificate is queued only if its box is checked and a path has been chosen. The
			// list order (server 1, server 2, client 1, client 2) is the order in which the files
			// are sent.
			if (WIFIServerCertificate1CheckBox.Checked && WIFIServerCertificate1TextBox.Text.Length > 0)
			{
				certificatesList.Add(new DO_WIFISecurityCertificateContext(WIFIServerCertificate1TextBox.Text, DO_WIFISecurityCertificateContext.WIFI_SCID_CERTIFICATE_ID.WIFI_SE));
			}
			if (WIFIServerCertificate2CheckBox.Checked && WIFIServerCertificate2TextBox.Text.Length > 0)
			{
				certificatesList.Add(new DO_WIFISecurityCertificateContext(WIFIServerCertificate2TextBox.Text, DO_WIFISecurityCertificateContext.WIFI_SCID_CERTIFICATE_ID.WIFI_SE_2));
			}
			if (WIFIClientCertificate1CheckBox.Checked && WIFIClientCertificate1TextBox.Text.Length > 0)
			{
				certificatesList.Add(new DO_WIFISecurityCertificateContext(WIFIClientCertificate1TextBox.Text, DO_WIFISecurityCertificateContext.WIFI_SCID_CERTIFICATE_ID.WIFI_C));
			}
			if (WIFIClientCertificate2CheckBox.Checked && WIFIClientCertificate2TextBox.Text.Length > 0)
			{
				certificatesList.Add(new DO_WIFISecurityCertificateContext(WIFIClientCertificate2TextBox.Text, DO_WIFISecurityCertificateContext.WIFI_SCID_CERTIFICATE_ID.WIFI_C_2));
			}

			// With nothing selected, the user is told so, and neither the status label nor the
			// progress form is touched.
			if (certificatesList.Count == 0)
			{
				MessageBox.Show(BRIBERIO.GetTextFromResource("BRIBERIO_WIFI_CERTIFICATE_NONE_SELECTED"), 
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			localBufferStr = BRIBERIO.GetTextFromResource("BRIBERIO_WIFI_CERTIFICATE_LOADER");

			BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = localBufferStr;
			// The progress form is tied to this worker before the run starts, so the reports made
			// in WIFICertificateLoader have somewhere to appear.
			BRIBERIO.MainForm.PrepareProgressForm(localBufferStr, WIFICertificateLoaderBackgroundWorker);

			WIFICertificateLoaderBackgroundWorker.RunWorkerAsync(certificatesList);
		}
		#endregion
		#region WIFI Certificate Loader
		private void WIFICertificateLoaderBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			WorkerThreadHelper.DoWork(sender, e, new BRIBERIOBackgroundWorkerHelper.DoWorkThreadFunct(WIFICertificateLoader), e.Argument);
		}

		private void WIFICertificateLoaderBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			WorkerThreadHelper.ProgressChanged(sender, e, "BRIBERIO_WIFI_CERTIFICATE_LOADER_DONE");
		}

		private void WIFICertificateLoaderBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			WorkerThreadHelper.RunWorkerCompleted(sender, e, "BRIBERIO_WIFI_CERTIFICATE_LOADER_DONE");
		}


		/// <summary>
		/// Runs on the worker thread. Progress is always reported at 0 percent; only the status
		/// messages change. A file that is empty or cannot be read is reported as an error and
		/// skipped, and the loop goes on to the next file, so a run can send fewer certificates
		/// than were checked.
		/// </summary>
		private void WIFICertificateLoader(object sender, DoWorkEventArgs e, ref DO_DLP DPLCmd, object param)
		{
			string localBufferStr;
			int percentComplete = 0;

			BackgroundWorker worker = sender as BackgroundWorker;
			List<DO_WIFISecurityCertificateContext> certificatesList = param as List<DO_WIFISecurityCertificateContext>;

			// Cancellation is checked once before starting and again before each file, but not
			// during a send. It sets e.Cancel and then throws, so the run stops at once.
			if (worker.CancellationPending)
			{
				e.Cancel = true;
				throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
			}


			#region Start Loader

			localBufferStr = BRIBERIO.GetTextFromResource("BRIBERIO_WIFI_CERTIFICATE_LOADER");
			worker.ReportProgress(percentComplete, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(localBufferStr)));

			#endregion

			#region SCID_CERTIFICTE Array

			string DO_DLP_cmdStr = "";
			int dataLengthint = 0;
			uint crc = System.UInt32.MaxValue;

			foreach(DO_WIFISecurityCertificateContext certificateLoadContext in certificatesList)
			{
				if (worker.CancellationPending)
				{
					e.Cancel = true;
					throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
				}

                worker.ReportProgress(percentComplete, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(BRIBERIO.GetTextFromResource("BRIBERIO_SEPARATOR_LINE"))));

                #region Snip SCID_CERTIFICTE Array

				localBufferStr = BRIBERIO.GetTextFromResource("BRIBERIO_WIFI_CERTIFICATE_LOADING");
				localBufferStr = string.Format(localBufferStr, certificateLoadContext.CertificateFileNameStr);
				worker.ReportProgress(percentComplete, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(localBufferStr)));

				byte[] bytes;

				try
				{
					bytes = File.ReadAllBytes(certificateLoadContext.CertificateFileNameStr);
					dataLengthint = bytes.Length;

					if (dataLengthint == 0)
					{
						localBufferStr = BRIBERIO.GetTextFromResource("BRIBERIO_WIFI_CERTIFICATE_ZERO_LENGTH");
						localBufferStr = string.Format(localBufferStr, certificateLoadContext.CertificateFileNameStr);
						worker.ReportProgress(percentComplete, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(localBufferStr)));
						continue;
					}

				}
				catch (Exception X)
				{
					localBufferStr = BRIBERIO.GetTextFromResource("BRIBERIO_WIFI_CERTIFICATE_EXCEPTION");
					localBufferStr = string.Format(localBufferStr, certificateLoadContext.CertificateFileNameStr, X.Message);
					worker.ReportProgress(percentComplete, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(localBufferStr)));
					continue;
				}


				StringBuilder builder = new StringBuilder("");

								
				// The command is built from these parts in order: the start string, the
				// certificate ID as four digits, the data length as six digits, eight zeros, the
				// file bytes as hex, the CRC as eight hex digits, and a closing semicolon with CR
				// LF. For example, ID 3 with a 1234-byte file gives 0003, 001234 and 00000000
				// after the start string.
				builder.Append(DO_DLP_CommandTypes.STX_Download_Sequence_Command_Str);	// start
				builder.Append(((Int16)certificateLoadContext.CertificateID).ToString("D4"));	// 4 digit
				builder.Append(dataLengthint.ToString("D6"));			// 6 digit
				builder.Append((0).ToString("D8"));					// 8 digit

				builder.Append(DO_String.ByteArrayToHexString(bytes));

				// The CRC is reset to all ones for every file, so no value carries over from an
				// earlier certificate. DO_CRC32 is then called first with no data and after that
				// over the file bytes.
				crc = System.UInt32.MaxValue;
				DO_CRC32.crc_Calc(null, 0, ref crc);
				crc = DO_CRC32.crc_Calc(bytes, bytes.Length, ref crc);

                builder.Append(crc.ToString("X8")); // 32 bits crc
				builder.Append(";\r\n");

				// The detail line shows the ID both as its enum name and as a number, along with
				// the length and the same CRC text that went into the command.
				localBufferStr = BRIBERIO.GetTextFromResource("BRIBERIO_WIFI_CERTIFICATE_DETAIL");
				localBufferStr = string.Format(localBufferStr, certificateLoadContext.CertificateID,
                    ((Int16)certificateLoadContext.CertificateID).ToString("D"), dataLengthint.ToString("D"),
					crc.ToString("X8"));
				worker.ReportProgress(percentComplete, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(localBufferStr)));

				DO_DLP_cmdStr = builder.ToString();


				#endregion

				#region Send SCID_CERTIFICTE Array to Printer

				// Each certificate goes out as its own command, one send per file, before its done
				// message is reported.
				DPLCmd.SendCmd(DO_DLP_cmdStr);

				#endregion

				#region Finish SCID_CERTIFICTE Array Loader

				localBufferStr = BRIBERIO.GetTextFromResource("BRIBERIO_WIFI_CERTIFICATE_LOADING_DONE");
				localBufferStr = string.Format(localBufferStr, certificateLoadContext.CertificateFileNameStr);
				worker.ReportProgress(percentComplete, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(localBufferStr)));

				#endregion
			}

			#endregion

            // A closing separator ends the log after the last file, including when every file was
            // skipped.
            worker.ReportProgress(percentComplete, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(BRIBERIO.GetTextFromResource("BRIBERIO_SEPARATOR_LINE"))));
		}

		#endregion
	}
}
