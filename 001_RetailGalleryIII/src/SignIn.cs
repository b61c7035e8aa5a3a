using System;
using System.Drawing;
using System.Windows.Forms;

namespace RetailGalleryIII
{
    /// <summary>
    /// Asks for the image server login. UserName and Password keep the last login given, for the
    /// whole application.
    /// </summary>
    public class SignIn : System.Windows.Forms.Form
    {
        public static string UserName = null;
        public static string Password = null;

        private Label lblUserName;
        private TextBox txtUserName;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnSignIn;
        private Button btnCancel;

        public SignIn()
        {
            InitializeComponent();
            txtUserName.Text = UserName;
        }

        private void InitializeComponent()
        {
            this.lblUserName = new Label();
            this.txtUserName = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.btnSignIn = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.lblUserName.Location = new Point(12, 15);
            this.lblUserName.Size = new Size(80, 20);
            this.lblUserName.Text = "User name";
            this.txtUserName.Location = new Point(98, 12);
            this.txtUserName.Size = new Size(180, 20);
            this.txtUserName.Name = "txtUserName";

            this.lblPassword.Location = new Point(12, 41);
            this.lblPassword.Size = new Size(80, 20);
            this.lblPassword.Text = "Password";
            this.txtPassword.Location = new Point(98, 38);
            this.txtPassword.Size = new Size(180, 20);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;

            this.btnSignIn.Location = new Point(122, 70);
            this.btnSignIn.Size = new Size(75, 23);
            this.btnSignIn.Name = "btnSignIn";
            this.btnSignIn.Text = "Sign In";
            this.btnSignIn.Click += new EventHandler(this.btnSignIn_Click);

            this.btnCancel.Location = new Point(203, 70);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.btnSignIn;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(290, 105);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnSignIn);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "SignIn";
            this.Text = "Sign In";
            this.ResumeLayout(false);
        }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            UserName = txtUserName.Text.Trim();
            Password = txtPassword.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
