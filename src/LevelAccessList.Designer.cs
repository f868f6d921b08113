namespace DragonChat
{
    partial class LevelAccessList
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lvlLabel;
            System.Windows.Forms.Label addrLabel;
            System.Windows.Forms.Label timeLabel;
            System.Windows.Forms.Label reasonLabel;
            System.Windows.Forms.Label nickLabel;
            this.lvwAccess = new System.Windows.Forms.ListView();
            this.hdrLevel = new System.Windows.Forms.ColumnHeader();
            this.hdrAddress = new System.Windows.Forms.ColumnHeader();
            this.hdrNickname = new System.Windows.Forms.ColumnHeader();
            this.hdrTimelimit = new System.Windows.Forms.ColumnHeader();
            this.accessContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ownerAccessMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.hostAccessMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.voiceAccessMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.denyAccessMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAccessMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.clearDenyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.clearVoiceMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.clearHostMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.clearOwnerMenu = new System.Windows.Forms.ToolStripMenuItem();
            lvlLabel = new System.Windows.Forms.Label();
            addrLabel = new System.Windows.Forms.Label();
            timeLabel = new System.Windows.Forms.Label();
            reasonLabel = new System.Windows.Forms.Label();
            nickLabel = new System.Windows.Forms.Label();
            this.accessContext.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvlLabel
            // 
            lvlLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            lvlLabel.AutoSize = true;
            lvlLabel.BackColor = System.Drawing.Color.Transparent;
            lvlLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lvlLabel.Location = new System.Drawing.Point(8, 8);
            lvlLabel.Name = "lvlLabel";
            lvlLabel.Size = new System.Drawing.Size(32, 13);
            lvlLabel.TabIndex = 25;
            lvlLabel.Text = "Level";
            // 
            // addrLabel
            // 
            addrLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            addrLabel.AutoSize = true;
            addrLabel.BackColor = System.Drawing.Color.Transparent;
            addrLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            addrLabel.Location = new System.Drawing.Point(56, 8);
            addrLabel.Name = "addrLabel";
            addrLabel.Size = new System.Drawing.Size(42, 13);
            addrLabel.TabIndex = 26;
            addrLabel.Text = "Address";
            // 
            // timeLabel
            // 
            timeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            timeLabel.AutoSize = true;
            timeLabel.BackColor = System.Drawing.Color.Transparent;
            timeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            timeLabel.Location = new System.Drawing.Point(328, 8);
            timeLabel.Name = "timeLabel";
            timeLabel.Size = new System.Drawing.Size(50, 13);
            timeLabel.TabIndex = 29;
            timeLabel.Text = "Timelimit";
            // 
            // reasonLabel
            // 
            reasonLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            reasonLabel.AutoSize = true;
            reasonLabel.BackColor = System.Drawing.Color.Transparent;
            reasonLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            reasonLabel.Location = new System.Drawing.Point(416, 8);
            reasonLabel.Name = "reasonLabel";
            reasonLabel.Size = new System.Drawing.Size(41, 13);
            reasonLabel.TabIndex = 35;
            reasonLabel.Text = "Reason";
            // 
            // nickLabel
            // 
            nickLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            nickLabel.AutoSize = true;
            nickLabel.BackColor = System.Drawing.Color.Transparent;
            nickLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            nickLabel.Location = new System.Drawing.Point(256, 8);
            nickLabel.Name = "nickLabel";
            nickLabel.Size = new System.Drawing.Size(58, 13);
            nickLabel.TabIndex = 37;
            nickLabel.Text = "Nickname";
            // 
            // lvwAccess
            // 
            this.lvwAccess.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwAccess.BackColor = System.Drawing.Color.White;
            this.lvwAccess.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrLevel,
            this.hdrAddress,
            this.hdrNickname,
            this.hdrTimelimit});
            this.lvwAccess.ContextMenuStrip = this.accessContext;
            this.lvwAccess.FullRowSelect = true;
            this.lvwAccess.GridLines = true;
            this.lvwAccess.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwAccess.HideSelection = false;
            this.lvwAccess.LabelEdit = true;
            this.lvwAccess.Location = new System.Drawing.Point(8, 24);
            this.lvwAccess.MultiSelect = false;
            this.lvwAccess.Name = "lvwAccess";
            this.lvwAccess.Size = new System.Drawing.Size(744, 405);
            this.lvwAccess.TabIndex = 24;
            this.lvwAccess.UseCompatibleStateImageBehavior = false;
            this.lvwAccess.View = System.Windows.Forms.View.Details;
            this.lvwAccess.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.itemEdited);
            this.lvwAccess.SelectedIndexChanged += new System.EventHandler(this.lvwAccess_SelectedIndexChanged);
            // 
            // hdrLevel
            // 
            this.hdrLevel.Width = 140;
            // 
            // hdrAddress
            // 
            this.hdrAddress.Width = 120;
            // 
            // hdrNickname
            // 
            this.hdrNickname.Width = 120;
            // 
            // hdrTimelimit
            // 
            this.hdrTimelimit.Width = 360;
            // 
            // accessContext
            // 
            this.accessContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ownerAccessMenu,
            this.hostAccessMenu,
            this.voiceAccessMenu,
            this.denyAccessMenu,
            this.deleteAccessMenu,
            this.clearDenyMenu,
            this.clearVoiceMenu,
            this.clearHostMenu,
            this.clearOwnerMenu});
            this.accessContext.Name = "accessContext";
            this.accessContext.Size = new System.Drawing.Size(207, 202);
            this.accessContext.Text = "Add Access";
            // 
            // ownerAccessMenu
            // 
            this.ownerAccessMenu.Image = global::DragonChat.Properties.Resources.owner;
            this.ownerAccessMenu.Name = "ownerAccessMenu";
            this.ownerAccessMenu.Size = new System.Drawing.Size(206, 24);
            this.ownerAccessMenu.Text = "Set Owner Access";
            this.ownerAccessMenu.Click += new System.EventHandler(this.ownerAccessMenu_Click);
            // 
            // hostAccessMenu
            // 
            this.hostAccessMenu.Image = global::DragonChat.Properties.Resources.host;
            this.hostAccessMenu.Name = "hostAccessMenu";
            this.hostAccessMenu.Size = new System.Drawing.Size(206, 24);
            this.hostAccessMenu.Text = "Set Host Access";
            this.hostAccessMenu.Click += new System.EventHandler(this.hostAccessMenu_Click);
            // 
            // voiceAccessMenu
            // 
            this.voiceAccessMenu.Image = global::DragonChat.Properties.Resources.voice;
            this.voiceAccessMenu.Name = "voiceAccessMenu";
            this.voiceAccessMenu.Size = new System.Drawing.Size(206, 24);
            this.voiceAccessMenu.Text = "Set Voice Access";
            this.voiceAccessMenu.Click += new System.EventHandler(this.voiceAccessMenu_Click);
            // 
            // denyAccessMenu
            // 
            this.denyAccessMenu.Image = global::DragonChat.Properties.Resources.iggy;
            this.denyAccessMenu.Name = "denyAccessMenu";
            this.denyAccessMenu.Size = new System.Drawing.Size(206, 24);
            this.denyAccessMenu.Text = "Set Deny(Ban) Access";
            this.denyAccessMenu.Click += new System.EventHandler(this.denyAccessMenu_Click);
            // 
            // deleteAccessMenu
            // 
            this.deleteAccessMenu.Enabled = false;
            this.deleteAccessMenu.Name = "deleteAccessMenu";
            this.deleteAccessMenu.Size = new System.Drawing.Size(206, 24);
            this.deleteAccessMenu.Text = "Delete Selected";
            this.deleteAccessMenu.Click += new System.EventHandler(this.deleteAccessMenu_Click);
            // 
            // clearDenyMenu
            // 
            this.clearDenyMenu.Name = "clearDenyMenu";
            this.clearDenyMenu.Size = new System.Drawing.Size(206, 24);
            this.clearDenyMenu.Text = "Clear Deny Access";
            this.clearDenyMenu.Click += new System.EventHandler(this.clearDenyMenu_Click);
            // 
            // clearVoiceMenu
            // 
            this.clearVoiceMenu.Name = "clearVoiceMenu";
            this.clearVoiceMenu.Size = new System.Drawing.Size(206, 24);
            this.clearVoiceMenu.Text = "Clear Voice Access";
            this.clearVoiceMenu.Click += new System.EventHandler(this.clearVoiceMenu_Click);
            // 
            // clearHostMenu
            // 
            this.clearHostMenu.Name = "clearHostMenu";
            this.clearHostMenu.Size = new System.Drawing.Size(206, 24);
            this.clearHostMenu.Text = "Clear Host Access";
            this.clearHostMenu.Click += new System.EventHandler(this.clearHostMenu_Click);
            // 
            // clearOwnerMenu
            // 
            this.clearOwnerMenu.Name = "clearOwnerMenu";
            this.clearOwnerMenu.Size = new System.Drawing.Size(206, 24);
            this.clearOwnerMenu.Text = "Clear Owner Access";
            this.clearOwnerMenu.Click += new System.EventHandler(this.clearOwnerMenu_Click);
            // 
            // AccessList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(760, 437);
            this.Controls.Add(nickLabel);
            this.Controls.Add(reasonLabel);
            this.Controls.Add(timeLabel);
            this.Controls.Add(addrLabel);
            this.Controls.Add(lvlLabel);
            this.Controls.Add(this.lvwAccess);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = global::DragonChat.Properties.Resources.dclogo;
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "AccessList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Access List";
            this.accessContext.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView lvwAccess;
        private System.Windows.Forms.ColumnHeader hdrAddress;
        private System.Windows.Forms.ColumnHeader hdrLevel;
        private System.Windows.Forms.ColumnHeader hdrTimelimit;
        private System.Windows.Forms.ColumnHeader hdrNickname;
        private System.Windows.Forms.ContextMenuStrip accessContext;
        private System.Windows.Forms.ToolStripMenuItem ownerAccessMenu;
        private System.Windows.Forms.ToolStripMenuItem hostAccessMenu;
        private System.Windows.Forms.ToolStripMenuItem voiceAccessMenu;
        private System.Windows.Forms.ToolStripMenuItem denyAccessMenu;
        private System.Windows.Forms.ToolStripMenuItem deleteAccessMenu;
        private System.Windows.Forms.ToolStripMenuItem clearDenyMenu;
        private System.Windows.Forms.ToolStripMenuItem clearVoiceMenu;
        private System.Windows.Forms.ToolStripMenuItem clearHostMenu;
        private System.Windows.Forms.ToolStripMenuItem clearOwnerMenu;
    }
}
