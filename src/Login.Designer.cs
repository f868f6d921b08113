namespace DragonChat
{
    partial class Login
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.channelLbl = new System.Windows.Forms.Label();
            this.inEmail = new System.Windows.Forms.TextBox();
            this.inChannel = new System.Windows.Forms.TextBox();
            this.reConnect = new System.Windows.Forms.CheckBox();
            this.Password = new System.Windows.Forms.TextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(37, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(250, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "By using this program you agree to the ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(301, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Terms of Service";
            this.label2.Click += new System.EventHandler(this.tosLink);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(111, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 14);
            this.label4.TabIndex = 5;
            this.label4.Text = "Email";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(98, 106);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 14);
            this.label5.TabIndex = 6;
            this.label5.Text = "Password";
            // 
            // channelLbl
            // 
            this.channelLbl.BackColor = System.Drawing.Color.White;
            this.channelLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.channelLbl.ForeColor = System.Drawing.Color.Navy;
            this.channelLbl.Location = new System.Drawing.Point(0, 128);
            this.channelLbl.Name = "channelLbl";
            this.channelLbl.Size = new System.Drawing.Size(146, 14);
            this.channelLbl.TabIndex = 7;
            this.channelLbl.Text = "Moves me between:";
            this.channelLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // inEmail
            // 
            this.inEmail.BackColor = System.Drawing.SystemColors.Window;
            this.inEmail.Location = new System.Drawing.Point(150, 83);
            this.inEmail.Name = "inEmail";
            this.inEmail.Size = new System.Drawing.Size(150, 20);
            this.inEmail.TabIndex = 2;
            // 
            // inChannel
            // 
            this.inChannel.BackColor = System.Drawing.SystemColors.Window;
            this.inChannel.Location = new System.Drawing.Point(150, 127);
            this.inChannel.Name = "inChannel";
            this.inChannel.Size = new System.Drawing.Size(150, 20);
            this.inChannel.TabIndex = 4;
            // 
            // reConnect
            // 
            this.reConnect.AutoSize = true;
            this.reConnect.BackColor = System.Drawing.Color.White;
            this.reConnect.Checked = true;
            this.reConnect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.reConnect.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reConnect.ForeColor = System.Drawing.Color.Black;
            this.reConnect.Location = new System.Drawing.Point(150, 149);
            this.reConnect.Name = "reConnect";
            this.reConnect.Size = new System.Drawing.Size(169, 18);
            this.reConnect.TabIndex = 8;
            this.reConnect.Text = "Automatically Re-Connect Me";
            this.reConnect.UseVisualStyleBackColor = false;
            // 
            // Password
            // 
            this.Password.BackColor = System.Drawing.SystemColors.Window;
            this.Password.Location = new System.Drawing.Point(150, 105);
            this.Password.Name = "Password";
            this.Password.PasswordChar = '*';
            this.Password.Size = new System.Drawing.Size(150, 20);
            this.Password.TabIndex = 3;
            // 
            // btnLogin
            // 
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLogin.Location = new System.Drawing.Point(296, 177);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(56, 24);
            this.btnLogin.TabIndex = 9;
            this.btnLogin.Text = "OK";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // Login
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(360, 210);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.reConnect);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.inEmail);
            this.Controls.Add(this.Password);
            this.Controls.Add(this.channelLbl);
            this.Controls.Add(this.inChannel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::DragonChat.Properties.Resources.dclogo;
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Login";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label channelLbl;
        private System.Windows.Forms.TextBox inEmail;
        private System.Windows.Forms.TextBox inChannel;
        private System.Windows.Forms.CheckBox reConnect;
        private System.Windows.Forms.TextBox Password;
        private System.Windows.Forms.Button btnLogin;
    }
}
