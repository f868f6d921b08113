/*
 * Shows and edits one channel's properties through the owning Client. Each Set or Change button
 * sends a PROP command for the current channel, and it checks the client's IsOwner or IsHost only
 * at the moment of the click; Refresh asks for every property. Client pushes received values in
 * through the Ownerkey, Hostkey and Category setters and then calls UpdateSettings, which resets
 * every control, enables what the user's rank allows and refills the fields. The three private
 * strings hold the last pushed values so that UpdateSettings can apply them again.
 */
using System;
using System.Windows.Forms;

namespace DragonChat {
    public partial class ChannelManager : Form
    {
        /// <summary>
        /// The field has the same name as the Client type. Because Channel is static,
        /// Client.Channel below binds to the type's static field, while this.Client reaches the
        /// instance.
        /// </summary>
        private Client Client;
        private string ownerkey = string.Empty;
        private string hostkey = string.Empty;
        private string category = string.Empty;

        public ChannelManager(Client client)
        {
            InitializeComponent();
            this.Client = client;
            // Replaces the designer's sizable tool-window border with a fixed one.
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            // DropDownList rules out free text, so SelectedItem is either one of the six designer
            // items or null.
            cboCategory.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void changeOwner_Click(object sender, EventArgs e)
        {
            // The dialog masks its input with '*'. A key is sent only after OK and only if the
            // user still counts as owner at that moment; otherwise the text is dropped without a
            // message.
            TextBoxDialog dialog = new TextBoxDialog("Owner Key", "Input the new Owner Key:");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (this.Client.IsOwner)
                {
                    // The key passes through Client.Encode before sending. Keys that come back
                    // from the server go through Client.Decode before they are stored and shown.
                    this.Client.SendData("PROP " + Client.Channel + " OWNERKEY " + this.Client.Encode(dialog.serverkey));
                }
            }
        }

        private void changeHost_Click(object sender, EventArgs e)
        {
            TextBoxDialog dialog = new TextBoxDialog("Host Key", "Input the new Host Key:");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (this.Client.IsOwner)
                {
                    // Changing the host key also requires IsOwner, not IsHost.
                    this.Client.SendData("PROP " + Client.Channel + " HOSTKEY " + this.Client.Encode(dialog.serverkey));
                }
            }
        }

        private void setCategory_Click(object sender, EventArgs e)
        {
            if (this.Client.IsOwner)
            {
                // The Set button is enabled only while an index is selected (see
                // cboCategory_SelectedIndexChanged), which keeps SelectedItem non-null when this
                // runs.
                this.Client.SendData("PROP " + Client.Channel + " CATEGORY " + cboCategory.SelectedItem.ToString());
            }
        }

        private void setTopic_Click(object sender, EventArgs e)
        {
            // Topic and welcome-message changes need only IsHost, and IsHost is also true for
            // owners, staff and superowners.
            if (this.Client.IsHost)
            {
                    this.Client.SendData("PROP " + Client.Channel + " TOPIC " + txtTopic.Text);
            }
        }

        private void setWelcome_Click(object sender, EventArgs e)
        {
            if (this.Client.IsHost)
            {
                this.Client.SendData("PROP " + Client.Channel + " ONJOIN " + txtWelcome.Text);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // '*' asks for every property. The replies reach this dialog through Client, which
            // fills the Ownerkey, Hostkey and Category setters and then calls UpdateSettings when
            // the listing ends.
            this.Client.SendData("PROP " + Client.Channel + " *");
        }

        private void cboCategory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Keeps Set disabled while no category is selected, including after UpdateSettings or
            // Category clears the index.
            setCategory.Enabled = cboCategory.SelectedIndex != -1;
        }

        public void UpdateSettings()
        {
            // Client may call this from a socket thread, so the method re-invokes itself on the
            // form's thread and returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(UpdateSettings));
                return;
            }

            // Everything starts disabled and reset, and the rank checks below enable only what the
            // user may change. A user who is neither owner nor host gets a read-only view of the
            // topic and welcome text.
            changeOwner.Enabled = false;
            changeHost.Enabled = false;
            cboCategory.Enabled = false;
            txtTopic.Enabled = false;
            txtWelcome.Enabled = false;
            setCategory.Enabled = false;
            setTopic.Enabled = false;
            setWelcome.Enabled = false;

            lblOwner.Text = "Unknown";
            lblHost.Text = "Unknown";
            // Clearing the index raises SelectedIndexChanged, which disables Set again.
            cboCategory.SelectedIndex = -1;
            // Topic and OnjoinMessage are Client's copies, which Client has already stripped of
            // mIRC colour codes.
            txtTopic.Text = Client.Topic;
            txtWelcome.Text = Client.OnjoinMessage;

            // setCategory is not enabled here. Selecting an index below raises
            // SelectedIndexChanged, which enables it only when the cached category is one of the
            // known six.
            if (this.Client.IsOwner)
            {
                changeOwner.Enabled = true;
                changeHost.Enabled = true;
                cboCategory.Enabled = true;
                txtTopic.Enabled = true;
                txtWelcome.Enabled = true;
                setTopic.Enabled = true;
                setWelcome.Enabled = true;
                // Maps the cached text to the combo index. For example, "Computers" gives 1, while
                // any other text, including an empty string, leaves nothing selected. The case
                // strings must stay in the designer's item order.
                switch (this.category)
                {
                    case "Business & Professionals":
                        cboCategory.SelectedIndex = 0;
                        break;
                    case "Computers":
                        cboCategory.SelectedIndex = 1;
                        break;
                    case "General Chat":
                        cboCategory.SelectedIndex = 2;
                        break;
                    case "Gender & Lifestyles":
                        cboCategory.SelectedIndex = 3;
                        break;
                    case "Gossiping":
                        cboCategory.SelectedIndex = 4;
                        break;
                    case "Society":
                        cboCategory.SelectedIndex = 5;
                        break;
                    default:
                        cboCategory.SelectedIndex = -1;
                        break;
                }
                // Keys are shown only to owners; hosts and other users keep "Unknown".
                lblOwner.Text = this.ownerkey;
                lblHost.Text = this.hostkey;
            }
            else if (this.Client.IsHost)
            {
                cboCategory.Enabled = false;
                txtTopic.Enabled = true;
                txtWelcome.Enabled = true;
                setTopic.Enabled = true;
                setWelcome.Enabled = true;
            }
        }

        /// <summary>
        /// Write-only. Client sets this and Hostkey just before it calls UpdateSettings, which
        /// turns the label back to "Unknown" for anyone who is not an owner.
        /// </summary>
        public string Ownerkey
        {
            set
            {
                ownerkey = value;
                lblOwner.Text = value;
            }
        }

        public string Hostkey
        {
            set
            {
                hostkey = value;
                lblHost.Text = value;
            }
        }

        /// <summary>
        /// Stores the text for UpdateSettings and selects the matching item now, using the same
        /// table as UpdateSettings.
        /// </summary>
        public string Category
        {
            set
            {
                category = value;
                switch(value)
                {
                    case "Business & Professionals":
                        cboCategory.SelectedIndex = 0;
                        break;
                    case "Computers":
                        cboCategory.SelectedIndex = 1;
                        break;
                    case "General Chat":
                        cboCategory.SelectedIndex = 2;
                        break;
                    case "Gender & Lifestyles":
                        cboCategory.SelectedIndex = 3;
                        break;
                    case "Gossiping":
                        cboCategory.SelectedIndex = 4;
                        break;
                    case "Society":
                        cboCategory.SelectedIndex = 5;
                        break;
                    default:
                        cboCategory.SelectedIndex = -1;
                        break;
                }
            }
        }
    }
}
