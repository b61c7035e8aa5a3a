/*
 * Backs the main window's tree of saved image sets and the connected device, the image library
 * grid and its filter lists. Set nodes are keyed by the set's first row id and their slot nodes by
 * "setId_slot"; the device's slot nodes are keyed "Device_slot", and every slot node's Tag holds
 * its image id. Edits to a set go through ImageQuery one row per slot, while edits to the device
 * go through WriteImageToDevice. Drags from the grid carry an image id and drags inside the tree
 * carry a node; both end in the same replace methods. The connection handler's callbacks are moved
 * onto the window's thread before they touch the tree or connectedDevice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.CodeDom;
using Peldevel.Gallery.Devices;
using Peldevel.Gallery.Devices.AuraConnection;
using Peldevel.Gallery.Devices.Barcodes;

namespace RetailGalleryIII
{
    public partial class MainForm : System.Windows.Forms.Form, IAcceptAuraConnection
    {
        /// <summary>
        /// Shows the new-set dialog and, if a device type and both names come back, writes one row
        /// per device slot and adds a matching set node with its slot nodes under Image Sets. It
        /// returns true only on that path, and the new set node becomes the active, expanded node.
        /// </summary>
        private bool newImageSetCreate(bool isNewSetFromDevice)
        {
            bool isCreated = false;

            NewImageSetForm newImageSetForm = new NewImageSetForm(isNewSetFromDevice);
            newImageSetForm.ShowDialog();

            // A selectedDeviceType of 0 or less counts as a cancelled dialog and takes the else
            // branch.
            if (newImageSetForm.selectedDeviceType > 0)
            {
                if (newImageSetForm.newImageSetName != null && newImageSetForm.selectedDeviceName != null)
                {
                    newImageSetForm.Close();
                    Application.DoEvents();
                    this.BringToFront();
                    isCreated = true;

                    ImageQuery imageQuery = new ImageQuery();
                    int deviceId = imageQuery.getDeviceID(newImageSetForm.selectedDeviceName);
                    // A slot count of 0 is treated as a failed database read, so the method
                    // returns false before any set row is written.
                    int deviceSlotsNum = imageQuery.getDeviceSlotsNum(deviceId);
                    if (deviceSlotsNum == 0)
                    {
                        CenterMessageBox.MessageBoxEx.Show(this, "Unable to write to local database file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    
                    // Each createNewImageSet call adds one slot row under the same set name. The
                    // rest of the code reads these rows back as setId, setId+1, … setId+(slots-1).
                    for (int slotCount = 0; slotCount < deviceSlotsNum; slotCount++)
                    {
                            imageQuery.createNewImageSet(deviceId, newImageSetForm.newImageSetName);
                    }

                    Infragistics.Win.UltraWinTree.UltraTreeNode rootNode = utImages.GetNodeByKey(_NODE_IMAGE_SET);

                    Application.DoEvents();

                    // getSetId gives the id that the node key and every slot lookup below use as
                    // the base of the set's consecutive rows.
                    int setId = imageQuery.getSetId(deviceId, newImageSetForm.newImageSetName);
                    Infragistics.Win.UltraWinTree.UltraTreeNode setNode;

                    setNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(newImageSetForm.newImageSetName);

                    // These labels must match the ones loadImageSets builds and the ones
                    // getSetDeviceType, utImages_AfterLabelEdit and utImages_ItemDelete parse back
                    // into a device name.
                    if (newImageSetForm.selectedDeviceName == "Onboard3")
                        setNode.Text = "(Onboard Aura) "+newImageSetForm.newImageSetName;
                    else if (newImageSetForm.selectedDeviceName == "Aura Spectrum")
                        setNode.Text = "(Spectrum DI) "+newImageSetForm.newImageSetName;
                    else if (newImageSetForm.selectedDeviceName == "AuraPro")
                        setNode.Text = "(Aura Pro) "+newImageSetForm.newImageSetName;
                    else if (newImageSetForm.selectedDeviceName == "Chili")
                        setNode.Text = "(Aura Sixteen) " + newImageSetForm.newImageSetName;
                    else
                        setNode.Text = "(" + newImageSetForm.selectedDeviceName + ") " + newImageSetForm.newImageSetName;

                    // The Tag keeps the bare set name, without the "(device) " prefix, so that
                    // renaming can put it back into the node text.
                    setNode.Tag = newImageSetForm.newImageSetName;
                    setNode.Key = setId.ToString();

                    setNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                    setNode.Override.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
                    setNode.Override.NodeAppearance.ForeColor = Color.White;
                    rootNode.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] { setNode });
                    Application.DoEvents();

                    int colHeadSetId = setId;
                    int setCounter = 0;

                    for (int slotCount = 0; slotCount < deviceSlotsNum; slotCount++)
                    {
                        // setCounter is incremented right after the lookup, so each label shows
                        // the slot one-based while the key gets the zero-based index. With setId
                        // 40, the third pass reads row 42, shows "Slot 3 > …" and gets the key
                        // "40_2".
                        int imageId = imageQuery.getImageId(setId + setCounter);
                        setCounter = setCounter + 1;

                        Infragistics.Win.UltraWinTree.UltraTreeNode slotNode;

                        if (imageId == defaultImageID)
                        {
                            slotNode = new Infragistics.Win.UltraWinTree.UltraTreeNode("Slot " + setCounter.ToString() + " > None");
                        }
                        else if (imageId == unknownImageID)
                        {
                            slotNode = new Infragistics.Win.UltraWinTree.UltraTreeNode("Slot " + setCounter.ToString() + " > Unknown");
                        }
                        else
                        {
                            slotNode = new Infragistics.Win.UltraWinTree.UltraTreeNode("Slot " + setCounter.ToString() + " > " + imageQuery.getImageDesc(imageId).ToString());
                        }

                        // The decrement and increment around the key turn the one-based counter
                        // back into the zero-based slot for this line only.
                        setCounter = setCounter - 1;
                        slotNode.Tag = imageId.ToString();
                        slotNode.Key = setId.ToString() + "_" + setCounter.ToString();
                        setCounter = setCounter + 1;
                        colHeadSetId = colHeadSetId + 1;
                        setNode.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] { slotNode });
                        Application.DoEvents();
                    }

                    if (setNode != null)
                        activeListNode = setNode;

                    // The Image Sets root's left image is reset and chosen again: index 1 when it
                    // has children, 2 when it has none.
                    rootNode.ResetLeftImages();
                    if (rootNode.HasNodes)
                        rootNode.LeftImages.Add(1);
                    else
                        rootNode.LeftImages.Add(2);
                }
            }
            else
            {
                newImageSetForm.Close();
                Application.DoEvents();
                this.BringToFront();
                isCreated = false;
            }

            // Invoke from the window's own thread runs the delegate at once, so the node is active
            // before it is expanded below.
            MethodInvoker setActiveListNodeDelegate = new MethodInvoker(setActiveListNode);
            this.Invoke(setActiveListNodeDelegate);


            MethodInvoker setExpandNodeDelegate = new MethodInvoker(expandActiveListNode);
            this.Invoke(setExpandNodeDelegate);

            isShowAnimation = false;
            animate();

            newImageSetForm.Visible = false; //This is used once done Fixed blinking form

            return isCreated;
        }

        /// <summary>
        /// Writes the default library image for the connected device's type into every slot, asking
        /// for confirmation once while the warning option is on. The slot nodes are taken from the
        /// active node's children, so the active node must be the device node with one child per
        /// slot.
        /// </summary>
        private void RestoreFactoryDefaults(object sender, EventArgs e)
        {
            if (!isAuraDeviceConnected)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "Please connect an Aura device.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ImageQuery imageQuery = new ImageQuery();

            int deviceType;
            // Every device name that starts with "AuraPro" shares the single "AuraPro" device id,
            // just as getDeviceType resolves it.
            if (connectedDevice.DeviceName.StartsWith("AuraPro"))
            {
                deviceType = imageQuery.getDeviceID("AuraPro");
            }
            else
            {
                deviceType = imageQuery.getDeviceID(connectedDevice.DeviceName);
            }
                int deviceSlotsNum = imageQuery.getDeviceSlotsNum(deviceType);
                if (deviceSlotsNum == 0)
                {
                    CenterMessageBox.MessageBoxEx.Show(this, "Unable to write to local database file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            

            // Only when the warning option is 1 does the dialog show. It may also switch the
            // option off, and that choice is saved to the config and mirrored in the menu check
            // before the user's answer is applied.
            if (option_ImageWriteWarn == 1)
            {
                MessageForm msgForm = new MessageForm("You are about to write to device. Do you want to proceed?", "Warning", option_ImageWriteWarn, true);
                msgForm.ShowDialog();
                bool msgRetValue = msgForm.retValue;
                option_ImageWriteWarn = msgForm._option_Warn;

                //Save to config.dat
                ConfigQuery configQuery = new ConfigQuery();
                configQuery.setImageWriteWarn(option_ImageWriteWarn);

                msgForm.Close();
                //Fixed to make sure that this form is on front
                this.BringToFront();

                if (option_ImageWriteWarn == 1)
                {
                    tsmiOverwriteWarning.CheckState = CheckState.Checked;
                }
                else if (option_ImageWriteWarn == 0)
                {
                    tsmiOverwriteWarning.CheckState = CheckState.Unchecked;
                }

                if(!msgRetValue)
                    return;
            }

            utImages.Enabled = false;
            isShowAnimation = true;
            animate();

            string revisionNumber = "";
            // For "Chili" devices the default images depend on the unit's revision, which is read
            // from its barcode. Other devices pass an empty revision.
            if (connectedDevice.DeviceName == "Chili")
            {
                var auraCommand_QueryKiosk = connectedDevice.createCommand(AuraCommand.GetBarcode);
                AuraBarcode auraBarcode_KioskInfo = auraCommand_QueryKiosk.execute() as AuraBarcode;
                revisionNumber = auraBarcode_KioskInfo.revision;
            }

            int imageID;
            // Each slot gets getDefaultLibImageID for that slot index and is written through
            // utImages_Item_ReplaceDefaultDeviceImageID, which never prompts.
            for (int slot=0; slot < deviceSlotsNum; slot++)
            {
                imageID = imageQuery.getDefaultLibImageID(deviceType, slot, revisionNumber);
                utImages_Item_ReplaceDefaultDeviceImageID(slot, imageID, utImages.ActiveNode.Nodes[slot]);
            }
         
            isShowAnimation = false;
            animate();
            utImages.Enabled = true;
        }


        /// <summary>
        /// Relabels a device slot node with its new image and greys it until WriteImageToDevice
        /// succeeds and restores the colour. It never asks for confirmation, which is why the bulk
        /// writes use it; any exception is shown in a message box.
        /// </summary>
        private void utImages_Item_ReplaceDefaultDeviceImageID(int slot, int newImageID, Infragistics.Win.UltraWinTree.UltraTreeNode dropNode)
        {
            try
            {
                ImageQuery imageQuery = new ImageQuery();
                

                // slot is zero-based. The label adds 1 and the write goes back to the zero-based
                // index, so slot 0 shows "Slot 1" and is written to device position 0.
                int setCounter = slot;
                dropNode.Tag = newImageID.ToString();
                setCounter = setCounter + 1;

                if (newImageID == defaultImageID)
                {
                    dropNode.Text = "Slot " + setCounter.ToString() + " > None";
                }
                else if (newImageID == unknownImageID)
                {
                    dropNode.Text = "Slot " + setCounter.ToString() + " > Unknown";
                }
                else
                {
                    dropNode.Text = "Slot " + setCounter.ToString() + " > " + imageQuery.getImageDesc(newImageID).ToString();
                }

                dropNode.Override.NodeAppearance.ForeColor = Color.Gray;
                setCounter = setCounter - 1;
                WriteImageToDevice(setCounter, newImageID);
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was a problem updating the image\n" + ex.Message);
            }
        }

        /// <summary>
        /// Creates a new set from the device. After newImageSetCreate the active node is the new
        /// set node, which is kept as the target. The device node then becomes the source, so
        /// utImages_InternalDragDrop copies every device slot's image id into the new set.
        /// </summary>
        private void tsmiCreateImageSet_Click(object sender, System.EventArgs e)
        {
            if (!isAuraDeviceConnected)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "Please connect an Aura device.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!newImageSetCreate(true))
                return;

            Infragistics.Win.UltraWinTree.UltraTreeNode oldActiveNode = utImages.ActiveNode;
            utImages.ActiveNode = utImages.GetNodeByKey(_NODE_DEVICE_LIST); //get the Device List Node Directory
            // Nodes[0] is the only device node, because receiveDevice removes any earlier one
            // before adding its own.
            utImages.ActiveNode = utImages.ActiveNode.Nodes[0]; //get the device name 
            utImages.ActiveNode.Selected = true;
            utImages_InternalDragDrop(oldActiveNode);
        }

        /// <summary>
        /// Stores newImageID in the database row behind a set slot node and relabels the node.
        /// Filling an empty ("&gt; None") slot never asks; any other replacement asks while the
        /// warning option is 1 and stops if the user says no. isSpecialImage is not read here.
        /// </summary>
        private void utImages_Item_ReplaceSetImageID(int newImageID, Infragistics.Win.UltraWinTree.UltraTreeNode dropNode, bool isSpecialImage)
        {
                if (option_ImageWriteWarn == 1 && !dropNode.Text.Contains("> None"))
                {
                    string msg = "You are about to overwrite an existing image. Do you want to proceed?";
                    if (newImageID == defaultImageID)
                        msg = "You are about to delete an image. Do you want to proceed?";
                
                    MessageForm msgForm = new MessageForm(msg, "Warning", option_ImageWriteWarn, false);
                    msgForm.ShowDialog();
                    bool msgRetVal = msgForm.retValue;
                    option_ImageWriteWarn = msgForm._option_Warn;

                    //Save to config.dat
                    ConfigQuery configQuery = new ConfigQuery();
                    configQuery.setImageWriteWarn(option_ImageWriteWarn);

                    msgForm.Close();
                    //Fixed to make sure that this form is on front
                    this.BringToFront();

                    if (option_ImageWriteWarn == 1)
                    {
                        tsmiOverwriteWarning.CheckState = CheckState.Checked;
                    }
                    else if (option_ImageWriteWarn == 0)
                    {
                        tsmiOverwriteWarning.CheckState = CheckState.Unchecked;
                    }

                    if(!msgRetVal)
                        return;
                }

                // The drop node is made active first, because the key parsing and relabelling
                // below work on utImages.ActiveNode.
                activeListNode = dropNode;
                MethodInvoker setActiveListNodeDelegate = new MethodInvoker(setActiveListNode);
                this.Invoke(setActiveListNodeDelegate);


                string _tempValue = "";
                string str = utImages.ActiveNode.Key;
                int row = 0;
                int col = 0;
                int column = 0;

                // A set slot key has the form "setId_slot". The digits before '_' become row and
                // the digits after it become column, so "120_3" gives row 120 and column 3. The
                // database row updated is 123 and the label reads "Slot 4".
                foreach (char c in str)
                {
                    if (c == '_')
                    {
                        row = Convert.ToInt32(_tempValue);
                        _tempValue = "";
                    }
                    else
                    {
                        _tempValue = _tempValue + c;
                    }
                }

                column = Convert.ToInt32(_tempValue);

                col = row + column;

                ImageQuery imageQuery = new ImageQuery();
                imageQuery.updateImageID(col, newImageID);
                utImages.ActiveNode.Tag = newImageID.ToString();

                column = column + 1;

                if (newImageID == defaultImageID)
                {
                    utImages.ActiveNode.Text = "Slot " + column.ToString() + " > None";
                }
                else if (newImageID == unknownImageID)
                {
                    utImages.ActiveNode.Text = "Slot " + column.ToString() + " > Unknown";

                }
                else
                {
                    utImages.ActiveNode.Text = "Slot " + column.ToString() + " > " + imageQuery.getImageDesc(newImageID).ToString();
                }
        }

        


        /// <summary>
        /// Puts an image into a device slot. When isSpecialImage is set, the given id is replaced
        /// by the default library image for that slot and device type, so "remove image" on a
        /// device writes the default image rather than leaving the slot empty. The slot node is
        /// relabelled, greyed, written through WriteImageToDevice, and the transfer is reported.
        /// </summary>
        private void utImages_Item_ReplaceDeviceImageID(int newImageID, Infragistics.Win.UltraWinTree.UltraTreeNode dropNode, bool isSpecialImage)
        {
            ImageQuery imageQuery = new ImageQuery();

           
                // As with sets, only a slot that already shows "> None" is written without asking
                // while the warning option is 1.
                if (option_ImageWriteWarn == 1 && !dropNode.Text.Contains("> None"))
                {
                    string msg = "You are about to write to device. Do you want to proceed?";
                    if (newImageID == defaultImageID)
                        msg = "You are about to delete an image from device. Do you want to proceed?";

                    MessageForm msgForm = new MessageForm(msg, "Warning", option_ImageWriteWarn, true);
                    msgForm.ShowDialog();
                    bool msgRetVal = msgForm.retValue;
                    option_ImageWriteWarn = msgForm._option_Warn;

                    //Save to config.dat
                    ConfigQuery configQuery = new ConfigQuery();
                    configQuery.setImageWriteWarn(option_ImageWriteWarn);

                    msgForm.Close();
                    //Fixed to make sure that this form is on front
                    this.BringToFront();

                    if (option_ImageWriteWarn == 1)
                    {
                        tsmiOverwriteWarning.CheckState = CheckState.Checked;
                    }
                    else if (option_ImageWriteWarn == 0)
                    {
                        tsmiOverwriteWarning.CheckState = CheckState.Unchecked;
                    }
                    if(!msgRetVal)
                        return;
                }
            

            activeListNode = dropNode;
            MethodInvoker setActiveListNodeDelegate = new MethodInvoker(setActiveListNode);
            this.Invoke(setActiveListNodeDelegate);


            string _tempValue = "";
            string str = utImages.ActiveNode.Key;
            int column = -1;

            // Device slot keys are "Device_n". Every '_' clears the collected text, so only the
            // digits after the last '_' remain. "Device_7" gives 7.
            foreach (char c in str)
            {
                if (c == '_')
                {
                    _tempValue = "";
                }
                else
                {
                    _tempValue = _tempValue + c;
                }
            }

            column = Convert.ToInt32(_tempValue);

            if (isSpecialImage)
            {
                // The "Chili" revision is read the same way as in RestoreFactoryDefaults, so the
                // default chosen here matches a factory reset of that slot.
                string revisionNumber = "";
                if (connectedDevice.DeviceName == "Chili")
                {
                    var auraCommand_QueryKiosk = connectedDevice.createCommand(AuraCommand.GetBarcode);
                    AuraBarcode auraBarcode_KioskInfo = auraCommand_QueryKiosk.execute() as AuraBarcode;
                    revisionNumber = auraBarcode_KioskInfo.revision;
                }

                int deviceType = this.getDeviceType();
                newImageID = imageQuery.getDefaultLibImageID(deviceType, column, revisionNumber);
            }

            utImages.ActiveNode.Tag = newImageID.ToString();
            column = column + 1;

            if (newImageID == defaultImageID)
            {
                utImages.ActiveNode.Text = "Slot " + column.ToString() + " > None";
            }
            else if (newImageID == unknownImageID)
            {
                utImages.ActiveNode.Text = "Slot " + column.ToString() + " > Unknown";
            }
            else
            {
                utImages.ActiveNode.Text = "Slot " + column.ToString() + " > " + imageQuery.getImageDesc(newImageID).ToString();
            }

            dropNode.Override.NodeAppearance.ForeColor = Color.Gray;
            // column was made one-based for the label, so it is stepped back before the write.
            column = column - 1;
            WriteImageToDevice(column, newImageID);
            CenterMessageBox.MessageBoxEx.Show(this, "1 Image was transferred successfully", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Starts renaming a set node. Only a direct child of the Image Sets root qualifies. The
        /// display prefix is remembered in lastSelectedDeviceName, and the text is swapped for the
        /// bare name from Tag so the user edits only the name.
        /// </summary>
        private void utImages_ItemRename(object sender, System.EventArgs e)
        {

            if (utImages.ActiveNode == null)
                return;

            int activeNodeIndex = utImages.ActiveNode.Index;
            int parentNodeIndex = 0;


            if (utImages.ActiveNode.Parent != null)
                parentNodeIndex = utImages.ActiveNode.Parent.Index;
            else
                return;

            // A parent at level 0 means the active node is a set; slot nodes sit one level deeper
            // and are refused here.
            if (utImages.ActiveNode.Parent.Level != 0)
                return;

            if (utImages.ActiveNode.Parent.Text.Contains(MainForm._NODE_IMAGE_SET) == false)
                return;

            lastSelectedDeviceName = "";
            lastSelectedDeviceName = getSetDeviceType(utImages.ActiveNode.Text);
            utImages.ActiveNode.Text = utImages.ActiveNode.Tag.ToString();
            utImages.ActiveNode.BeginEdit();
        }

        /// <summary>
        /// Returns the text between the first '(' and the first ')'. For "(Aura Pro) My Set" that
        /// is "Aura Pro". Text with no ')' comes back whole, with any '(' characters dropped.
        /// </summary>
        private string getSetDeviceType(string setText)
        {
            string edit = "";
            foreach (char c in setText)
            {
                if (c.Equals('('))
                {
                    continue;
                }
                else if (c.Equals(')'))
                {
                    break;
                }
                else
                {
                    edit = edit + c;
                }
            }
            
            return edit;
        }
        /// <summary>
        /// Finishes a set rename. An unchanged, over-long, invalid or duplicate name puts back the
        /// original "(prefix) name" text. A new name is written to every slot row of the set, and
        /// the node's text and Tag are updated.
        /// </summary>
        private void utImages_AfterLabelEdit(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            
            if (utImages.ActiveNode == null)
            {
                return;
            }

            string newName = utImages.ActiveNode.Text;
            string deviceType;
            deviceType = utImages.ActiveNode.Parent.Text;


            // The edit is cancelled with EndEdit(false) in each early exit. The prefix from
            // utImages_ItemRename is re-added because the node was showing only the bare name
            // while editing.
            if (newName == utImages.ActiveNode.Tag.ToString())
            {
                utImages.ActiveNode.EndEdit(false);
                utImages.ActiveNode.Text = "(" + lastSelectedDeviceName + ") " + utImages.ActiveNode.Tag.ToString();
                return;
            }
            if (newName.Length > 50)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "Library set name can NOT be more than 50 characters", "Aura Image GalleryIII", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                utImages.ActiveNode.Text = "(" + lastSelectedDeviceName + ") " + utImages.ActiveNode.Tag.ToString();
                utImages.ActiveNode.EndEdit(false);   
                return;
            }

            if (Global.isValidChars(newName) == false)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "Invalid characters in set name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                utImages.ActiveNode.Text = "(" + lastSelectedDeviceName + ") " + utImages.ActiveNode.Tag.ToString();
                utImages.ActiveNode.EndEdit(false);
                return;
            }

            // Onboard Aura, Spectrum DI and Aura Pro are mapped back to the stored device names;
            // any other label is looked up as it stands.
            deviceType = lastSelectedDeviceName;
            if (deviceType == "Onboard Aura")
                deviceType = "Onboard3";
            else if (deviceType == "Spectrum DI")
                deviceType = "Aura Spectrum";
            else if (deviceType == "Aura Pro")
                deviceType = "AuraPro";

            ImageQuery imageQuery = new ImageQuery();
            int deviceId = imageQuery.getDeviceID(deviceType);
            // Names only have to be unique among sets of the same device.
            if (imageQuery.isImageSetNameExists(newName, deviceId))
            {
                CenterMessageBox.MessageBoxEx.Show(this, "This set name already exists, please choose another name", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                utImages.ActiveNode.Text = "(" + lastSelectedDeviceName + ") " + utImages.ActiveNode.Tag.ToString();
                utImages.ActiveNode.EndEdit(false);
                return;
            }
            int deviceSlotsNum = imageQuery.getDeviceSlotsNum(deviceId);

            // The set node's key is its first row id, so rows setId through setId+slots-1 are
            // renamed.
            int setId = Convert.ToInt32(utImages.ActiveNode.Key);

            for (int slotCount = 0; slotCount < deviceSlotsNum; slotCount++)
            {
                imageQuery.renameImageSet(setId + slotCount, newName);
            }

            utImages.ActiveNode.Text = "(" + lastSelectedDeviceName + ") " + newName;
            utImages.ActiveNode.Tag = newName;
            utImages.ActiveNode.EndEdit(true);

        }

        /// <summary>
        /// Sends the active set to the device by making the device node the drop target of
        /// utImages_InternalDragDrop. With no device node under Device List it stops with an error.
        /// </summary>
        private void utImages_SendSet2Device(object sender, System.EventArgs e)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode deviceListNode = utImages.GetNodeByKey(_NODE_DEVICE_LIST);

            if (!deviceListNode.HasNodes)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "There is no device attached!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            utImages_InternalDragDrop(deviceListNode.Nodes[0]);
        }

        //This is a Delete Gallery
        private void utImages_ItemDelete(object sender, System.EventArgs e)
        {
            MessageForm msgdelete = new MessageForm("You are about to delete an image set.\r\nDo you want to proceed?", "Warning", option_ImageWriteWarn, true);

            msgdelete.ShowDialog();

            if (!msgdelete.retValue)
                return;
            

            if (utImages.ActiveNode.Parent == null)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "Please select a set to delete", "Retail Gallery Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only nodes under Image Sets (type 0) whose parent is the root, which means set
            // nodes, are deleted.
            int nodeType = getRootNodeType(utImages.ActiveNode);

            if (nodeType != 0)
                return;
            if (utImages.ActiveNode.Parent.Level != 0)
                return;

            Infragistics.Win.UltraWinTree.UltraTreeNode parentActiveNode = utImages.ActiveNode.Parent;
            utImages.ActiveNode.Tag.ToString();

            // The set's prefix is turned back into a stored device name to learn how many slot
            // rows belong to the set.
            string deviceType = getSetDeviceType(utImages.ActiveNode.Text);

            if (deviceType == "Onboard Aura")
            {
                deviceType = "Onboard3";
            }
            else if (deviceType == "Spectrum DI")
            {
                deviceType = "Aura Spectrum";
            }
            else if (deviceType == "Aura Pro")
            {
                deviceType = "AuraPro";
            }
            else if (deviceType == "Image Pedal")
            {
                deviceType = "Chili";
            }

            //fixed bug of delete node with result of green and outdated
            if (utImages.ActiveNode.Parent.Nodes.Count == 1)
            {
                utImages.ActiveNode.Parent.ResetLeftImages();
                utImages.ActiveNode.Parent.LeftImages.Add(2);
            }
            ImageQuery imageQuery = new ImageQuery();
            int deviceId = imageQuery.getDeviceID(deviceType);
            int deviceSlotsNum = imageQuery.getDeviceSlotsNum(deviceId);

            int setId = Convert.ToInt32(utImages.ActiveNode.Key);

            // Each of the set's consecutive rows, starting at its key, is deleted before the node
            // is removed from the tree.
            for (int slotCount = 0; slotCount < deviceSlotsNum; slotCount++)
            {
                imageQuery.deleteImageSet(setId + slotCount);
            }

            utImages.ActiveNode.Remove();

            // The parent is made active, because the removed node can no longer be.
            activeListNode = parentActiveNode;
            MethodInvoker setActiveListNodeDelegate = new MethodInvoker(setActiveListNode);
            this.Invoke(setActiveListNodeDelegate);

            utImages.Update();
        }

        /// <summary>
        /// Empties the active slot by writing defaultImageID. For a set slot that makes it "None".
        /// For a device slot, the true isSpecialImage flag makes utImages_Item_ReplaceDeviceImageID
        /// write the slot's default library image instead.
        /// </summary>
        private void utImages_ItemRemoveImage(object sender, System.EventArgs e)
        {
            int nodeType = getRootNodeType(utImages.ActiveNode);
            if (nodeType != 0 && nodeType != 1)
                return;

            // A parent at level 0 means the active node is a set or the device rather than a slot,
            // so nothing is done.
            if (utImages.ActiveNode.Parent.Level == 0)
                return;

            if (nodeType == 0) //Image
            {
                utImages_Item_ReplaceSetImageID(defaultImageID, utImages.ActiveNode, true);
            }

            else if (nodeType == 1) //Image
            {
                utImages_Item_ReplaceDeviceImageID(defaultImageID, utImages.ActiveNode, true);
            }
        }

        private void utImages_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
        }

        /// <summary>
        /// Makes the node under the pointer active and fills the detail labels from it; a click on
        /// empty space changes nothing.
        /// </summary>
        private void utImages_Clicked(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode node = utImages.GetNodeFromPoint(new Point(e.X, e.Y));
            if (node != null)
            {
                activeListNode = node;
                MethodInvoker setActiveListNodeDelegate = new MethodInvoker(setActiveListNode);
                this.Invoke(setActiveListNodeDelegate);
            }
            else
            {
                return;
            }

            setImageDesc();

        }

        
        /// <summary>
        /// A right click activates the node under the pointer and picks the context menu from the
        /// node's root and level (0 root, 1 set or device, 2 slot). A left press sets isMouseDown,
        /// which utImages_MouseMove needs before it starts a drag.
        /// </summary>
        private void utImages_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Right)
            {
                utImages_Clicked(this, e);
                if (utImages.GetNodeFromPoint(new Point(e.X, e.Y)) == null)
                    utImages.ContextMenu = null;

                else if (utImages.ActiveNode.RootNode.Text.Contains(MainForm._NODE_IMAGE_SET) && utImages.ActiveNode.Level == 0)
                    utImages.ContextMenu = ContextMenu_ImageSetsFolder;

                else if (utImages.ActiveNode.RootNode.Text.Contains(MainForm._NODE_IMAGE_SET) && utImages.ActiveNode.Level == 1)
                    utImages.ContextMenu = ContextMenu_ImageSet;

                else if (utImages.ActiveNode.RootNode.Text.Contains(MainForm._NODE_IMAGE_SET) && utImages.ActiveNode.Level == 2)
                    utImages.ContextMenu = ContextMenu_ImageSlot;

                else if (utImages.ActiveNode.RootNode.Text.Contains(MainForm._NODE_DEVICE_LIST) && utImages.ActiveNode.Level == 1)
                    utImages.ContextMenu = ContextMenu_Device;

                else if (utImages.ActiveNode.RootNode.Text.Contains(MainForm._NODE_DEVICE_LIST) && utImages.ActiveNode.Level == 2)
                    utImages.ContextMenu = ContextMenu_DeviceSlot;

                else
                {
                    utImages.ContextMenu = null;
                }
                return;
            }


            isMouseDown = true;
            utImages_Clicked(this, e);
        }

        /// <summary>
        /// On left release, clears the drag flags, refreshes a root's expand icon, and toggles the
        /// node's expansion when the click was on the node but not on its expansion indicator. The
        /// tree already toggles on the indicator itself, so toggling there too would undo it.
        /// </summary>
        private void utImages_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                return;
            }


            isMouseMove = false;
            isMouseDown = false;

            if (utImages.GetNodeFromPoint(new Point(e.X, e.Y)) == null)
            {
                return;
            }


            // A root's left image follows its state: index 0 when expanded with children, 1 when
            // collapsed with children, and 2 when it has none. The state is read before the toggle
            // below.
            if (utImages.ActiveNode.Level == 0)
            {
                utImages.ActiveNode.ResetLeftImages();
            }

            if (utImages.ActiveNode.Expanded == false)
            {
                if (utImages.ActiveNode.Level == 0)
                {
                    if (utImages.ActiveNode.HasNodes)
                        utImages.ActiveNode.LeftImages.Add(1);
                    else
                        utImages.ActiveNode.LeftImages.Add(2);
                }
            }
            else
            {
                if (utImages.ActiveNode.Level == 0)
                {
                    if (utImages.ActiveNode.HasNodes)
                        utImages.ActiveNode.LeftImages.Add(0);
                    else
                        utImages.ActiveNode.LeftImages.Add(2);
                }
            }

            Infragistics.Win.UltraWinTree.UltraTreeUIElement treeElement = (sender as Infragistics.Win.UltraWinTree.UltraTree).UIElement;
            Infragistics.Win.UIElement element = treeElement != null ? treeElement.ElementFromPoint(e.Location) : null;

            bool isOnExpansionIndicator = false;
            Infragistics.Win.UltraWinTree.UltraTreeNode clickedNode = element != null ? element.GetContext(typeof(Infragistics.Win.UltraWinTree.UltraTreeNode)) as Infragistics.Win.UltraWinTree.UltraTreeNode : null;
            if (clickedNode != null)
            {
                // Walks from the UI element under the pointer up through its parents to find out
                // whether the click landed inside an expansion indicator.
                while (element != null)
                {
                    if (element is Infragistics.Win.UltraWinTree.ExpansionIndicatorUIElement)
                    {
                        isOnExpansionIndicator = true;
                        break;
                    }

                    element = element.Parent;
                }

                if (!isOnExpansionIndicator)
                    clickedNode.Expanded = !clickedNode.Expanded;
            }
        }


        /// <summary>
        /// Starts a tree drag once the left button is held after a press on the tree and the
        /// pointer is over a node. isExternalDrag blocks this while a drag from the library grid is
        /// running. DoDragDrop blocks until the drop ends.
        /// </summary>
        private void utImages_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                isMouseMove = true;
            }
            else
            {
                isMouseMove = false;
            }

            if (isExternalDrag)
            {
                return;
            }

            if (utImages.GetNodeFromPoint(e.X, e.Y) != null && isMouseMove && isMouseDown) 
            {
                utImages.DoDragDrop(utImages.GetNodeFromPoint(e.X, e.Y), DragDropEffects.Copy);
            }
        }

        private void utImages_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Expands the active node and all nodes below it.
        /// </summary>
        private void expandActiveListNode()
        {
            if (utImages.ActiveNode == null)
                return;

            utImages.ActiveNode.ExpandAll();
        }

        private void collapseActiveListNode()
        {
            if (utImages.ActiveNode == null)
                return;

            utImages.ActiveNode.CollapseAll();
        }

        /// <summary>
        /// Selects activeListNode and makes it the tree's active node, falling back to the first
        /// root node when none is set. Callers set activeListNode first and then run this on the
        /// window's thread through Invoke.
        /// </summary>
        private void setActiveListNode()
        {
            if (activeListNode == null)
            {
                if (utImages.Nodes.Count > 0)
                    activeListNode = utImages.Nodes[0];
                else
                    return;
            }
            activeListNode.Selected = true;
            utImages.ActiveNode = activeListNode;
            utImages.ActiveNode.Selected = true;

        }

        /// <summary>
        /// Removes the device node and clears the connection state. It first pumps messages until
        /// no receiveDevice is running, so a device is never removed while its node is being built.
        /// The do loop pumps at least once even when no receive is in progress.
        /// </summary>
        private void disconnectDevice()
        {
            do
            {
                Application.DoEvents();
            } while (isAuraReceive);
            try
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode deviceListNode = utImages.GetNodeByKey(MainForm._NODE_DEVICE_LIST);
                if (deviceListNode != null)
                {
                    // Only Nodes[0] is removed, because the Device List holds at most one device
                    // node.
                    if (deviceListNode.Nodes.Count > 0)
                        deviceListNode.Nodes[0].Remove();

                    deviceListNode.ResetLeftImages();
                    if (deviceListNode.HasNodes)
                        deviceListNode.LeftImages.Add(1);
                    else
                        deviceListNode.LeftImages.Add(2);

                    activeListNode = deviceListNode;

                    MethodInvoker setActiveListNodeDelegate = new MethodInvoker(setActiveListNode);
                    this.Invoke(setActiveListNodeDelegate);
                }
                disconnectCleanup();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error = " + ex.Message);
            }
        }

        /// <summary>
        /// Resets the connection flag, the stored device name and serial number, and
        /// connectedDevice. After this, writes to the device stop at WriteImageToDevice's null
        /// check.
        /// </summary>
        private void disconnectCleanup()
        {
            isAuraDeviceConnected = false;

            Global.setDeviceName("");
            connectedDevice = null;
            Global.setDevSerialNum("");
            utImages.Update();
        }

        #region Tree state and the window's own members

        // Each root node's key, and part of its text.
        public const string _NODE_IMAGE_SET = "Image Sets";
        /// <summary>
        /// Both root nodes use these strings as key and text. The context menus and rename code
        /// test the text, while getRootNodeType tests the key.
        /// </summary>
        public const string _NODE_DEVICE_LIST = "Device List";
        // Key of the connected unit's node under Device List; its slots are keyed KEY_n.
        private const string _NODE_DEVICE = "Device";

        // The empty-slot image, as ImageQuery fills new set slots; a unit's image with a tag
        // not in the library gets the unknown id, as getImageIDByTag answers then.
        private int defaultImageID = 559;
        private int unknownImageID = 0;

        /// <summary>
        /// The node setActiveListNode will select; it is set just before that method is called.
        /// </summary>
        private Infragistics.Win.UltraWinTree.UltraTreeNode activeListNode = null;
        private bool isShowAnimation = false;
        private bool isAuraDeviceConnected = false;
        private AuraDeviceD connectedDevice = null;
        /// <summary>
        /// 1 shows the overwrite and write warnings, 0 skips them. The config answers -1 when the
        /// entry is missing.
        /// </summary>
        private int option_ImageWriteWarn = 1;
        private string lastSelectedDeviceName = "";
        private bool isMouseDown = false;
        private bool isMouseMove = false;
        private bool isExternalDrag = false;
        /// <summary>
        /// True while receiveDevice is building the device node; disconnectDevice waits on it.
        /// </summary>
        private bool isAuraReceive = false;
        /// <summary>
        /// Row index of a left press in the library grid, or -1 when no drag can start.
        /// </summary>
        private int libraryDragRow = -1;

        /// <summary>
        /// Builds the two roots, loads the saved sets, reads the warning option, fills the library,
        /// and registers with the connection handler last. Device callbacks can therefore arrive
        /// only once the Device List node exists.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode imageSetsNode = utImages.Nodes.Add(_NODE_IMAGE_SET, _NODE_IMAGE_SET);
            Infragistics.Win.UltraWinTree.UltraTreeNode deviceListNode = utImages.Nodes.Add(_NODE_DEVICE_LIST, _NODE_DEVICE_LIST);
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode rootNode in new Infragistics.Win.UltraWinTree.UltraTreeNode[] { imageSetsNode, deviceListNode })
            {
                rootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                rootNode.Override.NodeAppearance.ForeColor = Color.White;
            }

            loadImageSets(imageSetsNode);
            imageSetsNode.LeftImages.Add(imageSetsNode.HasNodes ? 1 : 2);
            deviceListNode.LeftImages.Add(2);
            setActiveListNode();

            ConfigQuery configQuery = new ConfigQuery();
            option_ImageWriteWarn = configQuery.getImageWriteWarn();
            // -1 means the config has no entry yet, so one is added and switched on.
            if (option_ImageWriteWarn == -1)
            {
                configQuery.addImageWriteWarn();
                option_ImageWriteWarn = 1;
                configQuery.setImageWriteWarn(option_ImageWriteWarn);
            }
            tsmiOverwriteWarning.CheckState = option_ImageWriteWarn == 1 ? CheckState.Checked : CheckState.Unchecked;
            readSavedLogin();

            loadLibrary(0);

            AuraConnectionHandler connectionHandler = AuraConnectionHandler.GetInstance();
            connectionHandler.registerTarget(this);
            connectionHandler.Active = true;
            connectionHandler.checkPorts();
        }

        /// <summary>
        /// Unregistering stops the handler from calling back into a form that is closing.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            AuraConnectionHandler.GetInstance().unregisterTarget(this);
        }

        /// <summary>
        /// Puts each saved set under the Image Sets node with its slots, labelled as
        /// newImageSetCreate labels them.
        /// </summary>
        private void loadImageSets(Infragistics.Win.UltraWinTree.UltraTreeNode rootNode)
        {
            ImageQuery imageQuery = new ImageQuery();
            // Set nodes are grouped by device, with each device's slot count giving how many
            // consecutive rows from setId make up one set.
            foreach (int deviceId in imageQuery.getAllDevIDsInImageSet())
            {
                string deviceName = imageQuery.getDeviceName(deviceId);
                string label = deviceName;
                if (deviceName == "Onboard3")
                    label = "Onboard Aura";
                else if (deviceName == "Aura Spectrum")
                    label = "Spectrum DI";
                else if (deviceName == "AuraPro")
                    label = "Aura Pro";
                else if (deviceName == "Chili")
                    label = "Aura Sixteen";
                int deviceSlotsNum = imageQuery.getDeviceSlotsNum(deviceId);

                foreach (string setName in imageQuery.getSetsName(deviceId))
                {
                    int setId = imageQuery.getSetId(deviceId, setName);
                    Infragistics.Win.UltraWinTree.UltraTreeNode setNode = new Infragistics.Win.UltraWinTree.UltraTreeNode("(" + label + ") " + setName);
                    setNode.Tag = setName;
                    setNode.Key = setId.ToString();
                    setNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                    setNode.Override.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
                    setNode.Override.NodeAppearance.ForeColor = Color.White;
                    rootNode.Nodes.Add(setNode);

                    for (int slot = 0; slot < deviceSlotsNum; slot++)
                    {
                        int imageId = imageQuery.getImageId(setId + slot);
                        Infragistics.Win.UltraWinTree.UltraTreeNode slotNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(slotText(slot, imageId, imageQuery));
                        slotNode.Tag = imageId.ToString();
                        // Keys use the zero-based slot and labels the one-based one, the same
                        // scheme newImageSetCreate uses.
                        slotNode.Key = setId.ToString() + "_" + slot.ToString();
                        setNode.Nodes.Add(slotNode);
                    }
                }
            }
        }

        /// <summary>
        /// A slot's label: "Slot n > None", "Slot n > Unknown" or "Slot n > " and the image's
        /// description.
        /// </summary>
        private string slotText(int slot, int imageId, ImageQuery imageQuery)
        {
            // For slot 0 and defaultImageID this gives "Slot 1 > None"; for another id it appends
            // getImageDesc.
            string text = "Slot " + (slot + 1).ToString() + " > ";
            if (imageId == defaultImageID)
                return text + "None";
            if (imageId == unknownImageID)
                return text + "Unknown";
            return text + imageQuery.getImageDesc(imageId);
        }

        private void newImageSet_Click(object sender, EventArgs e)
        {
            newImageSetCreate(false);
        }

        private void tsmiOverwriteWarning_Click(object sender, EventArgs e)
        {
            // Flips between 1 and 0, saves the value, and mirrors it in the menu check.
            option_ImageWriteWarn = option_ImageWriteWarn == 1 ? 0 : 1;
            new ConfigQuery().setImageWriteWarn(option_ImageWriteWarn);
            tsmiOverwriteWarning.CheckState = option_ImageWriteWarn == 1 ? CheckState.Checked : CheckState.Unchecked;
        }

        /// <summary>
        /// Shows or hides the busy indicator as isShowAnimation says.
        /// </summary>
        private void animate()
        {
            // Calls from another thread are re-run on the window's thread, since the busy picture
            // and cursor may only be changed there.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(animate));
                return;
            }
            pbBusy.Visible = isShowAnimation;
            this.Cursor = isShowAnimation ? Cursors.WaitCursor : Cursors.Default;
            pbBusy.Refresh();
        }

        /// <summary>
        /// 0 for a node under Image Sets, 1 for one under Device List, -1 for none.
        /// </summary>
        private int getRootNodeType(Infragistics.Win.UltraWinTree.UltraTreeNode node)
        {
            // The type comes from the key of the node's root, so a set, a slot and the root itself
            // all give the same answer.
            if (node == null)
                return -1;
            if (node.RootNode.Key == _NODE_IMAGE_SET)
                return 0;
            if (node.RootNode.Key == _NODE_DEVICE_LIST)
                return 1;
            return -1;
        }

        /// <summary>
        /// The connected unit's tbl_Device id (every AuraPro model is "AuraPro"), 0 without a unit.
        /// </summary>
        private int getDeviceType()
        {
            if (connectedDevice == null)
                return 0;
            ImageQuery imageQuery = new ImageQuery();
            if (connectedDevice.DeviceName.StartsWith("AuraPro"))
                return imageQuery.getDeviceID("AuraPro");
            return imageQuery.getDeviceID(connectedDevice.DeviceName);
        }

        /// <summary>
        /// Shows the details of the active slot's image; anything else clears them.
        /// </summary>
        private void setImageDesc()
        {
            // The labels are filled in order from getDetailImageDesc. When the list is shorter, or
            // the active node is not a slot with a numeric Tag, the remaining labels are blanked.
            Label[] labels = new Label[] { lblMakeModel, lblType, lblStyle, lblWood, lblMic, lblMicDistance };
            System.Collections.ArrayList desc = new System.Collections.ArrayList();
            Infragistics.Win.UltraWinTree.UltraTreeNode node = utImages.ActiveNode;
            int imageID;
            if (node != null && node.Level == 2 && node.Tag != null && int.TryParse(node.Tag.ToString(), out imageID))
                desc = new ImageQuery().getDetailImageDesc(imageID);
            for (int i = 0; i < labels.Length; i++)
                labels[i].Text = i < desc.Count ? desc[i].ToString() : "";
        }

        /// <summary>
        /// Writes the library image to the unit's slot, its tag as the unit's image id, with the
        /// busy indicator shown; the slot's node gets its normal colour back when written.
        /// </summary>
        private void WriteImageToDevice(int slot, int imageID)
        {
            // Without a connected device nothing is written, and the slot node keeps the grey
            // colour its caller gave it.
            if (connectedDevice == null)
                return;
            ImageQuery imageQuery = new ImageQuery();
            byte[] data = imageQuery.getImageBinaryData(imageID);
            if (data == null)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "Unable to read the image from the local database file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The previous indicator state is kept, so a write made inside a bulk copy or factory
            // reset leaves the indicator on for the rest of that job.
            bool wasShown = isShowAnimation;
            isShowAnimation = true;
            animate();
            try
            {
                // The image is built from the stored bytes, description (empty when null), tag and
                // slot. The device turns it into its own format, and the result is sent with a
                // SendImage command.
                Peldevel.Gallery.Devices.BinaryImage.GenericImage image = new Peldevel.Gallery.Devices.BinaryImage.GenericImage(data, imageQuery.getImageDesc(imageID) ?? "", imageQuery.getImageTag(imageID), slot);
                Peldevel.Gallery.Devices.BinaryImage.BinaryImageD deviceImage = connectedDevice.createImage(image);
                deviceImage.Position = slot;
                AuraCommandD sendImage = connectedDevice.createCommand(AuraCommand.SendImage);
                sendImage.data = deviceImage;
                sendImage.execute();

                // Only after a write succeeds does the device slot node, found by its
                // "Device_slot" key, get the tree's normal colour back.
                Infragistics.Win.UltraWinTree.UltraTreeNode slotNode = utImages.GetNodeByKey(_NODE_DEVICE + "_" + slot.ToString());
                if (slotNode != null)
                    slotNode.Override.NodeAppearance.ForeColor = utImages.ForeColor;
            }
            catch (Exception ex)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "There was a problem writing the image to the device\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                isShowAnimation = wasShown;
                animate();
            }
        }

        /// <summary>
        /// Copies the active node onto target: a slot onto a slot, or a whole set or unit onto a
        /// set or unit with as many slots. Writing to the unit needs it connected; the overwrite
        /// warning asks once for a whole set.
        /// </summary>
        private void utImages_InternalDragDrop(Infragistics.Win.UltraWinTree.UltraTreeNode target)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode source = utImages.ActiveNode;
            // Source and target must be different nodes at the same level below the roots: slot
            // onto slot (level 2), or set or device onto set or device (level 1).
            if (source == null || target == null || source == target || source.Level == 0 || source.Level != target.Level)
                return;
            int targetType = getRootNodeType(target);
            if (targetType == 1 && !isAuraDeviceConnected)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "Please connect an Aura device.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A single slot goes through the same replace methods a grid drop uses, so their own
            // warnings apply.
            if (source.Level == 2)
            {
                if (targetType == 0)
                    utImages_Item_ReplaceSetImageID(Convert.ToInt32(source.Tag), target, false);
                else
                    utImages_Item_ReplaceDeviceImageID(Convert.ToInt32(source.Tag), target, false);
                return;
            }

            // Whole copies need equal slot counts, since slot n is copied onto slot n.
            if (source.Nodes.Count != target.Nodes.Count)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "The image set and the device have a different number of slots.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int[] imageIDs = new int[source.Nodes.Count];
            bool isOverwrite = false;
            for (int slot = 0; slot < imageIDs.Length; slot++)
            {
                imageIDs[slot] = Convert.ToInt32(source.Nodes[slot].Tag);
                // isOverwrite becomes true when any target slot already holds an image.
                isOverwrite |= !target.Nodes[slot].Text.Contains("> None");
            }

            // Writes to the device always ask while the option is on; writes to a set ask only
            // when something would be overwritten.
            if (option_ImageWriteWarn == 1 && (isOverwrite || targetType == 1))
            {
                string msg = targetType == 1 ? "You are about to write to device. Do you want to proceed?" : "You are about to overwrite an existing image. Do you want to proceed?";
                MessageForm msgForm = new MessageForm(msg, "Warning", option_ImageWriteWarn, targetType == 1);
                msgForm.ShowDialog();
                bool msgRetVal = msgForm.retValue;
                option_ImageWriteWarn = msgForm._option_Warn;
                new ConfigQuery().setImageWriteWarn(option_ImageWriteWarn);
                msgForm.Close();
                this.BringToFront();
                tsmiOverwriteWarning.CheckState = option_ImageWriteWarn == 1 ? CheckState.Checked : CheckState.Unchecked;
                if (!msgRetVal)
                    return;
            }

            // Asked once above: not again for each slot.
            int savedImageWriteWarn = option_ImageWriteWarn;
            // With the option set to 0, utImages_Item_ReplaceSetImageID does not ask again for
            // each slot. The finally block restores the value even when a write throws.
            option_ImageWriteWarn = 0;
            utImages.Enabled = false;
            isShowAnimation = true;
            animate();
            try
            {
                for (int slot = 0; slot < imageIDs.Length; slot++)
                {
                    if (targetType == 0)
                        utImages_Item_ReplaceSetImageID(imageIDs[slot], target.Nodes[slot], false);
                    else
                        utImages_Item_ReplaceDefaultDeviceImageID(slot, imageIDs[slot], target.Nodes[slot]);
                }
            }
            finally
            {
                option_ImageWriteWarn = savedImageWriteWarn;
                isShowAnimation = false;
                animate();
                utImages.Enabled = true;
            }
        }

        /// <summary>
        /// e.X and e.Y are screen coordinates, hence the PointToClient. Only non-root nodes accept
        /// a copy.
        /// </summary>
        private void utImages_DragOver(object sender, DragEventArgs e)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode node = utImages.GetNodeFromPoint(utImages.PointToClient(new Point(e.X, e.Y)));
            e.Effect = node != null && node.Level > 0 ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// A library image (its ImageID) dropped on a set or unit slot takes that slot; a tree node
        /// dropped on another is copied onto it.
        /// </summary>
        private void utImages_DragDrop(object sender, DragEventArgs e)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode dropNode = utImages.GetNodeFromPoint(utImages.PointToClient(new Point(e.X, e.Y)));
            isMouseDown = false;
            isMouseMove = false;
            if (dropNode == null)
                return;

            // An int payload is a library image id from the grid and is accepted only on slot
            // nodes. A node payload comes from a drag inside the tree.
            if (e.Data.GetDataPresent(typeof(int)))
            {
                int nodeType = getRootNodeType(dropNode);
                if (dropNode.Level != 2)
                    return;
                int imageID = (int)e.Data.GetData(typeof(int));
                if (nodeType == 0)
                {
                    utImages_Item_ReplaceSetImageID(imageID, dropNode, false);
                }
                else if (nodeType == 1)
                {
                    // A drop on a device slot needs a connected device; a drop on a set slot goes
                    // to the database whether a device is connected or not.
                    if (!isAuraDeviceConnected)
                    {
                        CenterMessageBox.MessageBoxEx.Show(this, "Please connect an Aura device.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    utImages_Item_ReplaceDeviceImageID(imageID, dropNode, false);
                }
            }
            else if (e.Data.GetDataPresent(typeof(Infragistics.Win.UltraWinTree.UltraTreeNode)))
            {
                utImages_InternalDragDrop(dropNode);
            }
        }

        private void dgvLibrary_MouseDown(object sender, MouseEventArgs e)
        {
            // HitTest gives -1 for a press outside any row, and other buttons also store -1, so no
            // drag can start from them.
            libraryDragRow = e.Button == MouseButtons.Left ? ((DataGridView)sender).HitTest(e.X, e.Y).RowIndex : -1;
        }

        /// <summary>
        /// Dragging a library (or image wizard) row carries its ImageID (the grid's first column).
        /// </summary>
        private void dgvLibrary_MouseMove(object sender, MouseEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left || libraryDragRow < 0 || libraryDragRow >= grid.Rows.Count)
                return;
            int imageID = Convert.ToInt32(grid.Rows[libraryDragRow].Cells[0].Value);
            // The row is cleared before the drag begins, so one press starts at most one drag.
            libraryDragRow = -1;
            // isExternalDrag stays true while DoDragDrop blocks, keeping utImages_MouseMove from
            // starting a second drag from the tree.
            isExternalDrag = true;
            try
            {
                grid.DoDragDrop(imageID, DragDropEffects.Copy);
            }
            finally
            {
                isExternalDrag = false;
            }
        }

        /// <summary>
        /// True while fillFilterLists refills the lists, so the selection events raised by clearing
        /// them are ignored.
        /// </summary>
        private bool isFilterFilling = false;

        /// <summary>
        /// Shows every library image, with the user's custom images, and refills the filter lists
        /// from the given one on with all their choices.
        /// </summary>
        private void loadLibrary(int firstList)
        {
            FilterQuery filterQuery = new FilterQuery();
            System.Data.DataTable libraryTable = filterQuery.DefaultGridInfo();
            System.Data.DataTable customTable = filterQuery.DefaultGridCustomInfo();
            if (libraryTable != null && customTable != null)
            {
                foreach (System.Data.DataRow row in customTable.Rows)
                {
                    // A custom row is added only when its ImageID is not already in the library
                    // table; rows with a null id are skipped.
                    if (row[0] != DBNull.Value && libraryTable.Select("ImageID = " + row[0].ToString()).Length == 0)
                        libraryTable.Rows.Add(row.ItemArray);
                }
            }
            showLibrary(libraryTable);
            fillFilterLists(firstList, new System.Collections.ArrayList[] { filterQuery.AllTypeListInfo(), filterQuery.AllStyleListInfo(),
                filterQuery.AllMakeListInfo(), filterQuery.AllTopWoodListInfo(), filterQuery.AllBackWoodListInfo() });
        }

        private void showLibrary(System.Data.DataTable libraryTable)
        {
            dgvLibrary.DataSource = libraryTable;
            // The ImageTypeID column is hidden once the grid has generated it from the table.
            if (libraryTable != null && dgvLibrary.Columns.Contains("ImageTypeID"))
                dgvLibrary.Columns["ImageTypeID"].Visible = false;
        }

        private ListBox[] filterLists()
        {
            return new ListBox[] { lbFilterType, lbFilterStyle, lbFilterMake, lbFilterTopWood, lbFilterBackWood };
        }

        /// <summary>
        /// Refills the lists from index firstList onward, leaving the earlier ones and their
        /// selections untouched. choices must have one entry per list, and a null entry leaves that
        /// list empty.
        /// </summary>
        private void fillFilterLists(int firstList, System.Collections.ArrayList[] choices)
        {
            ListBox[] lists = filterLists();
            isFilterFilling = true;
            try
            {
                for (int i = firstList; i < lists.Length; i++)
                {
                    lists[i].Items.Clear();
                    if (choices[i] != null)
                        lists[i].Items.AddRange(choices[i].ToArray());
                }
            }
            finally
            {
                isFilterFilling = false;
            }
        }

        /// <summary>
        /// A choice in a filter list narrows the grid and refills the lists after it (FilterTypes,
        /// FilterStyles, FilterMakes, FilterTopWood, FilterBackWood); a list before it with nothing
        /// chosen counts as all its entries. With no type chosen the whole library shows again.
        /// </summary>
        private void lbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isFilterFilling)
                return;
            ListBox[] lists = filterLists();
            // level is the index of the list that changed: 0 for type through 4 for back wood.
            int level = Array.IndexOf(lists, sender);
            if (level == 0 && lbFilterType.SelectedItems.Count == 0)
            {
                // Clearing the type choice shows the whole library again and refills every list
                // after the type list.
                loadLibrary(1);
                return;
            }

            string[][] chosen = new string[lists.Length][];
            for (int i = 0; i <= level; i++)
            {
                // A list with nothing chosen passes all of its entries. For example, choosing only
                // a make (level 2) sends every type and every style along with that make.
                System.Collections.IList items = lists[i].SelectedItems.Count > 0 ? (System.Collections.IList)lists[i].SelectedItems : lists[i].Items;
                chosen[i] = new string[items.Count];
                for (int j = 0; j < items.Count; j++)
                    chosen[i][j] = items[j].ToString();
            }

            FilterQuery filterQuery = new FilterQuery();
            FilterQuery.retValuesStruct result;
            if (level == 0)
                result = filterQuery.FilterTypes(chosen[0]);
            else if (level == 1)
                result = filterQuery.FilterStyles(chosen[0], chosen[1]);
            else if (level == 2)
                result = filterQuery.FilterMakes(chosen[0], chosen[1], chosen[2]);
            else if (level == 3)
                result = filterQuery.FilterTopWood(chosen[0], chosen[1], chosen[2], chosen[3]);
            else
                result = filterQuery.FilterBackWood(chosen[0], chosen[1], chosen[2], chosen[3], chosen[4]);

            showLibrary(result._gridTable);
            // Only the lists after the changed one are refilled. They start at level+1, so the
            // null first entry is never read.
            fillFilterLists(level + 1, new System.Collections.ArrayList[] { null, result._styleList, result._makeList, result._topWoodList, result._backWoodList });
        }

        #endregion

        #region IAcceptAuraConnection Members

        // The handler calls these on its notifier threads: the work is done on the window's.

        public void auraConnect(Port p)
        {
            Console.WriteLine("Aura port connected: " + p.Name);
        }

        public void auraReceive(AuraDeviceD device)
        {
            // BeginInvoke needs a live window handle, so a callback that arrives before the handle
            // exists or after disposal is dropped.
            if (this.IsHandleCreated && !this.IsDisposed)
                this.BeginInvoke(new Action<AuraDeviceD>(receiveDevice), device);
        }

        public void auraConnectFailed(Port p)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    CenterMessageBox.MessageBoxEx.Show(this, "The Aura device on " + p.Name + " could not be read.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
        }

        public void auraDisconnect(Port p)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    // A disconnect on another port is ignored while a device is known; with no
                    // device or port on record, any disconnect clears the tree.
                    if (connectedDevice == null || connectedDevice.Port == null || connectedDevice.Port.Equals(p))
                        disconnectDevice();
                }));
        }

        /// <summary>
        /// Shows the unit under Device List with one node per slot read from it.
        /// </summary>
        private void receiveDevice(AuraDeviceD device)
        {
            // Sets isAuraReceive so that disconnectDevice waits until this method ends; the
            // finally block clears it even on failure.
            isAuraReceive = true;
            try
            {
                connectedDevice = device;
                isAuraDeviceConnected = true;
                Global.setDeviceName(device.DeviceName);
                try
                {
                    // A failed serial-number read is only logged, and the device is still shown.
                    Global.setDevSerialNum(device.createCommand(AuraCommand.GetSerialNumber).execute().ToString());
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error = " + ex.Message);
                }

                Peldevel.Gallery.Devices.BinaryImage.BinaryImageD[] images = null;
                try
                {
                    if (device.hasCommand(AuraCommand.GetImages))
                        images = device.createCommand(AuraCommand.GetImages).execute() as Peldevel.Gallery.Devices.BinaryImage.BinaryImageD[];
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error = " + ex.Message);
                }

                Infragistics.Win.UltraWinTree.UltraTreeNode deviceListNode = utImages.GetNodeByKey(_NODE_DEVICE_LIST);
                // Any earlier device node is removed, so the Device List holds only this device.
                if (deviceListNode.Nodes.Count > 0)
                    deviceListNode.Nodes[0].Remove();
                Infragistics.Win.UltraWinTree.UltraTreeNode deviceNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(device.DeviceName);
                deviceNode.Key = _NODE_DEVICE;
                deviceNode.Tag = device.DeviceName;
                deviceNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                deviceNode.Override.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
                deviceNode.Override.NodeAppearance.ForeColor = Color.White;
                deviceListNode.Nodes.Add(deviceNode);

                ImageQuery imageQuery = new ImageQuery();
                for (int slot = 0; slot < device.MaxImages; slot++)
                {
                    // An empty slot reads as null; an image's tag is in its IDNO chunk.
                    int imageId = images != null ? defaultImageID : unknownImageID;
                    if (images != null && slot < images.Length && images[slot] != null)
                    {
                        Peldevel.Gallery.Devices.BinaryImage.ImageStructChunk imageChunk = new Peldevel.Gallery.Devices.BinaryImage.ImageStructChunk();
                        imageChunk.fill(images[slot].Value);
                        Peldevel.Gallery.Devices.BinaryImage.ImageIdChunk idChunk = new Peldevel.Gallery.Devices.BinaryImage.ImageIdChunk();
                        idChunk.fill(imageChunk.Data);
                        // The tag is the first four bytes of the id chunk's data, read as an
                        // unsigned integer in the machine's byte order and looked up in the
                        // library.
                        imageId = imageQuery.getImageIDByTag(BitConverter.ToUInt32(idChunk.Data, 0));
                    }
                    Infragistics.Win.UltraWinTree.UltraTreeNode slotNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(slotText(slot, imageId, imageQuery));
                    slotNode.Tag = imageId.ToString();
                    // This key is what WriteImageToDevice and utImages_Item_ReplaceDeviceImageID
                    // use to find a slot's node and its position on the device.
                    slotNode.Key = _NODE_DEVICE + "_" + slot.ToString();
                    deviceNode.Nodes.Add(slotNode);
                }

                deviceListNode.ResetLeftImages();
                deviceListNode.LeftImages.Add(0);
                deviceListNode.Expanded = true;
                // The new device node becomes active and expanded, so a set copy or factory reset
                // can work on it straight away.
                activeListNode = deviceNode;
                setActiveListNode();
                expandActiveListNode();
            }
            finally
            {
                isAuraReceive = false;
            }
        }

        #endregion
    }
}
