namespace DragonChat
{
    partial class WhisperForm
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
            this.SuspendLayout();
            // 
            // WhisperForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(608, 424);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Icon = global::DragonChat.Properties.Resources.dclogo;
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "WhisperForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Whisper: ";
            this.Load += new System.EventHandler(this.WhisperForm_Load);
            this.Activated += new System.EventHandler(this.WhisperForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WhisperForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
