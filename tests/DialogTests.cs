/*
 * Tests two dialogs through their controls. The kick dialog fills its message from a text file
 * beside the program. The key dialog reads a masked entry through its serverkey field.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DragonChat.Tests
{
    public class DialogTests
    {
        [Fact]
        public void KickDialogOffersARandomLineAndAnOkButton()
        {
            // The dialog reads RandomKicks.txt beside the program, here the test host.
            string file = Path.Combine(Application.StartupPath, "RandomKicks.txt");
            // The file holds a single line, so the random pick can only give that line.
            File.WriteAllText(file, "Out you go.\n");
            KickInputDialog dialog = new KickInputDialog();
            try
            {
                // Showing the dialog makes its buttons visible, which lets PerformClick raise
                // Click.
                dialog.Show();
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Random Message").PerformClick();
                Assert.Equal("Out you go.", dialog.Message);
                Assert.Equal(DialogResult.OK, ((Button)dialog.AcceptButton).DialogResult);
                Assert.Equal(DialogResult.Cancel, ((Button)dialog.CancelButton).DialogResult);
            }
            finally
            {
                dialog.Close();
                // The file is deleted even when an assert fails, so no other test or run sees it.
                File.Delete(file);
            }
        }

        [Fact]
        public void KeyDialogReadsAHiddenKey()
        {
            TextBoxDialog dialog = new TextBoxDialog("Owner Key", "Input the new Owner Key:");
            TextBox input = dialog.Controls.OfType<TextBox>().Single();
            input.Text = "s3cret";
            Assert.Equal("Owner Key", dialog.Text);
            Assert.Contains(dialog.Controls.OfType<Label>(), l => l.Text == "Input the new Owner Key:");
            // The key is masked with "*", but serverkey still gives the plain text.
            Assert.Equal('*', input.PasswordChar);
            Assert.Equal("s3cret", dialog.serverkey);
            Assert.Equal(DialogResult.OK, ((Button)dialog.AcceptButton).DialogResult);
        }
    }
}
