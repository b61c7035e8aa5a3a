/*
 * Drives the image-set tree, slot drops, overwrite warning, slot details and library filters
 * through a real MainForm on its own STA thread, calling its private handlers by reflection as the
 * mouse and menus would. Run starts the form; once it is shown, the check runs and the form is
 * closed. Meanwhile a 20 ms timer spots each new topmost dialog, records its message and answers
 * it with the next queued action, or closes it when the queue is empty. Each test works on a fresh
 * SeededDatabase, and Run fails if any queued answer went unused.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Peldevel.Gallery.Devices.AuraConnection;
using RetailGalleryIII;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The image-set and library jobs, driven through the main window's own handlers as the menus,
    /// context menus, label editing and drops call them. Each dialog the window opens is answered
    /// in turn from the test's list; its text is kept for the asserts.
    /// </summary>
    [Collection("MainForm")]
    public class ImageSetTests
    {
        /// <summary>
        /// Covers instance members of any visibility, enough for private fields and event handlers.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static List<string> Run(Action<MainForm> check, params Action<Form>[] answers)
        {
            // Answers are used in dialog order, one per dialog the timer sees.
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            List<string> shown = new List<string>();
            Exception failure = null;
            MainForm form = null;
            Thread ui = new Thread(() =>
            {
                try
                {
                    // Built on the UI thread so its handles and the timer belong to that thread's
                    // loop.
                    form = new MainForm();
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
                    Form lastTop = null;
                    timer.Tick += delegate
                    {
                        // The topmost dialog is the last visible open form other than the main
                        // window.
                        Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != form && f.Visible);
                        // Acts only when the top form changes, so a dialog still open on later
                        // ticks is neither recorded nor answered twice. Once it closes, lastTop
                        // returns to null and the next dialog counts.
                        if (top == lastTop)
                            return;
                        lastTop = top;
                        if (top == null)
                            return;
                        FieldInfo text = top.GetType().GetField("msgbox_text", Any);
                        Control[] label = top.Controls.Find("lblMessage", false);
                        // The message comes from the message box's msgbox_text field, else a
                        // lblMessage label, else the window caption.
                        shown.Add(text != null ? (string)text.GetValue(top) : label.Length > 0 ? label[0].Text : top.Text);
                        Action<Form> answer = queue.Count > 0 ? queue.Dequeue() : f => f.Close();
                        // Posted rather than called, so the answer runs after this tick on the
                        // dialog's own modal loop.
                        top.BeginInvoke((MethodInvoker)(() => answer(top)));
                    };
                    timer.Start();
                    // The check runs once the form is fully loaded and shown. A failure is kept,
                    // and closing the form ends Application.Run either way.
                    form.Shown += delegate
                    {
                        try { check(form); }
                        catch (Exception ex) { failure = ex; }
                        form.Close();
                    };
                    Application.Run(form);
                    timer.Dispose();
                }
                catch (Exception ex) { failure = ex; }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            try
            {
                // After 60 s, every open form is closed on the UI thread to unblock it; a further
                // 30 s is then allowed for the thread to end.
                if (!ui.Join(TimeSpan.FromSeconds(60)))
                    form.BeginInvoke((MethodInvoker)(() => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); }));
                Assert.True(ui.Join(TimeSpan.FromSeconds(30)), "the window did not close: " + string.Join(" | ", shown));
            }
            finally
            {
                // Runs even when the test fails, so the connection handler singleton is inactive
                // at the start of the next test.
                AuraConnectionHandler.GetInstance().Active = false;
            }
            if (failure != null)
                throw new Exception("check failed; dialogs: " + string.Join(" | ", shown), failure);
            // Fails if a queued answer went unused, that is, if an expected dialog never appeared.
            Assert.Empty(queue);
            return shown;
        }

        // Answers: a button by its text; the new-set form filled in and confirmed.
        static Action<Form> Press(string button)
        {
            // Searches only the dialog's direct child buttons, by their visible text.
            return f => f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        static readonly Action<Form> Close = f => f.Close();

        static Action<Form> NewSet(string name, string device)
        {
            return f =>
            {
                // Fills in the name and device, then confirms with OK.
                f.Controls.Find("txtName", false)[0].Text = name;
                ((ComboBox)f.Controls.Find("cmbDevice", false)[0]).SelectedItem = device;
                Press("OK")(f);
            };
        }

        static T Get<T>(MainForm form, string field) { return MainFormTests.Get<T>(form, field); }

        static object Call(MainForm form, string method, params object[] args)
        {
            // Invokes a non-public handler by name with the given sender and event arguments.
            return typeof(MainForm).GetMethod(method, Any).Invoke(form, args);
        }

        static UltraTreeNode Set(MainForm form, string text)
        {
            // Matches set nodes by displayed text, which has the device in brackets, for example
            // "(Aura Pro) Stage".
            return Get<UltraTree>(form, "utImages").GetNodeByKey(MainForm._NODE_IMAGE_SET).Nodes.Cast<UltraTreeNode>().First(n => n.Text == text);
        }

        static Point Centre(UltraTreeNode node)
        {
            // EnsureVisible gives the node valid on-screen bounds; the point is 4 px inside its
            // left edge at mid height.
            node.EnsureVisible();
            return new Point(node.Bounds.X + 4, node.Bounds.Y + node.Bounds.Height / 2);
        }

        // A right click on the node, then the context menu's item.
        static void Menu(MainForm form, UltraTreeNode node, string item)
        {
            Point p = Centre(node);
            // The right mouse-down lets the form pick the node and build the tree's context menu,
            // whose item is then clicked.
            Call(form, "utImages_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, p.X, p.Y, 0));
            Get<UltraTree>(form, "utImages").ContextMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == item).PerformClick();
        }

        static void Drop(MainForm form, UltraTreeNode node, object data)
        {
            // Drag events carry screen coordinates, so the tree-relative point is converted.
            Point p = Get<UltraTree>(form, "utImages").PointToScreen(Centre(node));
            Call(form, "utImages_DragDrop", null, new DragEventArgs(new DataObject(data), 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        static int[] Images(string device, string set)
        {
            ImageQuery q = new ImageQuery();
            // Slot image ids in the order the database returns them, which the asserts read as
            // slot order.
            return q.getSetImages(q.getDeviceID(device), set).Cast<object>().Select(Convert.ToInt32).ToArray();
        }

        static string[] Texts(UltraTreeNode set) { return set.Nodes.Cast<UltraTreeNode>().Select(n => n.Text).ToArray(); }

        [Fact]
        public void NewImageSet_RefusesBadNamesAndCreatesSet_CancelCreatesNothing()
        {
            using (new SeededDatabase())
            {
                int devices = 0;
                List<string> shown = Run(form =>
                {
                    UltraTree tree = Get<UltraTree>(form, "utImages");
                    // First answers: a blank name is refused and the reopened dialog closed;
                    // "Stage" is refused as taken and closed; "Live" is accepted. That is why "New
                    // Image Set" appears three times before the refusals and the Live set.
                    Menu(form, tree.GetNodeByKey(MainForm._NODE_IMAGE_SET), "New Image Set...");
                    UltraTreeNode live = Set(form, "(Aura Pro) Live");
                    // A new set gets four empty slots, each carrying image 559 in both the tree
                    // Tag and the database.
                    Assert.Equal(new[] { "Slot 1 > None", "Slot 2 > None", "Slot 3 > None", "Slot 4 > None" }, Texts(live));
                    Assert.Equal("559", live.Nodes[0].Tag);
                    Assert.Equal(new[] { 559, 559, 559, 559 }, Images("AuraPro", "Live"));

                    Get<ToolStripMenuItem>(form, "tsmiNewImageSet").PerformClick();
                    // The menu's dialog is cancelled, so the root keeps three sets and AuraPro
                    // (device 1) has only Live and Stage.
                    Assert.Equal(3, tree.GetNodeByKey(MainForm._NODE_IMAGE_SET).Nodes.Count);
                    Assert.Equal(new[] { "Live", "Stage" }, new ImageQuery().getSetsName(1).Cast<string>().OrderBy(s => s));
                },
                f => { devices = ((ComboBox)f.Controls.Find("cmbDevice", false)[0]).Items.Count; NewSet(" ", "AuraPro")(f); },
                Close, NewSet("Stage", "AuraPro"), Close, NewSet("Live", "AuraPro"), Press("Cancel"));
                // The device box in the dialog lists every device name in the database.
                Assert.Equal(new ImageQuery().getAllDeviceNames().Count, devices);
                Assert.Equal(new[] { "New Image Set", "Please enter a set name.", "New Image Set",
                    "This set name already exists, please choose another name", "New Image Set", "New Image Set" }, shown);
            }
        }

        // Rename from the set's context menu: the label is edited in place and committed.
        static void Rename(MainForm form, UltraTreeNode set, string name)
        {
            Menu(form, set, "Rename");
            Assert.True(set.IsEditing);
            // The tree's in-place edit box is the TextBox it hosts while the node is editing.
            Get<UltraTree>(form, "utImages").Controls.OfType<TextBox>().First().Text = name;
            set.EndEdit(false);
        }

        [Fact]
        public void RenameSet_InTreeAndDatabase_RefusesInvalidName()
        {
            using (new SeededDatabase())
            {
                List<string> shown = Run(form =>
                {
                    // Tag holds the bare set name, while Text carries the device prefix.
                    Rename(form, Set(form, "(Aura Pro) Stage"), "Live");
                    Assert.Equal("Live", Set(form, "(Aura Pro) Live").Tag);
                    Assert.Equal(new[] { "Live" }, new ImageQuery().getSetsName(1).Cast<string>());

                    // A slash and a 51-character name are each refused with a box, leaving the tag
                    // and database at "Live"; Close answers the first box and the second is closed
                    // by default.
                    Rename(form, Set(form, "(Aura Pro) Live"), "Live/2");
                    Assert.Equal("Live", Set(form, "(Aura Pro) Live").Tag);
                    Rename(form, Set(form, "(Aura Pro) Live"), new string('x', 51));
                    Assert.Equal("Live", Set(form, "(Aura Pro) Live").Tag);
                    Assert.Equal(new[] { "Live" }, new ImageQuery().getSetsName(1).Cast<string>());
                }, Close);
                Assert.Equal(new[] { "Invalid characters in set name.", "Library set name can NOT be more than 50 characters" }, shown);
            }
        }

        [Fact]
        public void DeleteSet_AfterAsking_FromTreeAndDatabase_NeedsASet()
        {
            using (new SeededDatabase())
            {
                List<string> shown = Run(form =>
                {
                    UltraTree tree = Get<UltraTree>(form, "utImages");
                    UltraTreeNode root = tree.GetNodeByKey(MainForm._NODE_IMAGE_SET);
                    Menu(form, root, "New Image Set...");
                    // Big, Studio and Stage are asked in turn: Yes, Yes, then No, so only Stage is
                    // left.
                    Menu(form, Set(form, "(Spectrum DI) Big"), "Delete");
                    Menu(form, Set(form, "(Onboard Aura) Studio"), "Delete");
                    Menu(form, Set(form, "(Aura Pro) Stage"), "Delete");
                    Assert.Equal(new[] { "(Aura Pro) Stage" }, root.Nodes.Cast<UltraTreeNode>().Select(n => n.Text));
                    ImageQuery q = new ImageQuery();
                    Assert.Empty(q.getSetsName(4));
                    Assert.Empty(q.getSetsName(3));
                    Assert.Equal(new[] { "Stage" }, q.getSetsName(1).Cast<string>());

                    // With the root active instead of a set, the delete handler deletes nothing
                    // and ends by asking for a set.
                    tree.ActiveNode = root;
                    Call(form, "utImages_ItemDelete", null, EventArgs.Empty);
                    Assert.Single(root.Nodes.Cast<UltraTreeNode>());
                }, NewSet("Big", "Aura Spectrum"), Press("Yes"), Press("Yes"), Press("No"), Press("Yes"), Close);
                Assert.Equal("Please select a set to delete", shown.Last());
            }
        }

        [Fact]
        public void Slots_TakeDroppedLibraryImage_CopiedSlot_AndLoseRemovedImage()
        {
            using (new SeededDatabase())
            {
                List<string> shown = Run(form =>
                {
                    UltraTreeNode stage = Set(form, "(Aura Pro) Stage");
                    DataGridView grid = Get<DataGridView>(form, "dgvLibrary");
                    // Finds image 2's grid row and drops its id, as a plain int, on slot 3.
                    int row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells[0].Value) == 2).Index;
                    Drop(form, stage.Nodes[2], Convert.ToInt32(grid.Rows[row].Cells[0].Value));
                    Assert.Equal("Slot 3 > " + new ImageQuery().getImageDesc(2), stage.Nodes[2].Text);
                    Assert.Equal("2", stage.Nodes[2].Tag);

                    Get<UltraTree>(form, "utImages").ActiveNode = stage.Nodes[2];
                    // Dropping the active slot node onto slot 1 copies that slot's image across.
                    Drop(form, stage.Nodes[0], stage.Nodes[2]);
                    Assert.Equal("2", stage.Nodes[0].Tag);

                    Menu(form, stage.Nodes[1], "Remove Image");
                    Assert.Equal("Slot 2 > None", stage.Nodes[1].Text);
                    Assert.Equal("559", stage.Nodes[1].Tag);
                    // One overwrite question and one delete question were asked, both answered
                    // Yes.
                    Assert.Equal(new[] { 2, 559, 2, 6 }, Images("AuraPro", "Stage"));
                }, Press("Yes"), Press("Yes"));
                Assert.Equal(new[] { "You are about to overwrite an existing image. Do you want to proceed?",
                    "You are about to delete an image. Do you want to proceed?" }, shown);
            }
        }

        [Fact]
        public void OverwriteWarning_ColumnAddedWhenMissing_MenuToggles_MessageFormChoiceKept()
        {
            // Without the column, getImageWriteWarn reports -1; loading the form adds it back set
            // to 1, checked in the menu.
            using (new SeededDatabase("ALTER TABLE tbl_Config DROP COLUMN ImageWriteWarn;"))
            {
                Assert.Equal(-1, new ConfigQuery().getImageWriteWarn());
                Run(form =>
                {
                    ToolStripMenuItem menu = Get<ToolStripMenuItem>(form, "tsmiOverwriteWarning");
                    Assert.Equal(1, new ConfigQuery().getImageWriteWarn());
                    Assert.Equal(CheckState.Checked, menu.CheckState);
                    menu.PerformClick();
                    Assert.Equal(0, new ConfigQuery().getImageWriteWarn());
                    Assert.Equal(CheckState.Unchecked, menu.CheckState);
                    menu.PerformClick();
                    Assert.Equal(1, new ConfigQuery().getImageWriteWarn());

                    // The first drop shows the warning form. Ticking don't-warn before Yes turns
                    // the setting off, so the second drop asks nothing and needs no second answer.
                    Drop(form, Set(form, "(Aura Pro) Stage").Nodes[0], 3);
                    Assert.Equal(0, new ConfigQuery().getImageWriteWarn());
                    Assert.Equal(CheckState.Unchecked, menu.CheckState);
                    Drop(form, Set(form, "(Aura Pro) Stage").Nodes[1], 5);
                }, f => { ((CheckBox)f.Controls.Find("chkDontWarn", false)[0]).Checked = true; Press("Yes")(f); });
                // Both drops are applied, in slots 1 and 2.
                Assert.Equal(new[] { 3, 5, 559, 6 }, Images("AuraPro", "Stage"));
            }
        }

        [Fact]
        public void ClickedSlot_ShowsItsImageDetails()
        {
            using (new SeededDatabase())
            {
                Run(form =>
                {
                    Point p = Centre(Set(form, "(Aura Pro) Stage").Nodes[0]);
                    // A left mouse-down then mouse-up, with the tree as sender, acts like a click
                    // and fills the detail labels for the slot's image.
                    Call(form, "utImages_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                    Call(form, "utImages_MouseUp", Get<UltraTree>(form, "utImages"), new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                    string[] labels = { "lblMakeModel", "lblType", "lblStyle", "lblWood", "lblMic", "lblMicDistance" };
                    Assert.Equal(new ImageQuery().getDetailImageDesc(1).Cast<object>().Select(o => o.ToString()), labels.Select(l => Get<Label>(form, l).Text));
                    Assert.Equal("Acoustic Guitar", Get<Label>(form, "lblType").Text);
                });
            }
        }

        /// <summary>
        /// Sorted so that the grid's row order does not matter.
        /// </summary>
        static int[] Ids(DataGridView grid) { return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells[0].Value)).OrderBy(i => i).ToArray(); }

        static void Choose(ListBox list, params string[] items)
        {
            // Replaces the selection; passing no items clears the filter. Each change runs the
            // form's selection handlers.
            list.ClearSelected();
            foreach (string item in items)
                list.SelectedItems.Add(item);
        }

        [Fact]
        public void LibraryFilters_NarrowGridAndLaterLists()
        {
            using (new SeededDatabase())
            {
                Run(form =>
                {
                    DataGridView grid = Get<DataGridView>(form, "dgvLibrary");
                    ListBox type = Get<ListBox>(form, "lbFilterType"), style = Get<ListBox>(form, "lbFilterStyle"), make = Get<ListBox>(form, "lbFilterMake");
                    Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 559 }, Ids(grid));
                    Assert.Equal(3, type.Items.Count);
                    Assert.Equal(6, style.Items.Count);

                    Choose(type, "Acoustic Guitar");
                    // Each choice narrows the grid and refills the later lists: Acoustic Guitar
                    // leaves 4 styles, and Jumbo plus Parlor leave two makes.
                    Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 9 }, Ids(grid));
                    Assert.Equal(4, style.Items.Count);
                    Choose(style, "Jumbo", "Parlor");
                    Assert.Equal(new[] { 4, 5, 6, 9 }, Ids(grid));
                    Assert.Equal(new[] { "Belden", "Corvan" }, make.Items.Cast<string>().OrderBy(m => m));
                    Choose(make, "Belden");
                    Choose(Get<ListBox>(form, "lbFilterBackWood"), "Maple");
                    Assert.Equal(new[] { 5 }, Ids(grid));

                    // Clearing the type brings back all 10 rows and 6 styles, so the later choices
                    // no longer narrow the grid.
                    Choose(type);
                    Assert.Equal(10, grid.Rows.Count);
                    Assert.Equal(6, style.Items.Count);

                    // "" stands for images without an instrument: no instrument has that style.
                    Choose(style, "");
                    Assert.Empty(Ids(grid));
                    // An empty result still keeps the grid's MakeModel column, and the make list
                    // is emptied.
                    Assert.True(grid.Columns.Contains("MakeModel"));
                    Assert.Empty(make.Items);
                });
            }
        }
    }
}
