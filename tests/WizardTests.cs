using System;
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

        static void Choose(ComboBox combo, string item)
        {
            Assert.True(combo.Enabled, combo.Name + " is not enabled");
            combo.SelectedIndex = combo.Items.IndexOf(item);
            Assert.Equal(item, combo.SelectedItem);
        }

        [Theory]
        [InlineData(1, "", "Acoustic Bass|Acoustic Guitar|Mandolin", "Acoustic Guitar", "Dreadnought|Jumbo|Orchestra Model|Parlor", "1,2,3,4,5,6,9", "Jumbo", "4,5,9")]
        [InlineData(2, "Acoustic Guitar|Jumbo", "Belden", "Belden", "J-45|SJ-200", "4,5,9", "SJ-200", "5")]
        [InlineData(3, "Acoustic Guitar|Jumbo|Belden|J-45", "Spruce", "Spruce", "Mahogany", "4,9", "Mahogany", "4,9")]
        [InlineData(4, "Acoustic Guitar|Jumbo|Belden|J-45|Spruce|Mahogany", "Norell", "Norell", "KM-84|U-87", "4,9", "KM-84", "4")]
        public void EachStageNarrowsTheGridAndBackRestoresIt(int stage, string before, string firstList, string first, string secondList, string firstGrid, string second, string secondGrid)
        {
            using (new SeededDatabase())
            {
                MainFormTests.RunProgram(form =>
                {
                    MainFormTests.Get<ToolStripMenuItem>(form, "tsmiImageWizard").PerformClick();
                    ComboBox[] combos = Combos.Select(n => MainFormTests.Get<ComboBox>(form, n)).ToArray();
                    Assert.True(MainFormTests.Get<Panel>(form, "pnlWizard").Visible);
                    string[] choices = before.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < choices.Length; i++)
                        Choose(combos[i], choices[i]);
                    ComboBox firstCombo = combos[2 * stage - 2], secondCombo = combos[2 * stage - 1];

                    Assert.Equal(firstList, string.Join("|", Items(firstCombo)));
                    Assert.False(secondCombo.Enabled);
                    Choose(firstCombo, first);
                    Assert.Equal(secondList, string.Join("|", Items(secondCombo)));
                    Assert.Equal(firstGrid, Grid(form));
                    Choose(secondCombo, second);
                    Assert.Equal(secondGrid, Grid(form));
                    if (stage == 4)
                        return;

                    // The next stage's list is open, this stage's are kept; Back reopens them.
                    Assert.False(firstCombo.Enabled || secondCombo.Enabled);
                    Assert.True(combos[2 * stage].Enabled);
                    MainFormTests.Get<Button>(form, "btnWizardBack").PerformClick();
                    Assert.True(firstCombo.Enabled && secondCombo.Enabled);
                    Assert.Equal(first, firstCombo.SelectedItem);
                    Assert.Equal(second, secondCombo.SelectedItem);
                    Assert.Equal(secondList, string.Join("|", Items(secondCombo)));
                    Assert.Equal(secondGrid, Grid(form));
                    Assert.Empty(combos[2 * stage].Items);
                    Assert.False(combos[2 * stage].Enabled);
                });
            }
        }
    }
}
