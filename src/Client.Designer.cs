namespace DragonChat
{
    partial class Client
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
            if (TrayIcon != null) 
            {
                TrayIcon.Visible = false;
                TrayIcon.Dispose();
                TrayIcon = null;
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Client));
            this.imgNicknames = new System.Windows.Forms.ImageList(this.components);
            this.mnuNicklist = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.whisperToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ignoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.localTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.ownerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GiveOwnerMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.TakeOwnerMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.hostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GiveHostMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.TakeHostMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.helpOpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GiveHelpOpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.TakeHelpOpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.voiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GiveVoiceMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.TakeVoiceMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.kickToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.QuickKickMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.CustomKickMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.RandomKickMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.banToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.QuickBanMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.CustomBanMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.RandomBanMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.accessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ownerAccessMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.hostAccessMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.voiceAccessMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.denyAccessMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.AccessManagerMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ms = new System.Windows.Forms.MenuStrip();
            this.TrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.lvwNicknames = new DragonChat.ExListView();
            this.hdrNickname = new System.Windows.Forms.ColumnHeader();
            this.hdrStatus = new System.Windows.Forms.ColumnHeader();
            this.rtbInput = new DragonChat.BZNRichTextBox();
            this.ehDisplay = new System.Windows.Forms.Integration.ElementHost();
            this.rtbOutput = new DragonChat.BuzzenDisplay();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportForumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutDragonChatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNicklist.SuspendLayout();
            this.ms.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgNicknames
            // 
            this.imgNicknames.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgNicknames.ImageStream")));
            this.imgNicknames.TransparentColor = System.Drawing.Color.Transparent;
            this.imgNicknames.Images.SetKeyName(0, "staff.gif");
            this.imgNicknames.Images.SetKeyName(1, "superowner.gif");
            this.imgNicknames.Images.SetKeyName(2, "owner.gif");
            this.imgNicknames.Images.SetKeyName(3, "host.gif");
            this.imgNicknames.Images.SetKeyName(4, "helpop.gif");
            this.imgNicknames.Images.SetKeyName(5, "male.gif");
            this.imgNicknames.Images.SetKeyName(6, "malewpic.gif");
            this.imgNicknames.Images.SetKeyName(7, "female.gif");
            this.imgNicknames.Images.SetKeyName(8, "femalewpic.gif");
            this.imgNicknames.Images.SetKeyName(9, "nogender.gif");
            this.imgNicknames.Images.SetKeyName(10, "nogenderwpic.gif");
            this.imgNicknames.Images.SetKeyName(11, "noprofile.gif");
            this.imgNicknames.Images.SetKeyName(12, "away.gif");
            this.imgNicknames.Images.SetKeyName(13, "spect.gif");
            this.imgNicknames.Images.SetKeyName(14, "iggy.gif");
            this.imgNicknames.Images.SetKeyName(15, "iggy_grey.gif");
            // 
            // mnuNicklist
            // 
            this.mnuNicklist.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.whisperToolStripMenuItem,
            this.viewProfileToolStripMenuItem,
            this.ignoreToolStripMenuItem,
            this.localTimeToolStripMenuItem,
            this.toolStripMenuItem3,
            this.ownerToolStripMenuItem,
            this.hostToolStripMenuItem,
            this.helpOpToolStripMenuItem,
            this.voiceToolStripMenuItem,
            this.kickToolStripMenuItem,
            this.banToolStripMenuItem,
            this.toolStripMenuItem4,
            this.accessToolStripMenuItem});
            this.mnuNicklist.Name = "mnuNicklist";
            this.mnuNicklist.Size = new System.Drawing.Size(137, 258);
            // 
            // whisperToolStripMenuItem
            // 
            this.whisperToolStripMenuItem.Image = global::DragonChat.Properties.Resources.whisper;
            this.whisperToolStripMenuItem.Name = "whisperToolStripMenuItem";
            this.whisperToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.whisperToolStripMenuItem.Text = "Whisper";
            this.whisperToolStripMenuItem.Click += new System.EventHandler(this.whisperToolStripMenuItem_Click);
            // 
            // viewProfileToolStripMenuItem
            // 
            this.viewProfileToolStripMenuItem.Image = global::DragonChat.Properties.Resources.noprofile;
            this.viewProfileToolStripMenuItem.Name = "viewProfileToolStripMenuItem";
            this.viewProfileToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.viewProfileToolStripMenuItem.Text = "View Profile";
            this.viewProfileToolStripMenuItem.Click += new System.EventHandler(this.viewProfileToolStripMenuItem_Click);
            // 
            // ignoreToolStripMenuItem
            // 
            this.ignoreToolStripMenuItem.Image = global::DragonChat.Properties.Resources.iggy;
            this.ignoreToolStripMenuItem.Name = "ignoreToolStripMenuItem";
            this.ignoreToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.ignoreToolStripMenuItem.Text = "Ignore";
            this.ignoreToolStripMenuItem.Click += new System.EventHandler(this.ignoreToolStripMenuItem_Click);
            // 
            // localTimeToolStripMenuItem
            // 
            this.localTimeToolStripMenuItem.Name = "localTimeToolStripMenuItem";
            this.localTimeToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.localTimeToolStripMenuItem.Text = "Local Time";
            this.localTimeToolStripMenuItem.Click += new System.EventHandler(this.localTimeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(133, 6);
            // 
            // ownerToolStripMenuItem
            // 
            this.ownerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.GiveOwnerMenu,
            this.TakeOwnerMenu});
            this.ownerToolStripMenuItem.Image = global::DragonChat.Properties.Resources.owner;
            this.ownerToolStripMenuItem.Name = "ownerToolStripMenuItem";
            this.ownerToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.ownerToolStripMenuItem.Text = "Owner";
            // 
            // GiveOwnerMenu
            // 
            this.GiveOwnerMenu.Name = "GiveOwnerMenu";
            this.GiveOwnerMenu.Size = new System.Drawing.Size(99, 22);
            this.GiveOwnerMenu.Text = "Give";
            this.GiveOwnerMenu.Click += new System.EventHandler(this.GiveOwnerMenu_Click);
            // 
            // TakeOwnerMenu
            // 
            this.TakeOwnerMenu.Name = "TakeOwnerMenu";
            this.TakeOwnerMenu.Size = new System.Drawing.Size(99, 22);
            this.TakeOwnerMenu.Text = "Take";
            this.TakeOwnerMenu.Click += new System.EventHandler(this.TakeOwnerMenu_Click);
            // 
            // hostToolStripMenuItem
            // 
            this.hostToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.GiveHostMenu,
            this.TakeHostMenu});
            this.hostToolStripMenuItem.Image = global::DragonChat.Properties.Resources.host;
            this.hostToolStripMenuItem.Name = "hostToolStripMenuItem";
            this.hostToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.hostToolStripMenuItem.Text = "Host";
            // 
            // GiveHostMenu
            // 
            this.GiveHostMenu.Name = "GiveHostMenu";
            this.GiveHostMenu.Size = new System.Drawing.Size(99, 22);
            this.GiveHostMenu.Text = "Give";
            this.GiveHostMenu.Click += new System.EventHandler(this.GiveHostMenu_Click);
            // 
            // TakeHostMenu
            // 
            this.TakeHostMenu.Name = "TakeHostMenu";
            this.TakeHostMenu.Size = new System.Drawing.Size(99, 22);
            this.TakeHostMenu.Text = "Take";
            this.TakeHostMenu.Click += new System.EventHandler(this.TakeHostMenu_Click);
            // 
            // helpOpToolStripMenuItem
            // 
            this.helpOpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.GiveHelpOpMenu,
            this.TakeHelpOpMenu});
            this.helpOpToolStripMenuItem.Image = global::DragonChat.Properties.Resources.helpop;
            this.helpOpToolStripMenuItem.Name = "helpOpToolStripMenuItem";
            this.helpOpToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.helpOpToolStripMenuItem.Text = "HelpOp";
            // 
            // GiveHelpOpMenu
            // 
            this.GiveHelpOpMenu.Name = "GiveHelpOpMenu";
            this.GiveHelpOpMenu.Size = new System.Drawing.Size(99, 22);
            this.GiveHelpOpMenu.Text = "Give";
            this.GiveHelpOpMenu.Click += new System.EventHandler(this.GiveHelpOpMenu_Click);
            // 
            // TakeHelpOpMenu
            // 
            this.TakeHelpOpMenu.Name = "TakeHelpOpMenu";
            this.TakeHelpOpMenu.Size = new System.Drawing.Size(99, 22);
            this.TakeHelpOpMenu.Text = "Take";
            this.TakeHelpOpMenu.Click += new System.EventHandler(this.TakeHelpOpMenu_Click);
            // 
            // voiceToolStripMenuItem
            // 
            this.voiceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.GiveVoiceMenu,
            this.TakeVoiceMenu});
            this.voiceToolStripMenuItem.Name = "voiceToolStripMenuItem";
            this.voiceToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.voiceToolStripMenuItem.Text = "Voice";
            // 
            // GiveVoiceMenu
            // 
            this.GiveVoiceMenu.Name = "GiveVoiceMenu";
            this.GiveVoiceMenu.Size = new System.Drawing.Size(99, 22);
            this.GiveVoiceMenu.Text = "Give";
            this.GiveVoiceMenu.Click += new System.EventHandler(this.GiveVoiceMenu_Click);
            // 
            // TakeVoiceMenu
            // 
            this.TakeVoiceMenu.Name = "TakeVoiceMenu";
            this.TakeVoiceMenu.Size = new System.Drawing.Size(99, 22);
            this.TakeVoiceMenu.Text = "Take";
            this.TakeVoiceMenu.Click += new System.EventHandler(this.TakeVoiceMenu_Click);
            // 
            // kickToolStripMenuItem
            // 
            this.kickToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.QuickKickMenu,
            this.CustomKickMenu,
            this.RandomKickMenu});
            this.kickToolStripMenuItem.Name = "kickToolStripMenuItem";
            this.kickToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.kickToolStripMenuItem.Text = "Kick";
            // 
            // QuickKickMenu
            // 
            this.QuickKickMenu.Name = "QuickKickMenu";
            this.QuickKickMenu.Size = new System.Drawing.Size(168, 22);
            this.QuickKickMenu.Text = "Quick Kick";
            this.QuickKickMenu.Click += new System.EventHandler(this.QuickKickMenu_Click);
            // 
            // CustomKickMenu
            // 
            this.CustomKickMenu.Name = "CustomKickMenu";
            this.CustomKickMenu.Size = new System.Drawing.Size(168, 22);
            this.CustomKickMenu.Text = "Custom Message";
            this.CustomKickMenu.Click += new System.EventHandler(this.CustomKickMenu_Click);
            // 
            // RandomKickMenu
            // 
            this.RandomKickMenu.Name = "RandomKickMenu";
            this.RandomKickMenu.Size = new System.Drawing.Size(168, 22);
            this.RandomKickMenu.Text = "Random Message";
            this.RandomKickMenu.Click += new System.EventHandler(this.RandomKickMenu_Click);
            // 
            // banToolStripMenuItem
            // 
            this.banToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.QuickBanMenu,
            this.CustomBanMenu,
            this.RandomBanMenu});
            this.banToolStripMenuItem.Name = "banToolStripMenuItem";
            this.banToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.banToolStripMenuItem.Text = "Ban";
            // 
            // QuickBanMenu
            // 
            this.QuickBanMenu.Name = "QuickBanMenu";
            this.QuickBanMenu.Size = new System.Drawing.Size(168, 22);
            this.QuickBanMenu.Text = "Quick Kick";
            this.QuickBanMenu.Click += new System.EventHandler(this.QuickBanMenu_Click);
            // 
            // CustomBanMenu
            // 
            this.CustomBanMenu.Name = "CustomBanMenu";
            this.CustomBanMenu.Size = new System.Drawing.Size(168, 22);
            this.CustomBanMenu.Text = "Custom Message";
            this.CustomBanMenu.Click += new System.EventHandler(this.CustomBanMenu_Click);
            // 
            // RandomBanMenu
            // 
            this.RandomBanMenu.Name = "RandomBanMenu";
            this.RandomBanMenu.Size = new System.Drawing.Size(168, 22);
            this.RandomBanMenu.Text = "Random Message";
            this.RandomBanMenu.Click += new System.EventHandler(this.RandomBanMenu_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(133, 6);
            // 
            // accessToolStripMenuItem
            // 
            this.accessToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ownerAccessMenu,
            this.hostAccessMenu,
            this.voiceAccessMenu,
            this.denyAccessMenu,
            this.toolStripMenuItem5,
            this.AccessManagerMenu});
            this.accessToolStripMenuItem.Name = "accessToolStripMenuItem";
            this.accessToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.accessToolStripMenuItem.Text = "Access List";
            // 
            // ownerAccessMenu
            // 
            this.ownerAccessMenu.Name = "ownerAccessMenu";
            this.ownerAccessMenu.Size = new System.Drawing.Size(160, 22);
            this.ownerAccessMenu.Text = "Set Owner";
            this.ownerAccessMenu.Click += new System.EventHandler(this.ownerAccessMenu_Click);
            // 
            // hostAccessMenu
            // 
            this.hostAccessMenu.Name = "hostAccessMenu";
            this.hostAccessMenu.Size = new System.Drawing.Size(160, 22);
            this.hostAccessMenu.Text = "Set Host";
            this.hostAccessMenu.Click += new System.EventHandler(this.hostAccessMenu_Click);
            // 
            // voiceAccessMenu
            // 
            this.voiceAccessMenu.Name = "voiceAccessMenu";
            this.voiceAccessMenu.Size = new System.Drawing.Size(160, 22);
            this.voiceAccessMenu.Text = "Set Voice";
            this.voiceAccessMenu.Click += new System.EventHandler(this.voiceAccessMenu_Click);
            // 
            // denyAccessMenu
            // 
            this.denyAccessMenu.Name = "denyAccessMenu";
            this.denyAccessMenu.Size = new System.Drawing.Size(160, 22);
            this.denyAccessMenu.Text = "Set Deny(Ban)";
            this.denyAccessMenu.Click += new System.EventHandler(this.denyAccessMenu_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(157, 6);
            // 
            // AccessManagerMenu
            // 
            this.AccessManagerMenu.Name = "AccessManagerMenu";
            this.AccessManagerMenu.Size = new System.Drawing.Size(160, 22);
            this.AccessManagerMenu.Text = "Access Manager";
            this.AccessManagerMenu.Click += new System.EventHandler(this.AccessManagerMenu_Click);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.toolStripMenuItem1,
            this.setupToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.fileToolStripMenuItem.Text = "&Chat";
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.connectToolStripMenuItem.Text = "&Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem1_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Enabled = false;
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.disconnectToolStripMenuItem.Text = "&Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(166, 6);
            // 
            // setupToolStripMenuItem
            // 
            this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            this.setupToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.setupToolStripMenuItem.Text = "Connection &Setup";
            this.setupToolStripMenuItem.Click += new System.EventHandler(this.setupToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(166, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // ms
            // 
            this.ms.BackColor = System.Drawing.SystemColors.Control;
            this.ms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.ms.Location = new System.Drawing.Point(0, 0);
            this.ms.Name = "ms";
            this.ms.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.ms.Size = new System.Drawing.Size(976, 24);
            this.ms.TabIndex = 0;
            this.ms.Text = "ms";
            // 
            // TrayIcon
            // 
            this.TrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("TrayIcon.Icon")));
            // 
            // lvwNicknames
            // 
            this.lvwNicknames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwNicknames.BackColor = System.Drawing.SystemColors.Window;
            this.lvwNicknames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrNickname,
            this.hdrStatus});
            this.lvwNicknames.ContextMenuStrip = this.mnuNicklist;
            this.lvwNicknames.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwNicknames.ForeColor = System.Drawing.Color.Navy;
            this.lvwNicknames.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwNicknames.ImeMode = System.Windows.Forms.ImeMode.On;
            this.lvwNicknames.LabelWrap = false;
            this.lvwNicknames.Location = new System.Drawing.Point(816, 27);
            this.lvwNicknames.Margin = new System.Windows.Forms.Padding(0);
            this.lvwNicknames.MultiSelect = false;
            this.lvwNicknames.Name = "lvwNicknames";
            this.lvwNicknames.ShowItemToolTips = true;
            this.lvwNicknames.Size = new System.Drawing.Size(159, 657);
            this.lvwNicknames.SmallImageList = this.imgNicknames;
            this.lvwNicknames.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwNicknames.TabIndex = 3;
            this.lvwNicknames.TabStop = false;
            this.lvwNicknames.UseCompatibleStateImageBehavior = false;
            this.lvwNicknames.View = System.Windows.Forms.View.Details;
            // 
            // hdrNickname
            // 
            this.hdrNickname.Width = 130;
            // 
            // hdrStatus
            // 
            this.hdrStatus.Width = 0;
            // 
            // rtbInput
            // 
            this.rtbInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbInput.BackColor = System.Drawing.SystemColors.Window;
            this.rtbInput.DetectUrls = false;
            this.rtbInput.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbInput.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rtbInput.ImeMode = System.Windows.Forms.ImeMode.On;
            this.rtbInput.Location = new System.Drawing.Point(0, 686);
            this.rtbInput.Name = "rtbInput";
            this.rtbInput.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbInput.Size = new System.Drawing.Size(975, 23);
            this.rtbInput.TabIndex = 1;
            this.rtbInput.Text = "";
            // 
            // ehDisplay
            // 
            this.ehDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ehDisplay.Location = new System.Drawing.Point(1, 27);
            this.ehDisplay.Name = "ehDisplay";
            this.ehDisplay.Size = new System.Drawing.Size(814, 657);
            this.ehDisplay.TabIndex = 4;
            this.ehDisplay.Text = "ehDisplay";
            this.ehDisplay.Child = this.rtbOutput;
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.supportForumToolStripMenuItem,
            this.toolStripMenuItem6,
            this.aboutDragonChatToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // supportForumToolStripMenuItem
            // 
            this.supportForumToolStripMenuItem.Name = "supportForumToolStripMenuItem";
            this.supportForumToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.supportForumToolStripMenuItem.Text = "Support &Forum";
            this.supportForumToolStripMenuItem.Click += new System.EventHandler(this.supportForumToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(171, 6);
            // 
            // aboutDragonChatToolStripMenuItem
            // 
            this.aboutDragonChatToolStripMenuItem.Name = "aboutDragonChatToolStripMenuItem";
            this.aboutDragonChatToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.aboutDragonChatToolStripMenuItem.Text = "&About DragonChat";
            this.aboutDragonChatToolStripMenuItem.Click += new System.EventHandler(this.aboutDragonChatToolStripMenuItem_Click);
            // 
            // Client
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(976, 709);
            this.Controls.Add(this.ehDisplay);
            this.Controls.Add(this.lvwNicknames);
            this.Controls.Add(this.rtbInput);
            this.Controls.Add(this.ms);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.ms;
            this.Name = "Client";
            this.Text = "DragonChat";
            this.Load += new System.EventHandler(this.Client_Load);
            this.mnuNicklist.ResumeLayout(false);
            this.ms.ResumeLayout(false);
            this.ms.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BZNRichTextBox rtbInput;
        private BuzzenDisplay rtbOutput;
        private ExListView lvwNicknames;
        private System.Windows.Forms.ColumnHeader hdrNickname;
        private System.Windows.Forms.ImageList imgNicknames;
        private System.Windows.Forms.ColumnHeader hdrStatus;
        private System.Windows.Forms.ContextMenuStrip mnuNicklist;
        private System.Windows.Forms.ToolStripMenuItem whisperToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewProfileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem localTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem ownerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GiveOwnerMenu;
        private System.Windows.Forms.ToolStripMenuItem TakeOwnerMenu;
        private System.Windows.Forms.ToolStripMenuItem hostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GiveHostMenu;
        private System.Windows.Forms.ToolStripMenuItem TakeHostMenu;
        private System.Windows.Forms.ToolStripMenuItem helpOpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GiveHelpOpMenu;
        private System.Windows.Forms.ToolStripMenuItem TakeHelpOpMenu;
        private System.Windows.Forms.ToolStripMenuItem voiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GiveVoiceMenu;
        private System.Windows.Forms.ToolStripMenuItem TakeVoiceMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem ignoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accessToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ownerAccessMenu;
        private System.Windows.Forms.ToolStripMenuItem hostAccessMenu;
        private System.Windows.Forms.ToolStripMenuItem voiceAccessMenu;
        private System.Windows.Forms.ToolStripMenuItem denyAccessMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem AccessManagerMenu;
        private System.Windows.Forms.ToolStripMenuItem kickToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem QuickKickMenu;
        private System.Windows.Forms.ToolStripMenuItem CustomKickMenu;
        private System.Windows.Forms.ToolStripMenuItem RandomKickMenu;
        private System.Windows.Forms.ToolStripMenuItem banToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem QuickBanMenu;
        private System.Windows.Forms.ToolStripMenuItem CustomBanMenu;
        private System.Windows.Forms.ToolStripMenuItem RandomBanMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem setupToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.MenuStrip ms;
        private System.Windows.Forms.NotifyIcon TrayIcon;
        private System.Windows.Forms.Integration.ElementHost ehDisplay;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem supportForumToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem aboutDragonChatToolStripMenuItem;

    }
}
