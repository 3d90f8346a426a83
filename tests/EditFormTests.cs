/*
 * Checks that the edit form inserts a chosen control character at the caret and writes the file
 * back. A temporary file holding "L\nE" is opened, the caret is put at the start, the STX entry is
 * inserted and saved, and then the confirmation message and the file's contents are compared. The
 * expected text shows that the save ends every line with Environment.NewLine, so the file comes
 * back as "\x02L", newline, "E", newline.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ValleVo;
using Xunit;

namespace BellaNia.Tests
{
    public class EditFormTests
    {
        [Fact]
        public void EditFormInsertsAControlCharacterAndSavesTheFile()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "L\nE");
            try
            {
                using (DiagDialogs dialogs = new DiagDialogs(DialogResult.OK))
                using (DO_EditForm form = new DO_EditForm(path))
                {
                    form.Show();
                    RichTextBox text = Jobs.Find<RichTextBox>(form, "FileContentRichTextBox");
                    text.Select(0, 0);
                    Jobs.Find<ComboBox>(form, "SpecialCharsComboBox").SelectedItem = "0x02 <STX>";
                    Jobs.Find<Button>(form, "InsertButton").PerformClick();
                    Jobs.Find<Button>(form, "SaveButton").PerformClick();

                    // Exactly one message is expected, and it names the file without its folder.
                    Assert.Equal(new[] { "File " + Path.GetFileName(path) + " saved." }, dialogs.Messages);
                }
                Assert.Equal("\x02L" + Environment.NewLine + "E" + Environment.NewLine, File.ReadAllText(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
