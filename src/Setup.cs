using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DragonChat
{
	/// \brief Displays and manages a setup form to collect user credentials and preferences.
	/// 
	/// Forms are used to provide an interface to display and collecting data from users. The Setup
	/// form is no exception. This form provides an interface for users to add credentials for the
	/// chatroom, customize the font, and set the color. 
	/// \since 1.0
	public class Setup : System.Windows.Forms.Form
	{
		/// \brief Constructor for the setup form.
		/// 
		/// Constructs the setup from and initializes all of the fields and controls in the
		/// form. Initializes the client by assigning a preexisting client.
		/// \param c A preexisting client is passed and it is stored in the client field.
		/// \since 1.0

		public Setup(Client c)
		{
			//Required for Windows Form Designer support
			InitializeComponent();
			client = c;

			//Font Setup
			FontFamily[] fam = FontFamily.Families;
			bool add = false;
			int selectIndex = 0;
			for(int i = 0; i < fam.Length; i++){
				add = false;
				if(fam[i].IsStyleAvailable(FontStyle.Regular)){
					add = true;
				}
				if(fam[i].IsStyleAvailable(FontStyle.Bold)){
					add = true;
				}
				if(fam[i].IsStyleAvailable(FontStyle.Italic)){
					add = true;
				}
				if(fam[i].IsStyleAvailable(FontStyle.Italic | FontStyle.Bold)){
					add = true;
				}
				if(add){
					lstFonts.Items.Add(fam[i].Name);
				}
				if(fam[i].Name == client.InputFont.Name){
					selectIndex = i;
				}
			}
			//Adding Event Listeners
			lstStyle.SelectedIndexChanged += new EventHandler(this.lstStyle_SelectedIndexChanged);
			lstFonts.SelectedIndexChanged += new EventHandler(this.lstFonts_SelectedIndexChanged);
			for(int i = 0; i < lstFonts.Items.Count; i++){
				if(lstFonts.Items[i].ToString() == client.InputFont.Name){
					lstFonts.SelectedIndex = i;
				}
			}
			int localIndex = -1;
			
			if(fam[selectIndex].IsStyleAvailable(FontStyle.Regular)){
				localIndex++;
				if(client.InputFont.Style == FontStyle.Regular){
					lstStyle.SelectedIndex = localIndex;
				}
			}
			if(fam[selectIndex].IsStyleAvailable(FontStyle.Bold)){
				localIndex++;
				if(client.InputFont.Style == FontStyle.Bold){
					lstStyle.SelectedIndex = localIndex;
				}
			}
			if(fam[selectIndex].IsStyleAvailable(FontStyle.Italic)){
				localIndex++;
				if(client.InputFont.Style == FontStyle.Italic){
					lstStyle.SelectedIndex = localIndex;
				}
			}
			if(fam[selectIndex].IsStyleAvailable(FontStyle.Italic | FontStyle.Bold)){
				localIndex++;
				if(client.InputFont.Style == (FontStyle.Italic | FontStyle.Bold)){
					lstStyle.SelectedIndex = localIndex;
				}
			}
			fontfamily = client.InputFont.FontFamily;
			fstyle = client.InputFont.Style;
			lblExample.ForeColor = client.InputColor;
		}

		#region Methods
		/// \brief Releases the resources used by the form.
		/// \param disposing True when managed resources should be released.
		/// \since 1.0
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null){
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// \brief Event handler when a font is selected on this form.
		/// 
		/// Allows for user to view changes dynamically, by replacing the font upon each change.
		/// If lstFonts contains the selected index, it applies it to the lblExample Text, displaying an
		/// example sentence in the box and sets the two selections to corresponding variables.
		/// \param sender Contains a reference to the control that raised the event.
		/// \param e Contains the state information and any event data associated with the event.
		/// \return void
		/// \since 1.0
		private void lstFonts_SelectedIndexChanged(object sender, EventArgs e)
		{
			//Refresh the list when it changes font
			try{
				string newfont = lstFonts.Items[lstFonts.SelectedIndex].ToString();
				fontfamily = new FontFamily(newfont);
				fontchange = true;
				lstStyle.Items.Clear();
				int index = -1;
				if(fontfamily.IsStyleAvailable(FontStyle.Regular)){
					lstStyle.Items.Add("Regular");
					index = 0;
				}
				if(fontfamily.IsStyleAvailable(FontStyle.Bold)){
					lstStyle.Items.Add("Bold");
					if(index == -1){
						index = 1;
					}
				}
				if(fontfamily.IsStyleAvailable(FontStyle.Italic)){
					lstStyle.Items.Add("Italic");
					if(index == -1){
						index = 2;
					}
				}
				if(fontfamily.IsStyleAvailable(FontStyle.Italic | FontStyle.Bold)){
					lstStyle.Items.Add("Bold Italic");
					if(index == -1){
						index = 3;
					}
				}
				lstStyle.SelectedIndex = 0;
				fstyle = (FontStyle)index;
				lblExample.Font = new Font(newfont,lblExample.Font.Size,fstyle);
			}
			catch(Exception exc){
				MessageBox.Show(exc.Message);
			}
			fontchange = false;
		}
		/// \brief Event handler when a style is selected on this form.
		/// 
		/// Allows for user to view changes dynamically, by replacing the style upon each change.
		/// If lstStyle contains the selected index, it applies it to the lblExample Text
		/// \param sender Contains a reference to the control that raised the event.
		/// \param e Contains the state information and any event data associated with the event.
		/// \return void
		/// \since 1.0
		/// This event is important because the more dynamic a program is in
		/// response to user input, the easier (on the brain) the program becomes, and this is especially
		/// important in a font setup form, as it would be preferred that the user could modify his/her font
		/// preferences without having to press OK to test what a selected font would look like.
		private void lstStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			//Refresh the box when it changes style if not loading the font style
			if(!fontchange){
				string style = lstStyle.Items[lstStyle.SelectedIndex].ToString();
				fontfamily = lblExample.Font.FontFamily;
				
				if(style == "Regular"){
					lblExample.Font = new Font(fontfamily, lblExample.Font.Size, FontStyle.Regular);
					fstyle = FontStyle.Regular;
				}
				if(style == "Bold"){
					lblExample.Font = new Font(fontfamily, lblExample.Font.Size, FontStyle.Bold);
					fstyle = FontStyle.Bold;
				}
				if(style == "Italic"){
					lblExample.Font = new Font(fontfamily, lblExample.Font.Size, FontStyle.Italic);
					fstyle = FontStyle.Italic;
				}
				if(style == "Bold Italic"){
					lblExample.Font = new Font(fontfamily, lblExample.Font.Size, FontStyle.Bold | FontStyle.Italic);
					fstyle = FontStyle.Bold | FontStyle.Italic;
				}
			}
		}
		/// Initializes the contents of the components in IDE.
		private void InitializeComponent()
		{
			this.tabSettings = new System.Windows.Forms.TabControl();
			this.tbpAccount = new System.Windows.Forms.TabPage();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.rtbChannel = new System.Windows.Forms.RichTextBox();
			this.rtbNickname = new System.Windows.Forms.RichTextBox();
			this.rtbEmail = new System.Windows.Forms.RichTextBox();
			this.lblRoom = new System.Windows.Forms.Label();
			this.lblNickname = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblEmail = new System.Windows.Forms.Label();
			this.tbpFont = new System.Windows.Forms.TabPage();
			this.lstFonts = new System.Windows.Forms.ListBox();
			this.lstStyle = new System.Windows.Forms.ListBox();
			this.lblExample = new System.Windows.Forms.Label();
			this.lblFS = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabSettings.SuspendLayout();
			this.tbpAccount.SuspendLayout();
			this.tbpFont.SuspendLayout();
			this.SuspendLayout();
			this.tabSettings.Controls.Add(this.tbpAccount);
			this.tabSettings.Controls.Add(this.tbpFont);
			this.tabSettings.Location = new System.Drawing.Point(2, 4);
			this.tabSettings.Name = "tabSettings";
			this.tabSettings.SelectedIndex = 0;
			this.tabSettings.Size = new System.Drawing.Size(256, 192);
			this.tabSettings.TabIndex = 0;
			this.tbpAccount.Controls.Add(this.txtPassword);
			this.tbpAccount.Controls.Add(this.rtbChannel);
			this.tbpAccount.Controls.Add(this.rtbNickname);
			this.tbpAccount.Controls.Add(this.rtbEmail);
			this.tbpAccount.Controls.Add(this.lblRoom);
			this.tbpAccount.Controls.Add(this.lblNickname);
			this.tbpAccount.Controls.Add(this.lblPassword);
			this.tbpAccount.Controls.Add(this.lblEmail);
			this.tbpAccount.Location = new System.Drawing.Point(4, 22);
			this.tbpAccount.Name = "tbpAccount";
			this.tbpAccount.Padding = new System.Windows.Forms.Padding(3);
			this.tbpAccount.Size = new System.Drawing.Size(248, 166);
			this.tbpAccount.TabIndex = 0;
			this.tbpAccount.Text = "Account";
			this.tbpAccount.UseVisualStyleBackColor = true;
			this.txtPassword.Location = new System.Drawing.Point(10, 58);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(163, 20);
			this.txtPassword.TabIndex = 2;
			this.txtPassword.UseSystemPasswordChar = true;
			this.rtbChannel.DetectUrls = false;
			this.rtbChannel.Location = new System.Drawing.Point(10, 136);
			this.rtbChannel.Multiline = false;
			this.rtbChannel.Name = "rtbChannel";
			this.rtbChannel.Size = new System.Drawing.Size(163, 20);
			this.rtbChannel.TabIndex = 4;
			this.rtbChannel.Text = "";
			this.rtbNickname.DetectUrls = false;
			this.rtbNickname.Location = new System.Drawing.Point(9, 97);
			this.rtbNickname.Multiline = false;
			this.rtbNickname.Name = "rtbNickname";
			this.rtbNickname.Size = new System.Drawing.Size(163, 20);
			this.rtbNickname.TabIndex = 3;
			this.rtbNickname.Text = "";
			this.rtbEmail.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.rtbEmail.DetectUrls = false;
			this.rtbEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 0);
			this.rtbEmail.Location = new System.Drawing.Point(10, 19);
			this.rtbEmail.Multiline = false;
			this.rtbEmail.Name = "rtbEmail";
			this.rtbEmail.Size = new System.Drawing.Size(163, 20);
			this.rtbEmail.TabIndex = 1;
			this.rtbEmail.Text = "";
			this.lblRoom.AutoSize = true;
			this.lblRoom.Location = new System.Drawing.Point(9, 120);
			this.lblRoom.Name = "lblRoom";
			this.lblRoom.Size = new System.Drawing.Size(55, 13);
			this.lblRoom.TabIndex = 8;
			this.lblRoom.Text = "Chatroom:";
			this.lblNickname.AutoSize = true;
			this.lblNickname.Location = new System.Drawing.Point(7, 81);
			this.lblNickname.Name = "lblNickname";
			this.lblNickname.Size = new System.Drawing.Size(58, 13);
			this.lblNickname.TabIndex = 4;
			this.lblNickname.Text = "Nickname:";
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(7, 42);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(56, 13);
			this.lblPassword.TabIndex = 3;
			this.lblPassword.Text = "Password:";
			this.lblEmail.AutoSize = true;
			this.lblEmail.Location = new System.Drawing.Point(6, 3);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(35, 13);
			this.lblEmail.TabIndex = 0;
			this.lblEmail.Text = "Email:";
			this.tbpFont.Controls.Add(this.lstFonts);
			this.tbpFont.Controls.Add(this.lstStyle);
			this.tbpFont.Controls.Add(this.lblExample);
			this.tbpFont.Controls.Add(this.lblFS);
			this.tbpFont.Location = new System.Drawing.Point(4, 22);
			this.tbpFont.Name = "tbpFont";
			this.tbpFont.Padding = new System.Windows.Forms.Padding(3);
			this.tbpFont.Size = new System.Drawing.Size(248, 166);
			this.tbpFont.TabIndex = 1;
			this.tbpFont.Text = "Font Settings";
			this.tbpFont.UseVisualStyleBackColor = true;
			this.lstFonts.FormattingEnabled = true;
			this.lstFonts.Location = new System.Drawing.Point(8, 28);
			this.lstFonts.Name = "lstFonts";
			this.lstFonts.Size = new System.Drawing.Size(156, 69);
			this.lstFonts.Sorted = true;
			this.lstFonts.TabIndex = 4;
			this.lstStyle.FormattingEnabled = true;
			this.lstStyle.Location = new System.Drawing.Point(170, 28);
			this.lstStyle.Name = "lstStyle";
			this.lstStyle.Size = new System.Drawing.Size(70, 69);
			this.lstStyle.TabIndex = 3;
			this.lblExample.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte) 0);
			this.lblExample.Location = new System.Drawing.Point(32, 118);
			this.lblExample.Name = "lblExample";
			this.lblExample.Size = new System.Drawing.Size(178, 26);
			this.lblExample.TabIndex = 2;
			this.lblExample.Text = "Click for Colors!";
			this.lblExample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblExample.Click += new System.EventHandler(this.lblExample_Click);
			this.lblFS.AutoSize = true;
			this.lblFS.Location = new System.Drawing.Point(6, 12);
			this.lblFS.Name = "lblFS";
			this.lblFS.Size = new System.Drawing.Size(78, 13);
			this.lblFS.TabIndex = 1;
			this.lblFS.Text = "Font Selection:";
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(140, 200);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(56, 26);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(202, 200);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(56, 26);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(260, 229);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tabSettings);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Setup";
			this.ShowInTaskbar = false;
			this.Text = "Setup";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.Setup_Load);
			this.tabSettings.ResumeLayout(false);
			this.tbpAccount.ResumeLayout(false);
			this.tbpAccount.PerformLayout();
			this.tbpFont.ResumeLayout(false);
			this.tbpFont.PerformLayout();
			this.ResumeLayout(false);
		}
		/// \brief Event listener for when the OK button is pressed.
		/// 
		/// Used for saving information, and changing the current font in use by the client.
		/// \param sender Contains a reference to the control that raised the event.
		/// \param e Contains the state information and any event data associated with the event.
		/// \return void
		/// \since 1.0
		private void btnOK_Click(object sender, EventArgs e)
		{
			//Opening Settings File
			string file = System.Windows.Forms.Application.StartupPath + "\\DragonChat.ini";
			IniFile ini = new IniFile(file);
			if(!client.IsConnected){
				//Writing Account Information
				Client.Email = rtbEmail.Text;
				ini.WriteValue("Settings","Email", rtbEmail.Text);
				Client.Password = txtPassword.Text;
				ini.WriteValue("Settings","Password", txtPassword.Text);
				Client.Nickname = rtbNickname.Text;
				ini.WriteValue("Settings","Nickname",rtbNickname.Text);
				Client.Channel = rtbChannel.Text;
				ini.WriteValue("Settings","Channel", rtbChannel.Text);
			}
			//Writing Font Settings
			client.InputFont = new Font(fontfamily,client.GetFontSize(),fstyle);
			client.InputColor = lblExample.ForeColor;
			ini.WriteValue("Settings","Font",fontfamily.Name);
			ini.WriteValue("Settings","Bold",client.InputFont.Bold.ToString());
			ini.WriteValue("Settings","Italic",client.InputFont.Italic.ToString());
			ini.WriteValue("Settings","Color",lblExample.ForeColor.R.ToString() + "," + lblExample.ForeColor.G.ToString() + "," + lblExample.ForeColor.B.ToString());

			Close();
		}
		/// \brief Event listener for when the Cancel button is pressed.
		/// 
		/// Closes the form upon the press of the Cancel button and does not save any changes.
		/// \param sender Contains a reference to the control that raised the event.
		/// \param e Contains the state information and any event data associated with the event.
		/// \return void
		/// \since 1.0
		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		/// \brief Fills the account fields when the form loads.
		/// 
		/// Occurs after the constructor.
		/// \since 1.0
		private void Setup_Load(object sender, EventArgs e)
		{
			rtbEmail.Text = Client.Email;
			txtPassword.Text = Client.Password;
			rtbNickname.Text = Client.Nickname;
			rtbChannel.Text = Client.Channel;
		}
		/// \brief Event listener for when a color is selected.
		/// 
		/// When the example text is pressed, it opens a color dialog and previews the font
		/// in the chosen color.
		/// \param sender Contains a reference to the control that raised the event.
		/// \param e Contains the state information and any event data associated with the event.
		/// \since 1.0
		/// The use of a color dialog form provides an easy interface for people who don't know RGB
		/// values off the top of their heads to change it dynamically and with ease.
		private void lblExample_Click(object sender, EventArgs e)
		{
			ColorDialog cd = new ColorDialog();
			if(cd.ShowDialog() != DialogResult.Cancel){
				lblExample.ForeColor = cd.Color;
			}
			cd.Dispose();
		}
		#endregion

		#region Fields
		/// \brief Default components container.
		/// 
		/// Container for the form's components, released when the form is disposed.
		/// \since 1.0
		private System.ComponentModel.IContainer components;

		/// \brief Tab Control for displaying the tab panels.
		/// 
		/// A control which holds other controls. Can house multiple groups of controls. Displays
		/// TabPage based controls.
		/// \since 1.0
		/// Splitting the program into two parts, the font setting, and the user credential is
		/// something that is not necessary for the program to work, but adds efficiency and increases
		/// presentation capabilities.
		private System.Windows.Forms.TabControl tabSettings;
		/// \brief Tab page housing the account controls.
		/// 
		/// The account controls are the password, email, nickname, and room fields. It displays
		/// the input fields and their accompanying labels.
		/// \since 1.0
		private System.Windows.Forms.TabPage tbpAccount;
		/// \brief Label for the Email Field
		/// 
		/// Describes what the field does.
		/// \since 1.0
		private System.Windows.Forms.Label lblEmail;
		/// \brief Tab page housing the font setting controls.
		/// 
		/// The font settings are the font family and the font style along with the example text
		/// that opens the color picker. Displays the list boxes, the example text and the label
		/// describing them.
		/// \since 1.0
		private System.Windows.Forms.TabPage tbpFont;
		/// \brief Label for the Password Field
		/// 
		/// Describes what the field does.
		/// \since 1.0
		private System.Windows.Forms.Label lblPassword;
		/// \brief Label for the Nickname Field
		/// 
		/// Describes what the field does.
		/// \since 1.0
		private System.Windows.Forms.Label lblNickname;
		/// \brief Label for the Chat Room Field.
		/// 
		/// Describes what the field does.
		/// \since 1.0
		private System.Windows.Forms.Label lblRoom;
		/// \brief Control that controls saving information.
		/// 
		/// When pressed, it saves the information inputted into the setup.
		/// \since 1.0
		private System.Windows.Forms.Button btnOK;
		/// \brief Control that closes the form
		/// 
		/// Closes the form without saving any changes.
		/// \since 1.0
		private System.Windows.Forms.Button btnCancel;
		/// \brief Label describing the font selection.
		/// 
		/// Explains what the font lists choose.
		/// \since 1.0
		private System.Windows.Forms.Label lblFS;
		/// \brief Example text and color selector.
		/// 
		/// Shows what the text would look like with the selected font, style and color. When
		/// pressed, calls the color dialog and then updates the color.
		/// \since 1.0
		private System.Windows.Forms.Label lblExample;
		/// \brief Box displaying the styles available for the selected font.
		/// 
		/// Updated when a font is selected to display the style. Triggers an event when changed.
		/// \since 1.0
		private System.Windows.Forms.ListBox lstStyle;

		/// \brief List containing the fonts installed on the user's computer
		/// 
		/// Triggers an event when changed. Is read by the client to select the fonts.
		/// \since 1.0
		private System.Windows.Forms.ListBox lstFonts;

		/// <summary>Box for the nickname input. Allows RTB formatting.</summary>
		private System.Windows.Forms.RichTextBox rtbNickname;
		/// <summary>Box for the Email Input. Allows RTB formatting.</summary>
		private System.Windows.Forms.RichTextBox rtbEmail;
		/// <summary>Box for the chat room input. Allows RTB formatting.</summary>
		private System.Windows.Forms.RichTextBox rtbChannel;
		/// <summary>Box for the password input.</summary>
		private System.Windows.Forms.TextBox txtPassword;

		/// <summary>Boolean reading whether or not the font has been changed</summary>
		/// 
		/// Used for maintaining the style for the form. Reads a value that marks if
		/// the font family has been changed.
		/// \since 1.0
		private bool fontchange;
		/// <summary>The client whose settings are edited by the setup form.</summary>
		/// 
		/// Allows for changes made to the selected items to be saved and displayed well.
		/// \since 1.0
		private Client client;
		/// <summary>Field for marking the currently selected font family.</summary>
		/// 
		/// This field holds the currently selected font while the setup box is open.
		/// \since 1.0
		private System.Drawing.FontFamily fontfamily;
		/// <summary>Field for marking the currently selected font style.</summary>
		/// 
		/// This field holds the current font style that is to be applied until a new one is selected.
		/// \since 1.0
		/// Difference between this and the client is that the client is what is updated to reflect
		/// the changes made to these fields when the ok button is pressed. This field keeps the
		/// changes.
		private System.Drawing.FontStyle fstyle;
		
		#endregion
	}
}
