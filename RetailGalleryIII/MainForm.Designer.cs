namespace RetailGalleryIII
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public MainForm()
        {
            InitializeComponent();
        }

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.tsmiImageSets = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewImageSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCreateImageSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOverwriteWarning = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiImageWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiServer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSignIn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFetchImages = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCustomImageOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPasswordRecovery = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.utImages = new Infragistics.Win.UltraWinTree.UltraTree();
            this.imageListTree = new System.Windows.Forms.ImageList(this.components);
            this.pbBusy = new System.Windows.Forms.ProgressBar();
            this.dgvLibrary = new System.Windows.Forms.DataGridView();
            this.gbImageDetails = new System.Windows.Forms.GroupBox();
            this.tlpFilters = new System.Windows.Forms.TableLayoutPanel();
            this.lblFilterType = new System.Windows.Forms.Label();
            this.lbFilterType = new System.Windows.Forms.ListBox();
            this.lblFilterStyle = new System.Windows.Forms.Label();
            this.lbFilterStyle = new System.Windows.Forms.ListBox();
            this.lblFilterMake = new System.Windows.Forms.Label();
            this.lbFilterMake = new System.Windows.Forms.ListBox();
            this.lblFilterTopWood = new System.Windows.Forms.Label();
            this.lbFilterTopWood = new System.Windows.Forms.ListBox();
            this.lblFilterBackWood = new System.Windows.Forms.Label();
            this.lbFilterBackWood = new System.Windows.Forms.ListBox();
            this.lblMakeModel = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.lblStyle = new System.Windows.Forms.Label();
            this.lblWood = new System.Windows.Forms.Label();
            this.lblMic = new System.Windows.Forms.Label();
            this.lblMicDistance = new System.Windows.Forms.Label();
            this.ContextMenu_ImageSetsFolder = new System.Windows.Forms.ContextMenu();
            this.miNewImageSet = new System.Windows.Forms.MenuItem();
            this.ContextMenu_ImageSet = new System.Windows.Forms.ContextMenu();
            this.miRenameSet = new System.Windows.Forms.MenuItem();
            this.miDeleteSet = new System.Windows.Forms.MenuItem();
            this.miSendSetToDevice = new System.Windows.Forms.MenuItem();
            this.ContextMenu_ImageSlot = new System.Windows.Forms.ContextMenu();
            this.miRemoveSetImage = new System.Windows.Forms.MenuItem();
            this.ContextMenu_Device = new System.Windows.Forms.ContextMenu();
            this.miCreateSetFromDevice = new System.Windows.Forms.MenuItem();
            this.miRestoreFactoryDefaults = new System.Windows.Forms.MenuItem();
            this.ContextMenu_DeviceSlot = new System.Windows.Forms.ContextMenu();
            this.miRemoveDeviceImage = new System.Windows.Forms.MenuItem();
            this.menuStrip.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLibrary)).BeginInit();
            this.gbImageDetails.SuspendLayout();
            this.tlpFilters.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiImageSets,
            this.tsmiOptions,
            this.tsmiImageWizard,
            this.tsmiServer});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(884, 24);
            // 
            // tsmiImageSets
            // 
            this.tsmiImageSets.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewImageSet,
            this.tsmiCreateImageSet});
            this.tsmiImageSets.Name = "tsmiImageSets";
            this.tsmiImageSets.Text = "&Image Sets";
            // 
            // tsmiNewImageSet
            // 
            this.tsmiNewImageSet.Name = "tsmiNewImageSet";
            this.tsmiNewImageSet.Text = "&New Image Set...";
            this.tsmiNewImageSet.Click += new System.EventHandler(this.newImageSet_Click);
            // 
            // tsmiCreateImageSet
            // 
            this.tsmiCreateImageSet.Name = "tsmiCreateImageSet";
            this.tsmiCreateImageSet.Text = "&Create Image Set from Device...";
            this.tsmiCreateImageSet.Click += new System.EventHandler(this.tsmiCreateImageSet_Click);
            // 
            // tsmiOptions
            // 
            this.tsmiOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOverwriteWarning});
            this.tsmiOptions.Name = "tsmiOptions";
            this.tsmiOptions.Text = "&Options";
            // 
            // tsmiOverwriteWarning
            // 
            this.tsmiOverwriteWarning.Name = "tsmiOverwriteWarning";
            this.tsmiOverwriteWarning.Text = "&Overwrite Warning";
            this.tsmiOverwriteWarning.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiOverwriteWarning.Click += new System.EventHandler(this.tsmiOverwriteWarning_Click);
            // 
            // tsmiImageWizard
            // 
            this.tsmiImageWizard.Name = "tsmiImageWizard";
            this.tsmiImageWizard.Text = "Image &Wizard";
            this.tsmiImageWizard.Click += new System.EventHandler(this.tsmiImageWizard_Click);
            // tsmiServer
            // 
            this.tsmiServer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSignIn,
            this.tsmiFetchImages,
            this.tsmiCustomImageOrder,
            this.tsmiPasswordRecovery});
            this.tsmiServer.Name = "tsmiServer";
            this.tsmiServer.Text = "&Server";
            this.tsmiSignIn.Name = "tsmiSignIn";
            this.tsmiSignIn.Text = "&Sign In...";
            this.tsmiSignIn.Click += new System.EventHandler(this.tsmiSignIn_Click);
            this.tsmiFetchImages.Name = "tsmiFetchImages";
            this.tsmiFetchImages.Text = "&Fetch Images";
            this.tsmiFetchImages.Click += new System.EventHandler(this.tsmiFetchImages_Click);
            this.tsmiCustomImageOrder.Name = "tsmiCustomImageOrder";
            this.tsmiCustomImageOrder.Text = "&Custom Image Order...";
            this.tsmiCustomImageOrder.Click += new System.EventHandler(this.tsmiCustomImageOrder_Click);
            this.tsmiPasswordRecovery.Name = "tsmiPasswordRecovery";
            this.tsmiPasswordRecovery.Text = "&Password Recovery";
            this.tsmiPasswordRecovery.Click += new System.EventHandler(this.tsmiPasswordRecovery_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 24);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Size = new System.Drawing.Size(884, 537);
            this.splitContainer.SplitterDistance = 300;
            this.splitContainer.Panel1.Controls.Add(this.utImages);
            this.splitContainer.Panel1.Controls.Add(this.pbBusy);
            this.splitContainer.Panel2.Controls.Add(this.dgvLibrary);
            this.splitContainer.Panel2.Controls.Add(this.gbImageDetails);
            this.splitContainer.Panel2.Controls.Add(this.tlpFilters);
            // 
            // utImages
            // 
            this.utImages.AllowDrop = true;
            this.utImages.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.utImages.ForeColor = System.Drawing.Color.Gainsboro;
            this.utImages.CreationFilter = new NoHorizontalScrollbarCreationFilter();
            this.utImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.utImages.HideSelection = false;
            this.utImages.ImageList = this.imageListTree;
            this.utImages.Name = "utImages";
            this.utImages.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.utImages_AfterSelect);
            this.utImages.AfterLabelEdit += new Infragistics.Win.UltraWinTree.NodeEventHandler(this.utImages_AfterLabelEdit);
            this.utImages.DragDrop += new System.Windows.Forms.DragEventHandler(this.utImages_DragDrop);
            this.utImages.DragOver += new System.Windows.Forms.DragEventHandler(this.utImages_DragOver);
            this.utImages.MouseDown += new System.Windows.Forms.MouseEventHandler(this.utImages_MouseDown);
            this.utImages.MouseLeave += new System.EventHandler(this.utImages_MouseLeave);
            this.utImages.MouseMove += new System.Windows.Forms.MouseEventHandler(this.utImages_MouseMove);
            this.utImages.MouseUp += new System.Windows.Forms.MouseEventHandler(this.utImages_MouseUp);
            // 
            // imageListTree (0 open folder, 1 closed folder, 2 empty folder)
            // 
            this.imageListTree.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTree.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageListTree.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.imageListTree.Images.Add(new System.Drawing.Bitmap(16, 16));
            // 
            // pbBusy
            // 
            this.pbBusy.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbBusy.Name = "pbBusy";
            this.pbBusy.Size = new System.Drawing.Size(300, 16);
            this.pbBusy.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbBusy.Visible = false;
            // 
            // dgvLibrary
            // 
            this.dgvLibrary.AllowUserToAddRows = false;
            this.dgvLibrary.AllowUserToDeleteRows = false;
            this.dgvLibrary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLibrary.MultiSelect = false;
            this.dgvLibrary.Name = "dgvLibrary";
            this.dgvLibrary.ReadOnly = true;
            this.dgvLibrary.RowHeadersVisible = false;
            this.dgvLibrary.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLibrary.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvLibrary_MouseDown);
            this.dgvLibrary.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dgvLibrary_MouseMove);
            // 
            // tlpFilters (the library's filters: each list narrows the grid and the lists after it)
            // 
            this.tlpFilters.ColumnCount = 5;
            this.tlpFilters.RowCount = 2;
            this.tlpFilters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpFilters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpFilters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpFilters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpFilters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpFilters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tlpFilters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFilters.Controls.Add(this.lblFilterType, 0, 0);
            this.tlpFilters.Controls.Add(this.lbFilterType, 0, 1);
            this.tlpFilters.Controls.Add(this.lblFilterStyle, 1, 0);
            this.tlpFilters.Controls.Add(this.lbFilterStyle, 1, 1);
            this.tlpFilters.Controls.Add(this.lblFilterMake, 2, 0);
            this.tlpFilters.Controls.Add(this.lbFilterMake, 2, 1);
            this.tlpFilters.Controls.Add(this.lblFilterTopWood, 3, 0);
            this.tlpFilters.Controls.Add(this.lbFilterTopWood, 3, 1);
            this.tlpFilters.Controls.Add(this.lblFilterBackWood, 4, 0);
            this.tlpFilters.Controls.Add(this.lbFilterBackWood, 4, 1);
            this.tlpFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpFilters.Name = "tlpFilters";
            this.tlpFilters.Size = new System.Drawing.Size(580, 120);
            this.lblFilterType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFilterType.Name = "lblFilterType";
            this.lblFilterType.Text = "Type";
            this.lbFilterType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFilterType.IntegralHeight = false;
            this.lbFilterType.Name = "lbFilterType";
            this.lbFilterType.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbFilterType.SelectedIndexChanged += new System.EventHandler(this.lbFilter_SelectedIndexChanged);
            this.lblFilterStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFilterStyle.Name = "lblFilterStyle";
            this.lblFilterStyle.Text = "Style";
            this.lbFilterStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFilterStyle.IntegralHeight = false;
            this.lbFilterStyle.Name = "lbFilterStyle";
            this.lbFilterStyle.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbFilterStyle.SelectedIndexChanged += new System.EventHandler(this.lbFilter_SelectedIndexChanged);
            this.lblFilterMake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFilterMake.Name = "lblFilterMake";
            this.lblFilterMake.Text = "Make";
            this.lbFilterMake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFilterMake.IntegralHeight = false;
            this.lbFilterMake.Name = "lbFilterMake";
            this.lbFilterMake.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbFilterMake.SelectedIndexChanged += new System.EventHandler(this.lbFilter_SelectedIndexChanged);
            this.lblFilterTopWood.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFilterTopWood.Name = "lblFilterTopWood";
            this.lblFilterTopWood.Text = "Top Wood";
            this.lbFilterTopWood.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFilterTopWood.IntegralHeight = false;
            this.lbFilterTopWood.Name = "lbFilterTopWood";
            this.lbFilterTopWood.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbFilterTopWood.SelectedIndexChanged += new System.EventHandler(this.lbFilter_SelectedIndexChanged);
            this.lblFilterBackWood.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFilterBackWood.Name = "lblFilterBackWood";
            this.lblFilterBackWood.Text = "Back Wood";
            this.lbFilterBackWood.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFilterBackWood.IntegralHeight = false;
            this.lbFilterBackWood.Name = "lbFilterBackWood";
            this.lbFilterBackWood.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbFilterBackWood.SelectedIndexChanged += new System.EventHandler(this.lbFilter_SelectedIndexChanged);
            // 
            // gbImageDetails
            // 
            this.gbImageDetails.Controls.Add(this.lblMicDistance);
            this.gbImageDetails.Controls.Add(this.lblMic);
            this.gbImageDetails.Controls.Add(this.lblWood);
            this.gbImageDetails.Controls.Add(this.lblStyle);
            this.gbImageDetails.Controls.Add(this.lblType);
            this.gbImageDetails.Controls.Add(this.lblMakeModel);
            this.gbImageDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbImageDetails.Name = "gbImageDetails";
            this.gbImageDetails.Size = new System.Drawing.Size(580, 150);
            this.gbImageDetails.Text = "Image Details";
            this.lblMakeModel.Location = new System.Drawing.Point(10, 20);
            this.lblMakeModel.Name = "lblMakeModel";
            this.lblMakeModel.Size = new System.Drawing.Size(560, 18);
            this.lblType.Location = new System.Drawing.Point(10, 40);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(560, 18);
            this.lblStyle.Location = new System.Drawing.Point(10, 60);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(560, 18);
            this.lblWood.Location = new System.Drawing.Point(10, 80);
            this.lblWood.Name = "lblWood";
            this.lblWood.Size = new System.Drawing.Size(560, 18);
            this.lblMic.Location = new System.Drawing.Point(10, 100);
            this.lblMic.Name = "lblMic";
            this.lblMic.Size = new System.Drawing.Size(560, 18);
            this.lblMicDistance.Location = new System.Drawing.Point(10, 120);
            this.lblMicDistance.Name = "lblMicDistance";
            this.lblMicDistance.Size = new System.Drawing.Size(560, 18);
            // 
            // ContextMenu_ImageSetsFolder
            // 
            this.ContextMenu_ImageSetsFolder.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miNewImageSet});
            this.miNewImageSet.Text = "New Image Set...";
            this.miNewImageSet.Click += new System.EventHandler(this.newImageSet_Click);
            // 
            // ContextMenu_ImageSet
            // 
            this.ContextMenu_ImageSet.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miRenameSet,
            this.miDeleteSet,
            this.miSendSetToDevice});
            this.miRenameSet.Text = "Rename";
            this.miRenameSet.Click += new System.EventHandler(this.utImages_ItemRename);
            this.miDeleteSet.Text = "Delete";
            this.miDeleteSet.Click += new System.EventHandler(this.utImages_ItemDelete);
            this.miSendSetToDevice.Text = "Send Set to Device";
            this.miSendSetToDevice.Click += new System.EventHandler(this.utImages_SendSet2Device);
            // 
            // ContextMenu_ImageSlot
            // 
            this.ContextMenu_ImageSlot.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miRemoveSetImage});
            this.miRemoveSetImage.Text = "Remove Image";
            this.miRemoveSetImage.Click += new System.EventHandler(this.utImages_ItemRemoveImage);
            // 
            // ContextMenu_Device
            // 
            this.ContextMenu_Device.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miCreateSetFromDevice,
            this.miRestoreFactoryDefaults});
            this.miCreateSetFromDevice.Text = "Create Image Set from Device...";
            this.miCreateSetFromDevice.Click += new System.EventHandler(this.tsmiCreateImageSet_Click);
            this.miRestoreFactoryDefaults.Text = "Restore Factory Defaults";
            this.miRestoreFactoryDefaults.Click += new System.EventHandler(this.RestoreFactoryDefaults);
            // 
            // ContextMenu_DeviceSlot
            // 
            this.ContextMenu_DeviceSlot.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miRemoveDeviceImage});
            this.miRemoveDeviceImage.Text = "Remove Image";
            this.miRemoveDeviceImage.Click += new System.EventHandler(this.utImages_ItemRemoveImage);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(884, 561);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aura Image Gallery III";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLibrary)).EndInit();
            this.gbImageDetails.ResumeLayout(false);
            this.tlpFilters.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmiImageSets;
        private System.Windows.Forms.ToolStripMenuItem tsmiNewImageSet;
        private System.Windows.Forms.ToolStripMenuItem tsmiCreateImageSet;
        private System.Windows.Forms.ToolStripMenuItem tsmiOptions;
        private System.Windows.Forms.ToolStripMenuItem tsmiOverwriteWarning;
        private System.Windows.Forms.ToolStripMenuItem tsmiImageWizard;
        private System.Windows.Forms.ToolStripMenuItem tsmiServer;
        private System.Windows.Forms.ToolStripMenuItem tsmiSignIn;
        private System.Windows.Forms.ToolStripMenuItem tsmiFetchImages;
        private System.Windows.Forms.ToolStripMenuItem tsmiCustomImageOrder;
        private System.Windows.Forms.ToolStripMenuItem tsmiPasswordRecovery;
        private System.Windows.Forms.SplitContainer splitContainer;
        private Infragistics.Win.UltraWinTree.UltraTree utImages;
        private System.Windows.Forms.ImageList imageListTree;
        private System.Windows.Forms.ProgressBar pbBusy;
        private System.Windows.Forms.DataGridView dgvLibrary;
        private System.Windows.Forms.GroupBox gbImageDetails;
        private System.Windows.Forms.TableLayoutPanel tlpFilters;
        private System.Windows.Forms.Label lblFilterType;
        private System.Windows.Forms.ListBox lbFilterType;
        private System.Windows.Forms.Label lblFilterStyle;
        private System.Windows.Forms.ListBox lbFilterStyle;
        private System.Windows.Forms.Label lblFilterMake;
        private System.Windows.Forms.ListBox lbFilterMake;
        private System.Windows.Forms.Label lblFilterTopWood;
        private System.Windows.Forms.ListBox lbFilterTopWood;
        private System.Windows.Forms.Label lblFilterBackWood;
        private System.Windows.Forms.ListBox lbFilterBackWood;
        private System.Windows.Forms.Label lblMakeModel;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblStyle;
        private System.Windows.Forms.Label lblWood;
        private System.Windows.Forms.Label lblMic;
        private System.Windows.Forms.Label lblMicDistance;
        private System.Windows.Forms.ContextMenu ContextMenu_ImageSetsFolder;
        private System.Windows.Forms.MenuItem miNewImageSet;
        private System.Windows.Forms.ContextMenu ContextMenu_ImageSet;
        private System.Windows.Forms.MenuItem miRenameSet;
        private System.Windows.Forms.MenuItem miDeleteSet;
        private System.Windows.Forms.MenuItem miSendSetToDevice;
        private System.Windows.Forms.ContextMenu ContextMenu_ImageSlot;
        private System.Windows.Forms.MenuItem miRemoveSetImage;
        private System.Windows.Forms.ContextMenu ContextMenu_Device;
        private System.Windows.Forms.MenuItem miCreateSetFromDevice;
        private System.Windows.Forms.MenuItem miRestoreFactoryDefaults;
        private System.Windows.Forms.ContextMenu ContextMenu_DeviceSlot;
        private System.Windows.Forms.MenuItem miRemoveDeviceImage;
    }
}
