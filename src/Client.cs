/*
 * Runs the main chat window: it loads settings from DragonChat.ini, drives a Connection, and turns
 * incoming protocol lines into output in the hosted WPF display, the nickname list and the whisper
 * windows. Data arrives on socket threads through OnDataArrival, which keeps partial lines and
 * passes whole ones to Parse. Parse dispatches by command or numeric to the On* handlers, and
 * these reach the UI through Invoke or the display's Dispatcher. User input goes from rtbInput
 * through Execute to SendData. The static account and channel fields, the Nicklist behind the list
 * view, and the channel properties cached in History.ini are shared across these paths.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Colors = System.Windows.Media.Colors;

namespace DragonChat {
    public partial class Client : Form
    {
        private const int WS_CLIPCHILDREN = 0x02000000;
        private const int WS_CLIPSIBLINGS = 0x04000000;
        /// <summary>
        /// These statics are reached through the type name by Setup and ChannelManager, so they
        /// hold one session's account and channel for the whole process.
        /// </summary>
        public static string Nickname = string.Empty;
        public static string Email = string.Empty;
        public static string Password = string.Empty;
        public static string Channel = string.Empty;
        public static string Server = string.Empty;
        /// <summary>
        /// When true, own actions and incoming channel lines get an [HH:mm:ss] prefix.
        /// </summary>
        public static bool ShowTimeStamp = false;
        /// <summary>
        /// GetStyle turns these into the style tag on outgoing channel text, and Setup replaces
        /// both when OK is pressed.
        /// </summary>
        public System.Drawing.Font InputFont;
        public System.Drawing.Color InputColor;
        /// <summary>
        /// Set true on every successful connect and false when the user disconnects or
        /// authentication fails. OnDisconnect and a failed Connect schedule a retry only while it
        /// is true.
        /// </summary>
        private bool AttemptReconnect;
        /// <summary>
        /// Raised by both Connect's socket-error path and Reconnect, so each failed attempt adds
        /// two. OnConnect resets it to zero.
        /// </summary>
        private int ReconnectAttempts;
        /// <summary>
        /// True from our own JOIN until our PART, KICK or KILL. IsOwner, IsHost, HOP, AWAY, BACK
        /// and the channel-manager shortcut all require it.
        /// </summary>
        private bool inchan;
        /// <summary>
        /// Mirrors channel mode +m. It is passed to Nicklist when users are added, and voice
        /// changes redraw icons only while it is set.
        /// </summary>
        private bool moderated;
        /// <summary>
        /// Holds the text after the last CRLF seen, that is, the start of a line whose end has not
        /// arrived yet.
        /// </summary>
        private string packet;
        /// <summary>
        /// One-shot flag read by CreateWhisper. User actions set it so a new whisper window opens
        /// normal rather than minimized, and CreateWhisper clears it on every call.
        /// </summary>
        private bool dclick;
        /// <summary>
        /// The user chosen by the last right-click or double-click; every context-menu handler acts
        /// on this User.
        /// </summary>
        private User snick;
        /// <summary>
        /// Saved by the preview handler because the bubbling MouseDown handler gets only
        /// RoutedEventArgs and still needs the button and the click count.
        /// </summary>
        private System.Windows.Input.MouseButtonEventArgs PreviewMouseDownArgs;
        /// <summary>
        /// Channel properties cached from PROP changes, numeric 818 replies and History.ini;
        /// UpdateSettings passes them to the channel manager.
        /// </summary>
        private string Ownerkey = string.Empty;
        private string Hostkey = string.Empty;
        private string Category = string.Empty;
        /// <summary>
        /// Public because ChannelManager reads Topic and OnjoinMessage. Modes is the mode string
        /// shown in the title.
        /// </summary>
        public string Topic = string.Empty;
        public string OnjoinMessage = string.Empty;
        public string Modes = string.Empty;
        /// <summary>
        /// Used as a one-shot timer: Reconnect arms it for five seconds, and its Tick stops it
        /// before calling Connect.
        /// </summary>
        private System.Windows.Forms.Timer ReconnectTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// While true, being kicked sends JOIN for the same channel at once.
        /// </summary>
        private bool rejoin = true;
        /// <summary>
        /// True between NAMES batches. The first 353 of a batch clears Nicklist and sets this
        /// false, and 366 sets it true again, so each batch rebuilds the list exactly once.
        /// </summary>
        private bool flushed = true;
        private string link = string.Empty;
        /// <summary>
        /// Socket wrapper whose events fire on thread-pool threads, which is why the handlers below
        /// marshal to the UI.
        /// </summary>
        private Connection Buzzen = new Connection();
        private UserCollection Nicklist = new UserCollection();
        private WhisperCollection Whispers = new WhisperCollection();
        private AccessCollection AccessEntries = new AccessCollection();
        /// <summary>
        /// Single shared dialog instances. chanman and alist are rebuilt once they are disposed;
        /// setup and login are created once and reused.
        /// </summary>
        private static Setup setup;
        private static Login login;
        private static AccessList alist;
        private static ChannelManager chanman;

        #region DontMove
                /// <summary>
                /// Builds the form, reads saved settings and wires every event. Missing keys fall
                /// back to empty strings or defaults, and the input font and colour keep the values
                /// set just below unless valid settings replace them.
                /// </summary>
                public Client()
        {
            // Required to initialize variables
            InitializeComponent();
            // The default input font is the display's font family at the input box's size, in
            // regular style.
            InputFont = new System.Drawing.Font(rtbOutput.FontFamily.Source, rtbInput.Font.Size, FontStyle.Regular);
            InputColor = System.Drawing.Color.Black;
            // The settings file sits beside the executable. When it is missing, every setting
            // keeps its empty or default value.
            string file = Application.StartupPath + @"\DragonChat.ini";
            IniFile inih = new IniFile(file);
            if (File.Exists(file)) 
            {
                Email = inih.GetString("Settings", "Email", string.Empty);
                Password = inih.GetString("Settings", "Password", string.Empty);
                Nickname = inih.GetString("Settings", "Nickname", string.Empty);
                Channel = inih.GetString("Settings", "Channel", string.Empty);
                Server = inih.GetString("Settings", "Server", string.Empty);
                // The stored size applies only when it is above 12.5; smaller or unparsable values
                // keep the display's own size.
                double size = inih.GetDouble("Settings", "FontSize", 12.5);
                if (size > 12.5)
                {
                    rtbOutput.FontSize = size;
                }
                string fname = inih.GetString("Settings", "Font", string.Empty);
                if (!string.IsNullOrEmpty(fname))
                {
                    FontFamily ff;
                    // An unknown family name throws, so the display's family is used instead.
                    try
                    {
                        ff = new FontFamily(fname);
                    }
                    catch (Exception)
                    {
                        ff = new FontFamily(rtbOutput.FontFamily.Source);
                    }
                    // The flags are written with bool.ToString(), so only the exact text "True"
                    // counts; any other value, including an empty one, means false.
                    bool bold = inih.GetString("Settings", "Bold", string.Empty) == "True";
                    bool italic = inih.GetString("Settings", "Italic", string.Empty) == "True";
                    // MakeFont takes its size from rtbOutput.FontSize, which the size setting
                    // above may just have changed, so that setting must be read first.
                    InputFont = MakeFont(ff, bold, italic);
                }
                string color = inih.GetString("Settings", "Color", string.Empty);
                if (!string.IsNullOrEmpty(color))
                {
                    // Accepts three comma-separated groups of one to three digits, such as
                    // "255,128,0". Any other shape leaves the colour black.
                    Regex regex = new Regex(@"^([\d]?[\d]?[\d]),([\d]?[\d]?[\d]),([\d]?[\d]?[\d])$");
                    Match match = regex.Match(color);
                    if (match.Success)
                    {
                        int r;
                        if (!Int32.TryParse(match.Groups[1].Value, out r))
                        {
                            r = -1;
                        };
                        int g;
                        if (!Int32.TryParse(match.Groups[2].Value, out g))
                        {
                            g = -1;
                        };
                        int b;
                        if (!Int32.TryParse(match.Groups[3].Value, out b))
                        {
                            b = -1;
                        };
                        // Each part must lie in 0..255. For example, "300,0,0" falls back to
                        // black, while "0,128,255" becomes that RGB colour.
                        if (r < 0 || g < 0 || b < 0)
                        {
                            InputColor = System.Drawing.Color.Black;
                        }
                        else if (r > 255 || g > 255 || b > 255)
                        {
                            InputColor = System.Drawing.Color.Black;
                        }
                        else
                        {
                            InputColor = System.Drawing.Color.FromArgb(r, g, b);
                        }
                    }
                    else
                    {
                        InputColor = System.Drawing.Color.Black;
                    }
                }
            }


            #region Event Jazz
            this.Resize += new EventHandler(Client_Resize);
            this.TrayIcon.DoubleClick += new EventHandler(TrayIcon_DoubleClick);
            // NLSort orders items by the User in each item's Tag: lower Order first, then nickname
            // ignoring case.
            lvwNicknames.ListViewItemSorter = new NLSort();

            rtbInput.KeyDown += new KeyEventHandler(rtbInput_KeyDown);
            rtbInput.TextChanged += new EventHandler(rtbInput_TextChanged);

            // The output is a WPF control, so these handlers use the System.Windows.Input event
            // types, not the WinForms ones.
            rtbOutput.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(rtbOutput_MouseDoubleClick);
            rtbOutput.MouseMove += new System.Windows.Input.MouseEventHandler(rtbOutput_MouseMove);
            rtbOutput.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(rtbOutput_PreviewMouseDown);
            // The third argument, handledEventsToo, makes this handler run even when the rich text
            // box has already marked MouseDown as handled.
            rtbOutput.AddHandler(System.Windows.UIElement.MouseDownEvent, new System.Windows.RoutedEventHandler(rtbOutput_MouseDown), true);

            lvwNicknames.MouseClick += new MouseEventHandler(lvwNicknames_MouseClick);
            lvwNicknames.MouseDoubleClick += new MouseEventHandler(lvwNicknames_MouseDoubleClick);
            lvwNicknames.SelectedIndexChanged += new EventHandler(lvwNicknames_SelectedIndexChanged);
            #endregion

            // The nick-list menu stays disabled until a list item is selected or a nickname in the
            // output is right-clicked.
            this.mnuNicklist.Enabled = false;
            // These three handlers are called on the socket's threads, not the UI thread.
            Buzzen.OnConnect += OnConnect;
            Buzzen.OnDisconnect += OnDisconnect;
            Buzzen.OnDataArrival += OnDataArrival;
            this.ReconnectTimer.Tick += new EventHandler(ReconnectTimer_Tick);
        }

        /// <summary>
        /// Stops the timer first, so each Reconnect call leads to exactly one Connect attempt.
        /// </summary>
        private void ReconnectTimer_Tick(object sender, EventArgs e)
        {
            this.SetText("Attempt to reconnect...");
            ReconnectTimer.Stop();
            Connect();
        }

        /// <summary>
        /// Same clipping bits as BZNRichTextBox, so the form's painting skips the areas of its
        /// hosted children.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                    cp.Style |= WS_CLIPCHILDREN;

                    cp.Style |= WS_CLIPSIBLINGS;

                return cp;
            }
        }

        /// <summary>
        /// Collapses any selection to the caret and marks the event handled, so double-clicking in
        /// the output does not select a word. The MouseDown handler still sees the click because it
        /// was registered with handledEventsToo.
        /// </summary>
        private void rtbOutput_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            rtbOutput.Selection.Select(rtbOutput.CaretPosition, rtbOutput.CaretPosition);
            e.Handled = true;
        }

        /// <summary>
        /// Switches to a hand cursor while the mouse rests on a word that names a user in Nicklist,
        /// and to an arrow otherwise.
        /// </summary>
        private void rtbOutput_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // With snapToText true the nearest text position is returned; a null result is treated
            // as "no word".
            TextPointer p = rtbOutput.GetPositionFromPoint(System.Windows.Input.Mouse.GetPosition(rtbOutput), true);
            // A character class: octal \40 (space), newline, carriage return and form feed end a
            // word, and so does the comma written between them.
            Regex regex = new Regex(@"[\40,\n,\r,\f]");
            string word = string.Empty;
            if (p != null)
            {
                // Scans forward from the pointer to the next separator and then, only if that
                // found something, backward to the previous one. For "hi bob" with the pointer
                // between 'b' and 'o', forward gives "ob" and backward adds "b". Both scans stay
                // inside one text run, so a word split across differently styled runs is cut at
                // the run boundary.
                int len = p.GetTextInRun(LogicalDirection.Forward).Length;
                char achar;
                for (int x = 0; x < len; x++)
                {
                    achar = p.GetTextInRun(LogicalDirection.Forward)[x];
                    if (regex.IsMatch(achar.ToString()))
                    {
                        break;
                    }
                    word += achar.ToString();
                }

                if (word.Length > 0)
                {
                    len = p.GetTextInRun(LogicalDirection.Backward).Length;
                    for (int x = len - 1; x >= 0; x--)
                    {
                        achar = p.GetTextInRun(LogicalDirection.Backward)[x];
                        if (regex.IsMatch(achar.ToString()))
                        {
                            break;
                        }
                        word = achar.ToString() + word;
                    }
                }
                if (word.Length > 0)
                {
                    // Only an exact, case-sensitive match against the list counts as a nickname.
                    User user = Nicklist.GetbyNick(word);
                    if (user != null)
                    {
                        rtbOutput.Cursor = System.Windows.Input.Cursors.Hand;
                    }
                    else
                    {
                        rtbOutput.Cursor = System.Windows.Input.Cursors.Arrow;
                    }
                }
                else
                {
                    rtbOutput.Cursor = System.Windows.Input.Cursors.Arrow;
                }
            }
            else
            {
                rtbOutput.Cursor = System.Windows.Input.Cursors.Arrow;
            }
        }

        /// <summary>
        /// A left double-click on a nickname opens its whisper window. A left double-click on any
        /// other non-link word, or on empty space, while in a channel requests all properties and
        /// opens the channel manager modally. A right-click with no text selected opens the
        /// nick-list menu for the word under the mouse, with items enabled according to the local
        /// user's rank.
        /// </summary>
        private void rtbOutput_MouseDown(object sender, System.Windows.RoutedEventArgs e)
        {
            Regex regex = new Regex(@"[\40,\n,\r,\f]");
            TextPointer pt = rtbOutput.GetPositionFromPoint(System.Windows.Input.Mouse.GetPosition(rtbOutput), true);

            // The button and click count come from the preview arguments saved just before this
            // handler runs.
            if (PreviewMouseDownArgs.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                if (PreviewMouseDownArgs.ClickCount == 2)
                {
                    string word = string.Empty;
                    int len = pt.GetTextInRun(LogicalDirection.Forward).Length;
                    char achar;
                    for (int x = 0; x < len; x++)
                    {
                        achar = pt.GetTextInRun(LogicalDirection.Forward)[x];
                        if (regex.IsMatch(achar.ToString()))
                        {
                            break;
                        }
                        word += achar.ToString();
                    }
                    if (word.Length > 0)
                    {
                        len = pt.GetTextInRun(LogicalDirection.Backward).Length;
                        for (int x = len - 1; x >= 0; x--)
                        {
                            achar = pt.GetTextInRun(LogicalDirection.Backward)[x];
                            if (regex.IsMatch(achar.ToString()))
                            {
                                break;
                            }
                            word = achar.ToString() + word;
                        }
                    }
                    if (word.Length > 0)
                    {
                        User user = Nicklist.GetbyNick(word);
                        if (user != null)
                        {
                            // dclick makes CreateWhisper open the window normal rather than
                            // minimized.
                            dclick = true;
                            CreateWhisper(word);
                        }
                        else
                        {
                            regex = new Regex(@"(?:^|[\s\[\]\}\{\(\)\'\""<>])((?:(?:https?|gopher|ftp|file|irc):\/\/|www\.)[a-zA-Z0-9\.\-=;&%\?]+(?:\/?[a-zA-Z0-9\.\-=;&%\?#]*)*)");
                            if (!regex.IsMatch(word) && inchan)
                            {
                                if (chanman == null)
                                {
                                    chanman = new ChannelManager(this);
                                }
                                if (chanman.IsDisposed)
                                {
                                    chanman = new ChannelManager(this);
                                }
                                // The property request goes out before the modal dialog opens; the
                                // replies arrive while it is showing and reach it through
                                // UpdateSettings.
                                SendData("PROP " + Channel + " *");
                                chanman.ShowDialog();
                            }
                        }
                    }
                    else
                    {
                        // The word is empty on this path, so the link pattern cannot match and the
                        // manager opens whenever inchan is true.
                        regex = new Regex(@"(?:^|[\s\[\]\}\{\(\)\'\""<>])((?:(?:https?|gopher|ftp|file|irc):\/\/|www\.)[a-zA-Z0-9\.\-=;&%\?]+(?:\/?[a-zA-Z0-9\.\-=;&%\?]*)*)");
                        if (!regex.IsMatch(word) && inchan)
                        {
                            if (chanman == null)
                            {
                                chanman = new ChannelManager(this);
                            }
                            if (chanman.IsDisposed)
                            {
                                chanman = new ChannelManager(this);
                            }
                            SendData("PROP " + Channel + " *");
                            chanman.ShowDialog();
                        }
                    }
                }
            }
            if (PreviewMouseDownArgs.ChangedButton == System.Windows.Input.MouseButton.Right)
            {
                // Acts only when no text is selected in the output.
                if (rtbOutput.Selection.IsEmpty)
                {
                    string word = string.Empty;
                    int len = pt.GetTextInRun(LogicalDirection.Forward).Length;
                    char achar;
                    for (int x = 0; x < len; x++)
                    {
                        achar = pt.GetTextInRun(LogicalDirection.Forward)[x];
                        if (regex.IsMatch(achar.ToString()))
                        {
                            break;
                        }
                        word += achar.ToString();
                    }
                    if (word.Length > 0)
                    {
                        len = pt.GetTextInRun(LogicalDirection.Backward).Length;
                        for (int x = len - 1; x >= 0; x--)
                        {
                            achar = pt.GetTextInRun(LogicalDirection.Backward)[x];
                            if (regex.IsMatch(achar.ToString()))
                            {
                                break;
                            }
                            word = achar.ToString() + word;
                        }
                    }
                    if (word.Length > 0)
                    {
                        snick = Nicklist.GetbyNick(word);
                        if (snick != null)
                        {
                            // The local user's own entry, looked up by Nickname; its Order decides
                            // which actions stay enabled.
                            User me = Nicklist.GetbyNick(Nickname);
                            this.mnuNicklist.Enabled = true;
                            if (snick.Ignore == true)
                            {
                                this.ignoreToolStripMenuItem.Text = "Unignore";
                                this.ignoreToolStripMenuItem.Image = this.imgNicknames.Images[15];
                            }
                            else
                            {
                                this.ignoreToolStripMenuItem.Text = "Ignore";
                                this.ignoreToolStripMenuItem.Image = this.imgNicknames.Images[14];
                            }
                            // Everything is enabled first and then narrowed. Order above 5 removes
                            // owner actions, Order above 7 also removes host-level actions, and
                            // targeting yourself removes ignore, whisper, kick, ban and deny. For
                            // example, Order 6 keeps host actions but loses the owner ones.
                            this.ownerToolStripMenuItem.Enabled = true;
                            this.ownerAccessMenu.Enabled = true;
                            this.hostToolStripMenuItem.Enabled = true;
                            this.helpOpToolStripMenuItem.Enabled = true;
                            this.voiceToolStripMenuItem.Enabled = true;
                            this.kickToolStripMenuItem.Enabled = true;
                            this.banToolStripMenuItem.Enabled = true;
                            this.accessToolStripMenuItem.Enabled = true;
                            this.ignoreToolStripMenuItem.Enabled = true;
                            this.whisperToolStripMenuItem.Enabled = true;
                            this.denyAccessMenu.Enabled = true;
                            if (me.Order > 5)
                            {
                                this.ownerToolStripMenuItem.Enabled = false;
                                this.ownerAccessMenu.Enabled = false;
                            }
                            if (me.Order > 7)
                            {
                                this.hostToolStripMenuItem.Enabled = false;
                                this.helpOpToolStripMenuItem.Enabled = false;
                                this.voiceToolStripMenuItem.Enabled = false;
                                this.kickToolStripMenuItem.Enabled = false;
                                this.banToolStripMenuItem.Enabled = false;
                                this.accessToolStripMenuItem.Enabled = false;
                            }
                            if (me == snick)
                            {
                                this.ignoreToolStripMenuItem.Enabled = false;
                                this.whisperToolStripMenuItem.Enabled = false;
                                this.kickToolStripMenuItem.Enabled = false;
                                this.banToolStripMenuItem.Enabled = false;
                                this.denyAccessMenu.Enabled = false;
                            }
                            // Cursor.Position is in screen coordinates, which is what
                            // ContextMenuStrip.Show(x, y) expects.
                            mnuNicklist.Show(Cursor.Position.X, Cursor.Position.Y);
                        }
                    }
                }
            }
        }

        private void rtbOutput_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            PreviewMouseDownArgs = e;
        }

        public bool IsConnected
        {
            get
            {
                return Buzzen.IsConnected;
            }
        }

        public bool InChannel
        {
            get
            {
                return inchan;
            }
        }

        /// <summary>
        /// Owner rights also come from the staff and superowner flags. The result is false while
        /// disconnected, outside a channel, or when our nickname is missing from Nicklist.
        /// </summary>
        public bool IsOwner
        {
            get
            {
                if (!Buzzen.IsConnected) { return false; };

                if (!inchan) { return false; };

                User user = Nicklist.GetbyNick(Nickname);

                if (user == null) { return false; };

                if (user.Owner || user.Staff || user.Superowner) { return true; };

                return false;
            }
        }

        /// <summary>
        /// Same checks as IsOwner, with the host flag added to the accepted set.
        /// </summary>
        public bool IsHost
        {
            get
            {
                if (!Buzzen.IsConnected) { return false; };

                if (!inchan) { return false; };

                User user = Nicklist.GetbyNick(Nickname);

                if (user == null) { return false; };

                if (user.Host || user.Owner || user.Staff || user.Superowner) { return true; };

                return false;
            }
        }

        /// <summary>
        /// Setup uses this so a newly chosen input font matches the display's size.
        /// </summary>
        public float GetFontSize()
        {
            return (float)rtbOutput.FontSize;
        }
        #endregion

        #region UI Events

        /// <summary>
        /// Restores the window from the tray, together with the access-list window and every
        /// whisper window that Client_Resize hid.
        /// </summary>
        private void TrayIcon_DoubleClick(object sender, EventArgs e)
        {
            this.TrayIcon.Visible = false;
            this.Show();
            this.WindowState = FormWindowState.Normal;
            if (alist != null && !alist.IsDisposed)
            {
                alist.Show();
            }
            foreach (WhisperForm w in Whispers)
            {
                w.Show();
            }
        }

        /// <summary>
        /// On minimize, hides the whisper windows, the access list and the main form, and shows the
        /// tray icon instead.
        /// </summary>
        private void Client_Resize(object sender, EventArgs e)
        {
            if (FormWindowState.Minimized == this.WindowState)
            {
                foreach (WhisperForm w in Whispers)
                {
                    w.Hide();
                }
                if (alist != null && !alist.IsDisposed)
                {
                    alist.Hide();
                }
                this.Hide();
                TrayIcon.Visible = true;
            }
        }

        /// <summary>
        /// The menu stays usable only while a list item is selected.
        /// </summary>
        private void lvwNicknames_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvwNicknames.SelectedItems.Count < 1)
            {
                mnuNicklist.Enabled = false;
                return;
            }

            mnuNicklist.Enabled = true;
        }

        /// <summary>
        /// A double-click on someone else's entry opens their whisper window in normal state; a
        /// double-click on your own entry does nothing.
        /// </summary>
        private void lvwNicknames_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (lvwNicknames.SelectedItems.Count > 0)
                {
                    // Every item's Tag is its User, set by AddName and UpdateList.
                    snick = (User)lvwNicknames.SelectedItems[0].Tag;
                    if (Nickname != snick.Nickname)
                    {
                        dclick = true;
                        CreateWhisper(snick.Nickname);
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the context menu for the selected entry with the same rank rules as a
        /// right-click in the output. The designer attaches mnuNicklist to this list, so the menu
        /// shows without a Show call.
        /// </summary>
        private void lvwNicknames_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (lvwNicknames.SelectedItems.Count > 0)
                {
                    User me = Nicklist.GetbyNick(Nickname);
                    snick = (User)lvwNicknames.SelectedItems[0].Tag;
                    if (snick.Ignore == true)
                    {
                        this.ignoreToolStripMenuItem.Text = "Unignore";
                        this.ignoreToolStripMenuItem.Image = this.imgNicknames.Images[15];
                    }
                    else
                    {
                        this.ignoreToolStripMenuItem.Text = "Ignore";
                        this.ignoreToolStripMenuItem.Image = this.imgNicknames.Images[14];
                    }
                    this.ownerToolStripMenuItem.Enabled = true;
                    this.ownerAccessMenu.Enabled = true;
                    this.hostToolStripMenuItem.Enabled = true;
                    this.helpOpToolStripMenuItem.Enabled = true;
                    this.voiceToolStripMenuItem.Enabled = true;
                    this.kickToolStripMenuItem.Enabled = true;
                    this.banToolStripMenuItem.Enabled = true;
                    this.accessToolStripMenuItem.Enabled = true;
                    this.ignoreToolStripMenuItem.Enabled = true;
                    this.whisperToolStripMenuItem.Enabled = true;
                    this.denyAccessMenu.Enabled = true;
                    if (me.Order > 5)
                    {
                        this.ownerToolStripMenuItem.Enabled = false;
                        this.ownerAccessMenu.Enabled = false;
                    }
                    if (me.Order > 7)
                    {
                        this.hostToolStripMenuItem.Enabled = false;
                        this.helpOpToolStripMenuItem.Enabled = false;
                        this.voiceToolStripMenuItem.Enabled = false;
                        this.kickToolStripMenuItem.Enabled = false;
                        this.banToolStripMenuItem.Enabled = false;
                        this.accessToolStripMenuItem.Enabled = false;
                    }
                    if (me == snick)
                    {
                        this.ignoreToolStripMenuItem.Enabled = false;
                        this.whisperToolStripMenuItem.Enabled = false;
                        this.kickToolStripMenuItem.Enabled = false;
                        this.banToolStripMenuItem.Enabled = false;
                        this.denyAccessMenu.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Catches newlines that arrive other than through the Return key, such as by paste. Each
        /// non-empty line is executed separately and the box is then cleared, and clearing raises
        /// this event again with no newline.
        /// </summary>
        private void rtbInput_TextChanged(object sender, EventArgs e)
        {
            if (rtbInput.Text.IndexOf('\n') > -1)
            {
                var parts = rtbInput.Text.Replace("\r", "").Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < parts.Length; i++)
                {
                    Execute(parts[i]);
                }
                rtbInput.Clear();
            }
        }

        /// <summary>
        /// Ctrl+V and Shift+Insert paste only plain text, so clipboard formatting never reaches the
        /// input box.
        /// </summary>
        private void rtbInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                rtbInput.Paste(DataFormats.GetFormat(DataFormats.Text));
                e.Handled = true;
            }
            if (e.Shift && e.KeyCode == Keys.Insert)
            {
                rtbInput.Paste(DataFormats.GetFormat(DataFormats.Text));
                e.Handled = true;
            }
            // Return executes each non-empty line and clears the box; marking the key handled
            // keeps the newline out of the text.
            if (e.KeyCode == Keys.Return)
            {
                var parts = rtbInput.Text.Replace("\r", "").Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < parts.Length; i++)
                {
                    Execute(parts[i]);
                }
                rtbInput.Clear();
                e.Handled = true;
            }
        }

        #endregion

        #region Connect
        /// <summary>
        /// Drops any live connection and then either asks for login details or starts a new
        /// connection, to Server when one is configured and to the Connection's default otherwise.
        /// </summary>
        private void Connect()
        {
            if (Buzzen.IsConnected)
            {
                Buzzen.Close();
            }
            // Without both email and password the login dialog opens modally and no connection is
            // started.
            if (Email == string.Empty | Password == string.Empty)
            {
                if (login == null)
                {
                    login = new Login(this);
                }
                login.ShowDialog();
                return;
            }
            // Reset here because the channel mode is learned again after joining.
            moderated = false;
            try
            {
                SetTitle("DragonChat - Attempting connection to irc.buzzen.net");
                this.SetText("Attempting connection to irc.buzzen.net", System.Windows.Media.Colors.Navy, false, false);
                if (Server != string.Empty)
                {
                    Buzzen.Connect(Server);
                }
                else
                {
                    Buzzen.Connect();
                }
                // The menu items switch only when Connection.Connect returns without throwing;
                // OnConnect runs later, once the socket has connected.
                connectToolStripMenuItem.Enabled = false;
                disconnectToolStripMenuItem.Enabled = true;
            }
            catch (SocketException e)
            {
                // Only socket errors from the synchronous part of connecting land here. Retries
                // happen only while AttemptReconnect is set. From zero the check sees 1, 3 and
                // then 5, so retrying stops at the third failure.
                this.ReconnectAttempts++;
                this.SetText("[" + e.ErrorCode.ToString() + "] " + e.Message, System.Windows.Media.Colors.Gray, false, false);
                if (this.AttemptReconnect)
                {
                    if (this.ReconnectAttempts > 3)
                    {
                        this.SetText("Attempt to reconnect failed.", System.Windows.Media.Colors.Gray, false, false);
                        this.AttemptReconnect = false;
                    }
                    else
                    {
                        this.Reconnect();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the two menu items from any thread; true means connected.
        /// </summary>
        private void ToggleConnect(bool isconn)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Client.BoolCallBack(ToggleConnect), new object[] { isconn });
            }
            else
            {
                if (!isconn)
                {
                    disconnectToolStripMenuItem.Enabled = false;
                    connectToolStripMenuItem.Enabled = true;
                }
                else
                {
                    disconnectToolStripMenuItem.Enabled = true;
                    connectToolStripMenuItem.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Arms the one-shot timer on the UI thread, where a Forms timer has to be started. The
        /// count goes up here as well.
        /// </summary>
        private void Reconnect()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CmdCallback(Reconnect));
            }
            else
            {
                this.ReconnectAttempts++;
                ReconnectTimer.Interval = 5000;
                ReconnectTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Clears the nickname list and then closes. Close raises OnDisconnect, which does its own
        /// cleanup and schedules a reconnect unless the caller cleared AttemptReconnect first.
        /// </summary>
        private void Disconnect()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CmdCallback(Disconnect));
            }
            else
            {
                ClearNames();
                Buzzen.Close();
                this.disconnectToolStripMenuItem.Enabled = false;
                this.connectToolStripMenuItem.Enabled = true;
            }
        }
        #endregion
        #region Make Outputs
        /// <summary>
        /// Appends text to the output on the display's dispatcher thread and starts a new line when
        /// the document already has content.
        /// </summary>
        public void SetText(string text)
        {
            if (this.rtbOutput.Dispatcher.CheckAccess())
            {
                // The length test leaves the first output line without a leading break; up to two
                // characters still count as an empty document.
                if (new TextRange(rtbOutput.Document.ContentStart, rtbOutput.Document.ContentEnd).Text.Length > 2)
                {
                    new LineBreak(this.rtbOutput.Document.ContentEnd);
                }
                this.rtbOutput.Append(text);
                // Scrolls to the end only while the output lacks focus, so it does not jump while
                // the user is working in it.
                if (!this.rtbOutput.IsFocused)
                {
                    this.rtbOutput.ScrollToEnd();
                }
            }
            else
            {
                this.rtbOutput.Dispatcher.Invoke(new Client.SetTextCallback(this.SetText), new object[] { text });
            }
        }

        /// <summary>
        /// Wraps the text in a tag from MakeStyle; for example, Navy bold gives "[style
        /// ff:&lt;family&gt;;co:#000080;b;]text[/style]".
        /// </summary>
        public void SetText(string text, System.Windows.Media.Color color, bool bold, bool italic)
        {
            if (this.rtbOutput.Dispatcher.CheckAccess())
            {
                StringBuilder sb = new StringBuilder();

                if (new TextRange(rtbOutput.Document.ContentStart, rtbOutput.Document.ContentEnd).Text.Length > 2)
                {
                    new LineBreak(this.rtbOutput.Document.ContentEnd);
                }

                sb.Append(MakeStyle(this.rtbOutput.FontFamily.Source, color, bold, italic));
                sb.Append(text);
                sb.Append("[/style]");

                this.rtbOutput.Append(sb.ToString());
                if (!this.rtbOutput.IsFocused)
                {
                    this.rtbOutput.ScrollToEnd();
                }
            }
            else
            {
                this.rtbOutput.Dispatcher.Invoke(new Client.SetColorTextCallback(this.SetText), new object[] { text, color, bold, italic });
            }
        }

        /// <summary>
        /// Replaces [br] with a form feed before appending; the mouse handlers also treat the form
        /// feed as a word break.
        /// </summary>
        private void ShowTopic(string text)
        {
            if(this.rtbOutput.Dispatcher.CheckAccess())
            {
                StringBuilder sb = new StringBuilder();
                if (new TextRange(rtbOutput.Document.ContentStart, rtbOutput.Document.ContentEnd).Text.Length > 2)
                {
                    new LineBreak(this.rtbOutput.Document.ContentEnd);
                }
                sb.Append(text.Replace("[br]", "\f"));
                this.rtbOutput.Append(sb.ToString());
                if (!this.rtbOutput.IsFocused)
                {
                    this.rtbOutput.ScrollToEnd();
                }
            }
            else
            {
                // This off-thread path marshals through the form's Invoke instead of the
                // dispatcher; both lead to the UI thread that owns the display.
                this.Invoke(new Client.SetTextCallback(ShowTopic), new object[] { text });
            }
        }
        #endregion
        #region Titles, Screens, and Commands
        /// <summary>
        /// Title format is "DragonChat - &lt;channel&gt; [&lt;user count&gt;] [&lt;modes&gt;]:
        /// &lt;topic without style tags&gt;", for example "DragonChat - %#Lobby [12] [+nt 0]:
        /// hello".
        /// </summary>
        private void SetTitle()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CmdCallback(SetTitle));
            }
            else
            {
                this.Text = "DragonChat - " + Channel + " [" + this.Nicklist.Count.ToString() + "] [" + this.Modes + "]: " + StripStyle(this.Topic);
            }
        }

        private void SetTitle(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Client.SetTextCallback(this.SetTitle), new object[] { text });
            }
            else
            {
                this.Text = text;
            }
        }

        private void ClearScreen()
        {
            if (this.rtbOutput.Dispatcher.CheckAccess())
            {
                this.rtbOutput.Document.Blocks.Clear();
            }
            else
            {
                this.rtbOutput.Dispatcher.Invoke(new CmdCallback(this.ClearScreen), new object[0]);
            }
        }

        /// <summary>
        /// Handles one line of user input. A line without a leading slash goes to the channel as a
        /// styled PRIVMSG and is echoed locally. A slash line has every leading slash removed and
        /// is treated as a command; for example, "//me waves" is handled as "me waves".
        /// </summary>
        private void Execute(string command)
        {
            // The display's dispatcher is used to detect the wrong thread, but the call is
            // marshalled through the form, since both share the UI thread.
            if (!rtbOutput.Dispatcher.CheckAccess())
            {
                this.Invoke(new Client.SetTextCallback(this.Execute), new object[] { command });
            }
            else
            {
                int slashes = 0;
                StringBuilder sb = new StringBuilder();

                foreach (char achar in command.ToCharArray())
                {
                    if (achar != '/')
                    {
                        break;
                    }
                    slashes++;
                }

                if (slashes == 0)
                {
                    if (this.Buzzen.IsConnected)
                    {
                        // The outgoing text is wrapped in the user's style tag, and that same
                        // wrapped text is echoed, so the echo shows the chosen font and colour.
                        command = this.GetStyle() + command + "[/style]";
                        this.SendData("PRIVMSG " + Channel + " :" + command);
                        if (new TextRange(rtbOutput.Document.ContentStart, rtbOutput.Document.ContentEnd).Text.Length > 2)
                        {
                            new LineBreak(this.rtbOutput.Document.ContentEnd);
                        }
                        // Our own nickname is echoed in bold black, while OnText shows other
                        // senders in Navy.
                        sb.Append(MakeStyle(this.rtbOutput.FontFamily.Source, System.Windows.Media.Colors.Black, true, false));
                        sb.Append(Nickname);
                        sb.Append("[/style] : ");
                        sb.Append(command);
                        this.rtbOutput.Append(sb.ToString());
                        if (!this.rtbOutput.IsFocused)
                        {
                            this.rtbOutput.ScrollToEnd();
                        }
                    }
                    else
                    {
                        this.SetText("You must be connected to perform that action.", System.Windows.Media.Colors.Red, false, false);
                    }

                    return;
                }
                // With slashes counted, Substring drops exactly the leading ones; "//clear" gives
                // 2 and leaves "clear".
                string str = command.Substring(slashes);
                    // Splitting on single spaces keeps empty items for repeated spaces, so
                    // arguments joined back later keep their original spacing.
                    string[] items = str.Split(new string[] { " " }, StringSplitOptions.None);
                    string subargs;
                    // Commands are compared in upper case. Anything not listed is sent to the
                    // server as typed, minus its leading slashes.
                    switch (items[0].ToUpper())
                    {
                        case "CLEAR":
                            ClearScreen();
                            return;

                        case "HOP":
                            if (!this.Buzzen.IsConnected)
                            {
                                this.SetText("You must be connected to perform that action.", System.Windows.Media.Colors.Red, false, false);
                            }
                            else if (!inchan)
                            {
                            }
                            else
                            {
                                // Sends PART and JOIN in a single write. The embedded CRLF and the
                                // one that SendData appends make two protocol lines.
                                this.SendData("PART " + Channel + "\r\nJOIN " + Channel);
                            }
                            return;

                        case "JOIN":
                            if (!this.Buzzen.IsConnected)
                            {
                                this.SetText("You must be connected to perform that action.", System.Windows.Media.Colors.Red, false, false);
                                return;
                            }
                            // A channel name must start with "%#" and may not contain whitespace,
                            // '%', '#' or commas afterwards. For example, "%#Lobby" passes and
                            // "#Lobby" does not.
                            Regex regex = new Regex(@"^%#[^\s,%,#,\x2C]+$");
                            if (items.Length > 1 && regex.IsMatch(items[1]))
                            {
                                // Parts the current channel only when switching to a different one
                                // while in a channel.
                                if ((items[1] != Channel) && this.inchan)
                                {
                                    this.SendData("PART " + Channel);
                                }
                                Channel = items[1];
                                // If writing the new channel to the settings file fails, the JOIN
                                // still goes out because it is sent in finally.
                                try
                                {
                                    string file = Application.StartupPath + @"\DragonChat.ini";
                                    IniFile inih = new IniFile(file);
                                    inih.WriteValue("Settings", "Channel", Channel);
                                }
                                catch (Exception) { }
                                finally
                                {
                                    this.SendData(command.Substring(slashes));
                                }
                            }
                            else
                            {
                                this.SetText("Invalid channel name: " + (items.Length > 1 ? items[1] : string.Empty), System.Windows.Media.Colors.Red, false, false);
                            }
                            return;

                        case "AWAY":
                            if (!this.Buzzen.IsConnected)
                            {
                                this.SetText("You must be connected to perform that action.", System.Windows.Media.Colors.Red, false, false);
                            }
                            else if (!inchan)
                            {
                            }
                            else
                            {
                                // Rebuilds the message from the second word on. With no words
                                // after the command it is empty, and "AWAY <channel> " is sent.
                                subargs = string.Join(" ", items, 1, items.Length - 1);
                                this.SendData("AWAY " + Channel + " " + subargs);
                            }
                            return;

                        case "BACK":
                            if (!this.Buzzen.IsConnected)
                            {
                                this.SetText("You must be connected to perform that action.", System.Windows.Media.Colors.Red, false, false);
                            }
                            else if (!inchan)
                            {
                            }
                            else
                            {
                                this.SendData("AWAY " + Channel);
                            }
                            return;

                        // The default label sits before other labels, but C# matches case labels
                        // wherever they appear, so the names listed below still reach their own
                        // section.
                        default:
                            if (this.Buzzen.IsConnected)
                            {
                                this.SendData(command.Substring(slashes));
                            }
                            else
                            {
                                this.SetText("You must be connected to perform that action.", System.Windows.Media.Colors.Red, false, false);
                            }
                            return;

                        // These commands are dropped without sending, so they cannot be typed raw;
                        // the menus and other code send the ones they need directly.
                        case "PART":
                        case "QUIT":
                        case "KILL":
                        case "KICK":
                        case "NAMES":
                        case "PRIVMSG":
                        case "WHISPER":
                        case "NOTICE":
                        case "PING":
                        case "PONG":
                            return;

                        case "ME":
                            if (this.Buzzen.IsConnected)
                            {
                                subargs = string.Join(" ", items, 1, items.Length - 1);
                                this.SendData("PRIVMSG " + Channel + " :\x0001ACTION " + subargs + "\x0001");
                                if (new TextRange(rtbOutput.Document.ContentStart, rtbOutput.Document.ContentEnd).Text.Length > 2)
                                {
                                    new LineBreak(this.rtbOutput.Document.ContentEnd);
                                }
                                if (ShowTimeStamp)
                                {
                                    sb.Append(DateTime.Now.ToString("[HH:mm:ss] "));
                                }
                                sb.Append(MakeStyle(this.rtbOutput.FontFamily.Source, Colors.Purple, false, true));
                                sb.Append(Nickname);
                                sb.Append(" ");
                                sb.Append(subargs);
                                sb.Append("[/style]");
                                this.rtbOutput.Append(sb.ToString());
                                if (!this.rtbOutput.IsFocused)
                                {
                                    this.rtbOutput.ScrollToEnd();
                                }
                            }
                            else
                            {
                                this.SetText("You must be connected to perform that action.", System.Windows.Media.Colors.Red, false, false);
                            }
                            return;

                    }
            }
        }
        #endregion
        #region Nicklist Housekeeping

        /// <summary>
        /// Clears both the view and the backing Nicklist. The two must stay in step because lookups
        /// use Nicklist while the menus use the item Tags.
        /// </summary>
        private void ClearNames()
        {
            if (lvwNicknames.InvokeRequired)
            {
                this.Invoke(new CmdCallback(ClearNames));
            }
            else
            {
                lvwNicknames.Items.Clear();
                Nicklist.Clear();
            }
        }

        /// <summary>
        /// Linear scan by exact nickname. The loop does not stop early, so if two items matched,
        /// the last one would be returned.
        /// </summary>
        private ListViewItem GetItem(string nick)
        {
            if (lvwNicknames.InvokeRequired)
            {
                return (ListViewItem)this.Invoke(new GetItemCallback(GetItem), new object[] { nick });
            }
            else
            {
                ListViewItem item = null;

                foreach (ListViewItem ite in lvwNicknames.Items)
                {
                    if (((User)ite.Tag).Nickname == nick)
                    {
                        item = ite;
                    }
                }

                return item;
            }
        }

        /// <summary>
        /// Sets the item's image. Image 12, keyed "away.gif" in the designer's list, also greys the
        /// text. The label is rebuilt from the rank suffix, and the list is sorted again because
        /// NLSort orders by Order.
        /// </summary>
        private void ChangeIcon(ListViewItem item, int image)
        {
            if (lvwNicknames.InvokeRequired)
            {
                this.Invoke(new ChangeIconCallback(ChangeIcon), new object[] { item, image });
            }
            else
            {
                item.ImageIndex = image;
                if (image == 12)
                {
                    item.ForeColor = Color.Gray;
                }
                else
                {
                    item.ForeColor = Color.Navy;
                }

                User user = (User)item.Tag;
                StringBuilder username = new StringBuilder(user.Nickname);

                // Order 1 gives Staff, 2–3 Superowner, 4–5 Owner, 6–7 Host and 8–9 HelpOp; any
                // other value adds no suffix. The same table appears in ChangeName, AddName and
                // UpdateList and has to stay identical in all four places.
                switch (user.Order)
                {
                    case 1:
                        username.Append(" (Staff)");
                        break;
                    case 2:
                    case 3:
                        username.Append(" (Superowner)");
                        break;
                    case 4:
                    case 5:
                        username.Append(" (Owner)");
                        break;
                    case 6:
                    case 7:
                        username.Append(" (Host)");
                        break;
                    case 8:
                    case 9:
                        username.Append(" (HelpOp)");
                        break;
                }
                item.Text = username.ToString();
                lvwNicknames.Sort();
            }
        }

        /// <summary>
        /// Renames the User in place, so Nicklist.GetbyNick finds it by the new name from now on,
        /// then relabels and re-sorts.
        /// </summary>
        private void ChangeName(ListViewItem item, string newnick)
        {
            if (lvwNicknames.InvokeRequired)
            {
                this.Invoke(new ChangeNameCallback(ChangeName), new object[] { item, newnick });
            }
            else
            {
                User user = (User)item.Tag;
                user.Nickname = newnick;
                StringBuilder username = new StringBuilder(newnick);

                switch (user.Order)
                {
                    case 1:
                        username.Append(" (Staff)");
                        break;
                    case 2:
                    case 3:
                        username.Append(" (Superowner)");
                        break;
                    case 4:
                    case 5:
                        username.Append(" (Owner)");
                        break;
                    case 6:
                    case 7:
                        username.Append(" (Host)");
                        break;
                    case 8:
                    case 9:
                        username.Append(" (HelpOp)");
                        break;
                }
                item.Text = username.ToString();
                lvwNicknames.Sort();
            }
        }

        /// <summary>
        /// Adds to Nicklist first, together with the moderation flag, then builds a view item
        /// tagged with the same User object and refreshes the title count.
        /// </summary>
        private void AddName(User user)
        {
            if (lvwNicknames.InvokeRequired)
            {
                this.Invoke(new Client.AddUserCallback(AddName), new object[] { user });
            }
            else
            {
                // The moderation flag goes in with the user before the new item reads ImageIndex.
                Nicklist.Add(user, moderated);
                StringBuilder username = new StringBuilder(user.Nickname);
                switch (user.Order)
                {
                    case 1:
                        username.Append(" (Staff)");
                        break;
                    case 2:
                    case 3:
                        username.Append(" (Superowner)");
                        break;
                    case 4:
                    case 5:
                        username.Append(" (Owner)");
                        break;
                    case 6:
                    case 7:
                        username.Append(" (Host)");
                        break;
                    case 8:
                    case 9:
                        username.Append(" (HelpOp)");
                        break;
                }
                Color color, bcolor;
                {
                    if (user.ImageIndex == 12)
                    {
                        color = Color.Gray;
                    }
                    else
                    {
                        color = Color.Navy;
                    }
                }
                bcolor = this.lvwNicknames.BackColor;
                string[] items = { username.ToString() };
                ListViewItem item = new ListViewItem(items, user.ImageIndex, color, bcolor, this.lvwNicknames.Font);
                item.Tag = user;
                item.ToolTipText = username.ToString();
                this.lvwNicknames.Items.Add(item);
                SetTitle();
            }
        }

        /// <summary>
        /// Removes a nickname from Nicklist and from the view. Items are matched by User reference,
        /// so a nickname missing from Nicklist removes no item.
        /// </summary>
        private void DelName(string value)
        {
            if (lvwNicknames.InvokeRequired)
            {
                this.Invoke(new Client.SetTextCallback(DelName), new object[] { value });
            }
            else
            {
                User user = Nicklist.GetbyNick(value);
                ListViewItem item = null;

                foreach (ListViewItem ite in lvwNicknames.Items)
                {
                    if ((User)ite.Tag == user)
                    {
                        item = ite;
                    }
                }
                if (user != null)
                {
                    Nicklist.Remove(user);
                }
                if (item != null)
                {
                    item.Remove();
                }
                SetTitle();
            }
        }

        /// <summary>
        /// Rebuilds the whole view from Nicklist between BeginUpdate and EndUpdate so the list
        /// repaints once. Items are placed by NLSort as they are added.
        /// </summary>
        private void UpdateList()
        {
            if (lvwNicknames.InvokeRequired)
            {
                this.Invoke(new CmdCallback(UpdateList));
            }
            else
            {
                lvwNicknames.BeginUpdate();
                lvwNicknames.Items.Clear();
                User[] Users = Nicklist.GetUsers();
                ListViewItem tItem;
                Color tcolor, bcolor;
                StringBuilder username = new StringBuilder();
                for (int i = 0; i < Users.Length; i++)
                {
                    username.Append(Users[i].Nickname);
                    switch (Users[i].Order)
                    {
                        case 1:
                            username.Append(" (Staff)");
                            break;
                        case 2:
                        case 3:
                            username.Append(" (Superowner)");
                            break;
                        case 4:
                        case 5:
                            username.Append(" (Owner)");
                            break;
                        case 6:
                        case 7:
                            username.Append(" (Host)");
                            break;
                        case 8:
                        case 9:
                            username.Append(" (HelpOp)");
                            break;
                    }
                    if (Users[i].ImageIndex == 12)
                    {
                        tcolor = Color.Gray;
                    }
                    else
                    {
                        tcolor = Color.Navy;
                    }
                    bcolor = this.lvwNicknames.BackColor;
                    string[] items = { username.ToString() };
                    tItem = new ListViewItem(items, Users[i].ImageIndex, tcolor, bcolor, this.lvwNicknames.Font);
                    tItem.ToolTipText = username.ToString();
                    tItem.Tag = Users[i];
                    this.lvwNicknames.Items.Add(tItem);
                    // Empties the shared builder for the next user.
                    username.Remove(0, username.Length);
                }
                SetTitle();
                lvwNicknames.EndUpdate();
            }
        }

        #endregion

        #region Whispers
        /// <summary>
        /// Returns the existing window for this nickname, or creates and registers one. A new
        /// window opens minimized unless dclick was set, and stays hidden while the main form is
        /// minimized.
        /// </summary>
        private WhisperForm CreateWhisper(string nickname)
        {
            if (this.InvokeRequired)
            {
                return (WhisperForm)this.Invoke(new Client.CreateWhisperCallback(CreateWhisper), new object[] { nickname });
            }
            else
            {
                WhisperForm whisper = this.Whispers.Get(nickname);

                if (whisper == null)
                {
                    whisper = new WhisperForm(nickname);
                    // dclick false means an incoming message caused the window, so it starts
                    // minimized.
                    if (!dclick)
                    {
                        whisper.WindowState = FormWindowState.Minimized;
                    }
                    // Input and close events come back to this form. Close removes the window from
                    // Whispers, so a later whisper creates a fresh one.
                    whisper.OnWhisperInput += OnWhisperInput;
                    whisper.OnWhisperClose += OnWhisperClose;

                    whisper.Show();
                    // The window is shown first and then hidden, so it exists and
                    // TrayIcon_DoubleClick can bring it back with the others.
                    if (FormWindowState.Minimized == this.WindowState)
                    {
                        whisper.Hide();
                    }
                    this.Whispers.Add(whisper);
                }
                // Cleared even when an existing window is returned, so the flag never carries over
                // to a later incoming whisper.
                dclick = false;
                return whisper;
            }
        }

        /// <summary>
        /// Plain text goes out as WHISPER to the window's nickname in the current channel and is
        /// echoed. Slash input supports only /me and /clear.
        /// </summary>
        private void OnWhisperInput(WhisperForm whisper, string text)
        {
            int slashes = 0;

            foreach (char achar in text.ToCharArray())
            {
                if (achar != '/')
                {
                    break;
                }
                slashes++;
            }

            if (slashes == 0)
            {
                // The sent text keeps its mIRC codes; only the local echo has them removed.
                this.SendData("WHISPER " + Channel + " " + whisper.Nickname + " :" + text);
                text = StripmIRC(text);
                whisper.DisplayWhisper(Nickname, text);
                return;
            }

            string str = text.Substring(slashes);
                string[] items = str.Split(new string[] { " " }, StringSplitOptions.None);
                string item;

                switch (items[0].ToUpper())
                {
                    case "ME":
                        item = StripmIRC(string.Join(" ", items, 1, items.Length - 1));
                        // A CTCP ACTION sent inside WHISPER; OnQuery shows this same form in
                        // purple.
                        this.SendData("WHISPER " + Channel + " " + whisper.Nickname + " :\x0001ACTION " + item + "\x0001");
                        whisper.SetText(Nickname + " " + item, System.Windows.Media.Colors.Purple, false, true);
                        break;
                    case "CLEAR":
                        whisper.Clear();
                        break;
                    // Any other command is reported in the whisper window and nothing is sent.
                    default:
                        whisper.SetText("Unsupported whisper command: " + items[0].ToUpper(), System.Windows.Media.Colors.Gray, false, false);
                        break;
                }
        }

        private void OnWhisperClose(WhisperForm whisper)
        {
            this.Whispers.Remove(whisper);
        }
        #endregion
        #region Numerics and Commands
        /// <summary>
        /// When someone else joins, any stale list entry is replaced with a fresh User built from
        /// the join data. When we join, channel state is reset, the visit is recorded in
        /// History.ini, saved keys and category are restored, and the channel modes and member list
        /// are requested.
        /// </summary>
        private void OnJoin(string nick, string addr, string pdata)
        {
            if (nick != Nickname)
            {
                // DelName runs first, so the lookup below misses unless a second entry with this
                // nickname exists.
                DelName(nick);
                User u = Nicklist.GetbyNick(nick);
                if (u == null)
                {
                    u = new User(nick, addr, pdata);
                    AddName(u);
                }
                SetText("\t› " + nick + " has joined the conversation.", System.Windows.Media.Colors.Gray, false, false);
            }
            else
            {
                // History.ini sections are keyed by the lowercase hex MD5 of the channel name, so
                // names that differ only in case get separate sections.
                string section = MD5Hash(Channel);
                Topic = string.Empty;
                OnjoinMessage = string.Empty;
                SetText("\t› You have entered " + Channel, System.Windows.Media.Colors.Gray, false, false);
                inchan = true;
                IniFile inih = new IniFile(Application.StartupPath + @"\History.ini");
                inih.WriteValue(section, "Name", Channel);
                // LastJoin is stored as whole seconds since 1970 UTC, from GetTimeStamp.
                inih.WriteValue(section, "LastJoin", GetTimeStamp().ToString());
                Ownerkey = inih.GetString(section, "Ownerkey", string.Empty);
                Hostkey = inih.GetString(section, "Hostkey", string.Empty);
                Category = inih.GetString(section, "Category", string.Empty);
                // MODE produces the 324 reply and WHO the 352 replies, both handled in OnNumeric.
                SendData("MODE " + Channel);
                SendData("WHO " + Channel);
                inih = null;
            }
        }

        /// <summary>
        /// Our own part clears the list and inchan; another user's part removes only that user.
        /// </summary>
        private void OnPart(string nick, string addr)
        {
            if (nick == Nickname)
            {
                SetText("\t› You have left the conversation.", System.Windows.Media.Colors.Gray, false, false);
                inchan = false;
                ClearNames();
            }
            else
            {
                DelName(nick);
                SetText("\t› " + nick + " has left the conversation.", System.Windows.Media.Colors.Gray, false, false);
            }
        }

        /// <summary>
        /// If we are the one kicked, channel state is cleared and, while rejoin is set, JOIN is
        /// sent again at once. Otherwise only the kicked user is removed.
        /// </summary>
        private void OnKick(string nick, string addr, string knick, string text)
        {
            if (knick == Nickname)
            {
                inchan = false;
                moderated = false;
                ClearNames();
                if (rejoin)
                {
                    SendData("JOIN " + Channel);
                }
            }
            else
            {
                DelName(knick);
            }
            SetText(nick + " kicked " + knick + " from " + Channel + " : " + text, System.Windows.Media.Colors.Red, true, false);
        }

        /// <summary>
        /// Same cleanup as a kick, but without rejoining.
        /// </summary>
        private void OnKill(string nick, string addr, string knick, string text)
        {
            if (knick == Nickname)
            {
                inchan = false;
                moderated = false;
                ClearNames();
            }
            else
            {
                DelName(knick);
            }
            SetText(nick + " kicked " + knick + " from the server.", System.Windows.Media.Colors.Red, true, false);
        }

        /// <summary>
        /// Applies a mode change and rebuilds Modes. '+' and '-' set the sign. q, Q, o, h and v
        /// each use the next argument from value and update that User's flag and icon. k and l use
        /// an argument only when set. Every other letter only toggles in the flag set.
        /// </summary>
        private void OnMode(string nick, string addr, string mode, string value)
        {
            int eat = 0;
            bool sign = false;
            bool smod = moderated;
            // Modes has the form "+<flags> <limit> [<key>]", for example "+ntl 50 secret", as
            // built at the end of this method or copied from numeric 324.
            string[] split = Modes.Split(new string[] { " " }, StringSplitOptions.None);
            string nmodes = split[0].Replace("+", "");
            string limit = "0";
            if (split.Length > 1)
            {
                limit = split[1];
            }
            string key = string.Empty;
            if (split.Length > 2)
            {
                key = split[2];
            }
            // eat indexes the next unused argument. For example, mode "+ov" with value "ann bob"
            // makes ann host and bob voiced.
            string[] targs = value.Split(new string[] { " " }, StringSplitOptions.None);
            SetText("\t› " + nick + " sets mode " + mode + " " + value, System.Windows.Media.Colors.Gray, false, false);
            foreach (char achar in mode.ToCharArray())
            {
                switch (achar)
                {
                    case '-':
                        {
                            sign = false;
                            break;
                        }
                    case '+':
                        {
                            sign = true;
                            break;
                        }
                    case 'q':
                        {
                            // A nickname missing from the list still uses up its argument, so the
                            // following letters stay aligned with theirs.
                            User user = Nicklist.GetbyNick(targs[eat]);
                            if (user != null)
                            {
                                user.Owner = sign;
                                ListViewItem item = this.GetItem(targs[eat]);
                                if (item != null)
                                {
                                    ChangeIcon(item, user.ImageIndex);
                                }
                            }
                            eat++;
                            break;
                        }
                    case 'Q':
                        {
                            User user = Nicklist.GetbyNick(targs[eat]);
                            if (user != null)
                            {
                                user.Superowner = sign;
                                ListViewItem item = this.GetItem(targs[eat]);
                                if (item != null)
                                {
                                    ChangeIcon(item, user.ImageIndex);
                                }
                            }
                            eat++;
                            break;
                        }
                    case 'o':
                        {
                            User user = Nicklist.GetbyNick(targs[eat]);
                            if (user != null)
                            {
                                user.Host = sign;
                                ListViewItem item = this.GetItem(targs[eat]);
                                if (item != null)
                                {
                                    ChangeIcon(item, user.ImageIndex);
                                }
                            }
                            eat++;
                            break;
                        }
                    case 'h':
                        {
                            User user = Nicklist.GetbyNick(targs[eat]);
                            if (user != null)
                            {
                                user.HelpOp = sign;
                                ListViewItem item = this.GetItem(targs[eat]);
                                if (item != null)
                                {
                                    ChangeIcon(item, user.ImageIndex);
                                }
                            }
                            eat++;
                            break;
                        }
                    case 'v':
                        {
                            User user = Nicklist.GetbyNick(targs[eat]);
                            if (user != null)
                            {
                                user.Voice = sign;
                                // Voice changes redraw the icon only while the channel is
                                // moderated.
                                if (moderated)
                                {
                                    ListViewItem item = this.GetItem(targs[eat]);
                                    if (item != null)
                                    {
                                        ChangeIcon(item, user.ImageIndex);
                                    }
                                }
                            }
                            eat++;
                            break;
                        }
                    // smod records the new moderation state; the comparison at the end decides
                    // whether the whole list is rebuilt.
                    case 'm':
                        {
                            if (sign)
                            {
                                if (nmodes.IndexOf(achar) == -1)
                                {
                                    nmodes += achar;
                                }
                                smod = true;
                            }
                            else
                            {
                                nmodes = nmodes.Replace(achar.ToString(), "");
                                smod = false;
                            }
                            break;
                        }
                    case 'k':
                        {
                            if (sign)
                            {
                                if (nmodes.IndexOf(achar) == -1)
                                {
                                    nmodes += achar;
                                }
                                // Setting k or l uses an argument; removing them does not.
                                key = targs[eat];
                                eat++;
                            }
                            else
                            {
                                nmodes = nmodes.Replace(achar.ToString(), "");
                                key = string.Empty;
                            }
                            break;
                        }
                    case 'l':
                        {
                            if (sign)
                            {
                                if (nmodes.IndexOf(achar) == -1)
                                {
                                    nmodes += achar;
                                }
                                limit = targs[eat];
                                eat++;
                            }
                            else
                            {
                                nmodes = nmodes.Replace(achar.ToString(), "");
                                limit = "0";
                            }
                            break;
                        }
                    default:
                        {
                            if (sign)
                            {
                                if (nmodes.IndexOf(achar) == -1)
                                {
                                    nmodes += achar;
                                }
                            }
                            else
                            {
                                nmodes = nmodes.Replace(achar.ToString(), "");
                            }
                            break;
                        }
                }
            }
            // Reassembles the string: plain letters sorted, then "l" and "k" in that order, then
            // the limit and any key. For example, flags "tnkl" with limit 50 and key "x" give
            // "+ntlk 50 x".
            Modes = string.Empty;
            if (nmodes.IndexOf('l') > -1)
            {
                Modes = "l";
            }
            nmodes = nmodes.Replace("l", "");
            if (nmodes.IndexOf('k') > -1)
            {
                Modes += "k";
            }
            nmodes = nmodes.Replace("k", "");
            char[] sorting = nmodes.ToCharArray();
            Array.Sort(sorting);
            nmodes = new string(sorting);
            // The limit is always present and reads "0" when unset.
            Modes = "+" + nmodes + Modes + " " + limit;
            if (key != string.Empty)
            {
                Modes += " " + key;
            }
            SetTitle();
            // A change in moderation re-marks every user and rebuilds the list, so every icon is
            // recomputed.
            if (moderated != smod)
            {
                moderated = smod;
                Nicklist.SetModerated(moderated);
                UpdateList();
            }
        }

        /// <summary>
        /// Handles a channel message on the display's thread. Text whose sender is the channel
        /// itself is the welcome message: it is stored and shown in green. CTCP-wrapped text
        /// becomes an action or a request, and a bold-wrapped TIME counts as a time request.
        /// Anything else from a sender who is not ignored is shown as "nick : text" in Navy.
        /// </summary>
        private void OnText(string nick, string addr, string text)
        {
            if (rtbOutput.Dispatcher.CheckAccess())
            {
                string _text = StripmIRC(text);
                // Matching the sender against Channel picks out lines that Parse attributed to the
                // channel name rather than to a user.
                if (nick == Channel)
                {
                    OnjoinMessage = _text;
                    SetText(StripStyle(_text).Replace("&nbsp", " ").Replace("[br]", "\f"), Colors.Green, true, false);
                }
                else
                {
                    Regex ctcpRegex = new Regex(@"^\u0001(\S+)(?:\s(.*)?)?\u0001$");
                    Match ctcpMatch = ctcpRegex.Match(_text);
                    if (ctcpMatch.Success)
                    {
                        if (ctcpMatch.Groups[1].Value.ToUpper() == "ACTION")
                        {
                            OnAction(nick, addr, ctcpMatch.Groups[2].Value);
                        }
                        else
                        {
                            OnCTCPRequest(nick, addr, ctcpMatch.Groups[1].Value);
                        }
                    }
                    else
                    {
                        // This test uses the raw text, because StripmIRC removed the bold codes
                        // from _text.
                        if (text == "\x0002TIME\x0002")
                        {
                            OnCTCPRequest(nick, addr, "TIME");
                        }
                        else
                        {
                            // The null-conditional makes a sender missing from the list count as
                            // not ignored.
                            if (Nicklist.GetbyNick(nick)?.Ignore != true)
                            {
                                StringBuilder sb = new StringBuilder();
                                if (ShowTimeStamp)
                                {
                                    sb.Append(DateTime.Now.ToString("[HH:mm:ss] "));
                                }
                                if (new TextRange(rtbOutput.Document.ContentStart, rtbOutput.Document.ContentEnd).Text.Length > 2)
                                {
                                    new LineBreak(this.rtbOutput.Document.ContentEnd);
                                }
                                sb.Append(MakeStyle(this.rtbOutput.FontFamily.Source, Colors.Navy, false, false));
                                sb.Append(nick);
                                sb.Append("[/style]");
                                sb.Append(" : ");
                                sb.Append(_text);
                                this.rtbOutput.Append(sb.ToString());
                                if (!this.rtbOutput.IsFocused)
                                {
                                    this.rtbOutput.ScrollToEnd();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                this.rtbOutput.Dispatcher.Invoke(new Client.OnTextCallback(OnText), new object[] { nick, addr, text });
            }
        }

        /// <summary>
        /// Actions from ignored users are dropped; a sender missing from the list counts as not
        /// ignored.
        /// </summary>
        private void OnAction(string nick, string addr, string text)
        {
            if (Nicklist.GetbyNick(nick)?.Ignore != true)
            {
                SetText(nick + " " + text, System.Windows.Media.Colors.Purple, false, true);
            }
        }

        /// <summary>
        /// Notices go through the same CTCP match after mIRC codes and style tags are removed, and
        /// a match is treated as a reply. The raw text is also checked for a 6-character
        /// bold-wrapped TIME prefix, and the remainder is taken as the reported time.
        /// </summary>
        private void OnNotice(string nick, string addr, string text)
        {
            string _text = StripStyle(StripmIRC(text));
            Regex ctcpRegex = new Regex(@"^\u0001(\S+)(?:\s(.*)?)?\u0001$");
            Match ctcpMatch = ctcpRegex.Match(_text);
            if (ctcpMatch.Success)
            {
                OnCTCPReply(nick, addr, ctcpMatch.Groups[1].Value, ctcpMatch.Groups[2].Value);
            }
            else
            {
                // Substring(0, 6) needs at least six characters, so shorter text goes straight to
                // the plain display.
                if (text.Length > 5)
                {
                    if (text.Substring(0, 6).ToUpper() == "\x0002TIME\x0002")
                    {
                        OnCTCPReply(nick, addr, "TIME", text.Substring(6));
                    }
                    else
                    {
                        if (Nicklist.GetbyNick(nick)?.Ignore != true)
                        {
                            SetText("Notice(" + nick + "): " + _text);
                        }
                    }
                }
                else
                {
                    if (Nicklist.GetbyNick(nick)?.Ignore != true)
                    {
                        SetText("Notice(" + nick + "): " + _text);
                    }
                }
            }
        }

        /// <summary>
        /// Shows every server notice. A notice containing the authentication-failure text also
        /// stops automatic reconnection and closes the connection.
        /// </summary>
        private void OnServerNotice(string text)
        {
            this.SetText(text, Colors.SteelBlue, false, false);
            if (text.IndexOf("*** authentication failed:") > -1)
            {
                this.AttemptReconnect = false;
                this.Disconnect();
            }
        }

        /// <summary>
        /// Only reports TIME and VERSION requests in the output; no reply is sent from here.
        /// </summary>
        private void OnCTCPRequest(string nick, string addr, string text)
        {
            if (text.ToUpper() == "TIME")
            {
                if (Nicklist.GetbyNick(nick)?.Ignore != true)
                {
                    SetText("\t› " + nick + " has requested your local time.", System.Windows.Media.Colors.Gray, false, false);
                }
            }
            if (text.ToUpper() == "VERSION")
            {
                if (Nicklist.GetbyNick(nick)?.Ignore != true)
                {
                    SetText("\t› " + nick + " has requested your version information.", System.Windows.Media.Colors.Gray, false, false);
                }
            }
        }

        /// <summary>
        /// Shows TIME and VERSION replies from users who are not ignored; other types are dropped.
        /// </summary>
        private void OnCTCPReply(string nick, string addr, string type, string text)
        {
            if (type.ToUpper() == "TIME")
            {
                if (Nicklist.GetbyNick(nick)?.Ignore != true)
                {
                    SetText(nick + "'s local time is " + text, System.Windows.Media.Colors.Gray, false, false);
                }
            }
            if (type.ToUpper() == "VERSION")
            {
                if (Nicklist.GetbyNick(nick)?.Ignore != true)
                {
                    SetText(nick + "'s version information is " + text, System.Windows.Media.Colors.Gray, false, false);
                }
            }
        }

        /// <summary>
        /// Applies a PROP change for the current channel. TOPIC updates the title and shows the new
        /// topic. Keys and category go into both the fields and History.ini. The listed no-op
        /// properties are ignored, and any unknown property is announced with its value.
        /// </summary>
        private void OnProp(string nick, string addr, string type, string text)
        {
            IniFile inih = new IniFile(Application.StartupPath + @"\History.ini");
            switch (type.ToUpper())
            {
                case "TOPIC":
                    // The title uses the stripped topic, while ShowTopic receives the raw text.
                    Topic = StripmIRC(text);
                    SetTitle();
                    SetText("\t› " + "[style co:#236B8E;]" + nick + "[/style] has changed the [style co:#236B8E;]topic[/style] for [style co:#236B8E;]" + Channel + "[/style].", Colors.Gray, false, false);
                    ShowTopic(text);
                    break;

                case "OWNERKEY":
                    inih.WriteValue(MD5Hash(Channel), "Name", Channel);
                    // Keys are stored after Decode, the reverse of the Encode that ChannelManager
                    // applies when sending. The section's Name is refreshed as well.
                    inih.WriteValue(MD5Hash(Channel), "Ownerkey", Decode(text));
                    Ownerkey = Decode(text);
                    break;

                case "HOSTKEY":
                    inih.WriteValue(MD5Hash(Channel), "Name", Channel);
                    inih.WriteValue(MD5Hash(Channel), "Hostkey", Decode(text));
                    Hostkey = Decode(text);
                    break;

                case "CATEGORY":
                    inih.WriteValue(MD5Hash(Channel), "Name", Channel);
                    inih.WriteValue(MD5Hash(Channel), "Category", text);
                    Category = text;
                    break;

                case "ONJOIN":
                    OnjoinMessage = StripmIRC(text);
                    break;

                case "NAME":
                    inih.WriteValue(MD5Hash(Channel), "Name", text);
                    break;

                case "CREATION":
                    inih.WriteValue(MD5Hash(Channel), "Creation", text);
                    break;

                case "LANGUAGE":
                    inih.WriteValue(MD5Hash(Channel), "Language", text);
                    break;

                case "ONPART":
                case "LOCKED":
                case "OID":
                case "LANGUAGE2":
                case "MEMBERKEY":
                case "PICS":
                    break;

                default:
                    SetText("\t› " + "[style co:#236B8E;]" + nick + "[/style] has changed the [style co:#236B8E;]" + type + "[/style] property to: [style co:#000000;]" + text + "[/style]", Colors.Gray, false, false);
                    break;
            }
        }

        /// <summary>
        /// An empty old nickname marks the server's NICK during registration. We then keep our
        /// configured nick when it matches ignoring case, ask for it again with NICK otherwise, or
        /// adopt the server's when none is configured, and finally send USER. A normal rename
        /// updates our own Nickname, any whisper window and the list entry.
        /// </summary>
        private void OnNickChange(string nick, string addr, string newnick)
        {
            if (string.IsNullOrEmpty(nick))
            {
                if (!string.IsNullOrEmpty(Nickname))
                {
                    // For example, configured "Bob" and server "bob" make Nickname "bob" and no
                    // NICK is sent; configured "Bob" and server "guest1" send NICK Bob.
                    if (newnick.ToLower() == Nickname.ToLower())
                    {
                        Nickname = newnick;
                    }
                    if (Nickname != newnick)
                    {
                        SendData("NICK " + Nickname);
                    }
                }
                else
                {
                    Nickname = newnick;
                }
                SendData("USER " + Nickname + " " + Nickname + " " + Nickname + " :DragonChat");
            }
            else
            {
                if (nick == Nickname)
                {
                    Nickname = newnick;
                }
                WhisperForm whisper = Whispers.Get(nick);
                if (whisper != null)
                {
                    whisper.Nickname = newnick;
                }
                ListViewItem item = GetItem(nick);
                if (item != null)
                {
                    User user = (User)item.Tag;
                    ChangeName(item, newnick);
                    if (Nickname == newnick)
                    {
                        // Renames of ignored users are not announced.
                        if (!user.Ignore) SetText("\t› You are now known as " + newnick, System.Windows.Media.Colors.Gray, false, false);
                    }
                    else
                    {
                        if (!user.Ignore) SetText("\t› " + nick + " is now known as " + newnick, System.Windows.Media.Colors.Gray, false, false);
                    }
                }
            }
        }

        /// <summary>
        /// A sender missing from the list cannot be ignored, so their whispers always reach a
        /// window.
        /// </summary>
        private void OnWhisper(string nick, string addr, string text)
        {
            User user = Nicklist.GetbyNick(nick);
            if (user == null || !user.Ignore)
            {
                WhisperForm whisper = this.CreateWhisper(nick);
                whisper.DisplayWhisper(nick, text);
            }
        }

        /// <summary>
        /// Handles private text. A CTCP ACTION goes to the sender's whisper window in purple, any
        /// other CTCP goes to OnCTCPRequest, and plain text goes to OnWhisper with its formatting
        /// intact.
        /// </summary>
        private void OnQuery(string nick, string addr, string text)
        {
            string _text = StripStyle(StripmIRC(text));
            Regex ctcpRegex = new Regex(@"^\u0001(\S+)(?:\s(.*)?)?\u0001$");
            Match ctcpMatch = ctcpRegex.Match(_text);
            if (ctcpMatch.Success)
            {
                if (ctcpMatch.Groups[1].Value.ToUpper() == "ACTION")
                {
                    if (Nicklist.GetbyNick(nick)?.Ignore != true)
                    {
                        this.CreateWhisper(nick).SetText(nick + " " + ctcpMatch.Groups[2].Value, System.Windows.Media.Colors.Purple, false, true);
                    }
                }
                else
                {
                    this.OnCTCPRequest(nick, addr, ctcpMatch.Groups[1].Value);
                }
            }
            else
            {
                this.OnWhisper(nick, addr, text);
            }
        }

        /// <summary>
        /// msgs[1] is the numeric. Words are split on spaces with empty entries removed, so indices
        /// count words; in ":srv 324 me %#room +nt 0", msgs[4] is "+nt".
        /// </summary>
        private void OnNumeric(string data)
        {
            string[] msgs = data.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            switch(msgs[1])
            {
                case "324":
                    // Only a change to moderated triggers a rebuild here; a 324 without 'm' leaves
                    // moderated unchanged.
                    if (msgs[4].IndexOf('m') > -1)
                    {
                        if (!moderated)
                        {
                            moderated = true;
                            Nicklist.SetModerated(moderated);
                            UpdateList();
                        }
                    }
                    // Keeps every word from the flags on, for example "+ntl 50", which OnMode
                    // later splits back into flags, limit and key.
                    Modes = string.Join(" ", msgs, 4, msgs.Length - 4);
                    SetTitle();
                    break;

                case "332":
                    // Captures everything after the first colon that follows the leading one, so a
                    // topic containing spaces is kept whole.
                    Regex topicRegex = new Regex(@"^:[^:]*:(.*)$");
                    Match topicMatch = topicRegex.Match(data);
                    if (topicMatch.Success)
                    {
                        Topic = StripmIRC(topicMatch.Groups[1].Value);
                        ShowTopic(Topic);
                        this.SetTitle();
                    }
                    break;

                case "265":
                    // On 265 the configured channel is joined, if there is one.
                    if (Channel != string.Empty)
                    {
                        SendData("JOIN " + Channel);
                    }
                    break;

                case "352":
                    // In a WHO reply msgs[7] is the nickname and msgs[4] and msgs[5] are user and
                    // host. They are joined into the address that the ban and access menus use.
                    User whoUser = Nicklist.GetbyNick(msgs[7]);
                    if (whoUser == null)
                    {
                        User[] users = Nicklist.GetUsers();
                        // When the WHO nickname is not in the list, one line per listed user is
                        // written to the display, giving the WHO nickname, the user's nickname and
                        // the user's ToString.
                        foreach (User user in users)
                        {
                            SetText(msgs[7] + " " + user.Nickname + " " + user.ToString());
                        }
                    }
                    else 
                    {
                        whoUser.Address = msgs[4] + "@" + msgs[5];
                    }
                    break;

                case "353":
                    Regex namesRegex = new Regex(@"^:[^:]*:(.*)$");
                    Match namesMatch = namesRegex.Match(data);
                    if (namesMatch.Success)
                    {
                        string[] members = namesMatch.Groups[1].Value.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        // The first 353 of a batch clears the list and later ones append; 366 then
                        // shows the result.
                        if (flushed)
                        {
                            Nicklist.Clear();
                            flushed = false;
                        }
                        for (int j = 0; j < members.Length; j++)
                        {
                            // Each member token is a 4-character flag prefix, one separator
                            // character, and then the nickname; in a 9-character token, characters
                            // 0–3 are the prefix and 5–8 the nickname.
                            User member = new User(members[j].Substring(5), members[j].Substring(0, 4));
                            Nicklist.Add(member, moderated);
                        }
                    }
                    break;

                case "366":
                    this.UpdateList();
                    flushed = true;
                    break;

                case "433":
                    // msgs[2] is the nickname the reply is addressed to and msgs[3] the refused
                    // one; the client adopts the former.
                    Nickname = msgs[2];
                    this.SetText("*** Nickname: [style b;]" + msgs[3] + "[/style] is already in use.", Colors.SteelBlue, false, false);
                    this.SetText("\t› You are now known as " + msgs[2], Colors.Gray, false, false);
                    break;

                case "821":
                    // 821 and 822 carry a user prefix, and group 1 is the nickname whose away
                    // state changed. A line that does not match is shown raw.
                    Regex unawayRegex = new Regex(@"^:([^\40]+)!([^\40]+@[^\40]+)\40(?:821)\40([^\40]+\40)?:(.*)?$");
                    Match unawayMatch = unawayRegex.Match(data);
                    if (!unawayMatch.Success)
                    {
                        SetText(data);
                    }
                    else
                    {
                        ListViewItem item = GetItem(unawayMatch.Groups[1].Value);
                        if (item != null)
                        {
                            User user = (User)item.Tag;
                            user.Away = false;
                            ChangeIcon(item, user.ImageIndex);
                            SetText("\t› " + unawayMatch.Groups[1].Value + " is no longer marked as away.", Colors.Gray, false, false);
                        }
                    }
                    break;

                case "801":
                    string comment = string.Empty;
                    if (msgs.Length > 8)
                    {
                        // Words from index 8 on form the comment; Substring(1) drops its leading
                        // colon.
                        comment = this.StripmIRC(string.Join(" ", msgs, 8, msgs.Length - 8)).Substring(1).Trim();
                    }
                    // msgs[4] is the level and msgs[5] the address, as the 802 removal below
                    // shows.
                    AccessEntry entry = new AccessEntry(msgs[5], msgs[7], msgs[4], msgs[6], comment);
                    this.AccessEntries.Add(entry);
                    this.UpdateAccess();
                    this.SetText("\t› Added [style co:#236B8E;]" + msgs[5] + "[/style] to the channel [style co:#236B8E;]" + msgs[4].ToLower() + "[/style] list.", Colors.Gray, false, false);
                    break;

                case "802":
                    // RemoveEntry needs an exact match on address and level; the message is shown
                    // even when nothing matched.
                    bool removed = this.AccessEntries.RemoveEntry(msgs[5], msgs[4]);
                    if (removed)
                    {
                        this.UpdateAccess();
                    }
                    this.SetText("\t› Removed [style co:#236B8E;]" + msgs[5] + "[/style] from the channel [style co:#236B8E;]" + msgs[4].ToLower() + "[/style] list.", Colors.Gray, false, false);
                    break;

                // 803, 804 and 805 frame a list transfer: 803 clears the entries, each 804 adds
                // one, and 805 passes them to an open access-list window.
                case "803":
                    this.SetText("\t› Retrieving access list.", Colors.SteelBlue, false, false);
                    this.AccessEntries.Clear();
                    break;

                case "804":
                    string listComment = string.Empty;
                    if (msgs.Length > 8)
                    {
                        listComment = this.StripmIRC(string.Join(" ", msgs, 8, msgs.Length - 8)).Substring(1).Trim();
                    }
                    AccessEntry listEntry = new AccessEntry(msgs[5], msgs[7], msgs[4], msgs[6], listComment);
                    this.AccessEntries.Add(listEntry);
                    break;

                case "805":
                    UpdateAccess();
                    break;

                case "820":
                    string level = msgs[4].ToLower();
                    if (level == "*")
                    {
                        level = "access";
                    }
                    else
                    {
                        level = "[style co:#236B8E;]" + level + "[/style]";
                    }
                    SetText("\t› You have [style co:#236B8E;]cleared[/style] the channel " + level + " list.", Colors.Gray, false, false);
                    // After a clear the list is requested again, so the window follows the server.
                    SendData("ACCESS " + Channel + " LIST");
                    break;

                case "818":
                    IniFile inih = new IniFile(Application.StartupPath + @"\History.ini");
                    // msgs[4] names the property and the value follows it after a leading colon.
                    // Keys pass through Decode, the reverse of the Encode used when sending them.
                    string val = string.Join(" ", msgs, 5, msgs.Length - 5).Substring(1);
                    switch (msgs[4].ToUpper())
                    {
                        case "TOPIC":
                            Topic = StripmIRC(val);
                            SetTitle();
                            break;

                        case "OWNERKEY":
                            Ownerkey = Decode(val);
                            inih.WriteValue(MD5Hash(Channel), "Ownerkey", Decode(val));
                            break;

                        case "HOSTKEY":
                            Hostkey = Decode(val);
                            inih.WriteValue(MD5Hash(Channel), "Hostkey", Decode(val));
                            break;

                        case "CATEGORY":
                            Category = val;
                            inih.WriteValue(MD5Hash(Channel), "Category", val);
                            break;

                        case "ONJOIN":
                            OnjoinMessage = StripmIRC(val);
                            break;

                        case "NAME":
                            inih.WriteValue(MD5Hash(Channel), "Name", val);
                            break;

                        case "CREATION":
                            inih.WriteValue(MD5Hash(Channel), "Creation", val);
                            break;

                        case "LANGUAGE":
                            inih.WriteValue(MD5Hash(Channel), "Language", val);
                            break;

                        case "ONPART":
                        case "LOCKED":
                        case "OID":
                        default:
                            break;
                    }
                    break;

                case "819":
                    // 819 ends the property listing, and the cached values then go to the channel
                    // manager.
                    UpdateSettings();
                    break;

                case "822":
                    Regex awayRegex = new Regex(@"^:([^\40]+)!([^\40]+@[^\40]+)\40(?:822)\40([^\40]+\40)?:(.*)?$");
                    Match awayMatch = awayRegex.Match(data);
                    if (!awayMatch.Success)
                    {
                        SetText(data);
                    }
                    else
                    {
                        ListViewItem item = GetItem(awayMatch.Groups[1].Value);
                        if (item != null)
                        {
                            User user = (User)item.Tag;
                            user.Away = true;
                            ChangeIcon(item, user.ImageIndex);
                            SetText("\t› " + awayMatch.Groups[1].Value + " has been marked as away.", Colors.Gray, false, false);
                        }
                    }
                    break;

                case "403":
                    // For a valid name, 403 leads the client to create the channel instead.
                    Regex regex = new Regex(@"^%#[^\s,%,#,\x2C]+$");
                    if (regex.IsMatch(msgs[3]))
                    {
                        SendData("CREATE " + msgs[3]);
                    }
                    else
                    {
                        SetText("\t› Invalid channel name: " + msgs[3], System.Windows.Media.Colors.Red, false, false);
                    }
                    break;

                case "471":
                    SetText("\t› Unable to join channel. Room is full.", Colors.Red, false, false);
                    break;

                case "473":
                    SetText("\t› Unable to join channel. Room is invite only.", Colors.Red, false, false);
                    break;

                case "474":
                    SetText("\t› Unable to join channel. Your nickname/address is banned.", Colors.Red, false, false);
                    break;

                case "475":
                    SetText("\t› Unable to join channel. Key required.", Colors.Red, false, false);
                    break;

                // The numerics listed here are silent.
                case "001":
                case "002":
                case "003":
                case "004":
                case "005":
                case "251":
                case "422":
                case "329":
                case "315":
                    break;

                // Any other numeric is shown with its number and the words from index 3 on.
                default:
                    SetText("\t› Numeric([style co:#236B8E;]" + msgs[1] + "[/style]): " + string.Join(" ", msgs, 3, msgs.Length - 3));
                    break;
            }
        }
        #endregion
        #region Parsers or Decoders
        /// <summary>
        /// Splits a block of whole lines on CRLF and dispatches each line. PING is answered with
        /// PONG, and lines whose second word is a number go to OnNumeric. Known commands are
        /// matched with a regex that extracts nickname, address and arguments before their handler
        /// is called, and unknown commands are shown raw.
        /// </summary>
        private void Parse(string data)
        {
            string[] parts = data.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            string[] bits = null;
            string text;
            Regex regex;
            Match match;

            for (int i = 0; i < parts.Length; i++)
            {
                text = parts[i];
                // A line with no words, such as an empty piece between CRLFs, is skipped.
                bits = text.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                if (bits.Length > 0)
                {
                    if (bits[0] == "PING")
                    {
                        SendData("PONG " + bits[1]);
                    }
                    else if (IsNumeric(bits[1]))
                    {
                        OnNumeric(text);
                    }
                    else
                    {
                        switch (bits[1])
                        {
                            case "JOIN":
                                // The extended join carries a 4-letter flag word in group 3, such
                                // as "UUNV"; a plain join falls back to "UUNN" below.
                                regex = new Regex(@"^:([^\40]+)!([^\40]+@[^\40]+)\40(?:JOIN)\40([A,U][U,F,M][N,P][V,N])");
                                match = regex.Match(text);
                                if (match.Success)
                                {
                                    if (match.Groups[1].Value == Nickname)
                                    {
                                        // For our own join the channel name is taken from the join
                                        // line with its first character dropped.
                                        Channel = bits[3].Remove(0, 1);
                                    }
                                    OnJoin(match.Groups[1].Value, match.Groups[2].Value, match.Groups[3].Value);
                                }
                                else
                                {
                                    regex = new Regex(@"^:([^\40]+)!([^\40]+@[^\40]+)\40(?:JOIN)");
                                    match = regex.Match(text);
                                    if (match.Success)
                                    {
                                        if (match.Groups[1].Value == Nickname)
                                        {
                                            Channel = bits[2].Remove(0, 1);
                                        }
                                        OnJoin(match.Groups[1].Value, match.Groups[2].Value, "UUNN");
                                    }
                                }
                                break;

                            case "PART":
                                regex = new Regex(@"^:([^\40]+)!([^\40]+@[^\40]+)\40(?:PART)");
                                match = regex.Match(text);
                                if (match.Success)
                                {
                                    OnPart(match.Groups[1].Value, match.Groups[2].Value);
                                }
                                break;

                            case "KICK":
                                regex = new Regex(@"^:([^\40]+)!([^\40]+@[^\40]+)\40(?:KICK)\40:?[^\40]*\40([^\40]*)\40:(.*)?$");
                                match = regex.Match(text);
                                if (match.Success)
                                {
                                    OnKick(match.Groups[1].Value, match.Groups[2].Value, match.Groups[3].Value, match.Groups[4].Value);
                                }
                                break;

                            case "NOTICE":
                                regex = new Regex(@"^:([^\40]+)!([^\40]+@[^\40]+)\40(?:NOTICE)\40:?[^\40]*\40[^\40]*\40:(.*)?$");
                                match = regex.Match(text);
                                if (match.Success)
                                {
                                    OnNotice(match.Groups[1].Value, match.Groups[2].Value, match.Groups[3].Value);
                                }
                                else
                                {
                                    // Notices without a user prefix are server notices. The text
                                    // after the first colon past position 0 is passed on, so ":srv
                                    // NOTICE * :hello" gives "hello".
                                    this.OnServerNotice(text.Substring(text.Substring(1).IndexOf(':') + 2));
                                }
                                break;

                            case "WHISPER":
                                regex = new Regex(@"^:([^\40]+)!([^\40]+@[^\40]+)\40(?:WHISPER)\40:?[^\40]*\40[^\40]*\40:(.*)?$");
                                match = regex.Match(text);
                                if (match.Success)
                                {
                                    OnQuery(match.Groups[1].Value, match.Groups[2].Value, match.Groups[3].Value);
                                }
                                break;

                            case "PRIVMSG":
                                // Group 1 is a nickname or a '%'-prefixed name with no address.
                                // Group 3 is an extra word between the target and the text:
                                // without it the line is channel text, and with it the line is a
                                // private message for that word.
                                regex = new Regex(@"^:(%[^\40]+|[^\40!]+)(?:!([^\40]+@[^\40]+))?\40(?:PRIVMSG)\40[^\40]*(?:\40([^:]*))?\40:(.*)?$");
                                match = regex.Match(text);
                                if (match.Success)
                                {
                                    if (match.Groups[3].Value == "")
                                    {
                                        OnText(match.Groups[1].Value, match.Groups[2].Value, match.Groups[4].Value);
                                    }
                                    else
                                    {
                                        OnQuery(match.Groups[1].Value, match.Groups[2].Value, match.Groups[4].Value);
                                    }
                                }
                                break;

                            case "KILL":
                                regex = new Regex(@"^:([^\40]+)!([^\40]+@[^\40]+)\40(?:KILL)\40([^\40]*)(?:\40:?(.*)?)?$");
                                match = regex.Match(text);
                                if (match.Success)
                                {
                                    OnKill(match.Groups[1].Value, match.Groups[2].Value, match.Groups[3].Value, match.Groups[4].Value);
                                }
                                break;

                            case "PROP":
                                regex = new Regex(@"^:([^\40]+)!([^\40]+@[^\40]+)\40(?:PROP)\40:?[^\40]*\40([^\40]*)\40:(.*)?$");
                                match = regex.Match(text);
                                if (match.Success)
                                {
                                    OnProp(match.Groups[1].Value, match.Groups[2].Value, match.Groups[3].Value, match.Groups[4].Value);
                                }
                                break;

                            case "NICK":
                                // The nickname is optional, so a NICK line with an empty prefix
                                // reaches OnNickChange with an empty old nickname.
                                regex = new Regex(@"^:([^\40]+)?!([^\40]+@[^\40]+)\40(?:NICK)\40:?([^\40]*)(?:.*)?$");
                                match = regex.Match(text);
                                if (match.Success)
                                {
                                    OnNickChange(match.Groups[1].Value, match.Groups[2].Value, match.Groups[3].Value);
                                }
                                break;

                            case "MODE":
                                regex = new Regex(@"^:([^\40]+)!([^\40]+@[^\40]+)\40(?:MODE)\40[^\40]*\40([^\40]*)(?:\40(.*))?$");
                                match = regex.Match(text);
                                if (match.Success)
                                {
                                    OnMode(match.Groups[1].Value, match.Groups[2].Value, match.Groups[3].Value, match.Groups[4].Value);
                                }
                                break;

                            case "DATA":
                                // DATA PID replies: "-1" means no profile exists; any other id
                                // opens a profile page in the default browser.
                                if (bits[3] == "PID")
                                {
                                    if (bits[5] == "-1")
                                    {
                                        this.SetText("A profile does not exist for " + bits[4].Substring(1), Colors.Gray, false, false);
                                    }
                                    else
                                    {
                                        Process.Start("http://www.buzzen.com/chat/redirect.php?mid=" + bits[5]);
                                    }
                                }
                                break;

                            default:
                                SetText(text);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the string's bytes in the system ANSI code page and reads them back as UTF-8,
        /// undoing the Encoding.Default decode in Connection. On a Windows-1252 system, "Ã©"
        /// becomes "é".
        /// </summary>
        public string Encode(string text)
        {
            Byte[] bytes = System.Text.Encoding.Default.GetBytes(text);
            bytes = System.Text.Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.Unicode, bytes);
            return System.Text.Encoding.Unicode.GetString(bytes);
        }

        /// <summary>
        /// The reverse of Encode: the string's UTF-8 bytes are read back in the ANSI code page, so
        /// "é" becomes "Ã©" on a Windows-1252 system.
        /// </summary>
        public string Decode(string text)
        {
            Byte[] bytes = System.Text.Encoding.Unicode.GetBytes(text);
            bytes = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.UTF8, bytes);
            return System.Text.Encoding.Default.GetString(bytes);
        }

        /// <summary>
        /// Lowercase hex MD5 of the ASCII bytes, 32 characters long; non-ASCII characters become
        /// '?' before hashing. It names History.ini sections and hashes the login password.
        /// </summary>
        public string MD5Hash(string data)
        {
            ASCIIEncoding enc = new ASCIIEncoding();
            byte[] bytes = enc.GetBytes(data);
            MD5 md5 = new MD5CryptoServiceProvider();
            return BitConverter.ToString(md5.ComputeHash(bytes)).Replace("-", null).ToLower();
        }
        #endregion
        #region Funsies
        /// <summary>
        /// Builds the outgoing style tag from InputFont and InputColor; for example, Arial bold red
        /// gives "[style ff:Arial;co:#FF0000;b;]".
        /// </summary>
        private string GetStyle()
        {
            StringBuilder sb = new StringBuilder("[style ff:");

            sb.Append(InputFont.Name);
            sb.Append(";co:#");
            sb.Append(String.Format("{0:X2}", InputColor.R));
            sb.Append(String.Format("{0:X2}", InputColor.G));
            sb.Append(String.Format("{0:X2}", InputColor.B));
            if (InputFont.Bold)
            {
                sb.Append(";b");
            }
            if (InputFont.Italic)
            {
                sb.Append(";i");
            }
            sb.Append(";]");
            return sb.ToString();
        }

        /// <summary>
        /// Same tag layout for display output, taking a WPF colour and explicit bold and italic
        /// flags.
        /// </summary>
        private string MakeStyle(string fontname, System.Windows.Media.Color fontcolor, bool bold, bool italic)
        {
            StringBuilder sb = new StringBuilder("[style ff:");

            sb.Append(fontname);
            sb.Append(";co:#");
            sb.Append(String.Format("{0:X2}", fontcolor.R));
            sb.Append(String.Format("{0:X2}", fontcolor.G));
            sb.Append(String.Format("{0:X2}", fontcolor.B));
            if (bold)
            {
                sb.Append(";b");
            }
            if (italic)
            {
                sb.Append(";i");
            }
            sb.Append(";]");
            return sb.ToString();
        }

        /// <summary>
        /// Combines the two flags into one FontStyle and takes the size from the display, so input
        /// and output text match.
        /// </summary>
        private System.Drawing.Font MakeFont(FontFamily ff, bool bold, bool italic)
        {
            FontStyle fs;
            if (bold & italic)
            {
                fs = FontStyle.Bold | FontStyle.Italic;
            }
            else if (bold)
            {
                fs = FontStyle.Bold;
            }
            else if (italic)
            {
                fs = FontStyle.Italic;
            }
            else
            {
                fs = FontStyle.Regular;
            }
            return new System.Drawing.Font(ff, (float)rtbOutput.FontSize, fs, GraphicsUnit.Point, 0);
        }
        #endregion
        #region Connection Events
        /// <summary>
        /// Resets the retry count, enables reconnection and sends the login sequence.
        /// </summary>
        private void OnConnect()
        {
            this.ReconnectAttempts = 0;
            this.AttemptReconnect = true;
            this.SetText("Connected!", Colors.Green, false, false);
            this.SetTitle("DragonChat - Connection established. Attempting to join " + Channel);
            this.SendData("AUTHTYPE ircwx1");
            this.SendData("CLIENTMODE cd1");
            // The password goes out only as its MD5 hash. Later numerics, such as 265, lead to the
            // channel join.
            this.SendData("LOGINH " + Email + " " + MD5Hash(Password));
        }

        /// <summary>
        /// Runs on whichever thread closed the connection, and each UI step marshals itself. An
        /// ObjectDisposedException, for example while the form is already disposed, is ignored.
        /// </summary>
        private void OnDisconnect()
        {
            try
            {
                this.SetText("Disconnected.", System.Windows.Media.Colors.Red, false, false);
                this.SetTitle("DragonChat");
                this.Topic = "";
                this.ToggleConnect(false);
                this.ClearNames();
                if (this.AttemptReconnect)
                {
                    this.Reconnect();
                }
            }
            catch (ObjectDisposedException) { }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "OnDisconnect");
            }
        }

        /// <summary>
        /// Reassembles lines across chunks. Text up to the last CRLF is added to packet and parsed,
        /// and whatever follows becomes the new packet. For example, chunks "PING :a\r\nPI" and
        /// then "NG :b\r\n" parse "PING :a" and then "PING :b".
        /// </summary>
        private void OnDataArrival(string data)
        {
            int lastnl = data.LastIndexOf("\r\n");

            if (lastnl < 0)
            {
                this.packet += data;
                return;
            }

            this.packet += data.Substring(0, lastnl);
            // Encode turns the ANSI-decoded socket text back into proper Unicode before parsing.
            this.Parse(this.Encode(this.packet));
            this.packet = data.Substring(lastnl + 2);
        }

        /// <summary>
        /// Appends the CRLF terminator; when not connected the line is dropped without notice.
        /// </summary>
        public void SendData(string data)
        {
            if (this.Buzzen.IsConnected)
            {
                this.Buzzen.SendData(data + "\r\n");
            }
        }
        #endregion
        #region Menu Events
        private void connectToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.Connect();
        }
        
        private void disconnectToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Clearing the flag first stops OnDisconnect from scheduling a reconnect.
            this.AttemptReconnect = false;
            this.Disconnect();
        }

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Disconnect();
        Close();
    }

    private void supportForumToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Process.Start("http://forum.example/viewforum.php?f=24");
    }

    private void aboutDragonChatToolStripMenuItem_Click(object sender, EventArgs e)
    {
        About ab = new About();
        ab.ShowDialog();
    }

    /// <summary>
    /// Setup is created once and reused; its constructor reads the input font as it is at that
    /// moment.
    /// </summary>
    private void setupToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (setup == null)
        {
            setup = new Setup(this);
        }
        setup.ShowDialog();
    }

    /// <summary>
    /// Opens the whisper window in normal state, except for yourself.
    /// </summary>
    private void whisperToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (snick != null && Nickname != snick.Nickname)
        {
            dclick = true;
            CreateWhisper(snick.Nickname);
        }
    }

    /// <summary>
    /// The answer arrives as a DATA PID line that Parse handles.
    /// </summary>
    private void viewProfileToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            SendData("PID " + snick.Nickname);
        }
    }

    /// <summary>
    /// Toggles ignore and redraws the icon. Ignore hides that user's messages, actions, notices,
    /// CTCP reports and renames.
    /// </summary>
    private void ignoreToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            ListViewItem item = GetItem(snick.Nickname);
            if (item != null)
            {
                if (snick.Ignore == true)
                {
                    snick.Ignore = false;
                }
                else
                {
                    snick.Ignore = true;
                }
                ChangeIcon(item, snick.ImageIndex);
            }
        }
    }

    /// <summary>
    /// The nickname after the channel is the extra word that makes Parse's PRIVMSG pattern treat
    /// such a line as a query.
    /// </summary>
    private void localTimeToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            SendData("PRIVMSG " + Channel + " " + snick.Nickname + " :\x0001TIME\x0001");
        }
    }

    /// <summary>
    /// The Give and Take items send + or - with the member-mode letters that OnMode handles: q
    /// owner, o host, h helpop, v voice.
    /// </summary>
    private void GiveOwnerMenu_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            SendData("MODE " + Channel + " +q " + snick.Nickname);
        }
    }

    private void TakeOwnerMenu_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            SendData("MODE " + Channel + " -q " + snick.Nickname);
        }
    }

    private void GiveHostMenu_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            SendData("MODE " + Channel + " +o " + snick.Nickname);
        }
    }

    private void TakeHostMenu_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            SendData("MODE " + Channel + " -o " + snick.Nickname);
        }
    }

    private void GiveHelpOpMenu_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            SendData("MODE " + Channel + " +h " + snick.Nickname);
        }
    }

    private void TakeHelpOpMenu_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            SendData("MODE " + Channel + " -h " + snick.Nickname);
        }
    }

    private void GiveVoiceMenu_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            SendData("MODE " + Channel + " +v " + snick.Nickname);
        }
    }

    private void TakeVoiceMenu_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            SendData("MODE " + Channel + " -v " + snick.Nickname);
        }
    }

    private void QuickKickMenu_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            SendData("KICK " + Channel + " " + snick.Nickname);
        }
    }

    private void CustomKickMenu_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            // The dialog's Message is appended to KICK as typed, or as picked by the dialog's
            // random button.
            KickInputDialog dialog = new KickInputDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                SendData("KICK " + Channel + " " + snick.Nickname + " " + dialog.Message);
            }
        }
    }

    private void RandomKickMenu_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            SendData("KICK " + Channel + " " + snick.Nickname + " " + RandomMessage());
        }
    }

    /// <summary>
    /// Bans by address when a WHO reply has supplied one, otherwise by a nickname mask, with
    /// duration 0 and a tag naming the user. The user is then kicked.
    /// </summary>
    private void QuickBanMenu_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            if (snick.Address == "")
            {
                SendData("ACCESS " + Channel + " ADD DENY " + snick.Nickname + "!* 0 : DragonChat[" + snick.Nickname + "]");
            }
            else
            {
                SendData("ACCESS " + Channel + " ADD DENY *!" + snick.Address + " 0 : DragonChat[" + snick.Nickname + "]");
            }
            SendData("KICK " + Channel + " " + snick.Nickname);
        }
    }

    private void CustomBanMenu_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            KickInputDialog dialog = new KickInputDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (snick.Address == "")
                {
                    SendData("ACCESS " + Channel + " ADD DENY " + snick.Nickname + "!* 0 : DragonChat[" + snick.Nickname + "]");
                }
                else
                {
                    SendData("ACCESS " + Channel + " ADD DENY *!" + snick.Address + " 0 : DragonChat[" + snick.Nickname + "]");
                }
                SendData("KICK " + Channel + " " + snick.Nickname + " " + dialog.Message);
            }
        }
    }

    private void RandomBanMenu_Click(object sender, EventArgs e)
    {
        if (snick != null)
        {
            if (snick.Address == "")
            {
                SendData("ACCESS " + Channel + " ADD DENY " + snick.Nickname + "!* 0 : DragonChat[" + snick.Nickname + "]");
            }
            else
            {
                SendData("ACCESS " + Channel + " ADD DENY *!" + snick.Address + " 0 : DragonChat[" + snick.Nickname + "]");
            }
            SendData("KICK " + Channel + " " + snick.Nickname + " " + RandomMessage());
        }
    }

    /// <summary>
    /// Access grants need a known address from WHO replies; without one only a message is shown.
    /// </summary>
    private void ownerAccessMenu_Click(object sender, EventArgs e)
    {
        if (this.snick != null)
        {
            if (this.snick.Address == "")
            {
                this.SetText("\t›  Unable to find address for [style co:#FF0000;]" + snick.Nickname + "[/style].", Colors.Gray, false, false);
                return;
            }
            SendData("ACCESS " + Channel + " ADD OWNER *!" + snick.Address + " 0 : DragonChat[" + snick.Nickname + "]");
        }
    }

    private void hostAccessMenu_Click(object sender, EventArgs e)
    {
        if (this.snick != null)
        {
            if (this.snick.Address == "")
            {
                this.SetText("\t›  Unable to find address for [style co:#FF0000;]" + snick.Nickname + "[/style].", Colors.Gray, false, false);
                return;
            }
            SendData("ACCESS " + Channel + " ADD HOST *!" + snick.Address + " 0 : DragonChat[" + snick.Nickname + "]");
        }
    }

    private void voiceAccessMenu_Click(object sender, EventArgs e)
    {
        if (this.snick != null)
        {
            if (this.snick.Address == "")
            {
                this.SetText("\t›  Unable to find address for [style co:#FF0000;]" + snick.Nickname + "[/style].", Colors.Gray, false, false);
                return;
            }
            SendData("ACCESS " + Channel + " ADD VOICE *!" + snick.Address + " 0 : DragonChat[" + snick.Nickname + "]");
        }
    }

    private void denyAccessMenu_Click(object sender, EventArgs e)
    {
        if (this.snick != null)
        {
            if (this.snick.Address == "")
            {
                this.SetText("\t›  Unable to find address for [style co:#FF0000;]" + snick.Nickname + "[/style].", Colors.Gray, false, false);
                return;
            }
            SendData("ACCESS " + Channel + " ADD DENY *!" + snick.Address + " 0 : DragonChat[" + snick.Nickname + "]");
        }
    }

    /// <summary>
    /// Rebuilds the window after it has been closed, requests the list, and shows the window;
    /// replies 803 to 805 fill it.
    /// </summary>
    private void AccessManagerMenu_Click(object sender, EventArgs e)
    {
        if (alist == null)
        {
            alist = new AccessList(this);
        }
        if (alist.IsDisposed)
        {
            alist = new AccessList(this);
        }
        SendData("ACCESS " + Channel + " list");
        alist.Show();
    }

    /// <summary>
    /// Creates RandomKicks.txt with one line when it is missing, counts its lines, then reads again
    /// up to the chosen line. An empty file yields an empty message, because Next(0, 0) returns 0
    /// and no line is read.
    /// </summary>
    private string RandomMessage()
    {
        string message = string.Empty;
        if (!File.Exists(System.Windows.Forms.Application.StartupPath + @"\RandomKicks.txt"))
        {
            TextWriter tw = new StreamWriter(System.Windows.Forms.Application.StartupPath + @"\RandomKicks.txt");
            tw.WriteLine("This is a random kick message.");
            tw.Close();
        }
        TextReader tr = new StreamReader(System.Windows.Forms.Application.StartupPath + @"\RandomKicks.txt");
        int max = 0;
        while (tr.ReadLine() != null)
        {
            max++;
        }
        Random rnd = new Random();
        tr.Close();
        tr = new StreamReader(System.Windows.Forms.Application.StartupPath + @"\RandomKicks.txt");
        int chosen = rnd.Next(0, max);
        int pos = 0;
        string line;
        while ((line = tr.ReadLine()) != null)
        {
            if (pos == chosen)
            {
                message = line;
                break;
            }
            pos++;
        }
        tr.Close();
        return message;
    }
        #endregion
        #region Do some work
        private bool IsNumeric(string value)
        {
            try
            {
                Convert.ToInt32(value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Removes opening and closing [style ...] tags, ignoring case, and keeps the text between
        /// them; "[style b;]hi[/style]" gives "hi".
        /// </summary>
        private string StripStyle(string value)
        {
            Regex regex = new Regex(@"\[(?:/)?style(?:[^\]]+)?\]", RegexOptions.IgnoreCase);
            return regex.Replace(value, "");
        }

        private string StripmIRC(string value)
        {
            Regex regex = new Regex(@"(\u0003(\d(\d)?(,(\d(\d)?)?)?)?|\u001F|\u0002|\u000F|\u0016)");
            return regex.Replace(value, "");
        }

        /// <summary>
        /// Passes AccessEntries to the access-list window, when one is open, and asks it to redraw.
        /// </summary>
        private void UpdateAccess()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CmdCallback(UpdateAccess));
            }
            else
            {
                if (alist != null)
                {
                    if (!alist.IsDisposed)
                    {
                        alist.List = this.AccessEntries;
                        alist.UpdateList();
                    }
                }
            }
        }

        /// <summary>
        /// Pushes the cached keys and category into an open channel manager, then lets it apply its
        /// rank rules.
        /// </summary>
        private void UpdateSettings()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CmdCallback(UpdateSettings));
            }
            else
            {
                if (chanman != null)
                {
                    if (!chanman.IsDisposed)
                    {
                        chanman.Ownerkey = this.Ownerkey;
                        chanman.Hostkey = this.Hostkey;
                        chanman.Category = this.Category;
                        chanman.UpdateSettings();
                    }
                }
            }
        }

        /// <summary>
        /// Seconds since 1970-01-01 UTC. 621355968000000000 is that instant in ticks, and integer
        /// division truncates to whole seconds.
        /// </summary>
        public double GetTimeStamp()
        {
            DateTime date = DateTime.Now;
            return (date.ToUniversalTime().Ticks - 621355968000000000L) / TimeSpan.TicksPerSecond;
        }

        /// <summary>
        /// Inverse of GetTimeStamp. The result has Unspecified kind and represents UTC.
        /// </summary>
        public DateTime GetDateTime(double timestamp)
        {
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dt = dt.AddSeconds(timestamp);
            return dt;
        }

        private void Client_Load(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Delegate types for Invoke marshalling, each matching the signature of the method it
        /// wraps.
        /// </summary>
        private delegate void AddUserCallback(User user);
        private delegate void BoolCallBack(bool isconn);
        private delegate void ChangeIconCallback(ListViewItem item, int image);
        private delegate void ChangeNameCallback(ListViewItem item, string newnick);
        private delegate void CmdCallback();
        private delegate WhisperForm CreateWhisperCallback(string nickname);
        private delegate ListViewItem GetItemCallback(string nick);
        private delegate void OnTextCallback(string nick, string addr, string text);
        private delegate void SetColorTextCallback(string text, System.Windows.Media.Color color, bool bold, bool italic);
        private delegate void SetTextCallback(string text);
    }
}
