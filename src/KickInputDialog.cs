/*
 * A dialog that asks for a kick message, read through Message after OK. Its random button fills
 * the box with a random line from RandomKicks.txt.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace DragonChat {
    public partial class KickInputDialog : Form
    {
        public KickInputDialog()
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.btnRandomMessage.Text = "Random Message";
        }

        private void btnRandomMessage_Click(object sender, EventArgs e)
        {
            string file = Application.StartupPath + @"\RandomKicks.txt";
            if (File.Exists(file))
            {
                // A missing or empty file leaves the box unchanged. Next(0, Length) picks an index
                // from 0 to Length - 1.
                string[] lines = File.ReadAllLines(file);
                if (lines.Length > 0)
                {
                    inputTextBox.Text = lines[new Random().Next(0, lines.Length)];
                }
            }
        }

        public string Message
        {
            get
            {
                return inputTextBox.Text;
            }
        }
    }
}
