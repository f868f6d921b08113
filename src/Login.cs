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
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
		}
        public Login(DragonChat.Client client)
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.betweenLbl.Text = "Font:";
            this.inEmail.Text = DragonChat.Client.Email;
            this.Password.Text = DragonChat.Client.Password;
            if (DragonChat.Client.Channel != string.Empty)
            {
                this.AcceptButton = btnLogin;
                this.inBetween.Text = DragonChat.Client.Channel;
                this.inBetween.ReadOnly = true;
                inBetween.BackColor = System.Drawing.SystemColors.Control;
            }
            else
            {
                this.inBetween.Text = "DragonInn";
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
            DragonChat.Client.Channel = this.inBetween.Text;
            DragonChat.IniFile inih = new DragonChat.IniFile(System.Windows.Forms.Application.StartupPath + @"\DragonChat.ini");
            inih.WriteValue("Settings", "Email", this.inEmail.Text);
            inih.WriteValue("Settings", "Password", this.Password.Text);
            if (this.inBetween.ReadOnly == false)
            {
                DragonChat.Client.Channel = this.inBetween.Text;
                inih.WriteValue("Settings", "Channel", this.inBetween.Text);
            }
            this.Close();
        }

		#endregion
	}
}
