/*
 * A dialog that edits TCP/IP connection settings: IP address, port, send timeout and receive
 * timeout. The constructor copies the context's values into private fields and into the controls.
 * Each control's Validating handler parses its text back into the matching field, so the getters
 * return the last value that passed validation, or the context's value if it never changed. OK
 * runs ValidateChildren and closes only when every control passes. Cancel and Default have
 * validation turned off, so they work even while a field holds bad text. GetIPAddressBytes reads
 * the text box directly, not the stored string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;

namespace ValleVo.DO_TCPIP
{
	public class DO_TCPIPConfigForm : System.Windows.Forms.Form
	{
		public DO_TCPIPConfigForm(DO_TCPIPContext context)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_IPAddressStr			= context.IPAddressStr;
			IPAddressTextBox.Text	=	context.IPAddressStr;
			m_PortNumber			= context.TCPIPPortNumber;
			TCPIPPortTextBox.Text	= m_PortNumber.ToString();
			// Fills both lists with 50, 100 … 4950. The user can still type any other value into
			// the combo text.
			for (uint index=50; index < 5000; index+=50)
			{
				SendTimeoutCB.Items.Add (index.ToString());
				ReceiveTimeoutCB.Items.Add (index.ToString());
			}
			m_SendTimeout			=	context.SendTimeout;
			SendTimeoutCB.Text		=	m_SendTimeout.ToString();
			m_ReceiveTimeout		=	context.ReceiveTimeout;
			ReceiveTimeoutCB.Text	=	m_ReceiveTimeout.ToString();
		}

		/// <summary>
		/// Get the 4 octets from the user interface and return them in an array of bytes.
		/// </summary>
		public byte[] GetIPAddressBytes()
		{
			byte [] ipAddrOctets = new byte[4];
			string ipAddressStr = IPAddressTextBox.Text;
			string [] octets = ipAddressStr.Split('.');

			// Only fewer than four parts is refused; extra parts are ignored, so "10.0.0.1.5"
			// gives 10, 0, 0, 1.
			if (octets.Length < 4)
			{
				throw new DO_StatusException("Invalid IP address");
			}

			try
			{
				ipAddrOctets[0] = Convert.ToByte(octets[0]);
				ipAddrOctets[1] = Convert.ToByte(octets[1]);
				ipAddrOctets[2] = Convert.ToByte(octets[2]);
				ipAddrOctets[3] = Convert.ToByte(octets[3]);
			}
			catch (System.FormatException ee )
			{
				throw new DO_StatusException(ee.Message);
			}
			return ipAddrOctets;
		}

		public uint GetSendTimeout()
		{
			return m_SendTimeout;
		}

		public uint GetReceiveTimeout()
		{
			return m_ReceiveTimeout;
		}

		public uint GetPortNumber()
		{
			return m_PortNumber;
		}

		public string GetIPAddressStr()
		{
			return m_IPAddressStr;
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			// ValidateChildren runs every Validating handler. If any handler sets Cancel, it
			// returns false and the dialog stays open.
			if (!this.ValidateChildren())
				return;
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void UInt32Control_Validating(Control obj, System.ComponentModel.CancelEventArgs e, ref uint value)
		{
			// Clears the old error first, so a corrected entry drops its marker.
			TCPIPErrorProvider.SetError(obj, "");
			try
			{
				string valueStr = obj.Text;
				// Text that is not a number, or lies above 4294967295 or below zero, is refused.
				value = Convert.ToUInt32(valueStr);
			}
			catch (Exception exc) when (exc is FormatException || exc is OverflowException)
			{
				TCPIPErrorProvider.SetError(obj, exc.Message);
				e.Cancel = true;
			}
		}

		private void TCPIPPortTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The field is passed by ref, so a good value lands directly in it. On failure the
			// field keeps its previous value.
			UInt32Control_Validating(sender as Control, e, ref m_PortNumber);
		}

		private void SendTimeoutCB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			UInt32Control_Validating(sender as Control, e, ref m_SendTimeout);
		}

		private void ReceiveTimeoutCB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			UInt32Control_Validating(sender as Control, e, ref m_ReceiveTimeout);
		}

		private void IPAddressTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TCPIPErrorProvider.SetError(sender as Control, "");
			try
			{
				// The text is stored before any check, so GetIPAddressStr returns it even when
				// validation then fails.
				m_IPAddressStr = IPAddressTextBox.Text;
				string[] octets = m_IPAddressStr.Split('.');
				if (octets.Length < 4)
				{
					e.Cancel = true;
					// The throw jumps to the first catch, which shows StatusStr beside the text
					// box.
					throw new DO_StatusException("Invalid IP address");
				}

				// Parsing as UInt16 lets values from 256 to 65535 reach the range message. Larger
				// values, or text that is not a number, throw FormatException or
				// OverflowException, which the second catch shows as the part's error.
				if (Convert.ToUInt16 (octets[0]) > 255)
				{
					e.Cancel = true;
					throw new DO_StatusException("Invalid Range for IP First Octet - 0 to 255 only");
				}
				if (Convert.ToUInt16 (octets[1]) > 255)
				{
					e.Cancel = true;
					throw new DO_StatusException("Invalid Range for IP Second Octet - 0 to 255 only");
				}
				if (Convert.ToUInt16 (octets[2]) > 255)
				{
					e.Cancel = true;
					throw new DO_StatusException("Invalid Range for IP Third Octet - 0 to 255 only");
				}

				if (Convert.ToUInt16 (octets[3]) > 255)
				{
					e.Cancel = true;
					throw new DO_StatusException("Invalid Range for IP Fourth Octet - 0 to 255 only");
				}
			}
			catch (DO_StatusException exc)
			{
				TCPIPErrorProvider.SetError(sender as Control, exc.StatusStr);
				e.Cancel = true;
			}
			catch (Exception exc) when (exc is FormatException || exc is OverflowException)
			{
				TCPIPErrorProvider.SetError(sender as Control, exc.Message);
				e.Cancel = true;
			}
		}

		private void DefaultButton_Click(object sender, EventArgs e)
		{
			// Sets 500 ms for both timeouts and port 515. Only the control text changes; the
			// fields update when the controls are next validated, such as on OK.
			SendTimeoutCB.Text	= 500.ToString();
			ReceiveTimeoutCB.Text	= 500.ToString();
			TCPIPPortTextBox.Text	= 515.ToString();
		}

		private void PingButton_Click(object sender, EventArgs e)
		{
			DO_ICMP_Ping_Context pingContext = new DO_ICMP_Ping_Context();
			pingContext.IPAddress = IPAddressTextBox.Text;
			// Pings the address as currently typed, even if it is unvalidated, three times with
			// size 32. The ping window is modeless.
			pingContext.Size = 32;
			pingContext.NumPing = 3;
			DO_ICMP_Ping_Form pingForm = new DO_ICMP_Ping_Form(pingContext);
			pingForm.Show();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DO_TCPIPConfigForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ReceiveTimeoutCB = new System.Windows.Forms.ComboBox();
            this.SendTimeoutCB = new System.Windows.Forms.ComboBox();
            this.ReceiveTimeoutCBLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.TCPIPPortTextBox = new System.Windows.Forms.TextBox();
            this.IPAddressTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.DoneButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.TCPIPErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.DefaultButton = new System.Windows.Forms.Button();
            this.PingButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TCPIPErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.ReceiveTimeoutCB);
            this.panel1.Controls.Add(this.SendTimeoutCB);
            this.panel1.Controls.Add(this.ReceiveTimeoutCBLabel);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.TCPIPPortTextBox);
            this.panel1.Controls.Add(this.IPAddressTextBox);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(13, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 213);
            this.panel1.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(216, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "milisec";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(216, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "milisec";
            // 
            // ReceiveTimeoutCB
            // 
            this.ReceiveTimeoutCB.FormattingEnabled = true;
            this.ReceiveTimeoutCB.Location = new System.Drawing.Point(115, 74);
            this.ReceiveTimeoutCB.Name = "ReceiveTimeoutCB";
            this.ReceiveTimeoutCB.Size = new System.Drawing.Size(100, 21);
            this.ReceiveTimeoutCB.TabIndex = 8;
            this.ReceiveTimeoutCB.Validating += new System.ComponentModel.CancelEventHandler(this.ReceiveTimeoutCB_Validating);
            // 
            // SendTimeoutCB
            // 
            this.SendTimeoutCB.FormattingEnabled = true;
            this.SendTimeoutCB.Location = new System.Drawing.Point(115, 52);
            this.SendTimeoutCB.Name = "SendTimeoutCB";
            this.SendTimeoutCB.Size = new System.Drawing.Size(100, 21);
            this.SendTimeoutCB.TabIndex = 5;
            this.SendTimeoutCB.Validating += new System.ComponentModel.CancelEventHandler(this.SendTimeoutCB_Validating);
            // 
            // ReceiveTimeoutCBLabel
            // 
            this.ReceiveTimeoutCBLabel.AutoSize = true;
            this.ReceiveTimeoutCBLabel.Location = new System.Drawing.Point(22, 78);
            this.ReceiveTimeoutCBLabel.Name = "ReceiveTimeoutCBLabel";
            this.ReceiveTimeoutCBLabel.Size = new System.Drawing.Size(91, 13);
            this.ReceiveTimeoutCBLabel.TabIndex = 7;
            this.ReceiveTimeoutCBLabel.Text = "Receive Timeout:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(37, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Send Timeout:";
            // 
            // TCPIPPortTextBox
            // 
            this.TCPIPPortTextBox.Location = new System.Drawing.Point(115, 30);
            this.TCPIPPortTextBox.MaxLength = 5;
            this.TCPIPPortTextBox.Name = "TCPIPPortTextBox";
            this.TCPIPPortTextBox.Size = new System.Drawing.Size(100, 20);
            this.TCPIPPortTextBox.TabIndex = 3;
            this.TCPIPPortTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.TCPIPPortTextBox_Validating);
            // 
            // IPAddressTextBox
            // 
            this.IPAddressTextBox.Location = new System.Drawing.Point(115, 8);
            this.IPAddressTextBox.MaxLength = 15;
            this.IPAddressTextBox.Name = "IPAddressTextBox";
            this.IPAddressTextBox.Size = new System.Drawing.Size(100, 20);
            this.IPAddressTextBox.TabIndex = 1;
            this.IPAddressTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.IPAddressTextBox_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(45, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "TCP/IP Port:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(52, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "IP Address:";
            // 
            // DoneButton
            // 
            this.DoneButton.CausesValidation = false;
            this.DoneButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DoneButton.Image = global::ValleVo.Properties.Resources.cancel;
            this.DoneButton.Location = new System.Drawing.Point(238, 232);
            this.DoneButton.Name = "DoneButton";
            this.DoneButton.Size = new System.Drawing.Size(75, 23);
            this.DoneButton.TabIndex = 4;
            this.DoneButton.Text = "Cancel";
            this.DoneButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DoneButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.Image = global::ValleVo.Properties.Resources.accept;
            this.OKButton.Location = new System.Drawing.Point(163, 232);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "OK";
            this.OKButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // TCPIPErrorProvider
            // 
            this.TCPIPErrorProvider.ContainerControl = this;
            // 
            // DefaultButton
            // 
            this.DefaultButton.CausesValidation = false;
            this.DefaultButton.Image = global::ValleVo.Properties.Resources.saveAs;
            this.DefaultButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.DefaultButton.Location = new System.Drawing.Point(13, 232);
            this.DefaultButton.Name = "DefaultButton";
            this.DefaultButton.Size = new System.Drawing.Size(75, 23);
            this.DefaultButton.TabIndex = 1;
            this.DefaultButton.Text = "Default";
            this.DefaultButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DefaultButton.UseVisualStyleBackColor = true;
            this.DefaultButton.Click += new System.EventHandler(this.DefaultButton_Click);
            // 
            // PingButton
            // 
            this.PingButton.Image = global::ValleVo.Properties.Resources.ping;
            this.PingButton.Location = new System.Drawing.Point(88, 232);
            this.PingButton.Name = "PingButton";
            this.PingButton.Size = new System.Drawing.Size(75, 23);
            this.PingButton.TabIndex = 2;
            this.PingButton.Text = "Ping...";
            this.PingButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.PingButton.UseVisualStyleBackColor = true;
            this.PingButton.Click += new System.EventHandler(this.PingButton_Click);
            // 
            // DO_TCPIPConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DoneButton;
            this.ClientSize = new System.Drawing.Size(324, 264);
            this.Controls.Add(this.PingButton);
            this.Controls.Add(this.DefaultButton);
            this.Controls.Add(this.DoneButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DO_TCPIPConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TCP/IP Configuration";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TCPIPErrorProvider)).EndInit();
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Hold the last validated values that the getters return.
        /// </summary>
        private uint m_PortNumber;
        private uint m_SendTimeout;
        private uint m_ReceiveTimeout;
        private string m_IPAddressStr;

		#region Windows Form Designer generated code
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button DoneButton;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ErrorProvider TCPIPErrorProvider;
		private TextBox TCPIPPortTextBox;
		private TextBox IPAddressTextBox;
		private ComboBox ReceiveTimeoutCB;
		private ComboBox SendTimeoutCB;
		private Label ReceiveTimeoutCBLabel;
        private Label label3;
        private System.Windows.Forms.Button DefaultButton;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button PingButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion
	}
}
