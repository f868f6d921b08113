/*
 * Shows a channel's access entries and sends ACCESS commands to the server for edits. Entries come
 * from the AccessCollection given through List. UpdateList rebuilds the list view from it, leaving
 * out any level whose Filter item is checked, and writes the visible count and channel into the
 * title. Selecting a row shows that entry's comment text in rtbTag. Add, delete and clear only
 * send commands through client.SendData and never touch the local list, so the view changes only
 * after List is refilled and UpdateList runs again. List must be set before UpdateList is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace DragonChat
{
    public partial class AccessList : Form
    {
        private Client client;
        /// <summary>
        /// UpdateList only reads this collection and never changes it.
        /// </summary>
        private AccessCollection alist;
        /// <summary>
        /// Created on the first Add Entry click and reused for later clicks rather than made again.
        /// </summary>
        private AddAccess AddEntryDialog;

        public AccessList(Client client)
        {
            InitializeComponent();

            this.client = client;

            this.Load += new EventHandler(AccessList_Load);

            // The comparer is used by the list view to order rows as they are added.
            lvAccess.ListViewItemSorter = new ALSort();

            lvAccess.SelectedIndexChanged += new EventHandler(lvAccess_SelectedIndexChanged);
        }

        public AccessCollection List
        {
            get { return alist; }
            set { alist = value; }
        }

        private void AccessList_Load(object sender, EventArgs e)
        {
        }

        private void lvAccess_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvAccess.SelectedItems.Count > 0)
            {
                // Tag holds the AccessEntry stored by UpdateList. MultiSelect is off, so index 0
                // is the only selected row.
                rtbTag.Text = ((AccessEntry)lvAccess.SelectedItems[0].Tag).Tag;
            }
            else
            {
                rtbTag.Clear();
            }
        }

        public void UpdateList()
        {
            // UpdateList may be called off the UI thread. Invoke runs it again on the form's
            // thread and waits for it to finish.
            if (this.lvAccess.InvokeRequired)
            {
                this.Invoke(new CmdCallback(UpdateList));
            }
            else
            {
                try
                {
                    // Stops repainting while many rows are added, until EndUpdate.
                    lvAccess.BeginUpdate();

                    // rtbTag is cleared because the rows are rebuilt and no selection remains.
                    lvAccess.Items.Clear();
                    rtbTag.Clear();
                    this.Text = "Access List";

                    AccessEntry[] list = alist.GetList();

                    // If the collection has no entries, no rows are added and the title reports 0
                    // entries.
                    if (list != null)
                    {

                        ListViewItem item;
                        ListViewItem.ListViewSubItem setBy;
                        ListViewItem.ListViewSubItem level;
                        ListViewItem.ListViewSubItem duration;
                        // The builder is emptied at the end of every pass so each tooltip holds
                        // only its own entry. Without that, entries "a" then "b" would give the
                        // second row the tooltip "ab".
                        StringBuilder sb = new StringBuilder();

                        for (int i = 0; i < list.Length; i++)
                        {
                            sb.Append(list[i].Entry);
                            item = new ListViewItem(list[i].Entry);
                            item.ToolTipText = sb.ToString();
                            item.Tag = list[i];

                            // Sub-item order matters: 1 is set-by, 2 is level and 3 is duration,
                            // and the delete handler reads index 2 as the level.
                            setBy = new ListViewItem.ListViewSubItem(item, list[i].SetbyNick);
                            level = new ListViewItem.ListViewSubItem(item, list[i].Level);
                            duration = new ListViewItem.ListViewSubItem(item, list[i].Duration);

                            item.SubItems.Add(setBy);
                            item.SubItems.Add(level);
                            item.SubItems.Add(duration);

                            // A row is built for every entry but added only if its level's Filter
                            // item is unchecked. Levels other than these five are never shown.
                            switch (list[i].Level)
                            {
                                case "OWNER":

                                    if (ownerToolStripMenuItem.Checked == false)
                                    {
                                        lvAccess.Items.Add(item);
                                    }

                                    break;
                                case "HOST":


                                    if (hostStripMenuItem.Checked == false)
                                    {
                                        lvAccess.Items.Add(item);
                                    }
                                    break;
                                case "VOICE":


                                    if (voiceToolStripMenuItem.Checked == false)
                                    {
                                        lvAccess.Items.Add(item);
                                    }
                                    break;
                                case "GRANT":


                                    if (grantToolStripMenuItem.Checked == false)
                                    {
                                        lvAccess.Items.Add(item);
                                    }
                                    break;
                                case "DENY":

                                    if (denyBanToolStripMenuItem.Checked == false)
                                    {
                                        lvAccess.Items.Add(item);
                                    }
                                    break;
                            }
                            sb.Remove(0, sb.Length);
                        }
                    }

                    // With more than 12 rows, the Entry column narrows from 200 to 182 pixels.
                    if (lvAccess.Items.Count > 12)
                    {
                        hdrEntry.Width = 182;
                    }
                    else
                    {
                        hdrEntry.Width = 200;
                    }

                    // The count covers visible rows only, so filtered levels lower it.
                    this.Text = "Access List - " + lvAccess.Items.Count.ToString() + " entries found for " + Client.Channel;

                    lvAccess.EndUpdate();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
        }

        private delegate void CmdCallback();

        private void addEntryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (AddEntryDialog == null)
            {
                AddEntryDialog = new AddAccess();
            }

            if (AddEntryDialog.ShowDialog() == DialogResult.OK)
            {
                // Sends level and entry, then a duration of 0 (permanent) and the comment after
                // " : ", the form Client's own ACCESS ADD lines use.
                client.SendData("ACCESS " + Client.Channel + " ADD " + AddEntryDialog.Level + " " + AddEntryDialog.Entry + " 0 : " + AddEntryDialog.CommentTag);
            }
        }

        private void deleteEntryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing is sent unless exactly one row is selected.
            if (lvAccess.SelectedItems.Count == 1)
            {
                // The level is taken from the Level column and the entry from the row's main text.
                client.SendData("ACCESS " + Client.Channel + " DELETE " + lvAccess.SelectedItems[0].SubItems[2].Text + " " + lvAccess.SelectedItems[0].Text);
            }
        }

        private void updateListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateList();
        }

        /// <summary>
        /// CheckOnClick flips Checked before Click fires, so the rebuild already sees the new
        /// filter state.
        /// </summary>
        private void ownerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateList();
        }

        private void hostStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateList();
        }

        private void voiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateList();
        }

        private void grantToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateList();
        }

        private void denyBanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateList();
        }

        private void ownerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Asks the server to drop all entries at one level. The view keeps them until the list
            // is refilled and redrawn.
            client.SendData("ACCESS " + Client.Channel + " CLEAR OWNER");
        }

        private void hostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            client.SendData("ACCESS " + Client.Channel + " CLEAR HOST");
        }

        private void voiceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            client.SendData("ACCESS " + Client.Channel + " CLEAR VOICE");
        }

        private void grantToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            client.SendData("ACCESS " + Client.Channel + " CLEAR GRANT");
        }

        private void denyBanToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            client.SendData("ACCESS " + Client.Channel + " CLEAR DENY");
        }

        private void allToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no level named, the command clears every level.
            client.SendData("ACCESS " + Client.Channel + " CLEAR");
        }
    }
}
