namespace DragonChat
{
    partial class AccessList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccessList));
            this.rtbTag = new System.Windows.Forms.RichTextBox();
            this.mnuAccess = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.filterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ownerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hostStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.voiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grantToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.denyBanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.addEntryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteEntryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.updateListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblComment = new System.Windows.Forms.Label();
            this.lvAccess = new ExListView();
            this.hdrEntry = new System.Windows.Forms.ColumnHeader();
            this.hdrSetBy = new System.Windows.Forms.ColumnHeader();
            this.hdrLevel = new System.Windows.Forms.ColumnHeader();
            this.hdrDuration = new System.Windows.Forms.ColumnHeader();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ownerToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.hostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.voiceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.grantToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.denyBanToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.allToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAccess.SuspendLayout();
            this.SuspendLayout();
            // 
            // rtbTag
            // 
            this.rtbTag.BackColor = System.Drawing.SystemColors.Control;
            this.rtbTag.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbTag.Location = new System.Drawing.Point(85, 242);
            this.rtbTag.Name = "rtbTag";
            this.rtbTag.ReadOnly = true;
            this.rtbTag.Size = new System.Drawing.Size(385, 17);
            this.rtbTag.TabIndex = 1;
            this.rtbTag.Text = "";
            // 
            // mnuAccess
            // 
            this.mnuAccess.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filterToolStripMenuItem,
            this.toolStripMenuItem1,
            this.addEntryToolStripMenuItem,
            this.deleteEntryToolStripMenuItem,
            this.clearToolStripMenuItem,
            this.toolStripMenuItem2,
            this.updateListToolStripMenuItem});
            this.mnuAccess.Name = "mnuAccess";
            this.mnuAccess.Size = new System.Drawing.Size(153, 148);
            // 
            // filterToolStripMenuItem
            // 
            this.filterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ownerToolStripMenuItem,
            this.hostStripMenuItem,
            this.voiceToolStripMenuItem,
            this.grantToolStripMenuItem,
            this.denyBanToolStripMenuItem});
            this.filterToolStripMenuItem.Name = "filterToolStripMenuItem";
            this.filterToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.filterToolStripMenuItem.Text = "&Filter";
            // 
            // ownerToolStripMenuItem
            // 
            this.ownerToolStripMenuItem.CheckOnClick = true;
            this.ownerToolStripMenuItem.Name = "ownerToolStripMenuItem";
            this.ownerToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.ownerToolStripMenuItem.Text = "&Owner";
            this.ownerToolStripMenuItem.Click += new System.EventHandler(this.ownerToolStripMenuItem_Click);
            // 
            // hostStripMenuItem
            // 
            this.hostStripMenuItem.CheckOnClick = true;
            this.hostStripMenuItem.Name = "hostStripMenuItem";
            this.hostStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.hostStripMenuItem.Text = "&Host";
            this.hostStripMenuItem.Click += new System.EventHandler(this.hostStripMenuItem_Click);
            // 
            // voiceToolStripMenuItem
            // 
            this.voiceToolStripMenuItem.CheckOnClick = true;
            this.voiceToolStripMenuItem.Name = "voiceToolStripMenuItem";
            this.voiceToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.voiceToolStripMenuItem.Text = "&Voice";
            this.voiceToolStripMenuItem.Click += new System.EventHandler(this.voiceToolStripMenuItem_Click);
            // 
            // grantToolStripMenuItem
            // 
            this.grantToolStripMenuItem.CheckOnClick = true;
            this.grantToolStripMenuItem.Name = "grantToolStripMenuItem";
            this.grantToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.grantToolStripMenuItem.Text = "&Grant";
            this.grantToolStripMenuItem.Click += new System.EventHandler(this.grantToolStripMenuItem_Click);
            // 
            // denyBanToolStripMenuItem
            // 
            this.denyBanToolStripMenuItem.CheckOnClick = true;
            this.denyBanToolStripMenuItem.Name = "denyBanToolStripMenuItem";
            this.denyBanToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.denyBanToolStripMenuItem.Text = "&Deny(Ban)";
            this.denyBanToolStripMenuItem.Click += new System.EventHandler(this.denyBanToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // addEntryToolStripMenuItem
            // 
            this.addEntryToolStripMenuItem.Name = "addEntryToolStripMenuItem";
            this.addEntryToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.addEntryToolStripMenuItem.Text = "&Add Entry";
            this.addEntryToolStripMenuItem.Click += new System.EventHandler(this.addEntryToolStripMenuItem_Click);
            // 
            // deleteEntryToolStripMenuItem
            // 
            this.deleteEntryToolStripMenuItem.Name = "deleteEntryToolStripMenuItem";
            this.deleteEntryToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.deleteEntryToolStripMenuItem.Text = "&Delete Entry";
            this.deleteEntryToolStripMenuItem.Click += new System.EventHandler(this.deleteEntryToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(149, 6);
            // 
            // updateListToolStripMenuItem
            // 
            this.updateListToolStripMenuItem.Name = "updateListToolStripMenuItem";
            this.updateListToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.updateListToolStripMenuItem.Text = "&Update List";
            this.updateListToolStripMenuItem.Click += new System.EventHandler(this.updateListToolStripMenuItem_Click);
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComment.Location = new System.Drawing.Point(3, 242);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(76, 16);
            this.lblComment.TabIndex = 2;
            this.lblComment.Text = "Comment:";
            // 
            // lvAccess
            // 
            this.lvAccess.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrEntry,
            this.hdrSetBy,
            this.hdrLevel,
            this.hdrDuration});
            this.lvAccess.ContextMenuStrip = this.mnuAccess;
            this.lvAccess.GridLines = true;
            this.lvAccess.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvAccess.Location = new System.Drawing.Point(6, 9);
            this.lvAccess.MultiSelect = false;
            this.lvAccess.Name = "lvAccess";
            this.lvAccess.Size = new System.Drawing.Size(470, 225);
            this.lvAccess.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvAccess.TabIndex = 0;
            this.lvAccess.UseCompatibleStateImageBehavior = false;
            this.lvAccess.View = System.Windows.Forms.View.Details;
            // 
            // hdrEntry
            // 
            this.hdrEntry.Text = "Entry";
            this.hdrEntry.Width = 200;
            // 
            // hdrSetBy
            // 
            this.hdrSetBy.Text = "Set by";
            this.hdrSetBy.Width = 95;
            // 
            // hdrLevel
            // 
            this.hdrLevel.Text = "Level";
            this.hdrLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.hdrLevel.Width = 80;
            // 
            // hdrDuration
            // 
            this.hdrDuration.Text = "Duration";
            this.hdrDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.hdrDuration.Width = 90;
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allToolStripMenuItem,
            this.toolStripMenuItem3,
            this.ownerToolStripMenuItem1,
            this.hostToolStripMenuItem,
            this.voiceToolStripMenuItem1,
            this.grantToolStripMenuItem1,
            this.denyBanToolStripMenuItem1});
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.clearToolStripMenuItem.Text = "&Clear Entries";
            // 
            // ownerToolStripMenuItem1
            // 
            this.ownerToolStripMenuItem1.Name = "ownerToolStripMenuItem1";
            this.ownerToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.ownerToolStripMenuItem1.Text = "&Owner";
            this.ownerToolStripMenuItem1.Click += new System.EventHandler(this.ownerToolStripMenuItem1_Click);
            // 
            // hostToolStripMenuItem
            // 
            this.hostToolStripMenuItem.Name = "hostToolStripMenuItem";
            this.hostToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.hostToolStripMenuItem.Text = "&Host";
            this.hostToolStripMenuItem.Click += new System.EventHandler(this.hostToolStripMenuItem_Click);
            // 
            // voiceToolStripMenuItem1
            // 
            this.voiceToolStripMenuItem1.Name = "voiceToolStripMenuItem1";
            this.voiceToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.voiceToolStripMenuItem1.Text = "&Voice";
            this.voiceToolStripMenuItem1.Click += new System.EventHandler(this.voiceToolStripMenuItem1_Click);
            // 
            // grantToolStripMenuItem1
            // 
            this.grantToolStripMenuItem1.Name = "grantToolStripMenuItem1";
            this.grantToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.grantToolStripMenuItem1.Text = "&Grant";
            this.grantToolStripMenuItem1.Click += new System.EventHandler(this.grantToolStripMenuItem1_Click);
            // 
            // denyBanToolStripMenuItem1
            // 
            this.denyBanToolStripMenuItem1.Name = "denyBanToolStripMenuItem1";
            this.denyBanToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.denyBanToolStripMenuItem1.Text = "&Deny (Ban)";
            this.denyBanToolStripMenuItem1.Click += new System.EventHandler(this.denyBanToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(149, 6);
            // 
            // allToolStripMenuItem
            // 
            this.allToolStripMenuItem.Name = "allToolStripMenuItem";
            this.allToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.allToolStripMenuItem.Text = "&All";
            this.allToolStripMenuItem.Click += new System.EventHandler(this.allToolStripMenuItem_Click);
            // 
            // AccessList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(482, 270);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.rtbTag);
            this.Controls.Add(this.lvAccess);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "AccessList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Access List";
            this.mnuAccess.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ExListView lvAccess;
        private System.Windows.Forms.RichTextBox rtbTag;
        private System.Windows.Forms.ColumnHeader hdrLevel;
        private System.Windows.Forms.ColumnHeader hdrEntry;
        private System.Windows.Forms.ColumnHeader hdrSetBy;
        private System.Windows.Forms.ColumnHeader hdrDuration;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.ContextMenuStrip mnuAccess;
        private System.Windows.Forms.ToolStripMenuItem filterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ownerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem addEntryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteEntryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem updateListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hostStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem voiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grantToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem denyBanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ownerToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem hostToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem voiceToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem grantToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem denyBanToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem allToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
    }
}
