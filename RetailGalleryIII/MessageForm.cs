/*
 * A modal yes/no dialog that reports the answer through retValue and the warning choice through
 * _option_Warn; callers read both after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RetailGalleryIII
{
    /// <summary>
    /// Asks a yes/no question before a change, with a "don't warn me again" choice. retValue is
    /// true when the user answered Yes; _option_Warn is the warning option the user leaves (1 warn,
    /// 0 don't warn). With isCritical the No button is the default.
    /// </summary>
    public class MessageForm : System.Windows.Forms.Form
    {
        public bool retValue = false;
        public int _option_Warn;

        private Label lblMessage;
        private CheckBox chkDontWarn;
        private Button btnYes;
        private Button btnNo;

        public MessageForm(string text, string caption, int optionWarn, bool isCritical)
        {
            _option_Warn = optionWarn;
            InitializeComponent();
            this.Text = caption;
            lblMessage.Text = text;
            // The box starts checked only when warnings are off. With any other value it stays
            // unchecked, no CheckedChanged fires, and _option_Warn keeps the passed value until
            // the box is toggled.
            chkDontWarn.Checked = optionWarn == 0;
            if (isCritical)
            {
                // Enter then answers No; Esc always answers No, through CancelButton.
                this.AcceptButton = btnNo;
                this.ActiveControl = btnNo;
            }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.chkDontWarn = new CheckBox();
            this.btnYes = new Button();
            this.btnNo = new Button();
            this.SuspendLayout();

            this.lblMessage.Location = new Point(12, 12);
            this.lblMessage.Size = new Size(330, 48);
            this.lblMessage.Name = "lblMessage";

            this.chkDontWarn.Location = new Point(12, 66);
            this.chkDontWarn.Size = new Size(330, 20);
            this.chkDontWarn.Name = "chkDontWarn";
            this.chkDontWarn.Text = "Don't warn me again";
            this.chkDontWarn.CheckedChanged += new EventHandler(this.chkDontWarn_CheckedChanged);

            this.btnYes.Location = new Point(186, 96);
            this.btnYes.Size = new Size(75, 23);
            this.btnYes.Name = "btnYes";
            this.btnYes.Text = "Yes";
            this.btnYes.Click += new EventHandler(this.btnYes_Click);

            this.btnNo.Location = new Point(267, 96);
            this.btnNo.Size = new Size(75, 23);
            this.btnNo.Name = "btnNo";
            this.btnNo.Text = "No";
            this.btnNo.Click += new EventHandler(this.btnNo_Click);

            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnNo;
            this.ClientSize = new Size(354, 131);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.chkDontWarn);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "MessageForm";
            this.ResumeLayout(false);
        }

        private void chkDontWarn_CheckedChanged(object sender, EventArgs e)
        {
            _option_Warn = chkDontWarn.Checked ? 0 : 1;
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            retValue = true;
            this.DialogResult = DialogResult.Yes;
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            retValue = false;
            this.DialogResult = DialogResult.No;
        }
    }
}
