/*
 * Shows a sign-in dialog prefilled with the last accepted login and the stored "save password"
 * setting, and checks the entered login with the image server on Sign In. A failed call or
 * rejected login leaves the dialog open with nothing changed. On success the login is copied into
 * these static fields and MainForm's, MainForm is marked logged in, config is updated, and
 * DialogResult becomes OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CenterMessageBox;
using RetailGalleryIII.Classes;
using RetailGalleryIII.PeldevelImageServer;

namespace RetailGalleryIII
{
    /// <summary>
    /// Asks for the image server login and checks it with the server. UserName and Password keep
    /// the last login accepted, for the whole application; "save password" keeps it in tbl_Config.
    /// </summary>
    public class SignIn : System.Windows.Forms.Form
    {
        public static string UserName = null;
        public static string Password = null;

        /// <summary>
        /// Static, so every SignIn instance shares one client and a replacement made in one dialog
        /// is used by later ones.
        /// </summary>
        private static ApplicationSync_AJAXClient _peldevelImageServer = new ApplicationSync_AJAXClient("BasicHttpBinding_ApplicationSync_AJAX");

        private Label lblUserName;
        private TextBox txtUserName;
        private Label lblPassword;
        private TextBox txtPassword;
        private CheckBox chkSavePassword;
        private Button btnSignIn;
        private Button btnCancel;

        public SignIn()
        {
            InitializeComponent();
            txtUserName.Text = UserName;
            txtPassword.Text = Password;
            chkSavePassword.Checked = new ConfigQuery().getSavePassword();
        }

        private void InitializeComponent()
        {
            this.lblUserName = new Label();
            this.txtUserName = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.chkSavePassword = new CheckBox();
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

            this.chkSavePassword.Location = new Point(98, 64);
            this.chkSavePassword.Size = new Size(180, 20);
            this.chkSavePassword.Name = "chkSavePassword";
            this.chkSavePassword.Text = "Save password";

            this.btnSignIn.Location = new Point(122, 94);
            this.btnSignIn.Size = new Size(75, 23);
            this.btnSignIn.Name = "btnSignIn";
            this.btnSignIn.Text = "Sign In";
            this.btnSignIn.Click += new EventHandler(this.btnSignIn_Click);

            this.btnCancel.Location = new Point(203, 94);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.btnSignIn;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(290, 129);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.chkSavePassword);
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
            // Only the user name is trimmed; spaces typed in the password are kept and sent.
            string userName = txtUserName.Text.Trim();
            string password = txtPassword.Text;
            AuthenticationResult result;
            try
            {
                // A faulted WCF channel cannot make further calls, so it is replaced before use.
                if (_peldevelImageServer.State == System.ServiceModel.CommunicationState.Faulted)
                    _peldevelImageServer = new ApplicationSync_AJAXClient("BasicHttpBinding_ApplicationSync_AJAX");
                result = _peldevelImageServer.G3_Authenticate(userName, password);
            }
            catch (Exception ex)
            {
                Utility.HandleError(userName, password, MainForm.serverErrorText(ex, _peldevelImageServer));
                return;
            }
            // A null result counts the same as a non-Success code.
            if (result == null || result.Code != AuthenticationResultCode.Success)
            {
                MessageBoxEx.Show(this, "The user name or password is not correct.", "Sign In");
                return;
            }

            UserName = MainForm.UserName = userName;
            Password = MainForm.Password = password;
            MainForm.IsLoggedIn = true;

            // When unchecked, the stored user name and password are overwritten with empty
            // strings, clearing any earlier saved login.
            ConfigQuery configQuery = new ConfigQuery();
            configQuery.setSavePassword(chkSavePassword.Checked ? 1 : 0);
            configQuery.setUserName(chkSavePassword.Checked ? userName : "");
            configQuery.setPassword(chkSavePassword.Checked ? password : "");
            this.DialogResult = DialogResult.OK;
        }
    }
}
