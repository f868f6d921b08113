/*
 * Shows and edits the login details held in Client's static Email, Password and Channel fields,
 * then writes them back and saves them to DragonChat.ini beside the executable when OK is clicked.
 * A channel already set in Client is shown locked and is not written to the file.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DragonChat
{
	#region Login class
	public partial class Login : System.Windows.Forms.Form
    {

		public Login()
        {
			InitializeComponent();
			// Overrides the FixedSingle border set by InitializeComponent, so it must come after
			// that call.
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
		}
        public Login(DragonChat.Client client)
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.channelLbl.Text = "Font:";
            this.inEmail.Text = DragonChat.Client.Email;
            this.Password.Text = DragonChat.Client.Password;
            // A stored channel is locked and greyed, and Enter then triggers OK; otherwise the box
            // starts at DragonInn and stays editable.
            if (DragonChat.Client.Channel != string.Empty)
            {
                this.AcceptButton = btnLogin;
                this.inChannel.Text = DragonChat.Client.Channel;
                this.inChannel.ReadOnly = true;
                inChannel.BackColor = System.Drawing.SystemColors.Control;
            }
            else
            {
                this.inChannel.Text = "DragonInn";
            }
		}

		private void tosLink(object sender, System.EventArgs e)
        {
			Process.Start("http://www.buzzen.com/tos/chat.rhtml");
		}

		private void btnLogin_Click(object sender, System.EventArgs e)
        {
            DragonChat.Client.Email = this.inEmail.Text;
            DragonChat.Client.Password = this.Password.Text;
            DragonChat.Client.Channel = this.inChannel.Text;
            // Email and password are saved on every OK, under the Settings section.
            DragonChat.IniFile inih = new DragonChat.IniFile(System.Windows.Forms.Application.StartupPath + @"\DragonChat.ini");
            inih.WriteValue("Settings", "Email", this.inEmail.Text);
            inih.WriteValue("Settings", "Password", this.Password.Text);
            if (this.inChannel.ReadOnly == false)
            {
                DragonChat.Client.Channel = this.inChannel.Text;
                inih.WriteValue("Settings", "Channel", this.inChannel.Text);
            }
            this.Close();
        }

		#endregion
	}
}
