/*
 * A modal dialog that checks a new image set's name and device type and hands them back through
 * public fields. The constructor fills the device list either with the connected unit's name
 * alone, locked, or with every device name from ImageQuery. OK runs the checks and sets the fields
 * only when all of them pass, so callers should read the fields only after DialogResult.OK.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace RetailGalleryIII
{
    /// <summary>
    /// Asks for a new image set's name and device type. selectedDeviceType is the chosen
    /// tbl_Device id (0 when cancelled), selectedDeviceName its name and newImageSetName the set's
    /// name. For a set made from the connected unit, the device type is the unit's.
    /// </summary>
    public class NewImageSetForm : System.Windows.Forms.Form
    {
        public int selectedDeviceType = 0;
        public string newImageSetName = null;
        public string selectedDeviceName = null;

        private Label lblName;
        private TextBox txtName;
        private Label lblDevice;
        private ComboBox cmbDevice;
        private Button btnOK;
        private Button btnCancel;

        public NewImageSetForm(bool fromDevice)
        {
            InitializeComponent();

            ArrayList deviceNames;
            if (fromDevice)
            {
                string deviceName = Global.getDeviceName();
                // Any name beginning with "AuraPro" is shortened to "AuraPro", so every such
                // variant shows as that one name, which is later passed to getDeviceID.
                if (deviceName.StartsWith("AuraPro"))
                    deviceName = "AuraPro";
                deviceNames = new ArrayList();
                deviceNames.Add(deviceName);
                cmbDevice.Enabled = false;
            }
            else
            {
                deviceNames = new ImageQuery().getAllDeviceNames();
            }

            foreach (string deviceName in deviceNames)
                cmbDevice.Items.Add(deviceName);
            // The first device is preselected, so OK normally has a device name; with an empty
            // list, SelectedItem stays null.
            if (cmbDevice.Items.Count > 0)
                cmbDevice.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblDevice = new Label();
            this.cmbDevice = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.lblName.Location = new Point(12, 15);
            this.lblName.Size = new Size(80, 20);
            this.lblName.Text = "Set name";
            this.txtName.Location = new Point(98, 12);
            this.txtName.Size = new Size(200, 20);
            this.txtName.Name = "txtName";

            this.lblDevice.Location = new Point(12, 41);
            this.lblDevice.Size = new Size(80, 20);
            this.lblDevice.Text = "Device type";
            this.cmbDevice.Location = new Point(98, 38);
            this.cmbDevice.Size = new Size(200, 21);
            this.cmbDevice.Name = "cmbDevice";
            this.cmbDevice.DropDownStyle = ComboBoxStyle.DropDownList;

            this.btnOK.Location = new Point(142, 72);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.Location = new Point(223, 72);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(310, 107);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblDevice);
            this.Controls.Add(this.cmbDevice);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "NewImageSetForm";
            this.Text = "New Image Set";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Refuses the names a rename refuses: empty, too long, invalid characters, or already used
        /// for that device.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The trimmed text is both checked and stored, so surrounding spaces never reach the
            // set name, and a name of only spaces counts as empty.
            string name = txtName.Text.Trim();
            string deviceName = cmbDevice.SelectedItem as string;

            if (name.Length == 0)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "Please enter a set name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The 50-character limit applies after trimming.
            if (name.Length > 50)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "Library set name can NOT be more than 50 characters", "Aura Image GalleryIII", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (Global.isValidChars(name) == false)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "Invalid characters in set name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ImageQuery imageQuery = new ImageQuery();
            // A missing selection, or a name that getDeviceID maps to zero or less, is reported as
            // no device chosen.
            int deviceId = deviceName == null ? 0 : imageQuery.getDeviceID(deviceName);
            if (deviceId <= 0)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "Please choose a device type.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The existing-name check is made against the chosen device id, not the name alone.
            if (imageQuery.isImageSetNameExists(name, deviceId))
            {
                CenterMessageBox.MessageBoxEx.Show(this, "This set name already exists, please choose another name", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The result fields are set only here, after every check has passed.
            newImageSetName = name;
            selectedDeviceName = deviceName;
            selectedDeviceType = deviceId;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel also clears the device type; closing by the title bar leaves the initial
            // values, 0 and null.
            selectedDeviceType = 0;
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
