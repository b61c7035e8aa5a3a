/*
 * Tests that drive MainForm's device jobs: showing a connected unit's slots, writing library
 * images and sets to it, clearing a slot, creating a set from it and restoring defaults. A unit is
 * a temporary folder named by the AURA_UNIT_DIR variable. Its unit.txt holds the board id and each
 * slotN.img file holds one slot's image, so tests plug, unplug and inspect the unit through files.
 * MainForm's private handlers are called by reflection on the window's thread, and every dialog is
 * recorded and answered from a queue. The tests then compare slot tags, tree texts and the list of
 * dialogs shown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Peldevel.Gallery.Devices.AuraConnection;
using Peldevel.Gallery.Devices.BinaryImage;
using RetailGalleryIII;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The connected unit's jobs, driven through the real MainForm with the stand-in unit (a
    /// folder named by AURA_UNIT_DIR) and a new library database.
    /// </summary>
    [Collection("MainForm")]
    public class UnitWindowTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each test instance. It is not created until Plug, so until then no
        /// unit is present.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "aura-unit-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can restore the variable for later tests.
        /// </summary>
        readonly string oldDir = Environment.GetEnvironmentVariable("AURA_UNIT_DIR");
        readonly SeededDatabase db = new SeededDatabase();
        // Each dialog shown, as its caption and texts; the next answer (a button's text) clicks it.
        readonly List<string> dialogs = new List<string>();
        /// <summary>
        /// Answers are used in the order the dialogs appear. When the queue is empty, a dialog is
        /// simply closed.
        /// </summary>
        readonly Queue<string> answers = new Queue<string>();

        public UnitWindowTests()
        {
            // Set before MainForm starts, so the form looks for its unit in this test's folder.
            Environment.SetEnvironmentVariable("AURA_UNIT_DIR", dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("AURA_UNIT_DIR", oldDir);
            // The folder may already be gone if a test unplugged the unit.
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            db.Dispose();
        }

        /// <summary>
        /// Plugs in a unit with that board id whose slots hold images with the given tags (null:
        /// an empty slot).
        /// </summary>
        void Plug(int boardId, params uint?[] tags)
        {
            // Creating the folder plugs the unit, and deleting it unplugs it, as the first test
            // does.
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "unit.txt"), "BoardId=" + boardId + "\n");
            // A null tag writes no file. A tag of 0 still writes an image carrying tag 0, and the
            // tests expect both cases to show as an empty slot.
            for (int slot = 0; slot < tags.Length; slot++)
                if (tags[slot] != null)
                    File.WriteAllBytes(Path.Combine(dir, "slot" + slot + ".img"), new CaperBinaryImage("Slot", BitConverter.GetBytes(tags[slot].Value), new byte[40]).Value);
        }

        /// <summary>
        /// The tag of each slot's image on the unit (the IDNO chunk after the FAIM header), null
        /// for an empty slot.
        /// </summary>
        uint?[] Tags(int slots)
        {
            // Reads the four bytes at offset 16 of each slot file. A missing file gives null, so
            // slots past the last file read as null.
            return Enumerable.Range(0, slots).Select(slot => Path.Combine(dir, "slot" + slot + ".img"))
                .Select(f => File.Exists(f) ? BitConverter.ToUInt32(File.ReadAllBytes(f), 16) : (uint?)null).ToArray();
        }

        /// <summary>
        /// Runs MainForm as Program does (MainFormTests.RunProgram); each dialog is recorded and
        /// answered by Answer.
        /// </summary>
        void Run(Action<MainForm, UltraTree> check)
        {
            MainFormTests.RunProgram(form => check(form, MainFormTests.Get<UltraTree>(form, "utImages")), Answer);
        }

        void Answer(Form dialog)
        {
            // Hidden forms are skipped, so only dialogs actually shown are recorded and answered.
            if (!dialog.Visible)
                return;
            // Mono's message box draws its text: it is in a field of its own.
            IEnumerable<string> texts = dialog.Controls.Cast<Control>().OfType<Label>().Select(c => c.Text)
                .Concat(dialog.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(dialog)));
            // Empty texts are dropped. A dialog is recorded as its caption, a colon and its texts
            // joined by spaces, for example "Warning: You are about to write to device. Do you
            // want to proceed?".
            dialogs.Add(dialog.Text + ": " + string.Join(" ", texts.Where(t => !string.IsNullOrEmpty(t))));
            string answer = answers.Count > 0 ? answers.Dequeue() : null;
            Button button = dialog.Controls.Cast<Control>().OfType<Button>().FirstOrDefault(b => b.Text == answer);
            // An answer starting with "name:" types the rest into txtName and clicks btnOK, so
            // "name:Live" names a new set Live.
            if (answer != null && answer.StartsWith("name:"))
            {
                dialog.Controls["txtName"].Text = answer.Substring(5);
                button = (Button)dialog.Controls["btnOK"];
            }
            // With no answer, or no button with that text, the dialog is closed instead.
            if (button != null)
                button.PerformClick();
            else
                dialog.Close();
        }

        /// <summary>
        /// Lets the window's thread work until the unit's node is there (or gone).
        /// </summary>
        static UltraTreeNode WaitForUnit(UltraTree tree, bool plugged)
        {
            // Polls for up to 20 seconds. DoEvents lets the form handle its pending messages
            // between checks, because the test itself holds the window's thread.
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Application.DoEvents();
                UltraTreeNode unit = tree.GetNodeByKey(MainForm._NODE_DEVICE_LIST).Nodes.Cast<UltraTreeNode>().FirstOrDefault();
                // Returns as soon as presence matches: the unit node when plugged, and null when
                // unplugged.
                if ((unit != null) == plugged)
                    return unit;
                Thread.Sleep(20);
            }
            throw new TimeoutException(plugged ? "no unit shown" : "the unit stayed");
        }

        static void Call(MainForm form, string handler, params object[] args)
        {
            // Reflection's Invoke wraps any exception the handler throws in a
            // TargetInvocationException.
            typeof(MainForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        static string[] Texts(UltraTreeNode node)
        {
            return node.Nodes.Cast<UltraTreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void PluggedUnitShowsItsSlotsAndGoesWhenUnplugged()
        {
            // Slot 2 has no file, slot 3 has a tag the library lacks, and slot 4 has tag 0. In the
            // seeded library, image n carries tag 1000 + n, so tag 1001 is image 1.
            Plug(8, 1001, null, 4242, 0);
            Run((form, tree) =>
            {
                UltraTreeNode unit = WaitForUnit(tree, true);
                Assert.Equal("Viper", unit.Text);
                // An unknown tag shows as Unknown with node tag 0. Both empty slots, whether the
                // file is missing or the tag is 0, show None and carry 559. Board 8 is named
                // Viper, and board 17 below is named AuraProII.
                Assert.Equal(new[] { "Slot 1 > Harwood D-28R - Norell KM-84", "Slot 2 > None", "Slot 3 > Unknown", "Slot 4 > None" }, Texts(unit));
                Assert.Equal(new[] { "1", "559", "0", "559" }, unit.Nodes.Cast<UltraTreeNode>().Select(n => n.Tag));
                Assert.Equal("Viper", Global.getDeviceName());
                Assert.Equal(0x0101E240u.ToString(), Global.getDevSerialNum());

                // Deleting the folder unplugs the unit. The node disappears, the device name
                // becomes empty and the form's connected flag is cleared.
                Directory.Delete(dir, true);
                WaitForUnit(tree, false);
                Assert.Equal("", Global.getDeviceName());
                Assert.False(MainFormTests.Get<bool>(form, "isAuraDeviceConnected"));

                // Plugging in again with no slot files brings the node back under the new board's
                // name.
                Plug(17);
                Assert.Equal("AuraProII", WaitForUnit(tree, true).Text);
            });
            Assert.Empty(dialogs);
        }

        [Fact]
        public void LibraryImageDroppedOnUnitSlotIsWrittenAfterTheWarning()
        {
            Plug(8, 1001);
            Run((form, tree) =>
            {
                UltraTreeNode unit = WaitForUnit(tree, true);
                // Drops library image imageID on a slot node. The point is two pixels inside the
                // node's bounds, in screen coordinates as a real drag would give, and it goes to
                // the private DragDrop handler with a Copy effect.
                Action<int, int> drop = (imageID, slot) =>
                {
                    Point p = tree.PointToScreen(unit.Nodes[slot].Bounds.Location + new Size(2, 2));
                    Call(form, "utImages_DragDrop", tree, new DragEventArgs(new DataObject(imageID), 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy));
                };
                // The first drop's warning is answered No, so the slot keeps tag 1001.
                answers.Enqueue("No");
                drop(2, 0);
                Assert.Equal(1001u, Tags(1)[0]);
                // After Yes, the second drop writes image 2 (tag 1002) and shows an info dialog.
                // The third drop shows only its info dialog and no second warning, as the dialog
                // list checked at the end requires.
                answers.Enqueue("Yes");
                drop(2, 0);
                drop(3, 1);
                Assert.Equal(new uint?[] { 1002, 1003 }, Tags(2));
                Assert.Equal(new[] { "Slot 1 > Harwood D-28R - Aktiv C-414", "Slot 2 > Harwood OM-1 - Norell U-87" }, Texts(unit).Take(2));
                // Slot 2's node must not be drawn gray once an image has been written to it.
                Assert.NotEqual(System.Drawing.Color.Gray, unit.Nodes[1].Override.NodeAppearance.ForeColor);
            });
            Assert.Equal(new[] { "Warning: You are about to write to device. Do you want to proceed?", "Warning: You are about to write to device. Do you want to proceed?", "Info: 1 Image was transferred successfully", "Info: 1 Image was transferred successfully" }, dialogs);
        }

        [Fact]
        public void ImageRemovedFromUnitSlotLeavesTheDevicesDefault()
        {
            // An AuraProII: getDeviceType finds the factory defaults of "AuraPro".
            Plug(17, 1001, 1004);
            Run((form, tree) =>
            {
                UltraTreeNode unit = WaitForUnit(tree, true);
                // The second slot is selected. After Yes, its file holds tag 0 instead of being
                // removed, so Tags reads 0 and not null.
                tree.ActiveNode = unit.Nodes[1];
                answers.Enqueue("Yes");
                Call(form, "utImages_ItemRemoveImage", tree, EventArgs.Empty);
                Assert.Equal(new uint?[] { 1001, 0 }, Tags(2));
                Assert.Equal("Slot 2 > None", unit.Nodes[1].Text);
            });
            Assert.Equal("Warning: You are about to delete an image from device. Do you want to proceed?", dialogs[0]);
        }

        [Fact]
        public void SetSentToUnitFillsItsSlots()
        {
            Plug(8);
            Run((form, tree) =>
            {
                UltraTreeNode unit = WaitForUnit(tree, true);
                // The seeded set whose name ends in Stage fills four slots. Its third slot has no
                // image, so the unit's third slot gets tag 0.
                UltraTreeNode stage = tree.GetNodeByKey(MainForm._NODE_IMAGE_SET).Nodes.Cast<UltraTreeNode>().First(n => n.Text.EndsWith("Stage"));
                tree.ActiveNode = stage;
                answers.Enqueue("Yes");
                Call(form, "utImages_SendSet2Device", tree, EventArgs.Empty);
                Assert.Equal(new uint?[] { 1001, 1004, 0, 1006 }, Tags(4));
                // Afterwards the unit's slot texts match the set's slot texts exactly.
                Assert.Equal(Texts(stage), Texts(unit));
            });
            Assert.Equal(new[] { "Warning: You are about to write to device. Do you want to proceed?" }, dialogs);
        }

        [Fact]
        public void SetCreatedFromUnitHoldsItsImages()
        {
            Plug(8, 1003, null, 4242, 1005);
            Run((form, tree) =>
            {
                WaitForUnit(tree, true);
                // The set-name dialog is answered with Live. The new set is listed as the device
                // name in parentheses, followed by that name.
                answers.Enqueue("name:Live");
                Call(form, "tsmiCreateImageSet_Click", tree, EventArgs.Empty);
                UltraTreeNode set = tree.GetNodeByKey(MainForm._NODE_IMAGE_SET).Nodes.Cast<UltraTreeNode>().Single(n => n.Text == "(Viper) Live");
                Assert.Equal(new[] { "Slot 1 > Harwood OM-1 - Norell U-87", "Slot 2 > None", "Slot 3 > Unknown", "Slot 4 > Belden SJ-200 - Aktiv C-414" }, Texts(set));
                // The stored slots follow the unit's display: image ids 3 and 5 for tags 1003 and
                // 1005, 559 for the empty slot, and 0 for the unknown tag 4242.
                Assert.Equal(new[] { 3, 559, 0, 5 }, new ImageQuery().getSetImages(13, "Live").Cast<int>());
            });
            Assert.Equal(new[] { "New Image Set: Set name Device type" }, dialogs);
        }

        [Fact]
        public void FactoryDefaultsRestoredOnUnit()
        {
            // SlotNum 2 lands on index 2, shown as Slot 3, so restoring puts tag 1005 there. Every
            // other slot is written with tag 0, including those that held images.
            Plug(17, 1001, 1002, null, 1003);
            // The AuraPro's factory default for slot 2 is library image 5 (tag 1005); the others are empty.
            db.Sqlite("UPDATE tbl_DefaultLib SET ImageID = 5 WHERE DeviceID = 1 AND SlotNum = 2;");
            Run((form, tree) =>
            {
                tree.ActiveNode = WaitForUnit(tree, true);
                answers.Enqueue("Yes");
                Call(form, "RestoreFactoryDefaults", tree, EventArgs.Empty);
                Assert.Equal(new uint?[] { 0, 0, 1005, 0 }, Tags(4));
                Assert.Equal(new[] { "Slot 1 > None", "Slot 2 > None", "Slot 3 > Belden SJ-200 - Aktiv C-414", "Slot 4 > None" }, Texts(tree.ActiveNode));
            });
            Assert.Equal(new[] { "Warning: You are about to write to device. Do you want to proceed?" }, dialogs);
        }

        [Fact]
        public void WithoutUnitEachJobRefuses()
        {
            // No Plug is called, so no folder and no unit exist, and each job only shows an error.
            // Sending a set uses a different message from the other two jobs.
            Run((form, tree) =>
            {
                Call(form, "RestoreFactoryDefaults", tree, EventArgs.Empty);
                Call(form, "tsmiCreateImageSet_Click", tree, EventArgs.Empty);
                // The first set is made active so that the send job has a set to work on.
                tree.ActiveNode = tree.GetNodeByKey(MainForm._NODE_IMAGE_SET).Nodes[0];
                Call(form, "utImages_SendSet2Device", tree, EventArgs.Empty);
            });
            Assert.Equal(new[] { "Error: Please connect an Aura device.", "Error: Please connect an Aura device.", "Error: There is no device attached!" }, dialogs);
        }
    }
}
