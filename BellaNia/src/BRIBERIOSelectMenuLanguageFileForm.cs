/*
 * Lets the user pick a file path and appends it as a new row to a DataGridView supplied by the
 * caller. Browse fills the text box from a file dialog, or the path can be typed with file-system
 * autocomplete. Add runs the Validating check, which rejects empty or missing paths, then adds a
 * row tagged with a DO_MenuLanguageFileContext built from that path. Add can be clicked
 * repeatedly, each time appending another row. Done closes with DialogResult.OK without
 * validating.
 */
using System.Windows.Forms;
using System.IO;
using ValleVo;
using System;

namespace BellaNia
{
    public class BRIBERIOSelectMenuLanguageFileForm : Form
    {
        /// <summary>
        /// Holds the caller's grid by reference, so rows added here remain in it after this form
        /// closes.
        /// </summary>
        private DataGridView dataGridView;
        private System.ComponentModel.IContainer components;
        private ErrorProvider AddMenuLanguageFileErrorProvider;
        private Button AddButton;
        private Button DoneButton;
        private TextBox MenuLanguageFileTB;
        private Label label1;
        private Panel panel1;
        private Button BrowseButton;
        private OpenFileDialog SelectMenuLanguageFileOpenFileDialog;

        public BRIBERIOSelectMenuLanguageFileForm(DataGridView dataGridView)
        {
            InitializeComponent();

            this.dataGridView = dataGridView;
            // This placeholder is not an existing file, so Add fails validation until a real path
            // is browsed or typed.
            this.MenuLanguageFileTB.Text = "<Click Browse Button to Select a Menu Language File>";
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the current text unchanged.
            if (this.SelectMenuLanguageFileOpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.MenuLanguageFileTB.Text = this.SelectMenuLanguageFileOpenFileDialog.FileName;
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            string txt;
            // AutoValidate is disabled on the form, so the path is checked only here.
            // ValidateChildren returns false when MenuLanguageFileTB_Validating cancels.
            if (this.ValidateChildren() == false)
            {
                txt = BRIBERIO.GetTextFromResource("BRIBERIO_INVALID_INPUT_DATA_ON_FORM");
                // The clicked button's text serves as the message box caption.
                MessageBox.Show(txt, (sender as Button).Text.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // The first cell starts as "False" and the second holds the path.
            string[] row = new string[] { false.ToString(), MenuLanguageFileTB.Text };

            // Rows.Add returns the new row's index, used to attach the tag. Paths are not checked
            // against existing rows, so adding one path twice gives two rows.
            int index = dataGridView.Rows.Add(row);

            dataGridView.Rows[index].Tag = new DO_MenuLanguageFileContext(MenuLanguageFileTB.Text);
        }
        private void MenuLanguageFileTB_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string txt = (sender as TextBox).Text;

            string errtxt = "";
            // An empty path, or one with no file on disk, cancels validation. Otherwise errtxt
            // stays empty, which clears any earlier error icon.
            if (txt.Length == 0 || File.Exists(txt) == false)
            {
                errtxt = BRIBERIO.GetTextFromResource("BRIBERIO_MENU_LANGUAGE_FILE_INVALID_FILE");
                // The resource text's {0} placeholder becomes a line break.
                errtxt = string.Format(errtxt, "\n");

                e.Cancel = true;
            }

            AddMenuLanguageFileErrorProvider.SetError(sender as TextBox, errtxt);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The container owns the ErrorProvider, so it is released here.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BrowseButton, DoneButton and panel1 set CausesValidation to false, so moving focus to
        /// them from the text box does not trigger the path check.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BRIBERIOSelectMenuLanguageFileForm));
            this.AddMenuLanguageFileErrorProvider = new ErrorProvider(this.components);
            this.AddButton = new Button();
            this.DoneButton = new Button();
            this.SelectMenuLanguageFileOpenFileDialog = new OpenFileDialog();
            this.MenuLanguageFileTB = new TextBox();
            this.label1 = new Label();
            this.BrowseButton = new Button();
            this.panel1 = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.AddMenuLanguageFileErrorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // AddMenuLanguageFileErrorProvider
            // 
            this.AddMenuLanguageFileErrorProvider.ContainerControl = this;
            // 
            // AddButton
            // 
            this.AddButton.Image = global::BellaNia.Properties.Resources.@add;
            this.AddButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AddButton.Location = new System.Drawing.Point(569, 6);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(84, 55);
            this.AddButton.TabIndex = 33;
            this.AddButton.Text = "Add to New Files List";
            this.AddButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new EventHandler(this.AddButton_Click);
            // 
            // DoneButton
            // 
            this.DoneButton.CausesValidation = false;
            this.DoneButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.DoneButton.Image = global::BellaNia.Properties.Resources.accept;
            this.DoneButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DoneButton.Location = new System.Drawing.Point(569, 64);
            this.DoneButton.Name = "DoneButton";
            this.DoneButton.Size = new System.Drawing.Size(84, 23);
            this.DoneButton.TabIndex = 32;
            this.DoneButton.Text = "Done";
            this.DoneButton.UseVisualStyleBackColor = true;
            // 
            // SelectMenuLanguageFileOpenFileDialog
            // 
            this.SelectMenuLanguageFileOpenFileDialog.Filter = "All files|*.*";
            this.SelectMenuLanguageFileOpenFileDialog.Title = "Select a Menu Language File";
            // 
            // MenuLanguageFileTB
            // 
            this.MenuLanguageFileTB.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.MenuLanguageFileTB.AutoCompleteSource = AutoCompleteSource.FileSystem;
            this.MenuLanguageFileTB.Location = new System.Drawing.Point(125, 12);
            this.MenuLanguageFileTB.Name = "MenuLanguageFileTB";
            this.MenuLanguageFileTB.Size = new System.Drawing.Size(338, 20);
            this.MenuLanguageFileTB.TabIndex = 26;
            this.MenuLanguageFileTB.Validating += new System.ComponentModel.CancelEventHandler(this.MenuLanguageFileTB_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Menu Language File:";
            // 
            // BrowseButton
            // 
            this.BrowseButton.CausesValidation = false;
            this.BrowseButton.Image = global::BellaNia.Properties.Resources.browse;
            this.BrowseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BrowseButton.Location = new System.Drawing.Point(462, 3);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(84, 23);
            this.BrowseButton.TabIndex = 1;
            this.BrowseButton.Text = "Browse...";
            this.BrowseButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new EventHandler(this.BrowseButton_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.CausesValidation = false;
            this.panel1.Controls.Add(this.BrowseButton);
            this.panel1.Location = new System.Drawing.Point(5, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(558, 89);
            this.panel1.TabIndex = 31;
            // 
            // BRIBERIOSelectMenuLanguageFileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoValidate = AutoValidate.Disable;
            this.ClientSize = new System.Drawing.Size(658, 93);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.DoneButton);
            this.Controls.Add(this.MenuLanguageFileTB);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BRIBERIOSelectMenuLanguageFileForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select a Menu Languagel File to be downloaded to printer.";
            ((System.ComponentModel.ISupportInitialize)(this.AddMenuLanguageFileErrorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
