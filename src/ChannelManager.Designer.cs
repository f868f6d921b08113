namespace DragonChat
{
    partial class ChannelManager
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
            System.Windows.Forms.Label nameLabel;
            System.Windows.Forms.Label creationLabel;
            System.Windows.Forms.Label categoryLabel;
            System.Windows.Forms.Label topicLabel;
            System.Windows.Forms.Label joinLabel;
            this.changeHost = new System.Windows.Forms.Button();
            this.changeOwner = new System.Windows.Forms.Button();
            this.setCategory = new System.Windows.Forms.Button();
            this.setTopic = new System.Windows.Forms.Button();
            this.setWelcome = new System.Windows.Forms.Button();
            this.cboCategory = new System.Windows.Forms.ComboBox();
            this.lblOwner = new System.Windows.Forms.Label();
            this.lblHost = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblCreation = new System.Windows.Forms.Label();
            this.txtTopic = new System.Windows.Forms.TextBox();
            this.txtWelcome = new System.Windows.Forms.TextBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            nameLabel = new System.Windows.Forms.Label();
            creationLabel = new System.Windows.Forms.Label();
            categoryLabel = new System.Windows.Forms.Label();
            topicLabel = new System.Windows.Forms.Label();
            joinLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            nameLabel.AutoSize = true;
            nameLabel.Location = new System.Drawing.Point(8, 8);
            nameLabel.Name = "nameLabel";
            nameLabel.Size = new System.Drawing.Size(82, 13);
            nameLabel.TabIndex = 0;
            nameLabel.Text = "Channel Name:";
            // 
            // creationLabel
            // 
            creationLabel.AutoSize = true;
            creationLabel.Location = new System.Drawing.Point(232, 8);
            creationLabel.Name = "creationLabel";
            creationLabel.Size = new System.Drawing.Size(69, 13);
            creationLabel.TabIndex = 2;
            creationLabel.Text = "Created On: ";
            // 
            // categoryLabel
            // 
            categoryLabel.AutoSize = true;
            categoryLabel.Location = new System.Drawing.Point(8, 32);
            categoryLabel.Name = "categoryLabel";
            categoryLabel.Size = new System.Drawing.Size(52, 13);
            categoryLabel.TabIndex = 4;
            categoryLabel.Text = "Category:";
            // 
            // topicLabel
            // 
            topicLabel.AutoSize = true;
            topicLabel.Location = new System.Drawing.Point(8, 72);
            topicLabel.Name = "topicLabel";
            topicLabel.Size = new System.Drawing.Size(36, 13);
            topicLabel.TabIndex = 77;
            topicLabel.Text = "Topic:";
            // 
            // joinLabel
            // 
            joinLabel.AutoSize = true;
            joinLabel.Location = new System.Drawing.Point(8, 216);
            joinLabel.Name = "joinLabel";
            joinLabel.Size = new System.Drawing.Size(88, 13);
            joinLabel.TabIndex = 78;
            joinLabel.Text = "Welcome Message";
            // 
            // changeHost
            // 
            this.changeHost.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.changeHost.Location = new System.Drawing.Point(128, 192);
            this.changeHost.Name = "changeHost";
            this.changeHost.Size = new System.Drawing.Size(48, 23);
            this.changeHost.TabIndex = 11;
            this.changeHost.Text = "&Change";
            this.changeHost.Click += new System.EventHandler(this.changeHost_Click);
            // 
            // changeOwner
            // 
            this.changeOwner.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.changeOwner.Location = new System.Drawing.Point(128, 168);
            this.changeOwner.Name = "changeOwner";
            this.changeOwner.Size = new System.Drawing.Size(48, 23);
            this.changeOwner.TabIndex = 10;
            this.changeOwner.Text = "C&hange";
            this.changeOwner.Click += new System.EventHandler(this.changeOwner_Click);
            // 
            // setCategory
            // 
            this.setCategory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.setCategory.Location = new System.Drawing.Point(224, 60);
            this.setCategory.Name = "setCategory";
            this.setCategory.Size = new System.Drawing.Size(56, 23);
            this.setCategory.TabIndex = 13;
            this.setCategory.Text = "&Set";
            this.setCategory.Click += new System.EventHandler(this.setCategory_Click);
            // 
            // setTopic
            // 
            this.setTopic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.setTopic.Location = new System.Drawing.Point(224, 148);
            this.setTopic.Name = "setTopic";
            this.setTopic.Size = new System.Drawing.Size(56, 23);
            this.setTopic.TabIndex = 15;
            this.setTopic.Text = "Set &Topic";
            this.setTopic.Click += new System.EventHandler(this.setTopic_Click);
            // 
            // setWelcome
            // 
            this.setWelcome.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.setWelcome.Location = new System.Drawing.Point(224, 236);
            this.setWelcome.Name = "setWelcome";
            this.setWelcome.Size = new System.Drawing.Size(56, 23);
            this.setWelcome.TabIndex = 17;
            this.setWelcome.Text = "&Set";
            this.setWelcome.Click += new System.EventHandler(this.setWelcome_Click);
            // 
            // cboCategory
            // 
            this.cboCategory.Items.AddRange(new object[] {
            "Business & Professionals",
            "Computers",
            "General Chat",
            "Gender & Lifestyles",
            "Gossiping",
            "Society"});
            this.cboCategory.Location = new System.Drawing.Point(8, 48);
            this.cboCategory.Name = "cboCategory";
            this.cboCategory.Size = new System.Drawing.Size(280, 21);
            this.cboCategory.TabIndex = 12;
            this.cboCategory.SelectedIndexChanged += new System.EventHandler(this.cboCategory_SelectedIndexChanged);
            // 
            // lblOwner
            // 
            this.lblOwner.AutoSize = true;
            this.lblOwner.BackColor = System.Drawing.Color.White;
            this.lblOwner.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOwner.Location = new System.Drawing.Point(12, 172);
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Size = new System.Drawing.Size(72, 14);
            this.lblOwner.TabIndex = 18;
            this.lblOwner.Text = "Unknown";
            // 
            // lblHost
            // 
            this.lblHost.AutoSize = true;
            this.lblHost.BackColor = System.Drawing.Color.White;
            this.lblHost.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHost.Location = new System.Drawing.Point(12, 196);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new System.Drawing.Size(72, 14);
            this.lblHost.TabIndex = 19;
            this.lblHost.Text = "Unknown";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.White;
            this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(12, 24);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(72, 14);
            this.lblName.TabIndex = 20;
            this.lblName.Text = "Unknown";
            // 
            // lblCreation
            // 
            this.lblCreation.AutoSize = true;
            this.lblCreation.BackColor = System.Drawing.Color.White;
            this.lblCreation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreation.Location = new System.Drawing.Point(232, 24);
            this.lblCreation.Name = "lblCreation";
            this.lblCreation.Size = new System.Drawing.Size(72, 14);
            this.lblCreation.TabIndex = 21;
            this.lblCreation.Text = "Unknown";
            // 
            // txtTopic
            // 
            this.txtTopic.AcceptsReturn = true;
            this.txtTopic.Location = new System.Drawing.Point(8, 88);
            this.txtTopic.Multiline = true;
            this.txtTopic.Name = "txtTopic";
            this.txtTopic.Size = new System.Drawing.Size(280, 56);
            this.txtTopic.TabIndex = 14;
            // 
            // txtWelcome
            // 
            this.txtWelcome.AcceptsReturn = true;
            this.txtWelcome.Location = new System.Drawing.Point(8, 232);
            this.txtWelcome.Multiline = true;
            this.txtWelcome.Name = "txtWelcome";
            this.txtWelcome.Size = new System.Drawing.Size(280, 56);
            this.txtWelcome.TabIndex = 16;
            // 
            // btnRefresh
            // 
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRefresh.Location = new System.Drawing.Point(128, 296);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(48, 23);
            this.btnRefresh.TabIndex = 18;
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // ChannelManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(361, 328);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(joinLabel);
            this.Controls.Add(topicLabel);
            this.Controls.Add(this.setWelcome);
            this.Controls.Add(this.setTopic);
            this.Controls.Add(this.lblCreation);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblHost);
            this.Controls.Add(this.lblOwner);
            this.Controls.Add(creationLabel);
            this.Controls.Add(categoryLabel);
            this.Controls.Add(this.setCategory);
            this.Controls.Add(this.cboCategory);
            this.Controls.Add(nameLabel);
            this.Controls.Add(this.changeHost);
            this.Controls.Add(this.changeOwner);
            this.Controls.Add(this.txtWelcome);
            this.Controls.Add(this.txtTopic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = global::DragonChat.Properties.Resources.dclogo;
            this.MaximumSize = new System.Drawing.Size(369, 362);
            this.MinimumSize = new System.Drawing.Size(369, 362);
            this.Name = "ChannelManager";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Channel Manager";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button changeHost;
        private System.Windows.Forms.Button changeOwner;
        private System.Windows.Forms.Button setCategory;
        private System.Windows.Forms.Button setTopic;
        private System.Windows.Forms.Button setWelcome;
        private System.Windows.Forms.ComboBox cboCategory;
        public System.Windows.Forms.Label lblOwner;
        public System.Windows.Forms.Label lblHost;
        public System.Windows.Forms.Label lblName;
        public System.Windows.Forms.Label lblCreation;
        public System.Windows.Forms.TextBox txtTopic;
        public System.Windows.Forms.TextBox txtWelcome;
        private System.Windows.Forms.Button btnRefresh;
    }
}
