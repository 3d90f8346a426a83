/*
 * Lets the user edit the settings of a SerialPort passed in by the caller. The constructor fills
 * each combo box from the port's current values. OK validates every box and writes the chosen
 * values back into that same port object. Default only fills the boxes with fixed values, which
 * reach the port only when OK is then pressed. Cancel closes the dialog without validating or
 * touching the port. The detect button, hidden by the designer, only fills the port-name box.
 */
namespace ValleVo.DO_RS232
{
    using System;
    using System.IO.Ports;
    using System.Windows.Forms;

    /// <summary>
    /// Defines the <see cref="DO_RS232ConfigForm" />.
    /// </summary>
    public class DO_RS232ConfigForm : Form
    {
        #region Fields

        private Button OKButton;

        private Button DoneButton;

        private SerialPort DOSerialPort;

        private ComboBox DatabitsCB;

        private Label label3;

        private Label DataBits;

        private Label label4;

        private Label label2;

        private ComboBox HandshakeCB;

        private ComboBox StopbitsCB;

        private Label label1;

        private ComboBox ParityCB;

        private ComboBox BaudRateCB;

        private Panel panel1;

        private Label Port;

        private ComboBox ComPortNameCB;

        private ComboBox WriteTimeoutCB;

        private Label label6;

        private ComboBox ReadTimeoutCB;

        private Label label5;

        private ErrorProvider DORS232ConfigErrorProvider;

        private ComboBox ReadBufferCB;

        private Label label7;

        private ComboBox WriteBufferCB;

        private Label label8;

        private Button DefaultButton;

        private Panel panel2;

        private Button DetectUSBVirtualCOMPortButton;

        /// <summary>
        /// Defines the BaudRates.
        /// </summary>
        private String[] BaudRates =
        {
            "1200",
            "2400",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200",
            "230400",
            "460800"
        };

        /// <summary>
        /// Defines the Parities.
        /// </summary>
        private String[] Parities =
        {
            Parity.None.ToString(),
            Parity.Even.ToString(),
            Parity.Odd.ToString(),
            Parity.Space.ToString(),
            Parity.Mark.ToString()
        };

        /// <summary>
        /// Defines the Databits.
        /// </summary>
        private String[] Databits =
        {
            "5",
            "6",
            "7",
            "8"
        };

        /// <summary>
        /// Defines the Stopbits.
        /// </summary>
        private String[] Stopbits =
        {
            StopBits.One.ToString(),
            StopBits.OnePointFive.ToString(),
            StopBits.Two.ToString()
        };

        /// <summary>
        /// Defines the Handshakes.
        /// </summary>
        private String[] Handshakes =
        {
            Handshake.None.ToString(),
            Handshake.RequestToSend.ToString(),
            Handshake.XOnXOff.ToString(),
            Handshake.RequestToSendXOnXOff.ToString()
        };

        // Timeouts
        /// <summary>
        /// Defines the ReadTimeouts.
        /// </summary>
        private String[] ReadTimeouts =
        {
            "-1",
            "1000",
            "2000",
            "3000",
            "4000",
            "5000",
            "6000",
            "7000",
            "8000",
            "9000"
        };

        /// <summary>
        /// Defines the WriteTimeouts.
        /// </summary>
        private String[] WriteTimeouts =
        {
            " -1",
            "1000",
            "2000",
            "3000",
            "4000",
            "5000",
            "6000",
            "7000",
            "8000",
            "9000"
        };

        /// <summary>
        /// Defines the components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="DO_RS232ConfigForm"/> class.
        /// </summary>
        /// <param name="port">The port<see cref="SerialPort"/>.</param>
        public DO_RS232ConfigForm(
          ref SerialPort port
        )
        {
            // InitializeComponent has to run first because it creates every control used below. It
            // also creates its own SerialPort, which the assignment further down replaces with the
            // caller's port, so OK writes to the caller's object.
            InitializeComponent();

            // Cancel skips validation so it can close the dialog even while a box holds invalid
            // text. EnablePreventFocusChange keeps focus in a box whose Validating handler
            // cancels.
            this.DoneButton.CausesValidation = false;
            this.AutoValidate = AutoValidate.EnablePreventFocusChange;
            // The designer only wires the two timeout boxes, so the buffer-size handlers are
            // attached here.
            this.ReadBufferCB.Validating +=
              new System.ComponentModel.CancelEventHandler(this.BufferCB_Validating);
            this.WriteBufferCB.Validating +=
              new System.ComponentModel.CancelEventHandler(this.BufferCB_Validating);

            // Save the reference to the SerialPort
            DOSerialPort = port;

            // Port Names
            for (int i = 1; i < 100; i++)
                this.ComPortNameCB.Items.Add("COM" + i.ToString());

            // Select the current PortName
            int index = this.ComPortNameCB.FindStringExact(port.PortName);

            // The list holds COM1 to COM99. A name outside it, such as "COM150", is still shown as
            // editable text because this box is not a drop-down list.
            if (index != -1)
                this.ComPortNameCB.SelectedIndex = index;
            else
                this.ComPortNameCB.Text = port.PortName;

            // BaudRates
            this.BaudRateCB.Items.Clear();
            // Clearing first drops the designer's items, so only this array's entries can be
            // chosen.
            this.BaudRateCB.Items.AddRange(this.BaudRates);

            // FindStringExact gives -1 when nothing matches. A port at 4800 baud therefore leaves
            // no rate selected, and OK then keeps the port's current rate.
            String buf = port.BaudRate.ToString();
            index = this.BaudRateCB.FindStringExact(buf);
            this.BaudRateCB.SelectedIndex = index;

            // Databits
            this.DatabitsCB.Items.Clear();
            this.DatabitsCB.Items.AddRange(this.Databits);

            buf = port.DataBits.ToString();
            // DataBits is an int whose text, such as "8", matches the list entries directly.
            index = this.DatabitsCB.FindStringExact(buf);
            this.DatabitsCB.SelectedIndex = index;

            // Parity
            this.ParityCB.Items.Clear();
            this.ParityCB.Items.AddRange(this.Parities);

            buf = port.Parity.ToString();
            // Enum ToString gives names like "None" or "Odd", the same strings the Parities array
            // was built from.
            index = this.ParityCB.FindStringExact(buf);
            this.ParityCB.SelectedIndex = index;

            // Stopbits
            this.StopbitsCB.Items.Clear();
            this.StopbitsCB.Items.AddRange(this.Stopbits);

            buf = port.StopBits.ToString();
            // Same lookup by enum name, against the Stopbits array.
            index = this.StopbitsCB.FindStringExact(buf);
            this.StopbitsCB.SelectedIndex = index;

            // Handshake
            this.HandshakeCB.Items.Clear();
            this.HandshakeCB.Items.AddRange(this.Handshakes);

            buf = port.Handshake.ToString();
            // Same lookup by enum name, against the Handshakes array.
            index = this.HandshakeCB.FindStringExact(buf);
            this.HandshakeCB.SelectedIndex = index;

            // Timeouts
            this.ReadTimeoutCB.Items.Clear();
            this.ReadTimeoutCB.Items.AddRange(this.ReadTimeouts);

            // The read-timeout box is editable. A value not in the list, such as 1500, is shown as
            // typed text instead of a selection.
            buf = port.ReadTimeout.ToString();
            index = this.ReadTimeoutCB.FindStringExact(buf);

            if (index != -1)
                this.ReadTimeoutCB.SelectedIndex = index;
            else
                this.ReadTimeoutCB.Text = buf;

            // Buffer sizes are only put in as text. The designer's size list is offered as
            // suggestions.
            this.ReadBufferCB.Text = port.ReadBufferSize.ToString();

            this.WriteTimeoutCB.Items.Clear();
            this.WriteTimeoutCB.Items.AddRange(this.WriteTimeouts);

            this.WriteTimeoutCB.Items.Clear();
            this.WriteTimeoutCB.Items.AddRange(this.WriteTimeouts);

            buf = port.WriteTimeout.ToString();
            // The first entry of WriteTimeouts carries a leading space, so a timeout of -1 has no
            // exact match and is shown as text.
            index = this.WriteTimeoutCB.FindStringExact(buf);

            if (index != -1)
                this.WriteTimeoutCB.SelectedIndex = index;
            else
                this.WriteTimeoutCB.Text = buf;

            // Shown as text, like the read buffer.
            this.WriteBufferCB.Text = port.WriteBufferSize.ToString();
        }

        /// <summary>
        /// The GetParityValueFromStr.
        /// </summary>
        /// <param name="valstr">The valstr<see cref="string"/>.</param>
        /// <returns>The <see cref="Parity"/>.</returns>
        private Parity GetParityValueFromStr(string valstr)
        {
            // Each branch compares against the enum name that the Parities array also uses, so
            // every list entry maps back. Any other string falls through to None.
            if (valstr.CompareTo(Parity.Even.ToString()) == 0)
                return Parity.Even;
            if (valstr.CompareTo(Parity.Odd.ToString()) == 0)
                return Parity.Odd;
            if (valstr.CompareTo(Parity.Mark.ToString()) == 0)
                return Parity.Mark;
            if (valstr.CompareTo(Parity.Space.ToString()) == 0)
                return Parity.Space;
            return Parity.None;
        }

        /// <summary>
        /// The GetStopbitsValueFromStr.
        /// </summary>
        /// <param name="valstr">The valstr<see cref="string"/>.</param>
        /// <returns>The <see cref="StopBits"/>.</returns>
        private StopBits GetStopbitsValueFromStr(string valstr)
        {
            // "OnePointFive" and "Two" are matched by name. Anything else, including "One", gives
            // StopBits.One.
            if (
              valstr.CompareTo(StopBits.OnePointFive.ToString()) == 0
            )
                return StopBits.OnePointFive;
            if (valstr.CompareTo(StopBits.Two.ToString()) == 0)
                return StopBits.Two;
            return StopBits.One;
        }

        /// <summary>
        /// The GetHandshakeValueFromStr.
        /// </summary>
        /// <param name="valstr">The valstr<see cref="string"/>.</param>
        /// <returns>The <see cref="Handshake"/>.</returns>
        private Handshake GetHandshakeValueFromStr(string valstr)
        {
            // Compares against the same enum names as the Handshakes array. An unmatched string
            // gives Handshake.None.
            if (valstr.CompareTo(Handshake.XOnXOff.ToString()) == 0)
                return Handshake.XOnXOff;
            if (
              valstr.CompareTo(Handshake.RequestToSend.ToString()) == 0
            )
                return Handshake.RequestToSend;
            if (
              valstr.CompareTo(Handshake.RequestToSendXOnXOff.ToString())
                == 0
            )
                return Handshake.RequestToSendXOnXOff;
            return Handshake.None;
        }

        /// <summary>
        /// Handles OK button.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // Validates the boxes inside the panels too. On failure DialogResult is reset to None,
            // so the form stays open with the error icons shown.
            if (
              !this.ValidateChildren()
            )
            {
                DialogResult = DialogResult.None;
                return;
            }

            // The OK button has no DialogResult of its own in the designer, so it is set here once
            // validation has passed.
            DialogResult = DialogResult.OK;

            // Port
            DOSerialPort.PortName = this.ComPortNameCB.Text;

            // BaudRate
            string strbuf =
              this.BaudRateCB.SelectedIndex == -1
                ? DOSerialPort.BaudRate.ToString()
                : this
                  .BaudRateCB
                  .Items[this.BaudRateCB.SelectedIndex].ToString();
            // Reads the item at SelectedIndex rather than Text, e.g. "9600" becomes 9600. With
            // nothing selected the current rate is kept.
            DOSerialPort.BaudRate = Convert.ToInt32(strbuf);

            // DataBits
            strbuf =
              this
                .DatabitsCB
                .Items[this.DatabitsCB.SelectedIndex].ToString();
            // DatabitsCB is a drop-down list, so its item is read by SelectedIndex. For example
            // "7" becomes 7.
            DOSerialPort.DataBits = Convert.ToInt32(strbuf);

            // Parity
            strbuf =
              this.ParityCB.Items[this.ParityCB.SelectedIndex].ToString();
            // The parity name is mapped back to the enum. For example "Odd" gives Parity.Odd.
            DOSerialPort.Parity = this.GetParityValueFromStr(strbuf);

            // Stopbits
            strbuf =
              this
                .StopbitsCB
                .Items[this.StopbitsCB.SelectedIndex].ToString();
            // The stop-bits name is mapped back to the enum the same way.
            DOSerialPort.StopBits = this.GetStopbitsValueFromStr(strbuf);

            // Handshake
            strbuf =
              this
                .HandshakeCB
                .Items[this.HandshakeCB.SelectedIndex].ToString();
            // The handshake name is mapped back to the enum the same way.
            DOSerialPort.Handshake = this.GetHandshakeValueFromStr(strbuf);

            // Timeouts
            DOSerialPort.ReadTimeout =
              Convert.ToInt32(this.ReadTimeoutCB.Text);
            // The free-text boxes are parsed with Convert.ToInt32. Their Validating handlers refuse
            // empty and non-numeric text, numbers beyond the Int32 range and a buffer size of 0.
            DOSerialPort.ReadBufferSize =
              Convert.ToInt32(this.ReadBufferCB.Text);
            // A write timeout of "-1" passes validation without the numeric check. For SerialPort,
            // -1 is InfiniteTimeout.
            DOSerialPort.WriteTimeout =
              Convert.ToInt32(this.WriteTimeoutCB.Text);
            // The write buffer goes through the same zero and numeric checks as the read buffer
            // before reaching this point.
            DOSerialPort.WriteBufferSize =
              Convert.ToInt32(this.WriteBufferCB.Text);
            // Every setting has been written to the caller's port by now, so closing loses
            // nothing.
            this.Close();
        }

        /// <summary>
        /// The ValidatingNumericCB.
        /// </summary>
        /// <param name="control">The control<see cref="ComboBox"/>.</param>
        /// <param name="e">The e<see cref="System.ComponentModel.CancelEventArgs"/>.</param>
        private void ValidatingNumericCB(
          ComboBox control,
          System.ComponentModel.CancelEventArgs e
        )
        {
            // It stays null when the text is valid, and SetError with null clears any icon left
            // from an earlier failure.
            String ErrMsg = null;

            // Three checks in turn: empty text, the DO_String.IsNumeric test, then Int32.TryParse.
            // For example "abc" fails, and so does "5000000000", which is beyond Int32.
            if (control.Text.Length == 0
                  || ValleVo.DO_Utility.DO_String.IsNumeric(control.Text)
                  == false
                  || !Int32.TryParse(control.Text, out _))
            {
                // Setting e.Cancel keeps focus in the box and makes ValidateChildren in the OK
                // handler return false.
                ErrMsg = "Numeric Only";
                e.Cancel = true;
            }

            // This runs on both paths, so the error icon is set or cleared to match the current
            // text.
            DORS232ConfigErrorProvider.SetError(control, ErrMsg);
        }

        /// <summary>
        /// The ReadTimeoutCB_Validating.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="System.ComponentModel.CancelEventArgs"/>.</param>
        private void ReadTimeoutCB_Validating(
          object sender,
          System.ComponentModel.CancelEventArgs e
        )
        {
            // The exact text "-1" is accepted before the numeric checks run, and no error is set
            // or cleared for it.
            if ((sender as ComboBox).Text == "-1")
                return;
            this.ValidatingNumericCB(sender as ComboBox, e);
        }

        /// <summary>
        /// The WriteTimeoutCB_Validating.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="System.ComponentModel.CancelEventArgs"/>.</param>
        private void WriteTimeoutCB_Validating(
          object sender,
          System.ComponentModel.CancelEventArgs e
        )
        {
            // Same "-1" handling as the read timeout.
            if ((sender as ComboBox).Text == "-1")
                return;
            this.ValidatingNumericCB(sender as ComboBox, e);
        }

        /// <summary>
        /// Shared by the read and write buffer boxes, which are wired in the constructor.
        /// </summary>
        private void BufferCB_Validating(
          object sender,
          System.ComponentModel.CancelEventArgs e
        )
        {
            // The numeric check runs first, so the Convert.ToInt32 below only sees text that
            // Int32.TryParse has already accepted.
            this.ValidatingNumericCB(sender as ComboBox, e);
            // The port refuses a buffer size of 0.
            if (!e.Cancel && Convert.ToInt32((sender as ComboBox).Text) == 0)
            {
                // This replaces the message the numeric check cleared. For example "0" shows
                // "Greater than 0 only".
                DORS232ConfigErrorProvider.SetError(sender as ComboBox, "Greater than 0 only");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The DefaultButton_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void DefaultButton_Click(object sender, EventArgs e)
        {
            // BaudRate
            this.BaudRateCB.Text = "9600";

            // DataBits
            this.DatabitsCB.Text = "8";

            // Parity
            this.ParityCB.Text = "None";

            //Handshake
            this.HandshakeCB.Text = "None";

            // Timeouts
            this.ReadBufferCB.Text = "16384";
            // Default values are only placed in the boxes. The port is not changed until OK passes
            // validation.
            this.ReadTimeoutCB.Text = "1000";
            // StopbitsCB is a drop-down list, so setting Text selects the item "One" from the
            // Stopbits names.
            this.StopbitsCB.Text = "One";
            // The buffer boxes are editable, so any number can be placed here. The value must
            // still pass the buffer validation on OK.
            this.WriteBufferCB.Text = "32768";
            // "4000" matches a WriteTimeouts entry, so it shows as that item.
            this.WriteTimeoutCB.Text = "4000";
        }

        /// <summary>
        /// The DetectUSBVirtualCOMPortButton_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void DetectUSBVirtualCOMPortButton_Click(
          object sender,
          EventArgs e
        )
        {
            // It starts empty so that the length test below can tell a failed lookup apart.
            String DetectUSBVirtualCOMPortName = "";

            try
            {
                // Only a DO_StatusException from this lookup is caught below.
                DetectUSBVirtualCOMPortName =
                  ValleVo.DO_USB.DO_USBVirtualCOMPort
                    .FindUSBVirtualCOMPort();

                // An empty name is taken as "not found". The error is shown and the box is left as
                // it was.
                if (DetectUSBVirtualCOMPortName.Length == 0)
                {
                    MessageBox.Show(
                      "Unable to detect the USB Virtual COM Port!",
                      Application.ProductName,
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Error
                    );
                    return;
                }

                // The found name is reported to the user before the port box is updated.
                MessageBox.Show(
                  "Found USB Virtual COM Port: "
                    + DetectUSBVirtualCOMPortName,
                  Application.ProductName
                );

                // A name in COM1 to COM99 is selected from the list. Any other name, such as
                // "COM120", goes in as text.
                int index =
                  this
                    .ComPortNameCB
                    .FindStringExact(DetectUSBVirtualCOMPortName);

                if (index != -1)
                    this.ComPortNameCB.SelectedIndex = index;
                else
                    this.ComPortNameCB.Text =
                      DetectUSBVirtualCOMPortName;
            }
            catch (DO_StatusException X)
            {
                // StatusStr carries the message text given to the DO_StatusException constructor.
                MessageBox.Show(X.StatusStr, Application.ProductName);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">The disposing<see cref="bool"/>.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer's own SerialPort and the ErrorProvider. The caller's
            // port is not in it, so disposing the form leaves that port alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form disposes the controls and the window handle.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
              new System.ComponentModel.ComponentResourceManager(
                typeof(DO_RS232ConfigForm)
              );
            this.OKButton = new System.Windows.Forms.Button();
            this.DoneButton = new System.Windows.Forms.Button();
            this.DOSerialPort =
              new System.IO.Ports.SerialPort(this.components);
            this.DatabitsCB = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.DataBits = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.HandshakeCB = new System.Windows.Forms.ComboBox();
            this.StopbitsCB = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ParityCB = new System.Windows.Forms.ComboBox();
            this.BaudRateCB = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.WriteBufferCB = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ReadBufferCB = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.WriteTimeoutCB = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ReadTimeoutCB = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.Port = new System.Windows.Forms.Label();
            this.ComPortNameCB = new System.Windows.Forms.ComboBox();
            this.DORS232ConfigErrorProvider =
              new System.Windows.Forms.ErrorProvider(this.components);
            this.DefaultButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.DetectUSBVirtualCOMPortButton =
              new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DORS232ConfigErrorProvider)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(93, 364);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 10;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click +=
              new System.EventHandler(this.OKButton_Click);
            // 
            // DoneButton
            // 
            this.DoneButton.DialogResult =
              System.Windows.Forms.DialogResult.Cancel;
            this.DoneButton.Location = new System.Drawing.Point(172, 364);
            this.DoneButton.Name = "DoneButton";
            this.DoneButton.Size = new System.Drawing.Size(75, 23);
            this.DoneButton.TabIndex = 11;
            this.DoneButton.Text = "Cancel";
            this.DoneButton.UseVisualStyleBackColor = true;
            // 
            // DatabitsCB
            // 
            this.DatabitsCB.DropDownStyle =
              System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DatabitsCB.FormattingEnabled = true;
            this.DatabitsCB.Items.AddRange(new object[]
            {
                "5",
                "6",
                "7",
                "8"
            });
            this.DatabitsCB.Location = new System.Drawing.Point(79, 37);
            this.DatabitsCB.Name = "DatabitsCB";
            this.DatabitsCB.Size = new System.Drawing.Size(144, 21);
            this.DatabitsCB.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Stop bits:";
            // 
            // DataBits
            // 
            this.DataBits.AutoSize = true;
            this.DataBits.Location = new System.Drawing.Point(23, 41);
            this.DataBits.Name = "DataBits";
            this.DataBits.Size = new System.Drawing.Size(53, 13);
            this.DataBits.TabIndex = 2;
            this.DataBits.Text = "Data Bits:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 129);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Handshake:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(40, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Parity:";
            // 
            // HandshakeCB
            // 
            this.HandshakeCB.DropDownStyle =
              System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HandshakeCB.FormattingEnabled = true;
            this.HandshakeCB.Location = new System.Drawing.Point(78, 125);
            this.HandshakeCB.Name = "HandshakeCB";
            this.HandshakeCB.Size = new System.Drawing.Size(144, 21);
            this.HandshakeCB.TabIndex = 9;
            // 
            // StopbitsCB
            // 
            this.StopbitsCB.DropDownStyle =
              System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StopbitsCB.FormattingEnabled = true;
            this.StopbitsCB.Location = new System.Drawing.Point(78, 98);
            this.StopbitsCB.Name = "StopbitsCB";
            this.StopbitsCB.Size = new System.Drawing.Size(144, 21);
            this.StopbitsCB.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "BaudRate:";
            // 
            // ParityCB
            // 
            this.ParityCB.BackColor =
              System.Drawing.SystemColors.Window;
            this.ParityCB.DropDownStyle =
              System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ParityCB.FormattingEnabled = true;
            this.ParityCB.Location = new System.Drawing.Point(78, 69);
            this.ParityCB.Name = "ParityCB";
            this.ParityCB.Size = new System.Drawing.Size(144, 21);
            this.ParityCB.TabIndex = 5;
            // 
            // BaudRateCB
            // 
            this.BaudRateCB.DropDownStyle =
              System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BaudRateCB.FormattingEnabled = true;
            this.BaudRateCB.Location = new System.Drawing.Point(79, 9);
            this.BaudRateCB.Name = "BaudRateCB";
            this.BaudRateCB.Size = new System.Drawing.Size(144, 21);
            this.BaudRateCB.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BorderStyle =
              System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.WriteBufferCB);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.ReadBufferCB);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.WriteTimeoutCB);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.ReadTimeoutCB);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.BaudRateCB);
            this.panel1.Controls.Add(this.ParityCB);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.StopbitsCB);
            this.panel1.Controls.Add(this.HandshakeCB);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.DataBits);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.DatabitsCB);
            this.panel1.Location = new System.Drawing.Point(9, 76);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(246, 264);
            this.panel1.TabIndex = 10;
            // 
            // WriteBufferCB
            // 
            this.WriteBufferCB.FormatString = "N0";
            this.WriteBufferCB.FormattingEnabled = true;
            this.WriteBufferCB.Items.AddRange(new object[]
            {
                "256",
                "512",
                "1024",
                "2048",
                "4096",
                "8192",
                "16384",
                "32768"
            });
            this.WriteBufferCB.Location = new System.Drawing.Point(79, 231);
            this.WriteBufferCB.Name = "WriteBufferCB";
            this.WriteBufferCB.Size = new System.Drawing.Size(143, 21);
            this.WriteBufferCB.TabIndex = 17;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 234);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Write Buffer:";
            // 
            // ReadBufferCB
            // 
            this.ReadBufferCB.FormatString = "N0";
            this.ReadBufferCB.FormattingEnabled = true;
            this.ReadBufferCB.Items.AddRange(new object[]
            {
                "256",
                "512",
                "1024",
                "2048",
                "4096",
                "8192",
                "16384",
                "32768"
            });
            this.ReadBufferCB.Location = new System.Drawing.Point(79, 178);
            this.ReadBufferCB.Name = "ReadBufferCB";
            this.ReadBufferCB.Size = new System.Drawing.Size(143, 21);
            this.ReadBufferCB.TabIndex = 15;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 180);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Read Buffer:";
            // 
            // WriteTimeoutCB
            // 
            this.WriteTimeoutCB.FormatString = "N0";
            this.WriteTimeoutCB.FormattingEnabled = true;
            this.WriteTimeoutCB.Location = new System.Drawing.Point(79, 204);
            this.WriteTimeoutCB.Name = "WriteTimeoutCB";
            this.WriteTimeoutCB.Size = new System.Drawing.Size(143, 21);
            this.WriteTimeoutCB.TabIndex = 13;
            this.WriteTimeoutCB.Validating +=
              new System.ComponentModel.CancelEventHandler(
                this.WriteTimeoutCB_Validating
              );
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(0, 207);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Write Timeout:";
            // 
            // ReadTimeoutCB
            // 
            this.ReadTimeoutCB.FormatString = "N0";
            this.ReadTimeoutCB.FormattingEnabled = true;
            this.ReadTimeoutCB.Items.AddRange(new object[]
            {
                "afdsaf"
            });
            this.ReadTimeoutCB.Location = new System.Drawing.Point(79, 153);
            this.ReadTimeoutCB.Name = "ReadTimeoutCB";
            this.ReadTimeoutCB.Size = new System.Drawing.Size(143, 21);
            this.ReadTimeoutCB.TabIndex = 11;
            this.ReadTimeoutCB.Validating +=
              new System.ComponentModel.CancelEventHandler(
                this.ReadTimeoutCB_Validating
              );
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(-1, 155);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Read Timeout:";
            // 
            // Port
            // 
            this.Port.AutoSize = true;
            this.Port.Location = new System.Drawing.Point(34, 11);
            this.Port.Name = "Port";
            this.Port.Size = new System.Drawing.Size(29, 13);
            this.Port.TabIndex = 12;
            this.Port.Text = "Port:";
            // 
            // ComPortNameCB
            // 
            this.ComPortNameCB.FormattingEnabled = true;
            this.ComPortNameCB.Location = new System.Drawing.Point(79, 6);
            this.ComPortNameCB.Name = "ComPortNameCB";
            this.ComPortNameCB.Size = new System.Drawing.Size(144, 21);
            this.ComPortNameCB.TabIndex = 13;
            // 
            // DORS232ConfigErrorProvider
            // 
            this.DORS232ConfigErrorProvider.ContainerControl = this;
            // 
            // DefaultButton
            // 
            this.DefaultButton.Location = new System.Drawing.Point(12, 364);
            this.DefaultButton.Name = "DefaultButton";
            this.DefaultButton.Size = new System.Drawing.Size(75, 23);
            this.DefaultButton.TabIndex = 14;
            this.DefaultButton.Text = "Default";
            this.DefaultButton.UseVisualStyleBackColor = true;
            this.DefaultButton.Click +=
              new System.EventHandler(this.DefaultButton_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle =
              System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.DetectUSBVirtualCOMPortButton);
            this.panel2.Controls.Add(this.ComPortNameCB);
            this.panel2.Controls.Add(this.Port);
            this.panel2.Location = new System.Drawing.Point(9, 12);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(246, 62);
            this.panel2.TabIndex = 15;
            // 
            // DetectUSBVirtualCOMPortButton
            // 
            this.DetectUSBVirtualCOMPortButton.Location =
              new System.Drawing.Point(79, 29);
            this.DetectUSBVirtualCOMPortButton.Name =
              "DetectUSBVirtualCOMPortButton";
            this.DetectUSBVirtualCOMPortButton.Size =
              new System.Drawing.Size(144, 23);
            this.DetectUSBVirtualCOMPortButton.TabIndex = 14;
            this.DetectUSBVirtualCOMPortButton.Text =
              "Detect USB Virtual COM";
            this.DetectUSBVirtualCOMPortButton.UseVisualStyleBackColor =
              true;
            this.DetectUSBVirtualCOMPortButton.Visible = false;
            this.DetectUSBVirtualCOMPortButton.Click +=
              new System.EventHandler(
                this.DetectUSBVirtualCOMPortButton_Click
              );
            // 
            // DO_RS232ConfigForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DoneButton;
            this.ClientSize = new System.Drawing.Size(267, 399);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.DefaultButton);
            this.Controls.Add(this.DoneButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.panel1);
            this.Icon =
              ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(283, 435);
            this.MinimumSize = new System.Drawing.Size(283, 435);
            this.Name = "DO_RS232ConfigForm";
            this.StartPosition =
              System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RS232 Configuration";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DORS232ConfigErrorProvider)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
