/*
 * A channel access-list window that shows the entries held in an AccessCollection and turns menu
 * picks and label edits into ACCESS and PROP commands sent through the Client. The ListView's Name
 * holds the current view ("access" for every level, or "owner", "host", "voice" or "deny" for one
 * level), and most handlers branch on it. The ListName setter picks the view and which menu items
 * are shown. UpdateList rebuilds the rows from List for that view. The grid is not updated
 * straight after a command is sent; it changes only when List is filled again and UpdateList runs.
 */
using System;
using System.Windows.Forms;

namespace DragonChat {
    public partial class LevelAccessList : Form
    {
        /// <summary>
        /// Used for every outgoing command and for the IsHost and IsOwner checks that gate menus
        /// and edits.
        /// </summary>
        private Client Client;
        /// <summary>
        /// Starts empty. The List setter replaces it, and UpdateList reads it to build the rows.
        /// </summary>
        private AccessCollection _List = new AccessCollection();

        /// <summary>
        /// InitializeComponent must run first because every control used below is created there.
        /// Setting ListName last picks the all-levels view and its menu layout.
        /// </summary>
        public LevelAccessList(Client client)
        {
            InitializeComponent();
            this.Client = client;
            lvwAccess.ListViewItemSorter = new NLSort();
            lvwAccess.LabelWrap = false;
            lvwAccess.MouseClick += new MouseEventHandler(lvwAccess_MouseClick);
            ListName = "access";
        }

        /// <summary>
        /// Each row keeps its AccessEntry in Tag, and the delete, edit and set-level handlers read
        /// the entry back from there. Sort is called after every single add, so a rebuild of n
        /// entries sorts n times.
        /// </summary>
        private void AddItem(AccessEntry entry)
        {
            string[] lvitem = { entry.Level, entry.Address, entry.Nickname, entry.Timelimit, entry.Reason };
            ListViewItem item = new ListViewItem(lvitem);
            item.Tag = entry;
            item.ToolTipText = "Set by " + entry.Nickname + " on " + entry.Date.ToString();
            // The item Name is the entry's level, such as "HOST".
            item.Name = entry.Level;
            lvwAccess.Items.Add(item);
            lvwAccess.Sort();
        }

        private void ownerAccessMenu_Click(object sender, EventArgs e)
        {
            setAccess("OWNER");
        }

        private void hostAccessMenu_Click(object sender, EventArgs e)
        {
            setAccess("HOST");
        }

        private void voiceAccessMenu_Click(object sender, EventArgs e)
        {
            setAccess("VOICE");
        }

        private void denyAccessMenu_Click(object sender, EventArgs e)
        {
            setAccess("DENY");
        }

        /// <summary>
        /// MultiSelect is off, so this loop sends at most one DELETE. In the all-levels view the
        /// command carries the entry's own level and its address as stored. In a one-level view it
        /// carries the lower-case view name and the address passed through Client.Encode.
        /// </summary>
        private void deleteAccessMenu_Click(object sender, EventArgs e)
        {
            if (lvwAccess.Name == "access")
            {
                foreach (ListViewItem item in lvwAccess.SelectedItems)
                {
                    AccessEntry entry = (AccessEntry)item.Tag;
                    this.Client.SendData("ACCESS " + Client.Channel + " DELETE " + entry.Level + " " + entry.Address);
                }
            }
            else
            {
                foreach (ListViewItem item in lvwAccess.SelectedItems)
                {
                    AccessEntry entry = (AccessEntry)item.Tag;
                    this.Client.SendData("ACCESS " + Client.Channel + " DELETE " + lvwAccess.Name + " " + this.Client.Encode(entry.Address));
                }
            }
        }

        /// <summary>
        /// Runs on right-click before the context menu opens and sets which of the four set-level
        /// items are enabled. The delete item is handled by the selection handler instead. In the
        /// owner, voice and deny views all four are disabled. In the all-levels and host views, a
        /// host who is not an owner cannot set owner access.
        /// </summary>
        private void lvwAccess_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                switch (lvwAccess.Name)
                {
                    case "access":
                        ownerAccessMenu.Enabled = true;
                        hostAccessMenu.Enabled = true;
                        voiceAccessMenu.Enabled = true;
                        denyAccessMenu.Enabled = true;
                        if (this.Client.IsHost && !this.Client.IsOwner)
                        {
                            ownerAccessMenu.Enabled = false;
                        }
                        break;

                    case "owner":
                        ownerAccessMenu.Enabled = false;
                        hostAccessMenu.Enabled = false;
                        voiceAccessMenu.Enabled = false;
                        denyAccessMenu.Enabled = false;
                        break;

                    case "host":
                        if (this.Client.IsHost && !this.Client.IsOwner)
                        {
                            ownerAccessMenu.Enabled = false;
                        }
                        else
                        {
                            ownerAccessMenu.Enabled = true;
                        }
                        hostAccessMenu.Enabled = false;
                        voiceAccessMenu.Enabled = false;
                        denyAccessMenu.Enabled = false;
                        break;

                    case "voice":
                        ownerAccessMenu.Enabled = false;
                        hostAccessMenu.Enabled = false;
                        voiceAccessMenu.Enabled = false;
                        denyAccessMenu.Enabled = false;
                        break;

                    case "deny":
                        ownerAccessMenu.Enabled = false;
                        hostAccessMenu.Enabled = false;
                        voiceAccessMenu.Enabled = false;
                        denyAccessMenu.Enabled = false;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The delete item is enabled only while a row is selected. The designer starts it
        /// disabled.
        /// </summary>
        private void lvwAccess_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lvwAccess.SelectedItems.Count < 1)
            {
                deleteAccessMenu.Enabled = false;
                return;
            }

            deleteAccessMenu.Enabled = true;
        }

        /// <summary>
        /// In the all-levels view the level name is fixed in upper case. In a one-level view the
        /// lower-case view name is sent instead, so in the host view this sends "CLEAR host". The
        /// ListName setter hides all four clear items in the one-level views, so from the menu only
        /// the first branch is reached.
        /// </summary>
        private void clearOwnerMenu_Click(object sender, EventArgs e)
        {
            if (lvwAccess.Name == "access")
            {
                this.Client.SendData("ACCESS " + Client.Channel + " CLEAR OWNER");
            }
            else
            {
                this.Client.SendData("ACCESS " + Client.Channel + " CLEAR " + lvwAccess.Name);
            }
        }

        /// <summary>
        /// Same pattern as the owner clear: the fixed level "HOST" in the all-levels view,
        /// otherwise the view name.
        /// </summary>
        private void clearHostMenu_Click(object sender, EventArgs e)
        {
            if (lvwAccess.Name == "access")
            {
                this.Client.SendData("ACCESS " + Client.Channel + " CLEAR HOST");
            }
            else
            {
                this.Client.SendData("ACCESS " + Client.Channel + " CLEAR " + lvwAccess.Name);
            }
        }

        /// <summary>
        /// Same pattern: the fixed level "VOICE" in the all-levels view, otherwise the view name.
        /// </summary>
        private void clearVoiceMenu_Click(object sender, EventArgs e)
        {
            if (lvwAccess.Name == "access")
            {
                this.Client.SendData("ACCESS " + Client.Channel + " CLEAR VOICE");
            }
            else
            {
                this.Client.SendData("ACCESS " + Client.Channel + " CLEAR " + lvwAccess.Name);
            }
        }

        /// <summary>
        /// Same pattern: the fixed level "DENY" in the all-levels view, otherwise the view name.
        /// </summary>
        private void clearDenyMenu_Click(object sender, EventArgs e)
        {
            if (lvwAccess.Name == "access")
            {
                this.Client.SendData("ACCESS " + Client.Channel + " CLEAR DENY");
            }
            else
            {
                this.Client.SendData("ACCESS " + Client.Channel + " CLEAR " + lvwAccess.Name);
            }
        }

        /// <summary>
        /// LabelEdit lets the user retype the first column, and the typed text is sent as the
        /// entry's new timelimit. A null Label (the edit closed without a change) or a user who is
        /// not a host cancels the edit. An owner sends a PROP TIMELIMIT keyed by level and encoded
        /// address. A host who is not an owner instead re-adds the entry with the new value and the
        /// old reason.
        /// </summary>
        private void itemEdited(object sender, LabelEditEventArgs e)
        {
            if (e.Label != null)
            {
                if (this.Client.IsHost)
                {
                    // Rows whose text is "OWNER" send nothing, and the edit is not cancelled here.
                    if (lvwAccess.Items[e.Item].Text != "OWNER")
                    {
                        if (lvwAccess.Name == "access")
                        {
                            AccessEntry entry = (AccessEntry)lvwAccess.Items[e.Item].Tag;
                            if (this.Client.IsOwner)
                            {
                                // For example, an owner typing 60 on a HOST row gives "PROP
                                // <channel> TIMELIMIT HOST[<encoded address>] 60". The row's text
                                // is used as the level, not entry.Level.
                                this.Client.SendData("PROP " + Client.Channel + " TIMELIMIT " + lvwAccess.Items[e.Item].Text + "[" + this.Client.Encode(entry.Address) + "] " + e.Label);
                            }
                            else
                            {
                                // Here the address goes out without Encode, while the one-level
                                // branch below encodes it.
                                this.Client.SendData("ACCESS " + Client.Channel + " ADD " + entry.Level + " " + entry.Address + " " + e.Label + " : " + entry.Reason);
                            }
                        }
                        else
                        {
                            if (this.Client.IsOwner)
                            {
                                AccessEntry entry = (AccessEntry)lvwAccess.Items[e.Item].Tag;
                                // The key uses the lower-case view name, such as "host[...]",
                                // rather than the row's level.
                                this.Client.SendData("PROP " + Client.Channel + " TIMELIMIT " + lvwAccess.Name + "[" + this.Client.Encode(entry.Address) + "] " + e.Label);
                            }
                            else
                            {
                                AccessEntry entry = (AccessEntry)lvwAccess.Items[e.Item].Tag;
                                this.Client.SendData("ACCESS " + Client.Channel + " ADD " + lvwAccess.Name + " " + this.Client.Encode(entry.Address) + " " + e.Label + " : " + entry.Reason);
                            }
                        }
                    }
                }
                else
                {
                    // The edit is rejected locally for users without host status, so the typed
                    // text is discarded.
                    e.CancelEdit = true;
                }
            }
            else
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Nothing is sent when no row is selected. The address is read from the second column of
        /// the first selected row, not from the Tag entry. The command always uses timelimit 0 and
        /// an empty reason after the colon. AccessEntry.Duration shows "0" as Permanent.
        /// </summary>
        private void setAccess(string level)
        {
            if (lvwAccess.SelectedItems.Count > 0)
            {
                string address = this.Client.Encode(lvwAccess.SelectedItems[0].SubItems[1].Text);
                this.Client.SendData("ACCESS " + Client.Channel + " ADD " + level + " " + address + " 0 :");
            }
        }

        /// <summary>
        /// Returns the control's live item collection, so changes made by the caller show in the
        /// grid.
        /// </summary>
        public ListView.ListViewItemCollection lvwitems()
        {
            return lvwAccess.Items;
        }

        /// <summary>
        /// The getter returns the ListView's Name, which is one of the five lower-case view names
        /// once the constructor has run.
        /// </summary>
        public string ListName
        {
            get
            {
                return lvwAccess.Name;
            }
            set
            {
                // Matching ignores case, and any unmatched text falls to the all-levels view, so
                // "Host" picks the host view and "foo" picks the all-levels one. A null value
                // throws here.
                switch (value.ToUpper())
                {
                    case "OWNER":
                        hdrLevel.Width = 140;
                        hdrAddress.Width = 120;
                        hdrNickname.Width = 120;
                        hdrTimelimit.Width = 360;
                        this.Text = "Access List - Owner";
                        lvwAccess.Name = "owner";
                        // Indexes follow the designer's menu order. 0 to 3 are the set-level
                        // items, 4 is Delete Selected, and 5 to 8 clear deny, voice, host and
                        // owner. One-level views show delete and hide the clear items.
                        this.accessContext.Items[0].Visible = true;
                        this.accessContext.Items[1].Visible = true;
                        this.accessContext.Items[2].Visible = true;
                        this.accessContext.Items[3].Visible = true;
                        this.accessContext.Items[4].Visible = true;
                        this.accessContext.Items[5].Visible = false;
                        this.accessContext.Items[6].Visible = false;
                        this.accessContext.Items[7].Visible = false;
                        this.accessContext.Items[8].Visible = false;
                        break;

                    case "HOST":
                        hdrLevel.Width = 140;
                        hdrAddress.Width = 120;
                        hdrNickname.Width = 120;
                        hdrTimelimit.Width = 360;
                        this.Text = "Access List - Host";
                        lvwAccess.Name = "host";
                        this.accessContext.Items[0].Visible = true;
                        this.accessContext.Items[1].Visible = true;
                        this.accessContext.Items[2].Visible = true;
                        this.accessContext.Items[3].Visible = true;
                        this.accessContext.Items[4].Visible = true;
                        this.accessContext.Items[5].Visible = false;
                        this.accessContext.Items[6].Visible = false;
                        this.accessContext.Items[7].Visible = false;
                        this.accessContext.Items[8].Visible = false;
                        break;

                    case "VOICE":
                        hdrLevel.Width = 140;
                        hdrAddress.Width = 120;
                        hdrNickname.Width = 120;
                        hdrTimelimit.Width = 360;
                        this.Text = "Access List - Voice";
                        lvwAccess.Name = "voice";
                        this.accessContext.Items[0].Visible = true;
                        this.accessContext.Items[1].Visible = true;
                        this.accessContext.Items[2].Visible = true;
                        this.accessContext.Items[3].Visible = true;
                        this.accessContext.Items[4].Visible = true;
                        this.accessContext.Items[5].Visible = false;
                        this.accessContext.Items[6].Visible = false;
                        this.accessContext.Items[7].Visible = false;
                        this.accessContext.Items[8].Visible = false;
                        break;

                    case "DENY":
                        hdrLevel.Width = 140;
                        hdrAddress.Width = 120;
                        hdrNickname.Width = 120;
                        hdrTimelimit.Width = 360;
                        this.Text = "Access List - Deny";
                        lvwAccess.Name = "deny";
                        this.accessContext.Items[0].Visible = true;
                        this.accessContext.Items[1].Visible = true;
                        this.accessContext.Items[2].Visible = true;
                        this.accessContext.Items[3].Visible = true;
                        this.accessContext.Items[4].Visible = true;
                        this.accessContext.Items[5].Visible = false;
                        this.accessContext.Items[6].Visible = false;
                        this.accessContext.Items[7].Visible = false;
                        this.accessContext.Items[8].Visible = false;
                        break;

                    default:
                        hdrLevel.Width = 140;
                        hdrAddress.Width = 120;
                        hdrNickname.Width = 120;
                        hdrTimelimit.Width = 360;
                        this.Text = "Access List";
                        lvwAccess.Name = "access";
                        this.accessContext.Items[0].Visible = true;
                        this.accessContext.Items[1].Visible = true;
                        this.accessContext.Items[2].Visible = true;
                        this.accessContext.Items[3].Visible = true;
                        // The all-levels view reverses this: Delete Selected is hidden and the
                        // four clear items are shown.
                        this.accessContext.Items[4].Visible = false;
                        this.accessContext.Items[5].Visible = true;
                        this.accessContext.Items[6].Visible = true;
                        this.accessContext.Items[7].Visible = true;
                        this.accessContext.Items[8].Visible = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it re-enters itself through Invoke and
        /// waits, so the rebuild below always runs on the thread that owns the controls. Each call
        /// clears the grid and re-adds entries from List.
        /// </summary>
        public void UpdateList()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(UpdateList));
                return;
            }

            // The cases use the lower-case names that the ListName setter stores. The default case
            // leaves the grid untouched.
            switch(ListName)
            {
                case "access":
                    hdrLevel.Width = 140;
                    hdrAddress.Width = 120;
                    hdrNickname.Width = 120;
                    hdrTimelimit.Width = 360;
                    this.Text = "Access List";
                    // The all-levels view adds every entry with no filter.
                    lvwAccess.Items.Clear();
                    if (this.List.Count > 0)
                    {
                        for (int i = 0; i < List.Count; i++)
                        {
                            this.AddItem(List[i]);
                        }
                    }
                    break;

                case "owner":
                    hdrLevel.Width = 140;
                    hdrAddress.Width = 120;
                    hdrNickname.Width = 120;
                    hdrTimelimit.Width = 360;
                    this.Text = "Access List - Owner";
                    lvwAccess.Items.Clear();
                    if (this.List.Count > 0)
                    {
                        for (int i = 0; i < List.Count; i++)
                        {
                            // Level is lower-cased before matching, so "OWNER" and "Owner" both
                            // land in the owner view. An entry with a null Level throws here.
                            if (List[i].Level.ToLower() == "owner")
                            {
                                this.AddItem(List[i]);
                            }
                        }
                    }
                    break;

                case "host":
                    hdrLevel.Width = 140;
                    hdrAddress.Width = 120;
                    hdrNickname.Width = 120;
                    hdrTimelimit.Width = 360;
                    this.Text = "Access List - Host";
                    lvwAccess.Items.Clear();
                    if (this.List.Count > 0)
                    {
                        for (int i = 0; i < List.Count; i++)
                        {
                            if (List[i].Level.ToLower() == "host")
                            {
                                this.AddItem(List[i]);
                            }
                        }
                    }
                    break;

                case "voice":
                    hdrLevel.Width = 140;
                    hdrAddress.Width = 120;
                    hdrNickname.Width = 120;
                    hdrTimelimit.Width = 360;
                    this.Text = "Access List - Voice";
                    lvwAccess.Items.Clear();
                    if (this.List.Count > 0)
                    {
                        for (int i = 0; i < List.Count; i++)
                        {
                            if (List[i].Level.ToLower() == "voice")
                            {
                                this.AddItem(List[i]);
                            }
                        }
                    }
                    break;

                case "deny":
                    hdrLevel.Width = 140;
                    hdrAddress.Width = 120;
                    hdrNickname.Width = 120;
                    hdrTimelimit.Width = 360;
                    this.Text = "Access List - Deny";
                    lvwAccess.Items.Clear();
                    if (this.List.Count > 0)
                    {
                        for (int i = 0; i < List.Count; i++)
                        {
                            if (List[i].Level.ToLower() == "deny")
                            {
                                this.AddItem(List[i]);
                            }
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Setting a new collection does not redraw the grid; UpdateList must be called afterwards
        /// to show it.
        /// </summary>
        public AccessCollection List
        {
            get
            {
                return _List;
            }
            set
            {
                _List = value;
            }
        }
    }
}
