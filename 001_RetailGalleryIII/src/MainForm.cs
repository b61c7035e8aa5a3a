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
        private bool newImageSetCreate(bool isNewSetFromDevice)
        {
            bool isCreated = false;

            NewImageSetForm newImageSetForm = new NewImageSetForm(isNewSetFromDevice);
            newImageSetForm.ShowDialog();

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
                    int deviceSlotsNum = imageQuery.getDeviceSlotsNum(deviceId);
                    if (deviceSlotsNum == 0)
                    {
                        CenterMessageBox.MessageBoxEx.Show(this, "Unable to write to local database file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    
                    for (int slotCount = 0; slotCount < deviceSlotsNum; slotCount++)
                    {
                            imageQuery.createNewImageSet(deviceId, newImageSetForm.newImageSetName);
                    }

                    Infragistics.Win.UltraWinTree.UltraTreeNode rootNode = utImages.GetNodeByKey(_NODE_IMAGE_SET);

                    Application.DoEvents();

                    int setId = imageQuery.getSetId(deviceId, newImageSetForm.newImageSetName);
                    Infragistics.Win.UltraWinTree.UltraTreeNode node1;

                    node1 = new Infragistics.Win.UltraWinTree.UltraTreeNode(newImageSetForm.newImageSetName);

                    if (newImageSetForm.selectedDeviceName == "Onboard3")
                        node1.Text = "(Onboard Aura) "+newImageSetForm.newImageSetName;
                    else if (newImageSetForm.selectedDeviceName == "Aura Spectrum")
                        node1.Text = "(Spectrum DI) "+newImageSetForm.newImageSetName;
                    else if (newImageSetForm.selectedDeviceName == "AuraPro")
                        node1.Text = "(Aura Pro) "+newImageSetForm.newImageSetName;
                    else if (newImageSetForm.selectedDeviceName == "Chili")
                        node1.Text = "(Aura Sixteen) " + newImageSetForm.newImageSetName;
                    else
                        node1.Text = "(" + newImageSetForm.selectedDeviceName + ") " + newImageSetForm.newImageSetName;

                    node1.Tag = newImageSetForm.newImageSetName;
                    node1.Key = setId.ToString();

                    node1.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                    node1.Override.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
                    node1.Override.NodeAppearance.ForeColor = Color.White;
                    rootNode.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] { node1 });
                    Application.DoEvents();

                    int colHeadSetId = setId;
                    int setCounter = 0;

                    for (int slotCount = 0; slotCount < deviceSlotsNum; slotCount++)
                    {
                        int imageId = imageQuery.getImageId(setId + setCounter);
                        setCounter = setCounter + 1;

                        Infragistics.Win.UltraWinTree.UltraTreeNode node11;

                        if (imageId == defaultImageID)
                        {
                            node11 = new Infragistics.Win.UltraWinTree.UltraTreeNode("Slot " + setCounter.ToString() + " > None");
                        }
                        else if (imageId == unknownImageID)
                        {
                            node11 = new Infragistics.Win.UltraWinTree.UltraTreeNode("Slot " + setCounter.ToString() + " > Unknown");
                        }
                        else
                        {
                            node11 = new Infragistics.Win.UltraWinTree.UltraTreeNode("Slot " + setCounter.ToString() + " > " + imageQuery.getImageDesc(imageId).ToString());
                        }

                        setCounter = setCounter - 1;
                        node11.Tag = imageId.ToString();
                        node11.Key = setId.ToString() + "_" + setCounter.ToString();
                        setCounter = setCounter + 1;
                        colHeadSetId = colHeadSetId + 1;
                        node1.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] { node11 });
                        Application.DoEvents();
                    }

                    if (node1 != null)
                        activeListNode = node1;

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

            MethodInvoker setActiveListNodeDelegate = new MethodInvoker(setActiveListNode);
            this.Invoke(setActiveListNodeDelegate);


            MethodInvoker setExpandNodeDelegate = new MethodInvoker(expandActiveListNode);
            this.Invoke(setExpandNodeDelegate);

            isShowAnimation = false;
            animate();

            newImageSetForm.Visible = false; //This is used once done Fixed blinking form

            return isCreated;
        }

        private void RestoreFactoryDefaults(object sender, EventArgs e)
        {
            if (!isAuraDeviceConnected)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "Please connect an Aura device.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ImageQuery imageQuery = new ImageQuery();

            int deviceType;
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
            if (connectedDevice.DeviceName == "Chili")
            {
                var auraCommand_QueryKiosk = connectedDevice.createCommand(AuraCommand.getKioskInfo);
                AuraBarcode auraBarcode_KioskInfo = auraCommand_QueryKiosk.execute() as AuraBarcode;
                revisionNumber = auraBarcode_KioskInfo.revision;
            }

            int imageID;
            for (int slot=0; slot < deviceSlotsNum; slot++)
            {
                imageID = imageQuery.getDefaultLibImageID(deviceType, slot, revisionNumber);
                utImages_Item_ReplaceDefaultDeviceImageID(slot, imageID, utImages.ActiveNode.Nodes[slot]);
            }
         
            isShowAnimation = false;
            animate();
            utImages.Enabled = true;
        }


        private void utImages_Item_ReplaceDefaultDeviceImageID(int slot, int newImageID, Infragistics.Win.UltraWinTree.UltraTreeNode dropNode)
        {
            try
            {
                ImageQuery imageQuery = new ImageQuery();
                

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
            utImages.ActiveNode = utImages.ActiveNode.NextVisibleNode; //get the device name 
            utImages.ActiveNode.Selected = true;
            utImages_InternalDragDrop(oldActiveNode);
        }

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

                activeListNode = dropNode;
                MethodInvoker setActiveListNodeDelegate = new MethodInvoker(setActiveListNode);
                this.Invoke(setActiveListNodeDelegate);


                string _tempValue = "";
                string str = utImages.ActiveNode.Key;
                int row = 0;
                int col = 0;
                int column = 0;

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

                ImageQuery uq = new ImageQuery();
                uq.updateImageID(col, newImageID);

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
                    utImages.ActiveNode.Text = "Slot " + column.ToString() + " > " + uq.getImageDesc(newImageID).ToString();
                }
        }

        


        private void utImages_Item_ReplaceDeviceImageID(int newImageID, Infragistics.Win.UltraWinTree.UltraTreeNode dropNode, bool isSpecialImage)
        {
            ImageQuery imageQuery = new ImageQuery();

           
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
                string revisionNumber = "";
                if (connectedDevice.DeviceName == "Chili")
                {
                    var auraCommand_QueryKiosk = connectedDevice.createCommand(AuraCommand.getKioskInfo);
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
            column = column - 1;
            WriteImageToDevice(column, newImageID);
            CenterMessageBox.MessageBoxEx.Show(this, "1 Image was transferred successfully", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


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

            if (utImages.ActiveNode.Parent.Level != 0)
                return;

            if (utImages.ActiveNode.Parent.Text.Contains(MainForm._NODE_IMAGE_SET) == false)
                return;

            lastSelectedDeviceName = "";
            lastSelectedDeviceName = getSetDeviceType(utImages.ActiveNode.Text);
            utImages.ActiveNode.Text = utImages.ActiveNode.Tag.ToString();
            utImages.ActiveNode.BeginEdit();
        }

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
        private void utImages_AfterLabelEdit(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            
            if (utImages.ActiveNode == null)
            {
                return;
            }

            string newName = utImages.ActiveNode.Text;
            string deviceType;
            deviceType = utImages.ActiveNode.Parent.Text;


            if (newName == utImages.ActiveNode.Tag.ToString())
            {
                utImages.ActiveNode.EndEdit(false);
                utImages.ActiveNode.Text = "(" + lastSelectedDeviceName + ") " + utImages.ActiveNode.Tag.ToString();
                return;
            }
            if (newName.Length > 50)
            {
                CenterMessageBox.MessageBoxEx.Show(this, "Library set name can NOT be more than 15 characters", "Aura Image GalleryIII", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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

            deviceType = lastSelectedDeviceName;

            ImageQuery uq = new ImageQuery();
            int deviceId = uq.getDeviceID(deviceType);
            if (uq.isImageSetNameExists(newName, deviceId))
            {
                CenterMessageBox.MessageBoxEx.Show(this, "This set name already exists, please choose another name", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                utImages.ActiveNode.Text = "(" + lastSelectedDeviceName + ") " + utImages.ActiveNode.Tag.ToString();
                utImages.ActiveNode.EndEdit(false);
                return;
            }
            int deviceSlotsNum = uq.getDeviceSlotsNum(deviceId);

            int setId = Convert.ToInt32(utImages.ActiveNode.Key);

            for (int slotCount = 0; slotCount < deviceSlotsNum; slotCount++)
            {
                uq.renameImageSet(setId + slotCount, newName);
            }

            utImages.ActiveNode.Text = "(" + lastSelectedDeviceName + ") " + newName;
            utImages.ActiveNode.Tag = newName;
            utImages.ActiveNode.EndEdit(true);

        }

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
            int nodeType = getRootNodeType(utImages.ActiveNode);

            if (nodeType != 0)
                return;
            if (utImages.ActiveNode.Parent.Level != 0)
                return;

            Infragistics.Win.UltraWinTree.UltraTreeNode parentActiveNode = utImages.ActiveNode.Parent;
            utImages.ActiveNode.Tag.ToString();

            string deviceType = getSetDeviceType(utImages.ActiveNode.Text);

            if (deviceType == "Onboard Aura")
            {
                deviceType = "Onboard3";
            }
            else if (deviceType == "Spectrum")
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
            ImageQuery uq = new ImageQuery();
            int deviceId = uq.getDeviceID(deviceType);
            int deviceSlotsNum = uq.getDeviceSlotsNum(deviceId);

            int setId = Convert.ToInt32(utImages.ActiveNode.Key);

            for (int slotCount = 0; slotCount < deviceSlotsNum; slotCount++)
            {
                uq.deleteImageSet(setId + slotCount);
            }

            utImages.ActiveNode.Remove();

            activeListNode = parentActiveNode;
            MethodInvoker setActiveListNodeDelegate = new MethodInvoker(setActiveListNode);
            this.Invoke(setActiveListNodeDelegate);

            utImages.Update();
        }

        private void utImages_ItemRemoveImage(object sender, System.EventArgs e)
        {
            int nodeType = getRootNodeType(utImages.ActiveNode);
            if (nodeType != 0 && nodeType != 1)
                return;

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

        
        private void utImages_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Right)
            {
                utImages_Clicked(this, e);
                if (utImages.ActiveNode.RootNode.Text.Contains(MainForm._NODE_IMAGE_SET) && utImages.ActiveNode.Level == 0)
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

            Infragistics.Win.UltraWinTree.UltraTreeUIElement uiele = (sender as Infragistics.Win.UltraWinTree.UltraTree).UIElement;
            Infragistics.Win.UIElement tree = uiele != null ? uiele.ElementFromPoint(e.Location) : null;

            bool b = false;
            Infragistics.Win.UltraWinTree.UltraTreeNode ndex = tree != null ? tree.GetContext(typeof(Infragistics.Win.UltraWinTree.UltraTreeNode)) as Infragistics.Win.UltraWinTree.UltraTreeNode : null;
            if (ndex != null)
            {
                while (tree != null)
                {
                    if (tree is Infragistics.Win.UltraWinTree.ExpansionIndicatorUIElement)
                    {
                        b = true;
                        break;
                    }

                    tree = tree.Parent;
                }

                if (!b)
                    ndex.Expanded = !ndex.Expanded;
            }
        }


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

        private void disconnectCleanup()
        {
            isAuraDeviceConnected = false;

            Global.setDeviceName("");
            connectedDevice = null;
            Global.setDevSerialNum("");
            utImages.Update();
        }
    }
}
