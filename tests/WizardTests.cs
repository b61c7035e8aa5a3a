using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RetailGalleryIII;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The image wizard in the main window, opened from its menu item, against the seeded library:
    /// a stage's first choice fills its second list and narrows the grid, the second choice
    /// narrows the grid again and moves on to the next stage; Back restores the stage.
    /// </summary>
    [Collection("MainForm")]
    public class WizardTests
    {
        static readonly string[] Combos = { "cmbWizardType", "cmbWizardStyle", "cmbWizardMake", "cmbWizardModel",
            "cmbWizardTopWood", "cmbWizardBackWood", "cmbWizardMicMake", "cmbWizardMicModel" };

        static string[] Items(ComboBox combo)
        {
            return combo.Items.Cast<object>().Select(o => o.ToString()).OrderBy(s => s).ToArray();
        }

        static string Grid(MainForm form)
        {
            DataGridView grid = MainFormTests.Get<DataGridView>(form, "dgvWizard");
            return string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells[0].Value)).OrderBy(i => i));
        }

        static string Ids(DataTable grid)
        {
            return string.Join(",", grid.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).OrderBy(i => i));
        }

        // Chosen afresh, so that choosing the item already shown counts as a choice.
        static void Choose(ComboBox combo, string item)
        {
            Assert.True(combo.Enabled, combo.Name + " is not enabled");
            combo.SelectedIndex = -1;
            combo.SelectedIndex = combo.Items.IndexOf(item);
            Assert.Equal(item, combo.SelectedItem);
        }

        [Fact]
        public void EachStageNarrowsTheGridAndBackRestoresIt()
        {
            // Each stage: its first list, the choice in it, the second list and the grid then, the
            // choice in the second list and the grid then.
            string[][] stages =
            {
                new[] { "Acoustic Bass|Acoustic Guitar|Mandolin", "Acoustic Guitar", "Dreadnought|Jumbo|Orchestra Model|Parlor", "1,2,3,4,5,6,9", "Jumbo", "4,5,9" },
                new[] { "Belden", "Belden", "J-45|SJ-200", "4,5,9", "J-45", "4,9" },
                new[] { "Spruce", "Spruce", "Mahogany", "4,9", "Mahogany", "4,9" },
                new[] { "Norell", "Norell", "KM-84|U-87", "4,9", "KM-84", "4" },
            };
            using (new SeededDatabase())
            {
                MainFormTests.RunProgram(form =>
                {
                    MainFormTests.Get<ToolStripMenuItem>(form, "tsmiImageWizard").PerformClick();
                    ComboBox[] combos = Combos.Select(n => MainFormTests.Get<ComboBox>(form, n)).ToArray();
                    Assert.True(MainFormTests.Get<Panel>(form, "pnlWizard").Visible);
                    for (int stage = 1; stage <= stages.Length; stage++)
                    {
                        string[] s = stages[stage - 1];
                        ComboBox firstCombo = combos[2 * stage - 2], secondCombo = combos[2 * stage - 1];
                        Assert.Equal(s[0], string.Join("|", Items(firstCombo)));
                        Assert.False(secondCombo.Enabled);
                        Choose(firstCombo, s[1]);
                        Assert.Equal(s[2], string.Join("|", Items(secondCombo)));
                        Assert.Equal(s[3], Grid(form));
                        Choose(secondCombo, s[4]);
                        Assert.Equal(s[5], Grid(form));
                        if (stage == stages.Length)
                            return;

                        // The next stage's list is open, this stage's are kept; Back reopens them as they were.
                        Assert.False(firstCombo.Enabled || secondCombo.Enabled);
                        Assert.True(combos[2 * stage].Enabled);
                        MainFormTests.Get<Button>(form, "btnWizardBack").PerformClick();
                        Assert.True(firstCombo.Enabled && secondCombo.Enabled);
                        Assert.Equal(s[1], firstCombo.SelectedItem);
                        Assert.Equal(s[4], secondCombo.SelectedItem);
                        Assert.Equal(s[2], string.Join("|", Items(secondCombo)));
                        Assert.Equal(s[5], Grid(form));
                        Assert.Empty(combos[2 * stage].Items);
                        Assert.False(combos[2 * stage].Enabled);
                        // The same choices move on again.
                        Choose(firstCombo, s[1]);
                        Choose(secondCombo, s[4]);
                    }
                });
            }
        }

        [Fact]
        public void MakeGridsAndMicMakersOfChosenInstruments()
        {
            // Image 7 (instrument 6) recorded without a microphone.
            using (new SeededDatabase("UPDATE tbl_Image SET Mic_ID = NULL WHERE ImageID = 7;"))
            {
                ImageWizardQuery query = new ImageWizardQuery();
                DataTable grid = null;
                query.getAllMakesStage1GridInfo(new ArrayList { "3", "4" }, ref grid);
                Assert.Equal("4,5,9", Ids(grid));
                query.getAllMakesGridInfo(new ArrayList { "Acoustic Guitar" }, new ArrayList { "Jumbo", "Parlor" }, ref grid);
                Assert.Equal("4,5,6,9", Ids(grid));
                Assert.Equal(new[] { "Aktiv" }, query.getAllMicMakeComboInfo(new ArrayList { "6", "7" }).Cast<string>());
            }
        }
    }
}
