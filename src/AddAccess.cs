/*
 * Asks for one access entry for the Access Manager: the level, the mask it applies to and a
 * comment. AccessList reads the three after OK and sends them to the server.
 */
using System.Windows.Forms;

namespace DragonChat
{
    public partial class AddAccess : Form
    {
        public AddAccess()
        {
            InitializeComponent();
            cboLevel.SelectedIndex = 0;
        }

        public string Level
        {
            get { return cboLevel.SelectedItem.ToString(); }
        }

        public string Entry
        {
            get { return txtEntry.Text; }
        }

        public string CommentTag
        {
            get { return txtComment.Text; }
        }
    }
}
