using System;
using System.Diagnostics;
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
    /// Tests that open the main window share one process-wide database setting and the device
    /// handler: they run one at a time.
    /// </summary>
    [CollectionDefinition("MainForm", DisableParallelization = true)]
    public class MainFormCollection { }

    [Collection("MainForm")]
    public class MainFormTests
    {
        /// <summary>
        /// Runs MainForm on its own STA thread as Program.Main does (Application.Run), calls check
        /// once the window is shown, and closes it. Any other window that opens (a message box,
        /// a dialog) goes to dialog, which answers it; without dialog it is closed and fails the
        /// test. So nothing waits on a modal box.
        /// </summary>
        internal static void RunProgram(Action<MainForm> check, Action<Form> dialog = null)
        {
            Exception failure = null;
            string otherWindow = null;
            bool checkedForm = false;
            MainForm form = null;
            Thread ui = new Thread(() =>
            {
                try
                {
                    WindowsFormsSynchronizationContext.AutoInstall = false;
                    form = new MainForm();
                    form.Shown += delegate
                    {
                        try { check(form); }
                        catch (Exception ex) { failure = ex; }
                        checkedForm = true;
                        form.Close();
                    };
                    Application.Run(form);
                }
                catch (Exception ex) { failure = ex; }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            try
            {
                Stopwatch watch = Stopwatch.StartNew();
                while (!ui.Join(250) && watch.Elapsed < TimeSpan.FromSeconds(60))
                {
                    post(form, () =>
                    {
                        foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                        {
                            if (dialog != null)
                            {
                                dialog(other);
                                continue;
                            }
                            otherWindow = other.Text + ": " + string.Join(" ", other.Controls.Cast<Control>().Select(c => c.Text));
                            other.Close();
                        }
                    });
                }
                if (ui.IsAlive)
                    post(form, () => form.Close());
                Assert.True(ui.Join(TimeSpan.FromSeconds(30)), "the window did not close");
            }
            finally
            {
                AuraConnectionHandler.GetInstance().Active = false;
            }
            Assert.Null(otherWindow);
            if (failure != null)
                throw new Exception("check failed", failure);
            Assert.True(checkedForm);
        }

        static void post(Form form, MethodInvoker action)
        {
            try
            {
                if (form != null && form.IsHandleCreated && !form.IsDisposed)
                    form.BeginInvoke(action);
            }
            catch (InvalidOperationException) { }
        }

        internal static T Get<T>(MainForm form, string field)
        {
            return (T)typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void StartShowsSavedSetsAndDeviceList()
        {
            using (new SeededDatabase())
            {
                RunProgram(form =>
                {
                    UltraTree tree = Get<UltraTree>(form, "utImages");
                    Assert.Equal(new[] { "Image Sets", "Device List" }, tree.Nodes.Cast<UltraTreeNode>().Select(n => n.Text));

                    UltraTreeNode sets = tree.GetNodeByKey(MainForm._NODE_IMAGE_SET);
                    Assert.Equal(new[] { "(Aura Pro) Stage", "(Onboard Aura) Studio" }, sets.Nodes.Cast<UltraTreeNode>().Select(n => n.Text).OrderBy(t => t));
                    UltraTreeNode stage = sets.Nodes.Cast<UltraTreeNode>().First(n => n.Text.EndsWith("Stage"));
                    Assert.Equal(4, stage.Nodes.Count);
                    Assert.Equal("Slot 3 > None", stage.Nodes[2].Text);
                    Assert.Equal("559", stage.Nodes[2].Tag);
                    Assert.StartsWith("Slot 1 > ", stage.Nodes[0].Text);
                    Assert.Equal(stage.Key + "_0", stage.Nodes[0].Key);
                    Assert.Equal(6, sets.Nodes.Cast<UltraTreeNode>().First(n => n.Text.EndsWith("Studio")).Nodes.Count);

                    // The overwrite warning as tbl_Config keeps it (on in the seed).
                    Assert.Equal(1, Get<int>(form, "option_ImageWriteWarn"));
                    Assert.Equal(CheckState.Checked, Get<ToolStripMenuItem>(form, "tsmiOverwriteWarning").CheckState);
                    // The library pane lists the library's images.
                    Assert.True(Get<DataGridView>(form, "dgvLibrary").Rows.Count > 0);
                    // The tree lays itself out without the horizontal scrollbar its filter removes.
                    Assert.DoesNotContain(tree.UIElement.ChildElements, e => e is HorizontalScrollbarUIElement);
                    // The vertical scrollbar keeps its width, beside the node area.
                    Assert.Equal(SystemInformation.VerticalScrollBarWidth, tree.UIElement.ChildElements.OfType<VerticalScrollbarUIElement>().Single().Rect.Width);
                });
            }
        }
    }
}
