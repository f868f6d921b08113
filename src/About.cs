/*
 * Shows one picture on a borderless form, and the designer routes the picture's MouseDown here, so
 * a left press closes the form.
 */
using System.Windows.Forms;

namespace DragonChat {
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
        }

        private void About_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                this.Close();
        }
    }
}
