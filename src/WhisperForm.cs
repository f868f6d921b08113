/*
 * Runs a private conversation window: a hosted WPF display fills the form and a one-line input box
 * docks at the bottom. Each input line is raised through OnWhisperInput to Client, which sends it
 * and echoes it back through DisplayWhisper or SetText. Closing raises OnWhisperClose so Client
 * drops the window. The display helpers marshal to the display's dispatcher when called from
 * another thread, as happens for incoming whispers.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Documents;
using System.Drawing;
using DragonChat.Properties;

namespace DragonChat {
    public partial class WhisperForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Both controls are created with the form, before InitializeComponent runs, and added to
        /// Controls in the constructor.
        /// </summary>
        private BZNRichTextBox rtbInput = new BZNRichTextBox();
        private BuzzenDisplay rtbOutput = new BuzzenDisplay();

        public WhisperForm(string nickname)
        {
            InitializeComponent();
            System.Windows.Forms.Integration.ElementHost host = new System.Windows.Forms.Integration.ElementHost();
            host.Dock = DockStyle.Fill;
            host.Child = rtbOutput;
            rtbInput.Dock = DockStyle.Bottom;
            rtbInput.Height = 23;
            // The fill-docked host is added before the bottom-docked input. WinForms docks the
            // later-added control first, so the input takes the bottom strip and the host fills
            // what is left.
            Controls.Add(host);
            Controls.Add(rtbInput);
            // The Nickname setter changes the title only when a name was already set, so the first
            // title is set explicitly on the next line.
            Nickname = nickname;
            Text = "Whisper: " + Nickname;
            rtbInput.TextChanged += new EventHandler(rtbInput_TextChanged);
            rtbInput.KeyDown += new KeyEventHandler(rtbInput_KeyDown);
        }

        /// <summary>
        /// Handles newlines that arrive by paste. Each non-empty line is raised on its own and the
        /// box is then cleared.
        /// </summary>
        private void rtbInput_TextChanged(object sender, EventArgs e)
        {
            if (rtbInput.Text.IndexOf('\n') > -1)
            {
                string[] parts = rtbInput.Text.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < parts.Length; i++)
                {
                    // With no subscriber the line is dropped.
                    if (this.OnWhisperInput != null)
                    {
                        this.OnWhisperInput(this, parts[i]);
                    }
                }
                this.rtbInput.Clear();
            }
        }

        /// <summary>
        /// Same key handling as the main input box: paste is plain text only, and Return sends the
        /// lines and keeps the newline out.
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
            if (e.KeyCode == Keys.Return)
            {
                string[] parts = rtbInput.Text.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < parts.Length; i++)
                {
                    if (this.OnWhisperInput != null)
                    {
                        this.OnWhisperInput(this, parts[i]);
                    }
                }
                this.rtbInput.Clear();
                e.Handled = true;
            }
        }


        /// <summary>
        /// Focus moves to the input whenever the window is activated.
        /// </summary>
        private void WhisperForm_Activated(object sender, EventArgs e)
        {
            this.rtbInput.Focus();
        }

        /// <summary>
        /// The sender's name is bold and the text follows unchanged; ("bob", "hi") appends "[style
        /// b;]bob[/style]: hi".
        /// </summary>
        public void DisplayWhisper(string nickname, string text)
        {
            SetText("[style b;]" + nickname + "[/style]: " + text);
        }

        /// <summary>
        /// Starts a new line when the document already has content, appends the text, and scrolls
        /// to the end only while the display lacks focus.
        /// </summary>
        public void SetText(string text)
        {
            if (rtbOutput.Dispatcher.CheckAccess())
            {
                if (new TextRange(rtbOutput.Document.ContentStart, rtbOutput.Document.ContentEnd).Text.Length > 2)
                {
                    new LineBreak(rtbOutput.Document.ContentEnd);
                }
                rtbOutput.Append(text);
                if(!rtbOutput.IsFocused)
                {
                    rtbOutput.ScrollToEnd();
                }
            }
            else
            {
                rtbOutput.Dispatcher.Invoke(new SetTextCallback(SetText), new object[] { text });
            }
        }

        /// <summary>
        /// Colour variant that wraps the text in a tag from MakeStyle, for example purple italic
        /// for actions.
        /// </summary>
        public void SetText(string text, System.Windows.Media.Color color, bool bold, bool italic)
        {
            if (rtbOutput.Dispatcher.CheckAccess())
            {
                StringBuilder sb = new StringBuilder();

                if (new TextRange(rtbOutput.Document.ContentStart, rtbOutput.Document.ContentEnd).Text.Length > 2)
                {
                    new LineBreak(rtbOutput.Document.ContentEnd);
                }

                sb.Append(MakeStyle(this.rtbOutput.FontFamily.Source, color, bold, italic));
                sb.Append(text);
                sb.Append("[/style]");

                rtbOutput.Append(sb.ToString());
                if(!rtbOutput.IsFocused)
                {
                    rtbOutput.ScrollToEnd();
                }
            }
            else
            {
                rtbOutput.Dispatcher.Invoke(new SetColorTextCallback(SetText), new object[] { text, color, bold, italic });
            }
        }

        public void Clear()
        {
            if (rtbOutput.Dispatcher.CheckAccess())
            {
                rtbOutput.Document.Blocks.Clear();
            }
            else
            {
                rtbOutput.Dispatcher.Invoke(new CmdCallback(Clear), new object[0]);
            }
        }

        /// <summary>
        /// Same tag format as Client.MakeStyle; Colors.Gray without bold or italic gives "[style
        /// ff:&lt;family&gt;;co:#808080;]".
        /// </summary>
        private string MakeStyle(string fontname, System.Windows.Media.Color fontcolor, bool bold, bool italic)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("[style ff:");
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
        /// The public delegates define the two events Client subscribes to; the private ones serve
        /// Dispatcher.Invoke.
        /// </summary>
        public delegate void WhisperInputCallback(WhisperForm whisper, string text);
        public delegate void WhisperCloseCallback(WhisperForm whisper);
        private delegate void SetTextCallback(string text);
        private delegate void SetColorTextCallback(string text, System.Windows.Media.Color color, bool bold, bool italic);
        private delegate void CmdCallback();

        public event WhisperInputCallback OnWhisperInput;
        public event WhisperCloseCallback OnWhisperClose;

        /// <summary>
        /// Assigning a new nickname, as OnNickChange does after a rename, also retitles the window.
        /// The first assignment in the constructor does not, because nickname is still null then.
        /// </summary>
        public string Nickname
        {
            get
            {
                return nickname;
            }
            set
            {
                if (!string.IsNullOrEmpty(nickname))
                {
                    Text = "Whisper: " + value;
                }
                nickname = value;
            }
        }

        private string nickname;

        private void WhisperForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Notifies Client on every close request so the window leaves its whisper list.
        /// </summary>
        private void WhisperForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.OnWhisperClose != null)
            {
                this.OnWhisperClose(this);
            }
        }
    }
}
