/*
 * Shows a dialog where the user describes one custom image order through twelve paired fields,
 * each a drop-down list with a free-text box beside it. On Load, each list is fetched from
 * CustomImageDetailsQuery, sorted, given a "Not Listed" first entry and bound to its combo box.
 * Each combo box's SelectedIndexChanged handler shows its text box only while index 0 is selected.
 * Submit validates the required fields, asks the user to accept charges, fetches a user ID from
 * the image service, packs every field into a Hashtable and sends it through a RemoteUpdateClient
 * before closing. Both buttons end in Close, which runs FormClosing and closes the image service
 * client.
 */
using System;
using System.Windows.Forms;

namespace RetailGalleryIII {
	/// <summary>
	/// This dialog collects one custom image request. Each detail has a combo box and a text box,
	/// and the text box is used only when the combo box is on "Not Listed".
	/// </summary>
	public class CustomImageDetails : System.Windows.Forms.Form {
		/// <summary>
		/// All controls are created, placed and wired in InitializeComponent. Each detail has a cmb
		/// list and a txt box. The labels ending in A show a red asterisk, and they sit beside
		/// exactly the nine fields that areAllFieldsEntered checks.
		/// </summary>
		private System.Windows.Forms.Label lblPrompt;
		private System.Windows.Forms.Label lblReqd;
		private System.Windows.Forms.Label lblInstrument;
		private System.Windows.Forms.TextBox txtInsMake;
		private System.Windows.Forms.Label lblInsMake;
		private System.Windows.Forms.Label lblInsMakeA;
		private System.Windows.Forms.Label lblInsModel;
		private System.Windows.Forms.TextBox txtInsModel;
		private System.Windows.Forms.Label lblTopWoodA;
		private System.Windows.Forms.Label lblTopWood;
		private System.Windows.Forms.TextBox txtTopWood;
		private System.Windows.Forms.Label lblWood;
		private System.Windows.Forms.Label lblBackWood;
		private System.Windows.Forms.TextBox txtBackWood;
		private System.Windows.Forms.Label lblInsType;
		private System.Windows.Forms.TextBox txtInsType;
		private System.Windows.Forms.Label lblInsStyle;
		private System.Windows.Forms.TextBox txtInsStyle;
		private System.Windows.Forms.Label lblInsTypeA;
		private System.Windows.Forms.Label lblInsStyleA;
		private System.Windows.Forms.Label lblInsModelA;
		private System.Windows.Forms.Label lblInsName;
		private System.Windows.Forms.TextBox txtInsName;
		private System.Windows.Forms.Label lblMicMakeA;
		private System.Windows.Forms.Label lblMicMake;
		private System.Windows.Forms.TextBox txtMicMake;
		private System.Windows.Forms.Label lblMicrophone;
		private System.Windows.Forms.Label lblMicModel;
		private System.Windows.Forms.TextBox txtMicModel;
		private System.Windows.Forms.Label lblPickupModelA;
		private System.Windows.Forms.Label lblPickupModel;
		private System.Windows.Forms.TextBox txtPickupModel;
		private System.Windows.Forms.Label lblPickup;
		private System.Windows.Forms.Button btnSubmit;
		private System.Windows.Forms.Label lblPreampName;
		private System.Windows.Forms.TextBox txtPreampName;
		private System.Windows.Forms.Label lblPreamp;
		private System.Windows.Forms.Label lblPickupMake;
		private System.Windows.Forms.TextBox txtPickupMake;
		private System.Windows.Forms.Label lblPickupMakeA;
		private System.Windows.Forms.Label lblMakeModel;
		/// <summary>
		/// Every combo box uses the DropDownList style, so the user cannot type into it. Its Text
		/// is always the text of one bound item, which btnSubmit_Click reads for any index above 0.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbInsMake;
		private System.Windows.Forms.ComboBox cmbInsModel;
		private System.Windows.Forms.ComboBox cmbInsType;
		private System.Windows.Forms.ComboBox cmbInsStyle;
		private System.Windows.Forms.ComboBox cmbTopWood;
		private System.Windows.Forms.ComboBox cmbBackWood;
		private System.Windows.Forms.ComboBox cmbPreampName;
		private System.Windows.Forms.ComboBox cmbMicMake;
		private System.Windows.Forms.ComboBox cmbMicModel;
		private System.Windows.Forms.Label lblMicModelA;
		private System.Windows.Forms.ComboBox cmbMicDistance;
		private System.Windows.Forms.Label lblMicDistance;
		private System.Windows.Forms.TextBox txtMicDistance;
		private System.Windows.Forms.ComboBox cmbPickupMake;
		private System.Windows.Forms.ComboBox cmbPickupModel;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// The client is created with the form and reads its endpoint settings from the named
		/// configuration entry. It is closed in CustomImageDetails_FormClosing.
		/// </summary>
		private RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAXClient _peldevelImageServer
			= new RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAXClient("BasicHttpBinding_ApplicationSync_AJAX");

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The service client field is initialised before this body runs, so it already exists when
		/// the controls are built.
		/// </summary>
		public CustomImageDetails() {
			// This builds the controls and attaches Load and FormClosing. The combo boxes stay
			// empty until CustomImageDetails_Load runs when the form is first shown.
			InitializeComponent();
		}

		/// <summary>
		/// This fills every combo box from CustomImageDetailsQuery and leaves each on "Not Listed".
		/// </summary>
		private void CustomImageDetails_Load(object sender, System.EventArgs e) {
			// One query object serves all twelve lists. The top and back wood lists both come from
			// the same wood query call.
			CustomImageDetailsQuery aCustomImageDetailsQuery = new CustomImageDetailsQuery();
			// The returned ArrayList is sorted and prepended in place, and that same object then
			// becomes the combo box's DataSource.
			System.Collections.ArrayList values = aCustomImageDetailsQuery.getAllMakesComboInfo();

			// The list is sorted before "Not Listed" is inserted, so the entry stays first
			// whatever its alphabetical place. ArrayList.Sort uses the default comparer, so the
			// returned items must be mutually comparable or it throws.
			values.Sort();

			// Index 0 must always be "Not Listed". The visibility handlers, areAllFieldsEntered
			// and btnSubmit_Click all treat SelectedIndex 0 as "use the typed text". An empty list
			// still gets this entry, so every combo box has an index 0.
			if (values.Count == 0) {
				// Insert the edit data value in the first position
				values.Insert(0, "Not Listed");
			} else {
				// An existing "Not Listed" item is recognised only when it sorts to the first
				// position. Only then is the insert skipped.
				if (values[0].ToString() != "Not Listed") {
					// Insert the edit data value in the first position
					values.Insert(0, "Not Listed");
				}
			}

			// The handler is detached before binding because setting DataSource and SelectedIndex
			// raises SelectedIndexChanged. It is reattached only after index 0 is selected. The
			// same detach, bind, select and reattach order is repeated for every list below.
			cmbInsMake.SelectedIndexChanged -= new System.EventHandler(this.cmbInsMake_SelectedIndexChanged);
			// No DisplayMember is set, so each item shows its ToString text. That text is what
			// cmbInsMake.Text returns at submit time.
			cmbInsMake.DataSource = values;
			// The handler does not run here, so nothing hides the text box. The designer leaves
			// every text box visible, which matches the "Not Listed" entry selected at index 0.
			cmbInsMake.SelectedIndex = 0;
			// InitializeComponent already subscribed this handler, and the removal above takes
			// that subscription off. After Load, each combo box therefore carries one subscription
			// and its handler runs once per change.
			cmbInsMake.SelectedIndexChanged += new System.EventHandler(this.cmbInsMake_SelectedIndexChanged);

			// The variable is reassigned here, and the earlier list stays bound to cmbInsMake.
			values = aCustomImageDetailsQuery.getAllModelsComboInfo();

			values.Sort();

			if (values.Count == 0) {
				// Insert the edit data value in the first position
				values.Insert(0, "Not Listed");
			} else {
				// Example: items "Zed", "Not Listed", "Acme" sort to "Acme", "Not Listed", "Zed".
				// "Acme" is at index 0, so a second "Not Listed" is inserted, giving four items.
				// Picking the one at index 2 then counts as a listed choice, and its text box is
				// hidden.
				if (values[0].ToString() != "Not Listed") {
					// Insert the edit data value in the first position
					values.Insert(0, "Not Listed");
				}
			}

			cmbInsModel.SelectedIndexChanged -= new System.EventHandler(this.cmbInsModel_SelectedIndexChanged);
			cmbInsModel.DataSource = values;
			// The insert above guarantees an index 0, so this assignment is within range even when
			// the query returned nothing.
			cmbInsModel.SelectedIndex = 0;
			cmbInsModel.SelectedIndexChanged += new System.EventHandler(this.cmbInsModel_SelectedIndexChanged);

			values = aCustomImageDetailsQuery.getAllTypesComboInfo();

			values.Sort();

			if (values.Count == 0) {
				// Insert the edit data value in the first position
				values.Insert(0, "Not Listed");
			} else {
				if (values[0].ToString() != "Not Listed") {
					// Insert the edit data value in the first position
					values.Insert(0, "Not Listed");
				}
			}

			cmbInsType.SelectedIndexChanged -= new System.EventHandler(this.cmbInsType_SelectedIndexChanged);
			cmbInsType.DataSource = values;
			cmbInsType.SelectedIndex = 0;
			cmbInsType.SelectedIndexChanged += new System.EventHandler(this.cmbInsType_SelectedIndexChanged);

			values = aCustomImageDetailsQuery.getAllStylesComboInfo();

			values.Sort();

			if (values.Count == 0) {
				// Insert the edit data value in the first position
				values.Insert(0, "Not Listed");
			} else {
				if (values[0].ToString() != "Not Listed") {
					// Insert the edit data value in the first position
					values.Insert(0, "Not Listed");
				}
			}

			cmbInsStyle.SelectedIndexChanged -= new System.EventHandler(this.cmbInsStyle_SelectedIndexChanged);
			cmbInsStyle.DataSource = values;
			cmbInsStyle.SelectedIndex = 0;
			cmbInsStyle.SelectedIndexChanged += new System.EventHandler(this.cmbInsStyle_SelectedIndexChanged);

			values = aCustomImageDetailsQuery.getAllWoodComboInfo();

			values.Sort();

			if (values.Count == 0) {
				// Insert the edit data value in the first position
				values.Insert(0, "Not Listed");
			} else {
				if (values[0].ToString() != "Not Listed") {
					// Insert the edit data value in the first position
					values.Insert(0, "Not Listed");
				}
			}

			cmbTopWood.SelectedIndexChanged -= new System.EventHandler(this.cmbTopWood_SelectedIndexChanged);
			cmbTopWood.DataSource = values;
			cmbTopWood.SelectedIndex = 0;
			cmbTopWood.SelectedIndexChanged += new System.EventHandler(this.cmbTopWood_SelectedIndexChanged);

			// The wood list is fetched again rather than reusing the top-wood list. In Windows
			// Forms, two combo boxes bound to the same list object share one binding position, so
			// picking a top wood would also change the back wood.
			values = aCustomImageDetailsQuery.getAllWoodComboInfo();

			values.Sort();

			if (values.Count == 0) {
				// Insert the edit data value in the first position
				values.Insert(0, "Not Listed");
			} else {
				if (values[0].ToString() != "Not Listed") {
					// Insert the edit data value in the first position
					values.Insert(0, "Not Listed");
				}
			}

			cmbBackWood.SelectedIndexChanged -= new System.EventHandler(this.cmbBackWood_SelectedIndexChanged);
			cmbBackWood.DataSource = values;
			cmbBackWood.SelectedIndex = 0;
			cmbBackWood.SelectedIndexChanged += new System.EventHandler(this.cmbBackWood_SelectedIndexChanged);

			values = aCustomImageDetailsQuery.getAllPreampsComboInfo();

			values.Sort();

			if (values.Count == 0) {
				// Insert the edit data value in the first position
				values.Insert(0, "Not Listed");
			} else {
				if (values[0].ToString() != "Not Listed") {
					// Insert the edit data value in the first position
					values.Insert(0, "Not Listed");
				}
			}

			cmbPreampName.SelectedIndexChanged -= new System.EventHandler(this.cmbPreampName_SelectedIndexChanged);
			cmbPreampName.DataSource = values;
			cmbPreampName.SelectedIndex = 0;
			cmbPreampName.SelectedIndexChanged += new System.EventHandler(this.cmbPreampName_SelectedIndexChanged);

			values = aCustomImageDetailsQuery.getAllMicMakeComboInfo();

			values.Sort();

			if (values.Count == 0) {
				// Insert the edit data value in the first position
				values.Insert(0, "Not Listed");
			} else {
				if (values[0].ToString() != "Not Listed") {
					// Insert the edit data value in the first position
					values.Insert(0, "Not Listed");
				}
			}

			cmbMicMake.SelectedIndexChanged -= new System.EventHandler(this.cmbMicMake_SelectedIndexChanged);
			cmbMicMake.DataSource = values;
			cmbMicMake.SelectedIndex = 0;
			cmbMicMake.SelectedIndexChanged += new System.EventHandler(this.cmbMicMake_SelectedIndexChanged);

			values = aCustomImageDetailsQuery.getAllMicModelComboInfo();

			values.Sort();

			if (values.Count == 0) {
				// Insert the edit data value in the first position
				values.Insert(0, "Not Listed");
			} else {
				if (values[0].ToString() != "Not Listed") {
					// Insert the edit data value in the first position
					values.Insert(0, "Not Listed");
				}
			}

			cmbMicModel.SelectedIndexChanged -= new System.EventHandler(this.cmbMicModel_SelectedIndexChanged);
			cmbMicModel.DataSource = values;
			cmbMicModel.SelectedIndex = 0;
			cmbMicModel.SelectedIndexChanged += new System.EventHandler(this.cmbMicModel_SelectedIndexChanged);

			values = aCustomImageDetailsQuery.getAllMicDistancesComboInfo();

			values.Sort();

			if (values.Count == 0) {
				// Insert the edit data value in the first position
				values.Insert(0, "Not Listed");
			} else {
				if (values[0].ToString() != "Not Listed") {
					// Insert the edit data value in the first position
					values.Insert(0, "Not Listed");
				}
			}

			cmbMicDistance.SelectedIndexChanged -= new System.EventHandler(this.cmbMicDistance_SelectedIndexChanged);
			cmbMicDistance.DataSource = values;
			cmbMicDistance.SelectedIndex = 0;
			cmbMicDistance.SelectedIndexChanged += new System.EventHandler(this.cmbMicDistance_SelectedIndexChanged);

			values = aCustomImageDetailsQuery.getAllPickupMakeComboInfo();

			values.Sort();

			if (values.Count == 0) {
				// Insert the edit data value in the first position
				values.Insert(0, "Not Listed");
			} else {
				if (values[0].ToString() != "Not Listed") {
					// Insert the edit data value in the first position
					values.Insert(0, "Not Listed");
				}
			}

			cmbPickupMake.SelectedIndexChanged -= new System.EventHandler(this.cmbPickupMake_SelectedIndexChanged);
			cmbPickupMake.DataSource = values;
			cmbPickupMake.SelectedIndex = 0;
			cmbPickupMake.SelectedIndexChanged += new System.EventHandler(this.cmbPickupMake_SelectedIndexChanged);

			values = aCustomImageDetailsQuery.getAllPickupModelComboInfo();

			values.Sort();

			if (values.Count == 0) {
				// Insert the edit data value in the first position
				values.Insert(0, "Not Listed");
			} else {
				if (values[0].ToString() != "Not Listed") {
					// Insert the edit data value in the first position
					values.Insert(0, "Not Listed");
				}
			}

			cmbPickupModel.SelectedIndexChanged -= new System.EventHandler(this.cmbPickupModel_SelectedIndexChanged);
			cmbPickupModel.DataSource = values;
			cmbPickupModel.SelectedIndex = 0;
			cmbPickupModel.SelectedIndexChanged += new System.EventHandler(this.cmbPickupModel_SelectedIndexChanged);
		}

		/// <summary>
		/// Submit and Cancel both end in Close, so the service client is closed on every path that
		/// closes the dialog. This includes the window's own close button.
		/// </summary>
		private void CustomImageDetails_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
			// The handler never sets e.Cancel, so the close always goes ahead after the client is
			// closed. The client is a per-form field, and the dialog cannot call the service again
			// after this.
			_peldevelImageServer.Close();
		}

		/// <summary>
		/// Steps run in this order: check required fields, confirm the charge, look up the user,
		/// then gather the values, hand them to the update server, tell the user whether it accepted
		/// them, and close. A return at any of the first two steps leaves the
		/// dialog open with its entries kept.
		/// </summary>
		private void btnSubmit_Click(object sender, System.EventArgs e) {
			// Bail if nonblanks are not filled in.
			if (!areAllFieldsEntered()) {
				return;
			}

			// The charge warning appears only after validation passes. The user ID is fetched only
			// after the user answers Yes. A YesNo box returns only Yes or No, so any answer other
			// than No goes on.
			DialogResult result = CenterMessageBox.MessageBoxEx.Show(this, "This will incur charges!" + Environment.NewLine
				+ "Do you want to proceed?", "Warning", MessageBoxButtons.YesNo);
			if (result == DialogResult.No) {
				return;
			}

			// UserName and Password are read through the SignIn type itself, not through this
			// instance, so they are static members set elsewhere in the program.
			SignIn aSignIn = new SignIn();
			// This is a service call made with the credentials held on SignIn. It runs on the UI
			// thread, so the dialog blocks until it returns, and an exception from it leaves the
			// dialog open.
			int userID = _peldevelImageServer.getUserID(SignIn.UserName, SignIn.Password)._userID;

			// value is overwritten before every Add, so no field can carry over the previous
			// field's text.
			string value = null;

			// UserID is stored as an int and every other entry as a string. The keys are the names
			// that G3_ApproveCustomImage receives.
			System.Collections.Hashtable item = new System.Collections.Hashtable();

			item["UserID"] = userID;
			item["UserName"] = SignIn.UserName;

			// For each field, index 0 takes the typed text and any other index takes the chosen
			// list text. A listed choice is used even if text was left in the hidden text box.
			if (cmbInsMake.SelectedIndex == 0) {
				// At index 0 the handler has made this box visible, so the user could see and edit
				// the text taken here.
				value = txtInsMake.Text;
			} else {
				// A DropDownList bound to an ArrayList gives the selected item's text here, never
				// free text.
				value = cmbInsMake.Text;
			}

			// Hashtable.Add throws on a duplicate key. Each key below is added exactly once, and
			// UserID and UserName go through the indexer above.
			item.Add("InstrumentMake", value);

			if (cmbInsModel.SelectedIndex == 0) {
				value = txtInsModel.Text;
			} else {
				value = cmbInsModel.Text;
			}

			// Instrument model has its own list and is not checked against the chosen make. Any
			// pairing of make and model is sent as chosen.
			item.Add("InstrumentModel", value);

			if (cmbInsType.SelectedIndex == 0) {
				value = txtInsType.Text;
			} else {
				value = cmbInsType.Text;
			}

			item.Add("InstrumentType", value);

			if (cmbInsStyle.SelectedIndex == 0) {
				value = txtInsStyle.Text;
			} else {
				value = cmbInsStyle.Text;
			}

			item.Add("InstrumentStyle", value);

			if (cmbTopWood.SelectedIndex == 0) {
				value = txtTopWood.Text;
			} else {
				value = cmbTopWood.Text;
			}

			// Top and back wood come from the same query but are bound separately, so they are
			// chosen independently.
			item.Add("TopWood", value);

			if (cmbBackWood.SelectedIndex == 0) {
				value = txtBackWood.Text;
			} else {
				value = cmbBackWood.Text;
			}

			item.Add("BackWood", value);

			if (cmbPreampName.SelectedIndex == 0) {
				value = txtPreampName.Text;
			} else {
				value = cmbPreampName.Text;
			}

			// The preamp is not required, so at index 0 with an empty box this entry is an empty
			// string, not null.
			item.Add("Preamp", value);

			if (cmbMicMake.SelectedIndex == 0) {
				value = txtMicMake.Text;
			} else {
				value = cmbMicMake.Text;
			}

			item.Add("MicMake", value);

			if (cmbMicModel.SelectedIndex == 0) {
				value = txtMicModel.Text;
			} else {
				value = cmbMicModel.Text;
			}

			item.Add("MicModel", value);

			if (cmbMicDistance.SelectedIndex == 0) {
				value = txtMicDistance.Text;
			} else {
				value = cmbMicDistance.Text;
			}

			// Mic distance is stored under the key "MisDistance", so any code reading the table
			// must use that exact spelling.
			item.Add("MisDistance", value);

			if (cmbPickupMake.SelectedIndex == 0) {
				value = txtPickupMake.Text;
			} else {
				value = cmbPickupMake.Text;
			}

			item.Add("PickupMake", value);

			if (cmbPickupModel.SelectedIndex == 0) {
				value = txtPickupModel.Text;
			} else {
				value = cmbPickupModel.Text;
			}

			// The table now holds fourteen entries, twelve fields plus UserID and UserName.
			item.Add("PickupModel", value);

			// The order goes to the update server, signed in as SignIn.
			string gateKeeperUri = Environment.GetEnvironmentVariable("GALLERY_GATEKEEPER_URL") ?? "http://127.0.0.1:8085/GateKeeper";
			// A new client is built for each submit with the same credentials used for getUserID,
			// so the gatekeeper and the image service see the same account.
			Peldevel.Gallery.RemoteUpdate.Client.RemoteUpdateClient updateClient
				= new Peldevel.Gallery.RemoteUpdate.Client.RemoteUpdateClient(gateKeeperUri, SignIn.UserName, SignIn.Password);
			// accepted starts false, so any path that does not complete both calls reports the
			// order as not accepted.
			bool accepted = false;
			try {
				// The && short-circuits: if Login returns false, G3_ApproveCustomImage is never
				// called and accepted stays false.
				accepted = updateClient.Login() && updateClient.G3_ApproveCustomImage(item);
			} catch (System.Net.WebException) {
				// On a WebException this reports the failure through Utility.HandleError and
				// returns before disconnect and the result message. The dialog stays open with its
				// entries kept.
				RetailGalleryIII.Classes.Utility.HandleError(SignIn.UserName, SignIn.Password, "Could not connect to " + gateKeeperUri);
				return;
			} catch (Exception ex) {
				// Any other exception is only written to the console. The assignment never
				// completed, so accepted is still false and the user sees the not-accepted
				// message.
				Console.WriteLine("Error: " + ex.Message);
			}
			// This runs after a success, a refusal or the general catch, but not after the
			// WebException return.
			updateClient.disconnect();
			// The user is told the outcome in every case that reaches this line, and the dialog
			// closes after it either way.
			CenterMessageBox.MessageBoxEx.Show(this, accepted ? "Your custom image order has been accepted."
				: "Your custom image order was not accepted.", "Custom Image Order");

			// Close raises FormClosing, which closes the service client.
			Close();
		}

		/// <summary>
		/// Typed text is checked only for fields whose combo box is on "Not Listed". A list pick
		/// always counts as entered. Checks stop at the first empty field, so only one message
		/// shows. Back wood, preamp and mic distance are not checked and may be empty strings. The
		/// test is against "", so text of spaces passes.
		/// </summary>
		private bool areAllFieldsEntered() {
			// Example: cmbInsMake on index 2 with txtInsMake empty passes, because the list pick
			// counts. cmbInsModel on index 0 with txtInsModel empty then shows "You must enter the
			// instrument Model" and returns false.
			if (cmbInsMake.SelectedIndex == 0) {
				if (txtInsMake.Text == "") {
					CenterMessageBox.MessageBoxEx.Show(this, "You must enter the instrument Make", "Error");
					return (false);
				}
			}

			// Hidden text boxes are never checked, because the check runs only at index 0, which
			// is when the box is visible.
			if (cmbInsModel.SelectedIndex == 0) {
				if (txtInsModel.Text == "") {
					CenterMessageBox.MessageBoxEx.Show(this, "You must enter the instrument Model", "Error");
					return (false);
				}
			}

			if (cmbInsType.SelectedIndex == 0) {
				if (txtInsType.Text == "") {
					CenterMessageBox.MessageBoxEx.Show(this, "You must enter the instrument Type", "Error");
					return (false);
				}
			}

			if (cmbInsStyle.SelectedIndex == 0) {
				if (txtInsStyle.Text == "") {
					CenterMessageBox.MessageBoxEx.Show(this, "You must enter the instrument Style", "Error");
					return (false);
				}
			}

			// Back wood and preamp sit between this check and the microphone checks but have no
			// check of their own.
			if (cmbTopWood.SelectedIndex == 0) {
				if (txtTopWood.Text == "") {
					CenterMessageBox.MessageBoxEx.Show(this, "You must enter the Top Wood", "Error");
					return (false);
				}
			}

			if (cmbMicMake.SelectedIndex == 0) {
				if (txtMicMake.Text == "") {
					CenterMessageBox.MessageBoxEx.Show(this, "You must enter the Microphone Make", "Error");
					return (false);
				}
			}

			if (cmbMicModel.SelectedIndex == 0) {
				if (txtMicModel.Text == "") {
					CenterMessageBox.MessageBoxEx.Show(this, "You must enter the Microphone Model", "Error");
					return (false);
				}
			}

			if (cmbPickupMake.SelectedIndex == 0) {
				if (txtPickupMake.Text == "") {
					CenterMessageBox.MessageBoxEx.Show(this, "You must enter the Pickup Make", "Error");
					return (false);
				}
			}

			if (cmbPickupModel.SelectedIndex == 0) {
				if (txtPickupModel.Text == "") {
					CenterMessageBox.MessageBoxEx.Show(this, "You must enter the Pickup Model", "Error");
					return (false);
				}
			}

			// Reaching here means each of the nine asterisk fields has a list pick or non-empty
			// typed text.
			return true;
		}

		/// <summary>
		/// The text box shows only while "Not Listed" is selected. Each handler below does the same
		/// for its own field.
		/// </summary>
		private void cmbInsMake_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Visibility is recomputed from SelectedIndex alone, so switching back to "Not Listed"
			// shows the box again with any text typed earlier.
			if (cmbInsMake.SelectedIndex == 0) {
				txtInsMake.Visible = true;
			} else {
				txtInsMake.Visible = false;
			}
		}

		/// <summary>
		/// These handlers run only for user changes after Load, because Load detaches each one
		/// while binding.
		/// </summary>
		private void cmbInsModel_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (cmbInsModel.SelectedIndex == 0) {
				txtInsModel.Visible = true;
			} else {
				txtInsModel.Visible = false;
			}
		}

		private void cmbInsType_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (cmbInsType.SelectedIndex == 0) {
				txtInsType.Visible = true;
			} else {
				txtInsType.Visible = false;
			}
		}

		private void cmbInsStyle_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (cmbInsStyle.SelectedIndex == 0) {
				txtInsStyle.Visible = true;
			} else {
				txtInsStyle.Visible = false;
			}
		}

		private void cmbTopWood_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (cmbTopWood.SelectedIndex == 0) {
				txtTopWood.Visible = true;
			} else {
				txtTopWood.Visible = false;
			}
		}

		private void cmbBackWood_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (cmbBackWood.SelectedIndex == 0) {
				txtBackWood.Visible = true;
			} else {
				txtBackWood.Visible = false;
			}
		}

		private void cmbPreampName_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (cmbPreampName.SelectedIndex == 0) {
				txtPreampName.Visible = true;
			} else {
				txtPreampName.Visible = false;
			}
		}

		private void cmbMicMake_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (cmbMicMake.SelectedIndex == 0) {
				txtMicMake.Visible = true;
			} else {
				txtMicMake.Visible = false;
			}
		}

		private void cmbMicModel_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (cmbMicModel.SelectedIndex == 0) {
				txtMicModel.Visible = true;
			} else {
				txtMicModel.Visible = false;
			}
		}

		/// <summary>
		/// The mic distance box is toggled like the others even though its field is optional.
		/// </summary>
		private void cmbMicDistance_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (cmbMicDistance.SelectedIndex == 0) {
				txtMicDistance.Visible = true;
			} else {
				txtMicDistance.Visible = false;
			}
		}

		private void cmbPickupMake_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (cmbPickupMake.SelectedIndex == 0) {
				txtPickupMake.Visible = true;
			} else {
				txtPickupMake.Visible = false;
			}
		}

		private void cmbPickupModel_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (cmbPickupModel.SelectedIndex == 0) {
				txtPickupModel.Visible = true;
			} else {
				txtPickupModel.Visible = false;
			}
		}

		/// <summary>
		/// Cancel leaves no values gathered. Closing still closes the service client through
		/// FormClosing.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e) {
			// No values are gathered or sent on this path, and the dialog's entries are discarded
			// with the form.
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// components stays null unless the designer creates a container, so it is checked
			// before disposing.
			if( disposing ) {
				// This disposes only the designer container. The service client is closed in
				// FormClosing, not here.
				if(components != null) {
					components.Dispose();
				}
			}
			// This runs for both values of disposing, so the Form base class always does its own
			// cleanup.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.lblPrompt = new System.Windows.Forms.Label();
			this.lblReqd = new System.Windows.Forms.Label();
			this.lblInstrument = new System.Windows.Forms.Label();
			this.txtInsMake = new System.Windows.Forms.TextBox();
			this.lblInsMake = new System.Windows.Forms.Label();
			this.lblInsMakeA = new System.Windows.Forms.Label();
			this.lblInsModel = new System.Windows.Forms.Label();
			this.txtInsModel = new System.Windows.Forms.TextBox();
			this.lblTopWoodA = new System.Windows.Forms.Label();
			this.lblTopWood = new System.Windows.Forms.Label();
			this.txtTopWood = new System.Windows.Forms.TextBox();
			this.lblWood = new System.Windows.Forms.Label();
			this.lblBackWood = new System.Windows.Forms.Label();
			this.txtBackWood = new System.Windows.Forms.TextBox();
			this.lblInsType = new System.Windows.Forms.Label();
			this.txtInsType = new System.Windows.Forms.TextBox();
			this.lblInsStyle = new System.Windows.Forms.Label();
			this.txtInsStyle = new System.Windows.Forms.TextBox();
			this.lblInsTypeA = new System.Windows.Forms.Label();
			this.lblInsStyleA = new System.Windows.Forms.Label();
			this.lblInsModelA = new System.Windows.Forms.Label();
			this.lblInsName = new System.Windows.Forms.Label();
			this.txtInsName = new System.Windows.Forms.TextBox();
			this.lblMicMakeA = new System.Windows.Forms.Label();
			this.lblMicMake = new System.Windows.Forms.Label();
			this.txtMicMake = new System.Windows.Forms.TextBox();
			this.lblMicrophone = new System.Windows.Forms.Label();
			this.lblMicModel = new System.Windows.Forms.Label();
			this.txtMicModel = new System.Windows.Forms.TextBox();
			this.lblPickupModelA = new System.Windows.Forms.Label();
			this.lblPickupModel = new System.Windows.Forms.Label();
			this.txtPickupModel = new System.Windows.Forms.TextBox();
			this.lblPickup = new System.Windows.Forms.Label();
			this.btnSubmit = new System.Windows.Forms.Button();
			this.lblPreampName = new System.Windows.Forms.Label();
			this.txtPreampName = new System.Windows.Forms.TextBox();
			this.lblPreamp = new System.Windows.Forms.Label();
			this.lblPickupMake = new System.Windows.Forms.Label();
			this.txtPickupMake = new System.Windows.Forms.TextBox();
			this.lblPickupMakeA = new System.Windows.Forms.Label();
			this.lblMakeModel = new System.Windows.Forms.Label();
			this.cmbInsMake = new System.Windows.Forms.ComboBox();
			this.cmbInsModel = new System.Windows.Forms.ComboBox();
			this.cmbInsType = new System.Windows.Forms.ComboBox();
			this.cmbInsStyle = new System.Windows.Forms.ComboBox();
			this.cmbTopWood = new System.Windows.Forms.ComboBox();
			this.cmbBackWood = new System.Windows.Forms.ComboBox();
			this.cmbPreampName = new System.Windows.Forms.ComboBox();
			this.cmbMicMake = new System.Windows.Forms.ComboBox();
			this.cmbMicModel = new System.Windows.Forms.ComboBox();
			this.lblMicModelA = new System.Windows.Forms.Label();
			this.cmbMicDistance = new System.Windows.Forms.ComboBox();
			this.lblMicDistance = new System.Windows.Forms.Label();
			this.txtMicDistance = new System.Windows.Forms.TextBox();
			this.cmbPickupMake = new System.Windows.Forms.ComboBox();
			this.cmbPickupModel = new System.Windows.Forms.ComboBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPrompt
			// 
			this.lblPrompt.AutoSize = true;
			this.lblPrompt.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.75F, ((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)), System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblPrompt.Location = new System.Drawing.Point(54, 19);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Size = new System.Drawing.Size(257, 20);
			this.lblPrompt.TabIndex = 0;
			this.lblPrompt.Text = "Please enter the image details:";
			// 
			// lblReqd
			// 
			this.lblReqd.AutoSize = true;
			this.lblReqd.Location = new System.Drawing.Point(54, 40);
			this.lblReqd.Name = "lblReqd";
			this.lblReqd.Size = new System.Drawing.Size(175, 13);
			this.lblReqd.TabIndex = 1;
			this.lblReqd.Text = "Fields with an asterisk are required !";
			// 
			// lblInstrument
			// 
			this.lblInstrument.AutoSize = true;
			this.lblInstrument.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblInstrument.Location = new System.Drawing.Point(46, 98);
			this.lblInstrument.Name = "lblInstrument";
			this.lblInstrument.Size = new System.Drawing.Size(89, 17);
			this.lblInstrument.TabIndex = 2;
			this.lblInstrument.Text = "Instrument:";
			// 
			// txtInsMake
			// 
			this.txtInsMake.Location = new System.Drawing.Point(324, 129);
			this.txtInsMake.Name = "txtInsMake";
			this.txtInsMake.Size = new System.Drawing.Size(100, 20);
			this.txtInsMake.TabIndex = 3;
			// 
			// lblInsMake
			// 
			this.lblInsMake.AutoSize = true;
			this.lblInsMake.Location = new System.Drawing.Point(93, 132);
			this.lblInsMake.Name = "lblInsMake";
			this.lblInsMake.Size = new System.Drawing.Size(34, 13);
			this.lblInsMake.TabIndex = 4;
			this.lblInsMake.Text = "Make";
			// 
			// lblInsMakeA
			// 
			this.lblInsMakeA.AutoSize = true;
			this.lblInsMakeA.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblInsMakeA.ForeColor = System.Drawing.Color.Red;
			this.lblInsMakeA.Location = new System.Drawing.Point(430, 129);
			this.lblInsMakeA.Name = "lblInsMakeA";
			this.lblInsMakeA.Size = new System.Drawing.Size(24, 29);
			this.lblInsMakeA.TabIndex = 5;
			this.lblInsMakeA.Text = "*";
			// 
			// lblInsModel
			// 
			this.lblInsModel.AutoSize = true;
			this.lblInsModel.Location = new System.Drawing.Point(93, 158);
			this.lblInsModel.Name = "lblInsModel";
			this.lblInsModel.Size = new System.Drawing.Size(36, 13);
			this.lblInsModel.TabIndex = 7;
			this.lblInsModel.Text = "Model";
			// 
			// txtInsModel
			// 
			this.txtInsModel.Location = new System.Drawing.Point(324, 155);
			this.txtInsModel.Name = "txtInsModel";
			this.txtInsModel.Size = new System.Drawing.Size(100, 20);
			this.txtInsModel.TabIndex = 6;
			// 
			// lblTopWoodA
			// 
			this.lblTopWoodA.AutoSize = true;
			this.lblTopWoodA.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblTopWoodA.ForeColor = System.Drawing.Color.Red;
			this.lblTopWoodA.Location = new System.Drawing.Point(474, 309);
			this.lblTopWoodA.Name = "lblTopWoodA";
			this.lblTopWoodA.Size = new System.Drawing.Size(24, 29);
			this.lblTopWoodA.TabIndex = 11;
			this.lblTopWoodA.Text = "*";
			// 
			// lblTopWood
			// 
			this.lblTopWood.AutoSize = true;
			this.lblTopWood.Location = new System.Drawing.Point(93, 312);
			this.lblTopWood.Name = "lblTopWood";
			this.lblTopWood.Size = new System.Drawing.Size(58, 13);
			this.lblTopWood.TabIndex = 10;
			this.lblTopWood.Text = "Top Wood";
			// 
			// txtTopWood
			// 
			this.txtTopWood.Location = new System.Drawing.Point(368, 309);
			this.txtTopWood.Name = "txtTopWood";
			this.txtTopWood.Size = new System.Drawing.Size(100, 20);
			this.txtTopWood.TabIndex = 9;
			// 
			// lblWood
			// 
			this.lblWood.AutoSize = true;
			this.lblWood.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblWood.Location = new System.Drawing.Point(54, 278);
			this.lblWood.Name = "lblWood";
			this.lblWood.Size = new System.Drawing.Size(54, 17);
			this.lblWood.TabIndex = 8;
			this.lblWood.Text = "Wood:";
			// 
			// lblBackWood
			// 
			this.lblBackWood.AutoSize = true;
			this.lblBackWood.Location = new System.Drawing.Point(93, 338);
			this.lblBackWood.Name = "lblBackWood";
			this.lblBackWood.Size = new System.Drawing.Size(64, 13);
			this.lblBackWood.TabIndex = 13;
			this.lblBackWood.Text = "Back Wood";
			// 
			// txtBackWood
			// 
			this.txtBackWood.Location = new System.Drawing.Point(368, 335);
			this.txtBackWood.Name = "txtBackWood";
			this.txtBackWood.Size = new System.Drawing.Size(100, 20);
			this.txtBackWood.TabIndex = 12;
			// 
			// lblInsType
			// 
			this.lblInsType.AutoSize = true;
			this.lblInsType.Location = new System.Drawing.Point(93, 184);
			this.lblInsType.Name = "lblInsType";
			this.lblInsType.Size = new System.Drawing.Size(31, 13);
			this.lblInsType.TabIndex = 15;
			this.lblInsType.Text = "Type";
			// 
			// txtInsType
			// 
			this.txtInsType.Location = new System.Drawing.Point(324, 180);
			this.txtInsType.Name = "txtInsType";
			this.txtInsType.Size = new System.Drawing.Size(100, 20);
			this.txtInsType.TabIndex = 14;
			// 
			// lblInsStyle
			// 
			this.lblInsStyle.AutoSize = true;
			this.lblInsStyle.Location = new System.Drawing.Point(93, 210);
			this.lblInsStyle.Name = "lblInsStyle";
			this.lblInsStyle.Size = new System.Drawing.Size(30, 13);
			this.lblInsStyle.TabIndex = 17;
			this.lblInsStyle.Text = "Style";
			// 
			// txtInsStyle
			// 
			this.txtInsStyle.Location = new System.Drawing.Point(324, 206);
			this.txtInsStyle.Name = "txtInsStyle";
			this.txtInsStyle.Size = new System.Drawing.Size(100, 20);
			this.txtInsStyle.TabIndex = 16;
			// 
			// lblInsTypeA
			// 
			this.lblInsTypeA.AutoSize = true;
			this.lblInsTypeA.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblInsTypeA.ForeColor = System.Drawing.Color.Red;
			this.lblInsTypeA.Location = new System.Drawing.Point(430, 180);
			this.lblInsTypeA.Name = "lblInsTypeA";
			this.lblInsTypeA.Size = new System.Drawing.Size(24, 29);
			this.lblInsTypeA.TabIndex = 18;
			this.lblInsTypeA.Text = "*";
			// 
			// lblInsStyleA
			// 
			this.lblInsStyleA.AutoSize = true;
			this.lblInsStyleA.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblInsStyleA.ForeColor = System.Drawing.Color.Red;
			this.lblInsStyleA.Location = new System.Drawing.Point(430, 206);
			this.lblInsStyleA.Name = "lblInsStyleA";
			this.lblInsStyleA.Size = new System.Drawing.Size(24, 29);
			this.lblInsStyleA.TabIndex = 19;
			this.lblInsStyleA.Text = "*";
			// 
			// lblInsModelA
			// 
			this.lblInsModelA.AutoSize = true;
			this.lblInsModelA.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblInsModelA.ForeColor = System.Drawing.Color.Red;
			this.lblInsModelA.Location = new System.Drawing.Point(430, 152);
			this.lblInsModelA.Name = "lblInsModelA";
			this.lblInsModelA.Size = new System.Drawing.Size(24, 29);
			this.lblInsModelA.TabIndex = 22;
			this.lblInsModelA.Text = "*";
			// 
			// lblInsName
			// 
			this.lblInsName.AutoSize = true;
			this.lblInsName.Location = new System.Drawing.Point(93, 236);
			this.lblInsName.Name = "lblInsName";
			this.lblInsName.Size = new System.Drawing.Size(35, 13);
			this.lblInsName.TabIndex = 21;
			this.lblInsName.Text = "Name";
			this.lblInsName.Visible = false;
			// 
			// txtInsName
			// 
			this.txtInsName.Location = new System.Drawing.Point(135, 233);
			this.txtInsName.Name = "txtInsName";
			this.txtInsName.ReadOnly = true;
			this.txtInsName.Size = new System.Drawing.Size(240, 20);
			this.txtInsName.TabIndex = 20;
			this.txtInsName.Visible = false;
			// 
			// lblMicMakeA
			// 
			this.lblMicMakeA.AutoSize = true;
			this.lblMicMakeA.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblMicMakeA.ForeColor = System.Drawing.Color.Red;
			this.lblMicMakeA.Location = new System.Drawing.Point(474, 471);
			this.lblMicMakeA.Name = "lblMicMakeA";
			this.lblMicMakeA.Size = new System.Drawing.Size(24, 29);
			this.lblMicMakeA.TabIndex = 26;
			this.lblMicMakeA.Text = "*";
			// 
			// lblMicMake
			// 
			this.lblMicMake.AutoSize = true;
			this.lblMicMake.Location = new System.Drawing.Point(93, 474);
			this.lblMicMake.Name = "lblMicMake";
			this.lblMicMake.Size = new System.Drawing.Size(34, 13);
			this.lblMicMake.TabIndex = 25;
			this.lblMicMake.Text = "Make";
			// 
			// txtMicMake
			// 
			this.txtMicMake.Location = new System.Drawing.Point(368, 471);
			this.txtMicMake.Name = "txtMicMake";
			this.txtMicMake.Size = new System.Drawing.Size(100, 20);
			this.txtMicMake.TabIndex = 24;
			// 
			// lblMicrophone
			// 
			this.lblMicrophone.AutoSize = true;
			this.lblMicrophone.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblMicrophone.Location = new System.Drawing.Point(46, 440);
			this.lblMicrophone.Name = "lblMicrophone";
			this.lblMicrophone.Size = new System.Drawing.Size(97, 17);
			this.lblMicrophone.TabIndex = 23;
			this.lblMicrophone.Text = "Microphone:";
			// 
			// lblMicModel
			// 
			this.lblMicModel.AutoSize = true;
			this.lblMicModel.Location = new System.Drawing.Point(93, 500);
			this.lblMicModel.Name = "lblMicModel";
			this.lblMicModel.Size = new System.Drawing.Size(36, 13);
			this.lblMicModel.TabIndex = 28;
			this.lblMicModel.Text = "Model";
			// 
			// txtMicModel
			// 
			this.txtMicModel.Location = new System.Drawing.Point(368, 497);
			this.txtMicModel.Name = "txtMicModel";
			this.txtMicModel.Size = new System.Drawing.Size(100, 20);
			this.txtMicModel.TabIndex = 27;
			// 
			// lblPickupModelA
			// 
			this.lblPickupModelA.AutoSize = true;
			this.lblPickupModelA.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblPickupModelA.ForeColor = System.Drawing.Color.Red;
			this.lblPickupModelA.Location = new System.Drawing.Point(474, 615);
			this.lblPickupModelA.Name = "lblPickupModelA";
			this.lblPickupModelA.Size = new System.Drawing.Size(24, 29);
			this.lblPickupModelA.TabIndex = 32;
			this.lblPickupModelA.Text = "*";
			// 
			// lblPickupModel
			// 
			this.lblPickupModel.AutoSize = true;
			this.lblPickupModel.Location = new System.Drawing.Point(93, 618);
			this.lblPickupModel.Name = "lblPickupModel";
			this.lblPickupModel.Size = new System.Drawing.Size(36, 13);
			this.lblPickupModel.TabIndex = 31;
			this.lblPickupModel.Text = "Model";
			// 
			// txtPickupModel
			// 
			this.txtPickupModel.Location = new System.Drawing.Point(368, 615);
			this.txtPickupModel.Name = "txtPickupModel";
			this.txtPickupModel.Size = new System.Drawing.Size(100, 20);
			this.txtPickupModel.TabIndex = 30;
			// 
			// lblPickup
			// 
			this.lblPickup.AutoSize = true;
			this.lblPickup.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblPickup.Location = new System.Drawing.Point(46, 563);
			this.lblPickup.Name = "lblPickup";
			this.lblPickup.Size = new System.Drawing.Size(61, 17);
			this.lblPickup.TabIndex = 29;
			this.lblPickup.Text = "Pickup:";
			// 
			// btnSubmit
			// 
			this.btnSubmit.Location = new System.Drawing.Point(147, 659);
			this.btnSubmit.Name = "btnSubmit";
			this.btnSubmit.Size = new System.Drawing.Size(158, 23);
			this.btnSubmit.TabIndex = 33;
			this.btnSubmit.Text = "Submit";
			this.btnSubmit.UseVisualStyleBackColor = true;
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			// 
			// lblPreampName
			// 
			this.lblPreampName.AutoSize = true;
			this.lblPreampName.Location = new System.Drawing.Point(93, 393);
			this.lblPreampName.Name = "lblPreampName";
			this.lblPreampName.Size = new System.Drawing.Size(35, 13);
			this.lblPreampName.TabIndex = 36;
			this.lblPreampName.Text = "Name";
			// 
			// txtPreampName
			// 
			this.txtPreampName.Location = new System.Drawing.Point(368, 390);
			this.txtPreampName.Name = "txtPreampName";
			this.txtPreampName.Size = new System.Drawing.Size(100, 20);
			this.txtPreampName.TabIndex = 35;
			// 
			// lblPreamp
			// 
			this.lblPreamp.AutoSize = true;
			this.lblPreamp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblPreamp.Location = new System.Drawing.Point(54, 359);
			this.lblPreamp.Name = "lblPreamp";
			this.lblPreamp.Size = new System.Drawing.Size(63, 17);
			this.lblPreamp.TabIndex = 34;
			this.lblPreamp.Text = "Preamp";
			// 
			// lblPickupMake
			// 
			this.lblPickupMake.AutoSize = true;
			this.lblPickupMake.Location = new System.Drawing.Point(93, 592);
			this.lblPickupMake.Name = "lblPickupMake";
			this.lblPickupMake.Size = new System.Drawing.Size(34, 13);
			this.lblPickupMake.TabIndex = 38;
			this.lblPickupMake.Text = "Make";
			// 
			// txtPickupMake
			// 
			this.txtPickupMake.Location = new System.Drawing.Point(368, 589);
			this.txtPickupMake.Name = "txtPickupMake";
			this.txtPickupMake.Size = new System.Drawing.Size(100, 20);
			this.txtPickupMake.TabIndex = 37;
			// 
			// lblPickupMakeA
			// 
			this.lblPickupMakeA.AutoSize = true;
			this.lblPickupMakeA.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblPickupMakeA.ForeColor = System.Drawing.Color.Red;
			this.lblPickupMakeA.Location = new System.Drawing.Point(474, 586);
			this.lblPickupMakeA.Name = "lblPickupMakeA";
			this.lblPickupMakeA.Size = new System.Drawing.Size(24, 29);
			this.lblPickupMakeA.TabIndex = 39;
			this.lblPickupMakeA.Text = "*";
			// 
			// lblMakeModel
			// 
			this.lblMakeModel.AutoSize = true;
			this.lblMakeModel.Location = new System.Drawing.Point(382, 236);
			this.lblMakeModel.Name = "lblMakeModel";
			this.lblMakeModel.Size = new System.Drawing.Size(75, 13);
			this.lblMakeModel.TabIndex = 40;
			this.lblMakeModel.Text = "Make + Model";
			this.lblMakeModel.Visible = false;
			// 
			// cmbInsMake
			// 
			this.cmbInsMake.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbInsMake.FormattingEnabled = true;
			this.cmbInsMake.Location = new System.Drawing.Point(133, 129);
			this.cmbInsMake.Name = "cmbInsMake";
			this.cmbInsMake.Size = new System.Drawing.Size(180, 21);
			this.cmbInsMake.TabIndex = 41;
			this.cmbInsMake.SelectedIndexChanged += new System.EventHandler(this.cmbInsMake_SelectedIndexChanged);
			// 
			// cmbInsModel
			// 
			this.cmbInsModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbInsModel.FormattingEnabled = true;
			this.cmbInsModel.Location = new System.Drawing.Point(133, 155);
			this.cmbInsModel.Name = "cmbInsModel";
			this.cmbInsModel.Size = new System.Drawing.Size(180, 21);
			this.cmbInsModel.TabIndex = 42;
			this.cmbInsModel.SelectedIndexChanged += new System.EventHandler(this.cmbInsModel_SelectedIndexChanged);
			// 
			// cmbInsType
			// 
			this.cmbInsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbInsType.FormattingEnabled = true;
			this.cmbInsType.Location = new System.Drawing.Point(133, 180);
			this.cmbInsType.Name = "cmbInsType";
			this.cmbInsType.Size = new System.Drawing.Size(180, 21);
			this.cmbInsType.TabIndex = 43;
			this.cmbInsType.SelectedIndexChanged += new System.EventHandler(this.cmbInsType_SelectedIndexChanged);
			// 
			// cmbInsStyle
			// 
			this.cmbInsStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbInsStyle.FormattingEnabled = true;
			this.cmbInsStyle.Location = new System.Drawing.Point(133, 206);
			this.cmbInsStyle.Name = "cmbInsStyle";
			this.cmbInsStyle.Size = new System.Drawing.Size(180, 21);
			this.cmbInsStyle.TabIndex = 44;
			this.cmbInsStyle.SelectedIndexChanged += new System.EventHandler(this.cmbInsStyle_SelectedIndexChanged);
			// 
			// cmbTopWood
			// 
			this.cmbTopWood.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTopWood.FormattingEnabled = true;
			this.cmbTopWood.Location = new System.Drawing.Point(165, 309);
			this.cmbTopWood.Name = "cmbTopWood";
			this.cmbTopWood.Size = new System.Drawing.Size(180, 21);
			this.cmbTopWood.TabIndex = 45;
			this.cmbTopWood.SelectedIndexChanged += new System.EventHandler(this.cmbTopWood_SelectedIndexChanged);
			// 
			// cmbBackWood
			// 
			this.cmbBackWood.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBackWood.FormattingEnabled = true;
			this.cmbBackWood.Location = new System.Drawing.Point(165, 335);
			this.cmbBackWood.Name = "cmbBackWood";
			this.cmbBackWood.Size = new System.Drawing.Size(180, 21);
			this.cmbBackWood.TabIndex = 46;
			this.cmbBackWood.SelectedIndexChanged += new System.EventHandler(this.cmbBackWood_SelectedIndexChanged);
			// 
			// cmbPreampName
			// 
			this.cmbPreampName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPreampName.FormattingEnabled = true;
			this.cmbPreampName.Location = new System.Drawing.Point(165, 390);
			this.cmbPreampName.Name = "cmbPreampName";
			this.cmbPreampName.Size = new System.Drawing.Size(180, 21);
			this.cmbPreampName.TabIndex = 47;
			this.cmbPreampName.SelectedIndexChanged += new System.EventHandler(this.cmbPreampName_SelectedIndexChanged);
			// 
			// cmbMicMake
			// 
			this.cmbMicMake.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMicMake.FormattingEnabled = true;
			this.cmbMicMake.Location = new System.Drawing.Point(165, 471);
			this.cmbMicMake.Name = "cmbMicMake";
			this.cmbMicMake.Size = new System.Drawing.Size(180, 21);
			this.cmbMicMake.TabIndex = 48;
			this.cmbMicMake.SelectedIndexChanged += new System.EventHandler(this.cmbMicMake_SelectedIndexChanged);
			// 
			// cmbMicModel
			// 
			this.cmbMicModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMicModel.FormattingEnabled = true;
			this.cmbMicModel.Location = new System.Drawing.Point(165, 497);
			this.cmbMicModel.Name = "cmbMicModel";
			this.cmbMicModel.Size = new System.Drawing.Size(180, 21);
			this.cmbMicModel.TabIndex = 49;
			this.cmbMicModel.SelectedIndexChanged += new System.EventHandler(this.cmbMicModel_SelectedIndexChanged);
			// 
			// lblMicModelA
			// 
			this.lblMicModelA.AutoSize = true;
			this.lblMicModelA.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.lblMicModelA.ForeColor = System.Drawing.Color.Red;
			this.lblMicModelA.Location = new System.Drawing.Point(474, 496);
			this.lblMicModelA.Name = "lblMicModelA";
			this.lblMicModelA.Size = new System.Drawing.Size(24, 29);
			this.lblMicModelA.TabIndex = 50;
			this.lblMicModelA.Text = "*";
			// 
			// cmbMicDistance
			// 
			this.cmbMicDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMicDistance.FormattingEnabled = true;
			this.cmbMicDistance.Location = new System.Drawing.Point(165, 524);
			this.cmbMicDistance.Name = "cmbMicDistance";
			this.cmbMicDistance.Size = new System.Drawing.Size(180, 21);
			this.cmbMicDistance.TabIndex = 53;
			this.cmbMicDistance.SelectedIndexChanged += new System.EventHandler(this.cmbMicDistance_SelectedIndexChanged);
			// 
			// lblMicDistance
			// 
			this.lblMicDistance.AutoSize = true;
			this.lblMicDistance.Location = new System.Drawing.Point(93, 527);
			this.lblMicDistance.Name = "lblMicDistance";
			this.lblMicDistance.Size = new System.Drawing.Size(49, 13);
			this.lblMicDistance.TabIndex = 52;
			this.lblMicDistance.Text = "Distance";
			// 
			// txtMicDistance
			// 
			this.txtMicDistance.Location = new System.Drawing.Point(368, 524);
			this.txtMicDistance.Name = "txtMicDistance";
			this.txtMicDistance.Size = new System.Drawing.Size(100, 20);
			this.txtMicDistance.TabIndex = 51;
			// 
			// cmbPickupMake
			// 
			this.cmbPickupMake.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPickupMake.FormattingEnabled = true;
			this.cmbPickupMake.Location = new System.Drawing.Point(165, 589);
			this.cmbPickupMake.Name = "cmbPickupMake";
			this.cmbPickupMake.Size = new System.Drawing.Size(180, 21);
			this.cmbPickupMake.TabIndex = 54;
			this.cmbPickupMake.SelectedIndexChanged += new System.EventHandler(this.cmbPickupMake_SelectedIndexChanged);
			// 
			// cmbPickupModel
			// 
			this.cmbPickupModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPickupModel.FormattingEnabled = true;
			this.cmbPickupModel.Location = new System.Drawing.Point(165, 615);
			this.cmbPickupModel.Name = "cmbPickupModel";
			this.cmbPickupModel.Size = new System.Drawing.Size(180, 21);
			this.cmbPickupModel.TabIndex = 55;
			this.cmbPickupModel.SelectedIndexChanged += new System.EventHandler(this.cmbPickupModel_SelectedIndexChanged);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(368, 659);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 56;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// CustomImageDetails
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(506, 691);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.cmbPickupModel);
			this.Controls.Add(this.cmbPickupMake);
			this.Controls.Add(this.cmbMicDistance);
			this.Controls.Add(this.lblMicDistance);
			this.Controls.Add(this.txtMicDistance);
			this.Controls.Add(this.lblMicModelA);
			this.Controls.Add(this.cmbMicModel);
			this.Controls.Add(this.cmbMicMake);
			this.Controls.Add(this.cmbPreampName);
			this.Controls.Add(this.cmbBackWood);
			this.Controls.Add(this.cmbTopWood);
			this.Controls.Add(this.cmbInsStyle);
			this.Controls.Add(this.cmbInsType);
			this.Controls.Add(this.cmbInsModel);
			this.Controls.Add(this.cmbInsMake);
			this.Controls.Add(this.lblMakeModel);
			this.Controls.Add(this.lblPickupMakeA);
			this.Controls.Add(this.lblPickupMake);
			this.Controls.Add(this.txtPickupMake);
			this.Controls.Add(this.lblPreampName);
			this.Controls.Add(this.txtPreampName);
			this.Controls.Add(this.lblPreamp);
			this.Controls.Add(this.btnSubmit);
			this.Controls.Add(this.lblPickupModelA);
			this.Controls.Add(this.lblPickupModel);
			this.Controls.Add(this.txtPickupModel);
			this.Controls.Add(this.lblPickup);
			this.Controls.Add(this.lblMicModel);
			this.Controls.Add(this.txtMicModel);
			this.Controls.Add(this.lblMicMakeA);
			this.Controls.Add(this.lblMicMake);
			this.Controls.Add(this.txtMicMake);
			this.Controls.Add(this.lblMicrophone);
			this.Controls.Add(this.lblInsModelA);
			this.Controls.Add(this.lblInsName);
			this.Controls.Add(this.txtInsName);
			this.Controls.Add(this.lblInsStyleA);
			this.Controls.Add(this.lblInsTypeA);
			this.Controls.Add(this.lblInsStyle);
			this.Controls.Add(this.txtInsStyle);
			this.Controls.Add(this.lblInsType);
			this.Controls.Add(this.txtInsType);
			this.Controls.Add(this.lblBackWood);
			this.Controls.Add(this.txtBackWood);
			this.Controls.Add(this.lblTopWoodA);
			this.Controls.Add(this.lblTopWood);
			this.Controls.Add(this.txtTopWood);
			this.Controls.Add(this.lblWood);
			this.Controls.Add(this.lblInsModel);
			this.Controls.Add(this.txtInsModel);
			this.Controls.Add(this.lblInsMakeA);
			this.Controls.Add(this.lblInsMake);
			this.Controls.Add(this.txtInsMake);
			this.Controls.Add(this.lblInstrument);
			this.Controls.Add(this.lblReqd);
			this.Controls.Add(this.lblPrompt);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "CustomImageDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Custom Image Details";
			this.Load += new System.EventHandler(this.CustomImageDetails_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomImageDetails_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
