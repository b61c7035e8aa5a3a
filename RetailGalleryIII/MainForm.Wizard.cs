/*
 * Builds the image wizard in code and steps it through four stages of narrowing choices. All
 * on-screen state lives in wizardLists. The selection handlers ask ImageWizardQuery for the next
 * list or grid, write the results into wizardLists, and then showWizardLists redraws every combo
 * and the grid from it. Finishing a stage (style, model, back wood) pushes wizardLists onto
 * wizardStages before moving on, and Back pops it, so the stack holds one entry per finished
 * stage. isWizardFilling guards the redraw so that selections made in code do not re-enter the
 * handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace RetailGalleryIII
{
    /// <summary>
    /// The image wizard: stage 1 instrument type and style, stage 2 make and model, stage 3 top and
    /// back wood, stage 4 microphone make and model. Each choice fills the next list and narrows the
    /// grid; the state of a stage is kept in an imageWizardListsStruct so Back can restore it.
    /// </summary>
    public partial class MainForm
    {
        private Panel pnlWizard;
        private ComboBox cmbWizardType;
        private ComboBox cmbWizardStyle;
        private ComboBox cmbWizardMake;
        private ComboBox cmbWizardModel;
        private ComboBox cmbWizardTopWood;
        private ComboBox cmbWizardBackWood;
        private ComboBox cmbWizardMicMake;
        private ComboBox cmbWizardMicModel;
        private Button btnWizardBack;
        private Button btnWizardClose;
        private DataGridView dgvWizard;

        /// <summary>
        /// The state being shown; every handler changes this and then calls showWizardLists rather
        /// than setting the combos directly.
        /// </summary>
        private imageWizardListsStruct wizardLists;
        /// <summary>
        /// Cleared whenever the wizard is opened; its Count decides whether Back is enabled.
        /// </summary>
        private Stack<imageWizardListsStruct> wizardStages = new Stack<imageWizardListsStruct>();
        /// <summary>
        /// True only while showWizardLists fills the combos. Setting SelectedIndex there raises
        /// SelectedIndexChanged, which must not be handled as a user choice.
        /// </summary>
        private bool isWizardFilling = false;

        /// <summary>
        /// Built once, on first use, and reused afterwards; the panel stays hidden until the wizard
        /// is opened.
        /// </summary>
        private void createWizardPanel()
        {
            pnlWizard = new Panel();
            pnlWizard.Dock = DockStyle.Fill;
            pnlWizard.Visible = false;

            TableLayoutPanel tlpWizard = new TableLayoutPanel();
            tlpWizard.Dock = DockStyle.Top;
            tlpWizard.AutoSize = true;
            tlpWizard.ColumnCount = 4;

            string[] captions = new string[] { "Type", "Style", "Make", "Model", "Top wood", "Back wood", "Mic make", "Mic model" };
            ComboBox[] combos = new ComboBox[8];
            for (int i = 0; i < combos.Length; i++)
            {
                combos[i] = new ComboBox();
                combos[i].DropDownStyle = ComboBoxStyle.DropDownList;
                combos[i].Width = 160;
                // All eight combos share one handler, which tells them apart by reference.
                combos[i].SelectedIndexChanged += new EventHandler(cmbWizard_SelectedIndexChanged);
                Label label = new Label();
                label.Text = captions[i];
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                // Labels and combos alternate across the four columns, two pairs per row. For i =
                // 5 (Back wood), the label goes to column 2 and the combo to column 3 of row 2,
                // which leaves row 4 for the buttons.
                tlpWizard.Controls.Add(label, (i % 2) * 2, i / 2);
                tlpWizard.Controls.Add(combos[i], (i % 2) * 2 + 1, i / 2);
            }
            cmbWizardType = combos[0];
            cmbWizardStyle = combos[1];
            cmbWizardMake = combos[2];
            cmbWizardModel = combos[3];
            cmbWizardTopWood = combos[4];
            cmbWizardBackWood = combos[5];
            cmbWizardMicMake = combos[6];
            cmbWizardMicModel = combos[7];

            btnWizardBack = new Button();
            btnWizardBack.Text = "< Back";
            btnWizardBack.Click += new EventHandler(btnWizardBack_Click);
            btnWizardClose = new Button();
            btnWizardClose.Text = "Close";
            btnWizardClose.Click += new EventHandler(btnWizardClose_Click);
            tlpWizard.Controls.Add(btnWizardBack, 1, 4);
            tlpWizard.Controls.Add(btnWizardClose, 3, 4);

            dgvWizard = new DataGridView();
            dgvWizard.Dock = DockStyle.Fill;
            dgvWizard.ReadOnly = true;
            dgvWizard.AllowUserToAddRows = false;
            dgvWizard.AllowUserToDeleteRows = false;
            dgvWizard.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvWizard.MultiSelect = false;
            dgvWizard.RowHeadersVisible = false;
            // The grid reuses the library grid's mouse handlers, so mouse presses and moves are
            // handled the same way there.
            dgvWizard.MouseDown += new MouseEventHandler(dgvLibrary_MouseDown);
            dgvWizard.MouseMove += new MouseEventHandler(dgvLibrary_MouseMove);

            // The grid is added before the Top-docked layout panel. WinForms docks the later-added
            // control first, so the grid fills the space left under the combos.
            pnlWizard.Controls.Add(dgvWizard);
            pnlWizard.Controls.Add(tlpWizard);
        }

        private void tsmiImageWizard_Click(object sender, EventArgs e)
        {
            if (pnlWizard == null)
            {
                createWizardPanel();
                splitContainer.Panel2.Controls.Add(pnlWizard);
            }

            // Each opening starts over at stage 1 with only the type list filled and nothing
            // selected, dropping any earlier stages.
            ImageWizardQuery query = new ImageWizardQuery();
            wizardStages.Clear();
            wizardLists = new imageWizardListsStruct();
            wizardLists._stage = 1;
            wizardLists._typeList = query.getAllTypesComboInfo();
            wizardLists._typeSelectedIndex = -1;
            showWizardLists();

            pnlWizard.Visible = true;
            // The panel fills Panel2, and BringToFront puts it above whatever else is there.
            pnlWizard.BringToFront();
        }

        private void btnWizardClose_Click(object sender, EventArgs e)
        {
            pnlWizard.Visible = false;
        }

        private void btnWizardBack_Click(object sender, EventArgs e)
        {
            // With no finished stage there is nothing to restore; the button is also disabled in
            // that case.
            if (wizardStages.Count == 0)
                return;

            // The popped state is the one saved when that stage finished, with its choices and
            // grid, so the earlier stage reappears as it was left and its combos become editable
            // again.
            wizardLists = wizardStages.Pop();
            showWizardLists();
        }

        // stores the finished stage so Back can restore it, and moves on to the next one
        private void nextWizardStage()
        {
            // Called after the finished stage's selection and grid are stored and before the next
            // stage's lists are set.
            wizardStages.Push(wizardLists);
            wizardLists._stage = wizardLists._stage + 1;
        }

        /// <summary>
        /// Wraps the combo's selected text in a one-element list, the form the ImageWizardQuery
        /// filters take.
        /// </summary>
        private static ArrayList wizardChoice(ComboBox combo)
        {
            ArrayList choice = new ArrayList();
            choice.Add(combo.SelectedItem.ToString());
            return choice;
        }

        private void cmbWizard_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combo = sender as ComboBox;
            // A cleared combo reports index -1, and changes made while filling are ignored, so
            // only a real user pick goes on.
            if (isWizardFilling || combo.SelectedIndex < 0)
                return;

            ImageWizardQuery query = new ImageWizardQuery();

            // Within a stage, the first combo only fills the second. Choosing in the second combo
            // completes the stage: it refreshes the grid, works out that stage's instrument list,
            // pushes the state and loads the next stage's first list.
            if (combo == cmbWizardType)
            {
                wizardLists._typeSelectedIndex = combo.SelectedIndex;
                // Picking a type also replaces the grid through the ref argument and clears the
                // style choice.
                wizardLists._styleList = query.getStylesInfo(combo.SelectedItem.ToString(), ref wizardLists._gridTable);
                wizardLists._styleSelectedIndex = -1;
            }
            else if (combo == cmbWizardStyle)
            {
                wizardLists._styleSelectedIndex = combo.SelectedIndex;
                query.getStylesGridInfo(wizardChoice(cmbWizardType), combo.SelectedItem.ToString(), ref wizardLists._gridTable);
                // The stage list is worked out from the combo selections before nextWizardStage,
                // so the saved entry holds the stage-1 choices and the new list goes only into the
                // next stage.
                ArrayList stage1 = query.getStage1_InstrumentIDInfo(wizardChoice(cmbWizardType), wizardChoice(cmbWizardStyle));
                nextWizardStage();
                wizardLists._stage1List = stage1;
                wizardLists._makeList = query.getAllMakeComboInfo(stage1);
                wizardLists._makeSelectedIndex = -1;
            }
            else if (combo == cmbWizardMake)
            {
                wizardLists._makeSelectedIndex = combo.SelectedIndex;
                // Later stages filter on the instrument list saved for the previous stage, not on
                // the earlier combos.
                wizardLists._modelList = query.getModelGridComboInfo(wizardLists._stage1List, wizardChoice(cmbWizardMake), ref wizardLists._gridTable);
                wizardLists._modelSelectedIndex = -1;
            }
            else if (combo == cmbWizardModel)
            {
                wizardLists._modelSelectedIndex = combo.SelectedIndex;
                query.getMakeModelGridInfo(wizardLists._stage1List, wizardChoice(cmbWizardMake), wizardChoice(cmbWizardModel), ref wizardLists._gridTable);
                ArrayList stage2 = query.getStage2_InstrumentIDInfo(wizardLists._stage1List, wizardChoice(cmbWizardMake), wizardChoice(cmbWizardModel));
                nextWizardStage();
                wizardLists._stage2List = stage2;
                wizardLists._topwoodList = query.getAllTopWoodComboInfo(stage2);
                wizardLists._topwoodSelectedIndex = -1;
            }
            else if (combo == cmbWizardTopWood)
            {
                wizardLists._topwoodSelectedIndex = combo.SelectedIndex;
                wizardLists._backwoodList = query.getBackWoodGridComboInfo(wizardLists._stage2List, wizardChoice(cmbWizardTopWood), ref wizardLists._gridTable);
                wizardLists._backwoodSelectedIndex = -1;
            }
            else if (combo == cmbWizardBackWood)
            {
                wizardLists._backwoodSelectedIndex = combo.SelectedIndex;
                query.getTopNBackWoodGridInfo(wizardLists._stage2List, wizardChoice(cmbWizardTopWood), wizardChoice(cmbWizardBackWood), ref wizardLists._gridTable);
                ArrayList stage3 = query.getStage3_InstrumentIDInfo(wizardLists._stage2List, wizardChoice(cmbWizardTopWood), wizardChoice(cmbWizardBackWood));
                nextWizardStage();
                wizardLists._stage3List = stage3;
                wizardLists._micmakeList = query.getAllMicMakeComboInfo(stage3);
                wizardLists._micmakeSelectedIndex = -1;
            }
            else if (combo == cmbWizardMicMake)
            {
                wizardLists._micmakeSelectedIndex = combo.SelectedIndex;
                wizardLists._micmodelList = query.getMicModelGridComboInfo(wizardLists._stage3List, wizardChoice(cmbWizardMicMake), ref wizardLists._gridTable);
                wizardLists._micmodelSelectedIndex = -1;
            }
            else if (combo == cmbWizardMicModel)
            {
                wizardLists._micmodelSelectedIndex = combo.SelectedIndex;
                // The last combo only narrows the grid; there is no stage 5.
                query.getMicModelGridInfo(wizardLists._stage3List, wizardChoice(cmbWizardMicMake), wizardChoice(cmbWizardMicModel), ref wizardLists._gridTable);
            }

            // Runs after every branch, so the changed lists reach the screen and the current
            // stage's combos are enabled again.
            showWizardLists();
        }

        // puts the lists, selections and grid of wizardLists on screen; only the current stage's lists can be changed
        private void showWizardLists()
        {
            isWizardFilling = true;
            int stage = wizardLists._stage;
            // Type and style are editable only in stage 1, make and model only in stage 2, and so
            // on; earlier stages stay visible but locked.
            fillWizardCombo(cmbWizardType, wizardLists._typeList, wizardLists._typeSelectedIndex, stage == 1);
            fillWizardCombo(cmbWizardStyle, wizardLists._styleList, wizardLists._styleSelectedIndex, stage == 1);
            fillWizardCombo(cmbWizardMake, wizardLists._makeList, wizardLists._makeSelectedIndex, stage == 2);
            fillWizardCombo(cmbWizardModel, wizardLists._modelList, wizardLists._modelSelectedIndex, stage == 2);
            fillWizardCombo(cmbWizardTopWood, wizardLists._topwoodList, wizardLists._topwoodSelectedIndex, stage == 3);
            fillWizardCombo(cmbWizardBackWood, wizardLists._backwoodList, wizardLists._backwoodSelectedIndex, stage == 3);
            fillWizardCombo(cmbWizardMicMake, wizardLists._micmakeList, wizardLists._micmakeSelectedIndex, stage == 4);
            fillWizardCombo(cmbWizardMicModel, wizardLists._micmodelList, wizardLists._micmodelSelectedIndex, stage == 4);
            dgvWizard.DataSource = wizardLists._gridTable;
            // The ImageTypeID column is hidden whenever the grid has a table containing that
            // column.
            if (wizardLists._gridTable != null && dgvWizard.Columns.Contains("ImageTypeID"))
                dgvWizard.Columns["ImageTypeID"].Visible = false;
            // Back is offered only while a finished stage is on the stack.
            btnWizardBack.Enabled = wizardStages.Count > 0;
            isWizardFilling = false;
        }

        private static void fillWizardCombo(ComboBox combo, ArrayList list, int selectedIndex, bool isCurrentStage)
        {
            combo.Items.Clear();
            if (list != null)
                combo.Items.AddRange(list.ToArray());
            // A saved index past the end of the list falls back to no selection: with 3 items, an
            // index of 5 becomes -1.
            combo.SelectedIndex = selectedIndex < combo.Items.Count ? selectedIndex : -1;
            // A combo is enabled only for the current stage and only when its list has items, so a
            // null list gives an empty, disabled combo.
            combo.Enabled = isCurrentStage && combo.Items.Count > 0;
        }
    }
}
