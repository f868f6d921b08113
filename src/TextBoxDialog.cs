/*
 * A small fixed dialog with one masked text box; the caller sets title and prompt, then reads the
 * typed text through serverkey after ShowDialog.
 */
using System.Windows;
using System.Windows.Forms;
using System.Drawing;

namespace DragonChat {
    public partial class TextBoxDialog : System.Windows.Forms.Form
    {
        public TextBoxDialog(string title, string descrip)
        {
            InitializeComponent();
            // Input is always masked with '*'.
            inputTextBox.PasswordChar = '*';
            this.Size = new System.Drawing.Size(300, 100);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Text = title;
            this.label1.Text = descrip;
        }

        public string serverkey
        {
            get
            {
                return inputTextBox.Text;
            }
        }
    }
}
