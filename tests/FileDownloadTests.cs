using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ValleVo;
using Xunit;

namespace BellaNia.Tests
{
    /// <summary>
    /// Font, image, stored-label and menu-language file jobs against the printer stand-in: a file is
    /// picked in the node's selection form, sent with the main window's Send button, found in the
    /// memory listing the program parsed, and deleted again.
    /// </summary>
    public class FileDownloadTests
    {
        /// <summary>
        /// The folder is created once, when the type is first used; every test writes into it under
        /// a fixed file name and overwrites what an earlier run left behind.
        /// </summary>
        static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "FileDownloadTests")).FullName;

        [Theory]
        [InlineData(0, "50", "D:S50Mono, 300, S")]   // scalable: STX i header, stored in the chosen module
        [InlineData(1, "100", "G:100, 300, F")]      // bitmapped: ESC *c header, stored in the default module
        public void FontIsSentListedAndDeleted(int fontType, string fontID, string listed)
        {
            string file = Path.Combine(Dir, "Mono.ttf");
            // The contents are 300 arbitrary bytes; that length is what makes the size field read
            // 300 in both expected listings and in the FontSizeTextBox.
            File.WriteAllBytes(file, Enumerable.Range(0, 300).Select(i => (byte)(i * 7 + 3)).ToArray());
            Job(BRIBERIO.BRIBERIO_TREEVIEW_FONTS_NAME, listed, grid =>
            {
                // The form was opened and closed once before; its font ID choices are not repeated.
                new BRIBERIOSelectFontFileForm(grid).Dispose();
                using (var form = new BRIBERIOSelectFontFileForm(grid))
                {
                    form.Show();
                    Jobs.Find<ComboBox>(form, "FontTypeComboBox").SelectedIndex = fontType;
                    ComboBox.ObjectCollection choices = Jobs.Find<ComboBox>(form, "FontIDComboBox").Items;
                    // The count of distinct IDs must equal the count of items, so any repeated
                    // choice fails the test.
                    Assert.Equal(choices.Count, choices.Cast<string>().Distinct().Count());
                    Jobs.Find<ComboBox>(form, "FontIDComboBox").Text = fontID;
                    // Module D is chosen in both cases, so the bitmapped case's "G:" entry shows
                    // where the printer put it, not what was picked.
                    Jobs.Find<ComboBox>(form, "MemoryModulesCB").Text = "D";
                    Fill(form, "FontFileNameTB", file);
                    Fill(form, "FontLabelOnPrinterTB", "Mono");
                    Fill(form, "FontSizeTextBox", "300");
                    Jobs.Find<Button>(form, "AddButton").PerformClick();
                }
            });
        }

        [Fact]
        public void FontListUpdateSkipsAModuleLineOfFewerThanThreeFields()
        {
            using (var main = new BRIBERIO(null, null))
            {
                // Lines ending in CR LF with a blank one between leave a bare "\n" line in the module.
                main.g_DLP_PrinterObject.ParseMemoryModule("MODULE: D\r\n\r\nS50Mono, 300, S\r\nAVAILABLE BYTES: 1000\r\n");
                TreeNode node = Select(main, BRIBERIO.BRIBERIO_TREEVIEW_FONTS_NAME);
                ((BRIBERIOGenericConfigurePrinterTreeNode)node).updateData(main.g_DLP_PrinterObject);
                var pane = (BRIBERIOFontImageUserControl)node.GetType().GetField("m_UserControl").GetValue(node);
                // Single shows that the bare line produced no row and that the one real line
                // became the file S50Mono.
                Assert.Equal("S50Mono", ((BRIBERIOFileAttribute)pane.FileOnPrinterDataGridView.Rows.Cast<DataGridViewRow>().Single().Tag).FileName);
            }
        }

        [Fact]
        public void ImageIsSentListedAndDeleted()
        {
            string file = Path.Combine(Dir, "LOGO1_image_test_Bottom_WithTopMargin.LBL");
            // A real 8x8 bitmap is written, and its byte length is read back with FileInfo so that
            // the expected size matches whatever the encoder wrote.
            using (var bitmap = new Bitmap(8, 8))
                bitmap.Save(file, ImageFormat.Bmp);
            // The file name follows the naming the image form accepts; compare the refused
            // "logo.bmp" in ImageFormRefusesAFileNotNamedAfterTheImageRule.
            Job(BRIBERIO.BRIBERIO_TREEVIEW_IMAGES_NAME, "D:LOGO1, " + new FileInfo(file).Length + ", G", grid =>
            {
                using (var form = new BRIBERIOSelectImageFileForm(grid))
                {
                    form.Show();
                    Fill(form, "ImageFileNameTB", file);
                    Jobs.Find<ComboBox>(form, "ImageTypeComboBox").SelectedItem = "BMP";
                    Jobs.Find<ComboBox>(form, "MemoryModulesCB").SelectedItem = "D";
                    Fill(form, "ImageNameOnPrinterTB", "LOGO1");
                    Jobs.Find<Button>(form, "AddButton").PerformClick();
                }
            });
        }

        [Fact]
        public void StoredLabelIsSentListedAndDeleted()
        {
            string file = Path.Combine(Dir, "LABEL1_AppEmbed_storeLabel_@_.LBL");
            File.WriteAllText(file, "\x02L\rD11\r121100000100010HELLO\r");
            Job(BRIBERIO.BRIBERIO_TREEVIEW_STORED_LABELS_NAME, "D:LABEL1, 25, L", grid =>
            {
                using (var form = new BRIBERIOSelectStoredLabelFileForm(grid))
                {
                    form.Show();
                    Fill(form, "StoredLabelFileNameTB", file);
                    Jobs.Find<ComboBox>(form, "MemoryModulesCB").SelectedItem = "D";
                    Fill(form, "StoredLabelNameTB", "LABEL1");
                    Jobs.Find<Button>(form, "AddButton").PerformClick();
                }
            });
        }

        [Fact]
        public void MenuLanguageFileIsSentAndDeletedFromTheMemoryModulesView()
        {
            string file = Path.Combine(Dir, "Deutsch.dlg");
            File.WriteAllText(file, "DEUTSCH\r\nMENU\r\n");
            // The expected 15 is the byte count of the file: 7 for DEUTSCH, 4 for MENU and two CR
            // LF pairs.
            Job(BRIBERIO.BRIBERIO_TREEVIEW_MENU_LANGUAGE_FILE_NAME, "G:DEUTSCH, 15, X", grid =>
            {
                using (var form = new BRIBERIOSelectMenuLanguageFileForm(grid))
                {
                    form.Show();
                    // Browse... takes the focus while the box still holds its starting text.
                    Jobs.Find<TextBox>(form, "MenuLanguageFileTB").Select();
                    Button browse = Jobs.Find<Button>(form, "BrowseButton");
                    browse.Select();
                    Assert.Same(browse, form.ActiveControl);
                    Fill(form, "MenuLanguageFileTB", file);
                    Jobs.Find<Button>(form, "AddButton").PerformClick();
                }
            }, viaMemoryModules: true);
        }

        [Fact]
        public void ImageFormRefusesAFileNotNamedAfterTheImageRule()
        {
            string file = Path.Combine(Dir, "logo.bmp");
            using (var bitmap = new Bitmap(8, 8))
                bitmap.Save(file, ImageFormat.Bmp);
            using (var main = new BRIBERIO(null, null))
            using (var grid = new DataGridView())
            using (var form = new BRIBERIOSelectImageFileForm(grid))
            {
                // No printer is involved; the form is shown only so that ValidateChildren runs its
                // validators.
                form.Show();
                Fill(form, "ImageFileNameTB", file);
                Jobs.Find<ComboBox>(form, "ImageTypeComboBox").SelectedItem = "BMP";
                Fill(form, "ImageNameOnPrinterTB", "LOGO1");

                // Validation must fail, the file name box must carry the invalid-file message, and
                // the name box must carry none, so the refusal rests on the file name alone.
                Assert.False(form.ValidateChildren());
                var errors = (ErrorProvider)typeof(BRIBERIOSelectImageFileForm).GetField("AddImageErrorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal(BRIBERIO.GetTextFromResource("BRIBERIO_IMAGE_INVALID_FILE"), errors.GetError(Jobs.Find<TextBox>(form, "ImageFileNameTB")));
                Assert.Equal("", errors.GetError(Jobs.Find<TextBox>(form, "ImageNameOnPrinterTB")));
            }
        }

        /// <summary>
        /// Selects the node, adds a file through its form, ticks it and presses Send; the parsed
        /// listing must then hold "module:name, size, type". Then ticks it on the printer-file grid
        /// (of the node, or of the Memory Modules view) and presses Delete.
        /// </summary>
        static void Job(string nodeName, string listed, Action<DataGridView> addFile, bool viaMemoryModules = false)
        {
            using (var printer = new StandInPrinter())
            using (var main = new BRIBERIO(null, null))
            {
                printer.PointAt(main);
                TreeNode node = Select(main, nodeName);
                var pane = (BRIBERIOFontImageUserControl)node.GetType().GetField("m_UserControl").GetValue(node);
                // The lambda must leave exactly one row in the new-file grid, which is ticked next
                // so that Send includes it.
                addFile(pane.NewFileDataGridView);
                Assert.Equal(1, pane.NewFileDataGridView.Rows.Count);
                pane.NewFileDataGridView.Rows[0].Cells["Include-Column"].Value = true;

                // The private click handler is invoked directly, and Press waits for the job to
                // end.
                Press(main, "btnSend_Click");
                Assert.True(Listing(main).Contains(listed), printer.Log);

                DataGridView onPrinter;
                object deleter;
                if (viaMemoryModules)
                {
                    TreeNode memory = Select(main, BRIBERIO.BRIBERIO_TREEVIEW_MEMORY_NAME);
                    var view = (BRIBERIOMemoryModulesUserControl)memory.GetType().GetField("m_MemoryModulesUserControl").GetValue(memory);
                    onPrinter = view.FileListDataGridView;
                    deleter = view;
                }
                else
                {
                    // The node is selected again and its pane fetched anew before the printer-file
                    // grid is read after Send.
                    node = Select(main, nodeName);
                    pane = (BRIBERIOFontImageUserControl)node.GetType().GetField("m_UserControl").GetValue(node);
                    onPrinter = pane.FileOnPrinterDataGridView;
                    deleter = pane;
                }
                Assert.Equal(1, onPrinter.Rows.Count);
                onPrinter.Rows[0].Cells["Include-Column"].Value = true;
                // The two views name their delete handlers differently.
                Press(deleter, viaMemoryModules ? "DeleteButton_Click" : "RemoveImagesFromPrinterButton_Click");
                Assert.True(!Listing(main).Contains(listed), printer.Log);
                // Both the parsed listing and the visible grid must lose the file.
                Assert.Equal(0, onPrinter.Rows.Count);
            }
        }

        static TreeNode Select(BRIBERIO main, string name)
        {
            // Setting SelectedNode and reading it back returns null when Nodes[0] has no child
            // with that name.
            main.treeViewBRIBERIO.SelectedNode = main.treeViewBRIBERIO.Nodes[0].Nodes[name];
            return main.treeViewBRIBERIO.SelectedNode;
        }

        /// <summary>
        /// Calls a button's click handler and pumps messages until its worker has finished.
        /// </summary>
        static void Press(object owner, string clickHandler)
        {
            // A null sender and EventArgs.Empty are passed, because the handlers are called
            // outside any real click.
            owner.GetType().GetMethod(clickHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
            string ready = BRIBERIO.GetTextFromResource("BRIBERIO_STATUS_READY");
            // The status label is read from BRIBERIO.MainForm, because owner may be a pane. After
            // 60 s the loop simply ends without failing, and the caller's assertions then catch
            // the unfinished job.
            for (DateTime end = DateTime.Now.AddSeconds(60); BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text != ready && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
        }

        static List<string> Listing(BRIBERIO main)
        {
            // Flattens every memory module's file list into "module:entry" strings, with a null
            // fileList counted as empty; module D with entry "LABEL1, 25, L" gives "D:LABEL1, 25,
            // L".
            return main.g_DLP_PrinterObject.m_DLP_WtStar_ForMemoryModule_Dictionary.Values.Cast<CommandAttribute>()
                .SelectMany(m => (m.fileList ?? new List<string>()).Select(f => m.Name + ":" + f)).ToList();
        }

        static void Fill(Control parent, string name, string text)
        {
            // Find uses Single, so it throws unless exactly one control under parent has that
            // name.
            Jobs.Find<TextBox>(parent, name).Text = text;
        }
    }
}
