/*
 * A Windows Forms dialog that streams the user's chosen files to a printer in chunks on a
 * BackgroundWorker. It can repeat, shuffle and put a date-time label before each cycle, and a
 * second worker sends a single configuration-sheet command. GetPrinterDemoSettingFromUserControl
 * copies settings from the embedded user control into PrinterDemoParam, which is loaded from and
 * saved to a config file whose path is built in the Load handler and is passed as the worker
 * argument to PrintFiles. Both workers route progress and completion to the shared
 * WorkerThreadHelper with a resource key for the done message. PrintFiles polls for cancellation
 * between chunks, files and cycles and turns it into a DO_StatusException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Threading;
using ValleVo;
namespace BellaNia
{
	/// <summary>
	/// Description of BRIBERIOPrinterDemo.
	/// </summary>
	/// 
	public class BRIBERIOPrinterDemo : System.Windows.Forms.Form
	{
	/// <summary>
	/// Shared by both workers: their ProgressChanged and RunWorkerCompleted handlers, and the
	/// DoWork of the configuration-sheet worker, all go through this one helper.
	/// </summary>
	private BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper();
	/// <summary>
	/// One settings object reused for loading, saving and as the PrintFiles argument; the UI thread
	/// refills it from the control before each print run and before each save.
	/// </summary>
	private BRIBERIOPrinterDemoParam PrinterDemoParam = new BRIBERIOPrinterDemoParam();

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.Button PrintButton;
	private System.Windows.Forms.Button DoneButton;
	private System.ComponentModel.BackgroundWorker PrinterDemoBackgroundWorker;
	public BRIBERIOPrinterDemoUserControl BRIBERIOPrinterDemoUserControl;
	private System.Windows.Forms.Button SaveButton;
	private System.Windows.Forms.ToolTip PrinterDemoToolTip;
	private System.Windows.Forms.Button PrintConfigurationButton;
	private System.ComponentModel.BackgroundWorker PrintConfigurationSheetBackgroundWorker;
	/// <summary>
	/// Null until the Load handler builds it; both save paths pass it to SaveAppSettings.
	/// </summary>
	private string PrinterDemoConfigFilename;

		/// <summary>
		/// Disposes the designer container, which owns the tooltip created with it, then lets the
		/// base form dispose its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
					if (components != null) 
					{
							components.Dispose();
					}
			}
			
			base.Dispose(disposing);
		}

		//Init.
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BRIBERIOPrinterDemo ) );
			this.panel1 = new System.Windows.Forms.Panel();
			this.PrintButton = new System.Windows.Forms.Button();
			this.DoneButton = new System.Windows.Forms.Button();
			this.PrinterDemoBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.SaveButton = new System.Windows.Forms.Button();
			this.PrinterDemoToolTip = new System.Windows.Forms.ToolTip( components );
			this.PrintConfigurationButton = new System.Windows.Forms.Button();
			this.PrintConfigurationSheetBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.BRIBERIOPrinterDemoUserControl = new BRIBERIOPrinterDemoUserControl();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right) ) );
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add( this.BRIBERIOPrinterDemoUserControl );
			this.panel1.Location = new System.Drawing.Point( 23, 12 );
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size( 525, 381 );
			this.panel1.TabIndex = 1;
			// 
			// PrintButton
			// 
			this.PrintButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) ) );
			this.PrintButton.Image = ( (System.Drawing.Image)( BellaNia.Properties.Resources.printer_a_test_label ) );
			this.PrintButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.PrintButton.Location = new System.Drawing.Point( 554, 12 );
			this.PrintButton.Name = "PrintButton";
			this.PrintButton.Size = new System.Drawing.Size( 85, 23 );
			this.PrintButton.TabIndex = 2;
			this.PrintButton.Text = "Print";
			this.PrinterDemoToolTip.SetToolTip( this.PrintButton, "Print files from \'Files to Print\' List Box." );
			this.PrintButton.UseVisualStyleBackColor = true;
			this.PrintButton.Click += new System.EventHandler( this.PrintButton_Click );
			// 
			// DoneButton
			// 
			this.DoneButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) ) );
			this.DoneButton.Image = ( (System.Drawing.Image)( BellaNia.Properties.Resources.accept ) );
			this.DoneButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.DoneButton.Location = new System.Drawing.Point( 555, 37 );
			this.DoneButton.Name = "DoneButton";
			this.DoneButton.Size = new System.Drawing.Size( 85, 23 );
			this.DoneButton.TabIndex = 3;
			this.DoneButton.Text = "Done";
			this.PrinterDemoToolTip.SetToolTip( this.DoneButton, "Close down Printer Demo form" );
			this.DoneButton.UseVisualStyleBackColor = true;
			this.DoneButton.Click += new System.EventHandler( this.DoneButton_Click );
			// 
			// PrinterDemoBackgroundWorker
			// 
			this.PrinterDemoBackgroundWorker.WorkerReportsProgress = true;
			this.PrinterDemoBackgroundWorker.WorkerSupportsCancellation = true;
			this.PrinterDemoBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler( this.PrinterDemoBackgroundWorker_DoWork );
			this.PrinterDemoBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler( this.PrinterDemoBackgroundWorker_RunWorkerCompleted );
			this.PrinterDemoBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler( this.PrinterDemoBackgroundWorker_ProgressChanged );
			// 
			// SaveButton
			// 
			this.SaveButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) ) );
			this.SaveButton.Image = ( (System.Drawing.Image)( BellaNia.Properties.Resources.Save ) );
			this.SaveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.SaveButton.Location = new System.Drawing.Point( 555, 63 );
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size( 85, 23 );
			this.SaveButton.TabIndex = 4;
			this.SaveButton.Text = "Save";
			this.PrinterDemoToolTip.SetToolTip( this.SaveButton, "Save the settings of the Printer Demo form." );
			this.SaveButton.UseVisualStyleBackColor = true;
			this.SaveButton.Click += new System.EventHandler( this.SaveButton_Click );
			// 
			// PrintConfigurationButton
			// 
			this.PrintConfigurationButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) ) );
			this.PrintConfigurationButton.Image = ( (System.Drawing.Image)( BellaNia.Properties.Resources.selftest ) );
			this.PrintConfigurationButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.PrintConfigurationButton.Location = new System.Drawing.Point( 555, 88 );
			this.PrintConfigurationButton.Name = "PrintConfigurationButton";
			this.PrintConfigurationButton.Size = new System.Drawing.Size( 85, 37 );
			this.PrintConfigurationButton.TabIndex = 5;
			this.PrintConfigurationButton.Text = "Config. Print-Out";
			this.PrintConfigurationButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.PrinterDemoToolTip.SetToolTip( this.PrintConfigurationButton, "Print out the configuration sheet for the printer." );
			this.PrintConfigurationButton.UseVisualStyleBackColor = true;
			this.PrintConfigurationButton.Click += new System.EventHandler( this.PrintConfigurationButton_Click );
			// 
			// PrintConfigurationSheetBackgroundWorker
			// 
			this.PrintConfigurationSheetBackgroundWorker.WorkerReportsProgress = true;
			this.PrintConfigurationSheetBackgroundWorker.WorkerSupportsCancellation = true;
			this.PrintConfigurationSheetBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler( this.PrintConfigurationSheetBackgroundWorker_DoWork );
			this.PrintConfigurationSheetBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler( this.PrintConfigurationSheetBackgroundWorker_RunWorkerCompleted );
			this.PrintConfigurationSheetBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler( this.PrintConfigurationSheetBackgroundWorker_ProgressChanged );
			// 
			// BRIBERIOPrinterDemoUserControl
			// 
			this.BRIBERIOPrinterDemoUserControl.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right) ) );
			this.BRIBERIOPrinterDemoUserControl.Location = new System.Drawing.Point( 3, 3 );
			this.BRIBERIOPrinterDemoUserControl.Name = "BRIBERIOPrinterDemoUserControl";
			this.BRIBERIOPrinterDemoUserControl.Size = new System.Drawing.Size( 516, 371 );
			this.BRIBERIOPrinterDemoUserControl.TabIndex = 0;
			// 
			// BRIBERIOPrinterDemo
			// 
			this.AcceptButton = PrintButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 652, 409 );
			this.Controls.Add( this.PrintConfigurationButton );
			this.Controls.Add( this.SaveButton );
			this.Controls.Add( this.DoneButton );
			this.Controls.Add( PrintButton );
			this.Controls.Add( this.panel1 );
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MinimumSize = new System.Drawing.Size( 668, 445 );
			this.Name = "BRIBERIOPrinterDemo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Printer Demo";
			this.Load += new System.EventHandler( this.BRIBERIOPrinterDemo_Load );
			this.panel1.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		
		public BRIBERIOPrinterDemo()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		/// <summary>
		/// The path is the common data path, then the apps-config subfolder, then the printer demo
		/// file name. The settings are loaded before the user control is initialised from them, so
		/// the control opens showing the saved values.
		/// </summary>
		private void BRIBERIOPrinterDemo_Load( object sender, System.EventArgs e )
		{
			//Retrieve saved setting.
			PrinterDemoConfigFilename = Path.Combine( BRIBERIO.MainForm.g_CommonDataPath, BRIBERIO.MainForm.BRIBERIO_APPS_CONFIG_SUB_FOLDER );
			PrinterDemoConfigFilename = Path.Combine( PrinterDemoConfigFilename, BRIBERIO.MainForm.BRIBERIO_PRINTER_DEMO_SETTINGS_CONFIG_FILENAME );
			PrinterDemoParam.LoadAppSettings( PrinterDemoConfigFilename );
			BRIBERIOPrinterDemoUserControl.Init( PrinterDemoParam );
		}
		
		/// <summary>
		/// Refreshes PrinterDemoParam from the control first, so the file written reflects what is
		/// on screen rather than what was last loaded or printed.
		/// </summary>
		private void SavePrinterDemoSettings()
		{
			//Get current setting for Printer Demo from user control for saving later.
			GetPrinterDemoSettingFromUserControl();

			//Save setting.
			PrinterDemoParam.SaveAppSettings( PrinterDemoConfigFilename );
			return;
		}
		
		private void SaveButton_Click( object sender, System.EventArgs e )
		{
			SavePrinterDemoSettings();
		}
		
		private void DoneButton_Click( object sender, System.EventArgs e )
		{
			string	QueryDlgMessageStr;
			DialogResult SaveSettingsRes = DialogResult.Cancel;

			// Three-way prompt: Cancel keeps the form open, Yes saves then closes, No closes
			// without saving.
			QueryDlgMessageStr = BRIBERIO.GetTextFromResource( "BRIBERIO_PRINTER_DEMO_SAVE_SETTING" );
			SaveSettingsRes = MessageBox.Show( QueryDlgMessageStr, "Printer Demo", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information );
			if( DialogResult.Cancel == SaveSettingsRes )
			{
				return;
			}
			if( DialogResult.Yes == SaveSettingsRes )
			{
				SavePrinterDemoSettings();
			}
			Close();
		}

		/// <summary>
		/// Get printer demo setting from the top three user controls into the class for saving.
		/// </summary>
		private void GetPrinterDemoSettingFromUserControl()
		{
			// Only copies values; nothing is written to disk here, so each caller decides whether
			// the snapshot is saved or printed.
			PrinterDemoParam.CurrentSelectedPath = BRIBERIOPrinterDemoUserControl.m_SelectedFolder;
			// The control hands over a new file list each time, so a later shuffle leaves the
			// control's list as the user set it.
			PrinterDemoParam.CurrentSelectedFiles = BRIBERIOPrinterDemoUserControl.SelectedFilesList;
			PrinterDemoParam.SelectedFoldersList = BRIBERIOPrinterDemoUserControl.SelectedFoldersList;

			//Save RepeatPrinting setting.
			PrinterDemoParam.RepeatPrinting = BRIBERIOPrinterDemoUserControl.RepeatPrinting;
			PrinterDemoParam.RepeatPrintingDuration = BRIBERIOPrinterDemoUserControl.RepeatDuration;
			PrinterDemoParam.RepeatPrintingCount = BRIBERIOPrinterDemoUserControl.RepeatCount;

			//Save ShufflePrinting setting.
			PrinterDemoParam.ShufflePrinting = BRIBERIOPrinterDemoUserControl.ShufflePrinting;

			//Save PrintingDateTimeStamp setting.
			PrinterDemoParam.PrintingDateTimeStamp = BRIBERIOPrinterDemoUserControl.PrintingDateTimeStamp;

			//Save DelayBetweenEachFilePrinting setting.
			PrinterDemoParam.DelayBetweenEachFilePrinting = BRIBERIOPrinterDemoUserControl.DelayBetweenEachFilePrinting;

			//Save DataBlockSize setting.
			PrinterDemoParam.DatablockSize = BRIBERIOPrinterDemoUserControl.DataBlockSize;
		}

		/// <summary>
		/// Start printer demo thread to print files.
		/// </summary>
		public void PrintButton_Click( object sender, System.EventArgs e )
		{
			string str;

			// Both guards prevent a second RunWorkerAsync on the same worker, which
			// BackgroundWorker rejects with an exception while it is still running.
			if( true == PrinterDemoBackgroundWorker.CancellationPending )
			{
				//Do nothing if printer demo thread has been started and in the process of stopping.
				return;
			}
			if( true == PrinterDemoBackgroundWorker.IsBusy )
			{
			  //Do nothing if printer demo thread is busy.
			  return;
			}

			//Change status message to Printing.
			str = BRIBERIO.GetTextFromResource( "BRIBERIO_PRINTER_DEMO_START" );
			// Status text, progress form and the parameter snapshot are all set up on the UI
			// thread before RunWorkerAsync; PrintFiles takes its settings from the
			// PrinterDemoParam passed as the argument.
			BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = str;
			//Reinitialize & prepare printer demo progress form and then open it.
			BRIBERIO.MainForm.PrepareProgressForm( str, PrinterDemoBackgroundWorker );

			//Save printer demo setting.
			GetPrinterDemoSettingFromUserControl();

			//Run printer demo
			PrinterDemoBackgroundWorker.RunWorkerAsync( PrinterDemoParam );
		}
		
		/// <summary>
		/// Runs on the worker thread; e.Argument is the PrinterDemoParam given to RunWorkerAsync.
		/// </summary>
		private void PrinterDemoBackgroundWorker_DoWork( object sender, DoWorkEventArgs e )
		{
			PrintFiles( sender, e, e.Argument );
		}
		private void PrinterDemoBackgroundWorker_ProgressChanged( object sender, ProgressChangedEventArgs e )
		{
			WorkerThreadHelper.ProgressChanged( sender, e, "BRIBERIO_PRINTER_DEMO_DONE" );
		}
		private void PrinterDemoBackgroundWorker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			WorkerThreadHelper.RunWorkerCompleted( sender, e, "BRIBERIO_PRINTER_DEMO_DONE" );
		}

		/// <summary>
		/// Construct a quick label to print out current date and time.
		/// </summary>
		/// <returns>Label String</returns> 
		private StringBuilder BuildALabelToPrintCurrentDateTimeStamp( int Counter )
		{
			// The fixed header and field parameters are appended unchanged, then the text
			// "<Counter>> <current time>.", then the closing "E". Example: Counter 3 gives text
			// starting "3> " followed by DateTime.Now in the current culture's format.
			StringBuilder messageStringBuilder = new StringBuilder();

			messageStringBuilder.Append( DO_DLP_CommandTypes.STX_STR + "L\r" );
			messageStringBuilder.Append( "D11" + "\r" );
			messageStringBuilder.Append( "1" );
			messageStringBuilder.Append( "9" );
			messageStringBuilder.Append( "11" );
			messageStringBuilder.Append( "004" );
			messageStringBuilder.Append( "0010" );
			messageStringBuilder.Append( "0025" );
			messageStringBuilder.Append( string.Format( "{0}> ", Counter ) );
			messageStringBuilder.Append( DateTime.Now + ".\r" );
			messageStringBuilder.Append( "E" );

			return messageStringBuilder;
		}

		/// <summary>
		/// Each cycle optionally waits out the repeat delay, opens a new channel, sends the
		/// date-time label, streams every selected file in DatablockSize chunks, then closes the
		/// channel. The loop ends after one cycle, after RepeatCount cycles, or, when RepeatCount
		/// is zero, only on cancellation or error.
		/// </summary>
		private void PrintFiles( object sender, DoWorkEventArgs e, object param )
		{
			DO_DLP							DLPCmds = null;
			BRIBERIOPrinterDemoParam			DemoParam = param as BRIBERIOPrinterDemoParam;
			BackgroundWorker				worker = sender as BackgroundWorker;
			string							StatusReportStr = "";
			string							SendMessageString;
			string							SourceFile = "";
			int 							CurrentPresentagePosition = 0;
			int								CurrentBytesRead, CurrentBytesTransfer;
			byte[]							ReadData;
			FileStream						FileStream;
			bool							RepeatPrinting = Convert.ToBoolean( DemoParam.RepeatPrinting );		//Save repeat printing setting.
			bool							forever = false;
			int								duration = Convert.ToInt32( DemoParam.RepeatPrintingDuration );		//Duration for endless loop.
			int								toWait;
			int								RepeatCount = Convert.ToInt32( DemoParam.RepeatPrintingCount );		//Repeat Count.

			// Zero means endless repetition, but only when RepeatPrinting is also true; with
			// RepeatPrinting off a single cycle runs whatever the count is.
			if( 0 == RepeatCount )
			{
				forever = true;
			}

			// The cycle counter lives on the user control and is reset for each run; it decides
			// whether the inter-cycle delay runs and sets the number printed on the date-time
			// label.
			BRIBERIOPrinterDemoUserControl.m_RepeatPrinterCount = 0;

			//Here must check datablock size to avoid hanging the program if incorrect datablock size is set to zero, need to set a valid number like 1024 if it is zero.
			if( DemoParam.DatablockSize == 0 )
			{
				StatusReportStr = BRIBERIO.GetTextFromResource( "BRIBERIO_PRINTER_DEMO_INVALID_DATA_BLOCK_SIZE_ZERO" );
				worker.ReportProgress( CurrentPresentagePosition, new BRIBERIOUserState( BRIBERIO.MainForm.FormatSendingErrorStatusMsg( StatusReportStr ) ) );
				// Returns before the try block, so no channel is opened and e.Cancel stays false.
				return;
			}

			try
			{
				// Aborts and open failures leave this loop by throwing DO_StatusException, which
				// the catch below turns into an error report.
				while ( true )
				{
					//For the 2nd and subsequent Repeat cycle, check to see if there is delay between each cycle.

					if( BRIBERIOPrinterDemoUserControl.m_RepeatPrinterCount > 0 )
					{
						// Counts down once per second with a status each second: duration 5
						// reports 5, 4, 3, 2, 1 and waits 5 s. The do-while always runs once, so
						// duration 0 still waits 1 s. Abort is checked every second.
						toWait = duration;
						StatusReportStr = BRIBERIO.GetTextFromResource( "BRIBERIO_PRINTER_DEMO_WILL_BE_CONTINUE" );

						do
						{
							//Check for user pressed Abort button?
							if ( true == worker.CancellationPending )
							{
								e.Cancel = true;
								throw new DO_StatusException( BRIBERIO.GetTextFromResource( "BRIBERIO_QUERY_ABORT_BY_USER" ) );
							}

							SendMessageString = String.Format( StatusReportStr, toWait );
							worker.ReportProgress( CurrentPresentagePosition, new BRIBERIOUserState( null, BRIBERIO.MainForm.FormatSendingStatusMsg( SendMessageString ) ) );

							System.Threading.Thread.Sleep( 1*1000 );		//Wait for 1 seconds
							toWait -= 1;
						} while( toWait > 0 );
					}

					//Open communication channel.
					DLPCmds = BRIBERIO.MainForm.CreateCommunicationChannelObject( ref StatusReportStr, false );		//False means do not printer check for printer demo.
					// A new channel is created and opened each cycle; if opening fails, DLPCmds is
					// already set, so the finally block still closes it.
					worker.ReportProgress( CurrentPresentagePosition, new BRIBERIOUserState( BRIBERIO.MainForm.FormatSendingStatusMsg( StatusReportStr ) ) );
					if( false == DLPCmds.OpenCommChannel() )
					{
						throw new DO_StatusException( BRIBERIO.GetTextFromResource( "BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED" ) );
					}

					//Send label to show current date time to printer if the feature is enabled.
					if ( true == DemoParam.PrintingDateTimeStamp )
					{
						// The counter is the number of finished cycles plus one, so the first
						// label shows 1.
						StringBuilder messageStringBuilder = BuildALabelToPrintCurrentDateTimeStamp( BRIBERIOPrinterDemoUserControl.m_RepeatPrinterCount + 1 );
						DLPCmds.SendCmdViaCurrentConnection( messageStringBuilder.ToString() );
					}

					//Let's work on those file(s) to print out now.
					List<string> FilesListToPrint = DemoParam.CurrentSelectedFiles;

					//Shuffle printing order if the feature is enabled.
					if ( true == DemoParam.ShufflePrinting )
					{
						//Shuffle printing order.
						DO_Shuffle.ShuffleList<string>( FilesListToPrint );
					}

					//Start printing files.
					foreach( string s in FilesListToPrint )
					{
						StatusReportStr = BRIBERIO.GetTextFromResource( "BRIBERIO_PRINTER_DEMO_PRINTING_FILE" );
						SendMessageString = String.Format( StatusReportStr, s );
						worker.ReportProgress( CurrentPresentagePosition, new BRIBERIOUserState( BRIBERIO.MainForm.FormatSendingStatusMsg( SendMessageString ) ) );

						try
						{
							// Names are joined to CurrentSelectedPath, so every file is read from
							// that one folder.
							SourceFile = Path.Combine( DemoParam.CurrentSelectedPath, s );
							CurrentBytesRead = 0;
							CurrentBytesTransfer = 0;
							// Each read fills at most DatablockSize bytes and only the count
							// actually read is sent. A 2500-byte file with a 1024 block goes out
							// as 1024, 1024 and 452 bytes, and the status shows 1024, 2048 and
							// 2500 bytes sent.
							ReadData = new byte[DemoParam.DatablockSize];
							FileStream = File.OpenRead( SourceFile );
							while ( ( CurrentBytesRead = FileStream.Read( ReadData, 0, ReadData.Length ) ) > 0 )
							{
								//Send out bytes
								if( false == DLPCmds.SendCmdViaCurrentConnection( ReadData, CurrentBytesRead ) )
								{
									break;
								}
								CurrentBytesTransfer += CurrentBytesRead;
								StatusReportStr = string.Format( "{0} bytes sent to printer", CurrentBytesTransfer );
								worker.ReportProgress( CurrentPresentagePosition, new BRIBERIOUserState( BRIBERIO.MainForm.FormatSendingStatusMsg( StatusReportStr ) ) );

								//Check for user pressed Abort button?
								if ( true == worker.CancellationPending )
								{
									// Abort is polled after each chunk; breaking here lets the
									// stream be closed before the check below throws.
									break;
								}
							}
							FileStream.Close();

							//Check for user pressed Abort button?
							if ( true == worker.CancellationPending )
							{
								e.Cancel = true;
								throw new DO_StatusException( BRIBERIO.GetTextFromResource( "BRIBERIO_QUERY_ABORT_BY_USER" ) );
							}

							StatusReportStr = BRIBERIO.GetTextFromResource( "BRIBERIO_PRINTER_DEMO_PRINTING_FILE_DONE" );
							SendMessageString = String.Format( StatusReportStr, s );
							worker.ReportProgress( CurrentPresentagePosition, new BRIBERIOUserState( BRIBERIO.MainForm.FormatSendingStatusMsg( SendMessageString ) ) );
						}
						catch ( FileNotFoundException )
						{
							//Catch file not found exception here and sent back error message to form.
							StatusReportStr = BRIBERIO.GetTextFromResource( "BRIBERIO_PRINTER_DEMO_FILENOTFOUND" );
							// A missing file is reported and skipped, and the loop goes on to the
							// delay and the next file. Other exceptions are not caught here or by
							// the outer handler.
							StatusReportStr = string.Format( StatusReportStr, SourceFile );
							worker.ReportProgress( CurrentPresentagePosition, new BRIBERIOUserState( BRIBERIO.MainForm.FormatSendingErrorStatusMsg( StatusReportStr ) ) );
						}

						//Check for user pressed Abort button?
						if ( true == worker.CancellationPending )
						{
							e.Cancel = true;
							throw new DO_StatusException( BRIBERIO.GetTextFromResource( "BRIBERIO_QUERY_ABORT_BY_USER" ) );
						}

						//Delay between each file printing.
						StatusReportStr = BRIBERIO.GetTextFromResource( "BRIBERIO_PRINTER_DEMO_DELAY_BETWEEN_PRINTING_FILE" );
						StatusReportStr = String.Format( StatusReportStr, DemoParam.DelayBetweenEachFilePrinting );
						worker.ReportProgress( CurrentPresentagePosition, new BRIBERIOUserState( null, BRIBERIO.MainForm.FormatSendingStatusMsg( StatusReportStr ) ) );
						// The delay follows every file, the last one included, and cancellation is
						// not checked while it runs.
						System.Threading.Thread.Sleep( DemoParam.DelayBetweenEachFilePrinting );		//Wait for some time between each file printing.
					}

					//Check for user pressed Abort button?
					if ( true == worker.CancellationPending )
					{
						e.Cancel = true;
						throw new DO_StatusException( BRIBERIO.GetTextFromResource( "BRIBERIO_QUERY_ABORT_BY_USER" ) );
					}

					//Update Run Count
					BRIBERIOPrinterDemoUserControl.m_RepeatPrinterCount += 1;
					//Update UI: Printing Progress(i.e. Run Count)
					worker.ReportProgress( CurrentPresentagePosition, new BRIBERIOUserState( new BRIBERIOUserState.UpdateUIFunct( BRIBERIOPrinterDemoUserControl.DisplayPrintCounter ) ) );

					//Close communication channel first.
					if( DLPCmds != null )
					{
						// Closing the channel and nulling DLPCmds at the end of each cycle keeps
						// the finally block from closing it a second time; the next cycle opens a
						// fresh one.
						StatusReportStr = BRIBERIO.GetTextFromResource( "BRIBERIO_CLOSE_COMMUNICATION_CHANNEL" );
						worker.ReportProgress( CurrentPresentagePosition, new BRIBERIOUserState( BRIBERIO.MainForm.FormatSendingStatusMsg( StatusReportStr ) ) );
						DLPCmds.CloseCommChannel();
						DLPCmds = null;
					}

					//Demo plays all files in a single cycle if repeat printing is not enabled.
					if( RepeatPrinting )
					{
						// Endless mode skips the decrement below. In counted mode RepeatCount 3
						// drops to 2, 1 and 0 after cycles one to three, and the loop ends at 0.
						if( forever )
						{
							//Repeat again and again until user stop it.
							continue;
						}
					}
					else
					{
						//Break Out of the Loop
						break;
					}

					//Play the demo in finite number of cycle(i.e. repeat printing mode) until Repeat Count reached 0.
					RepeatCount -= 1;
					if( RepeatCount <= 0 )
					{
						//Break Out of the Loop
						break;
					}
				}
			}
			catch( DO_StatusException ex )
			{
				// Aborts and channel-open failures both arrive here; e.Cancel is set either way,
				// so completion handling sees a cancelled run even for a failure.
				StatusReportStr = ex.StatusStr;

				e.Cancel = true;
				worker.ReportProgress( CurrentPresentagePosition, new BRIBERIOUserState( BRIBERIO.MainForm.FormatSendingErrorStatusMsg( StatusReportStr ) ) );
			}
			finally
			{
				// Only a channel left open by an interrupted cycle is still set here.
				if( DLPCmds != null )
				{
					StatusReportStr = BRIBERIO.GetTextFromResource( "BRIBERIO_CLOSE_COMMUNICATION_CHANNEL" );
					worker.ReportProgress( CurrentPresentagePosition, new BRIBERIOUserState( BRIBERIO.MainForm.FormatSendingStatusMsg( StatusReportStr ) ) );
					DLPCmds.CloseCommChannel();
				}
			}
		}

		/// <summary>
		/// Same re-entry guards as PrintButton_Click; this worker is started with no argument.
		/// </summary>
		private void PrintConfigurationButton_Click(object sender, EventArgs e)
		{
			if( true == PrintConfigurationSheetBackgroundWorker.CancellationPending )
			{
				//Do nothing if thread has been started and in the process of stopping.
				return;
			}
			if( true == PrintConfigurationSheetBackgroundWorker.IsBusy )
			{
			  //Do nothing if thread is busy.
			  return;
			}

			//Initialize and prepare progress bar form.
			string str = BRIBERIO.GetTextFromResource( "BRIBERIO_PRINT_CONFIGURATION_SHEET" );
			BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = str;
			BRIBERIO.MainForm.PrepareProgressForm( str, PrintConfigurationSheetBackgroundWorker );
			PrintConfigurationSheetBackgroundWorker.RunWorkerAsync();
		}

		private void PrintConfigurationSheetBackgroundWorker_DoWork( object sender, DoWorkEventArgs e )
		{
			// The DO_DLP passed to PrintConfigurationSheet comes from the helper; this class does
			// not open a channel for the sheet itself.
			WorkerThreadHelper.DoWork( sender, e, PrintConfigurationSheet, null );
		}
		
		private void PrintConfigurationSheetBackgroundWorker_ProgressChanged( object sender, ProgressChangedEventArgs e )
		{
			WorkerThreadHelper.ProgressChanged( sender, e, "BRIBERIO_PRINT_CONFIGURATION_SHEET_DONE" );
		}
		
		private void PrintConfigurationSheetBackgroundWorker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			WorkerThreadHelper.RunWorkerCompleted( sender, e, "BRIBERIO_PRINT_CONFIGURATION_SHEET_DONE" );
		}
		
		/// <summary>
		/// Function to print out printer's configuration sheet.
		/// </summary>
		/// <param name="sender">BackgroundWorker Object</param>
		/// <param name="e">DoWork Event</param>
		/// <param name="DLPCmds">DLP Object</param> 
		/// <param name="param">param</param> 
		private void PrintConfigurationSheet( object sender, DoWorkEventArgs e, ref DO_DLP DLPCmds, object param )
		{
			// Sends one fixed command over DLPCmds without checking the send result, reports
			// status, then keeps the worker busy for 3000 ms before returning.
			BackgroundWorker worker = sender as BackgroundWorker;
			
			//Construct command to send.
			string messageString = DO_DLP_CommandTypes.STX_STR + "Z\r\n";
			
			//Send out command to print the configuration sheet.
			DLPCmds.SendCmdViaCurrentConnection( messageString );
			
			//Update status bar.
			string StatusStr = BRIBERIO.GetTextFromResource( "BRIBERIO_PRINTING_CONFIGURATION_SHEET" );
			worker.ReportProgress( 0, new BRIBERIOUserState( BRIBERIO.MainForm.FormatSendingStatusMsg( StatusStr ) ) );

			System.Threading.Thread.Sleep( 3000 );
		}
	}
}
