/*
 * Loads restored template I/O data into the channel 0 and channel 1 controls of
 * LinkerSettingPage2, rebuilds a channel's position list when its sensing checkbox changes, and
 * recolours one cell of the channel 0 position grids. Positions and sensing bounds are stored one
 * higher than the number shown in the text boxes, so stored 0 means an empty position slot and -1
 * means an unset bound. The per-channel lists mCh0IoPos and mCh1IoPos are the shared state: each
 * method refills one of them and then hands it to ChangeIoPosGrid. Loading clears the boxes,
 * resets the grids and fills the texts and list before the sensing ranges are written back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IOLCfgTool.BackupRestore;

namespace IOLCfgTool
{
    public partial class LinkerSettingPage2 : UserControl
    {
        /// <summary>
        /// Applies a template's channel 0 data to the page and may modify ioInfo itself. It fills
        /// missing sensing bounds, trims positions, drops a sensing range that overlaps a position
        /// and reports the outcome. It then clears and repopulates every channel 0 box, grid and
        /// checkbox from the adjusted ioInfo.
        /// </summary>
        private void SetCh0Group(TemplateIoInfo ioInfo)
        {
            // Only when the template carries neither bound does it fall back to what is currently
            // typed in the range boxes. A template with one bound set keeps it, and the other
            // bound is filled in below.
            if ((ioInfo.sensing1_start == -1) && (ioInfo.sensing1_end == -1))
            {
                // Box text is zero-based and is stored plus one, so "3" becomes 4, and an empty
                // box becomes -1. int.Parse throws on text that is not a number.
                ioInfo.sensing1_start = ch0Sens1RangeText1.Text != "" ? (int.Parse(ch0Sens1RangeText1.Text) + 1) : -1;
                ioInfo.sensing1_end = ch0Sens1RangeText2.Text != "" ? (int.Parse(ch0Sens1RangeText2.Text) + 1) : -1;
            }

            // If only one bound is unset it copies the other, making a one-point range. For
            // example, start 5 and end -1 become 5..5. When both are -1 they stay -1.
            ioInfo.sensing1_start = ((-1) == ioInfo.sensing1_start) ? ioInfo.sensing1_end : ioInfo.sensing1_start;
            ioInfo.sensing1_end = ((-1) == ioInfo.sensing1_end) ? ioInfo.sensing1_start : ioInfo.sensing1_end;

            // The second (bit) sensing range is only read back and normalised when mUnitID is
            // below 1536. Otherwise sensing2 keeps whatever the template held, including a -1
            // pair.
            if (mUnitID < 1536)
            {
                if ((ioInfo.sensing2_start == -1) && (ioInfo.sensing2_end == -1))
                {
                    ioInfo.sensing2_start = ch0SensBitRangeText1.Text != "" ? (int.Parse(ch0SensBitRangeText1.Text) + 1) : -1;
                    ioInfo.sensing2_end = ch0SensBitRangeText2.Text != "" ? (int.Parse(ch0SensBitRangeText2.Text) + 1) : -1;
                }

                ioInfo.sensing2_start = ((-1) == ioInfo.sensing2_start) ? ioInfo.sensing2_end : ioInfo.sensing2_start;
                ioInfo.sensing2_end = ((-1) == ioInfo.sensing2_end) ? ioInfo.sensing2_start : ioInfo.sensing2_end;
            }

            bool isFailed = false;
            // Trims the position list to at most mCh0IoPosMax entries. For example, with a maximum
            // of 2 and four entries, RemoveRange(2, 2) drops the last two.
            if (mCh0IoPosMax < ioInfo.position.Count)
            {
                int index = (int)mCh0IoPosMax;
                int count = ioInfo.position.Count - (int)mCh0IoPosMax;
                ioInfo.position.RemoveRange(index, count);
            }
            // Any stored position that falls inside the inclusive sensing1 range clears that
            // range. For example, range 4..6 with position 5 clears it, and the later display then
            // shows both range boxes empty.
            foreach (int val in ioInfo.position)
            {
                if ((ioInfo.sensing1_start <= val) && (ioInfo.sensing1_end >= val))
                {
                    isFailed = true;
                    // Once cleared to -1, later positions cannot match again unless they are -1 or
                    // below, so the range is cleared at most once in practice.
                    ioInfo.sensing1_start = -1;
                    ioInfo.sensing1_end = -1;
                }
            }

            // Reports success, or warns that the sensing range was cleared; the warning is shown
            // when any overlap was found.
            if(isFailed == false)
            {
                MessageBox.Show(this, Resource.IDS_MSG_LOAD_SUCCESS, Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(this, Resource.IDS_MSG_SENS_RANGE_CLEAR, Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // Empties the range boxes and unchecks both sensing checkboxes before the grids are
            // rebuilt. This way the first DisableIoPosGrid call below sees no range from the
            // previous state.
            ch0Sens1RangeText1.Text = "";
            ch0Sens1RangeText2.Text = "";
            ch0SensCheck.Checked = false;
            ch0SensBitRangeText1.Text = "";
            ch0SensBitRangeText2.Text = "";
            ch0SensBitCheck.Checked = false;
            DisableIoPosGrid(0, ch0Sens1RangeText1, ch0Sens1RangeText2, ch0SensBitRangeText1, ch0SensBitRangeText2, ch0SensCheck, ch0SensBitCheck);

            // Replaces the channel's shared position list with the trimmed template positions.
            // ChangeIoPosGrid reads this list after the texts are filled.
            mCh0IoPos.Clear();
            mCh0IoPos.AddRange(ioInfo.position);

            // Resets the eight 8-bit grids. Their offsets 0, 8 … 56 are the starting bit numbers
            // that ch0IoPosEmpty uses to pick a grid.
            InitIoPosGrid(ch0IoPosGrid1, 0);
            InitIoPosGrid(ch0IoPosGrid2, 8);
            InitIoPosGrid(ch0IoPosGrid3, 16);
            InitIoPosGrid(ch0IoPosGrid4, 24);
            InitIoPosGrid(ch0IoPosGrid5, 32);
            InitIoPosGrid(ch0IoPosGrid6, 40);
            InitIoPosGrid(ch0IoPosGrid7, 48);
            InitIoPosGrid(ch0IoPosGrid8, 56);

            // Shows up to four positions in zero-based form. A count above four matches no case,
            // and then the four boxes keep their current text.
            switch (ioInfo.position.Count)
            {
                case 0:
                    ch0IoPos1Text.Text = "";
                    ch0IoPos2Text.Text = "";
                    ch0IoPos3Text.Text = "";
                    ch0IoPos4Text.Text = "";
                    break;
                case 1:
                    // A stored 0 is an empty slot and shows as blank; any other value shows one
                    // lower, so stored 4 appears as "3".
                    ch0IoPos1Text.Text = (ioInfo.position[0] == 0) ? "" : (ioInfo.position[0] - 1).ToString();
                    ch0IoPos2Text.Text = "";
                    ch0IoPos3Text.Text = "";
                    ch0IoPos4Text.Text = "";
                    break;
                case 2:
                    ch0IoPos1Text.Text = (ioInfo.position[0] == 0) ? "" : (ioInfo.position[0] - 1).ToString();
                    ch0IoPos2Text.Text = (ioInfo.position[1] == 0) ? "" : (ioInfo.position[1] - 1).ToString();
                    ch0IoPos3Text.Text = "";
                    ch0IoPos4Text.Text = "";
                    break;
                case 3:
                    ch0IoPos1Text.Text = (ioInfo.position[0] == 0) ? "" : (ioInfo.position[0] - 1).ToString();
                    ch0IoPos2Text.Text = (ioInfo.position[1] == 0) ? "" : (ioInfo.position[1] - 1).ToString();
                    ch0IoPos3Text.Text = (ioInfo.position[2] == 0) ? "" : (ioInfo.position[2] - 1).ToString();
                    ch0IoPos4Text.Text = "";
                    break;
                case 4:
                    ch0IoPos1Text.Text = (ioInfo.position[0] == 0) ? "" : (ioInfo.position[0] - 1).ToString();
                    ch0IoPos2Text.Text = (ioInfo.position[1] == 0) ? "" : (ioInfo.position[1] - 1).ToString();
                    ch0IoPos3Text.Text = (ioInfo.position[2] == 0) ? "" : (ioInfo.position[2] - 1).ToString();
                    ch0IoPos4Text.Text = (ioInfo.position[3] == 0) ? "" : (ioInfo.position[3] - 1).ToString();
                    break;
            }

            // slot + 1 gives a one-based slot number; zero entries are skipped. The cast to ushort
            // assumes stored positions fit in 0..65535.
            for (int slot = 0; slot < ioInfo.position.Count; slot++)
            {
                if (ioInfo.position[slot] != 0)
                {
                    ReadCh0IoPosStock(slot + 1, (ushort)ioInfo.position[slot]);
                }
            }

            // Updates the point-count box after the stock entries have been read for each
            // non-empty slot.
            ch0IoNumText.Text = (GetCh0IoPoint()).ToString();

            // Redraws the channel 0 grids from mCh0IoPos now that it holds the restored positions.
            ChangeIoPosGrid(0, mCh0IoPos);

            // Writes the sensing bounds back in zero-based form. Values of 0 or -1 show as empty,
            // so a cleared range leaves both boxes blank.
            ch0Sens1RangeText1.Text = 0 < ioInfo.sensing1_start ? (ioInfo.sensing1_start - 1).ToString() : "";
            ch0Sens1RangeText2.Text = 0 < ioInfo.sensing1_end ? (ioInfo.sensing1_end - 1).ToString() : "";
            // The checkbox is ticked only when both bounds have text; a half-filled range leaves
            // it unchecked.
            if (ch0Sens1RangeText1.Text != "" && ch0Sens1RangeText2.Text != "")
                ch0SensCheck.Checked = true;

            ch0SensBitRangeText1.Text = 0 < ioInfo.sensing2_start ? (ioInfo.sensing2_start - 1).ToString() : "";
            ch0SensBitRangeText2.Text = 0 < ioInfo.sensing2_end ? (ioInfo.sensing2_end - 1).ToString() : "";
            if (ch0SensBitRangeText1.Text != "" && ch0SensBitRangeText2.Text != "")
                ch0SensBitCheck.Checked = true;

            // Called again now that the restored range boxes and checkboxes are set, so the grid
            // state reflects the loaded ranges.
            DisableIoPosGrid(0, ch0Sens1RangeText1, ch0Sens1RangeText2, ch0SensBitRangeText1, ch0SensBitRangeText2, ch0SensCheck, ch0SensBitCheck);
            
        }



        /// <summary>
        /// Channel 1 counterpart of SetCh0Group, using the ch1 controls, mCh1IoPos and
        /// mCh1IoPosMax. Unlike channel 0, it always reads back and normalises the sensing2 bounds,
        /// whatever mUnitID is.
        /// </summary>
        private void SetCh1Group(TemplateIoInfo ioInfo)
        {
            bool isFailed = false;
            if ((ioInfo.sensing1_start == -1) && (ioInfo.sensing1_end == -1))
            {
                ioInfo.sensing1_start = ch1Sens1RangeText1.Text != "" ? (int.Parse(ch1Sens1RangeText1.Text) + 1) : -1;
                ioInfo.sensing1_end = ch1Sens1RangeText2.Text != "" ? (int.Parse(ch1Sens1RangeText2.Text) + 1) : -1;
            }
            // Falls back to the bit range boxes only when the template has neither sensing2 bound.
            // Each value follows the same plus-one rule as sensing1.
            if ((ioInfo.sensing2_start == -1) && (ioInfo.sensing2_end == -1))
            {
                ioInfo.sensing2_start = ch1SensBitRangeText1.Text != "" ? (int.Parse(ch1SensBitRangeText1.Text) + 1) : -1;
                ioInfo.sensing2_end = ch1SensBitRangeText2.Text != "" ? (int.Parse(ch1SensBitRangeText2.Text) + 1) : -1;
            }

            ioInfo.sensing1_start = ((-1) == ioInfo.sensing1_start) ? ioInfo.sensing1_end : ioInfo.sensing1_start;
            ioInfo.sensing1_end = ((-1) == ioInfo.sensing1_end) ? ioInfo.sensing1_start : ioInfo.sensing1_end;

            // Same one-sided fill as sensing1: a single set bound becomes a one-point range, and
            // -1/-1 stays unset.
            ioInfo.sensing2_start = ((-1) == ioInfo.sensing2_start) ? ioInfo.sensing2_end : ioInfo.sensing2_start;
            ioInfo.sensing2_end = ((-1) == ioInfo.sensing2_end) ? ioInfo.sensing2_start : ioInfo.sensing2_end;

            // Trims positions to mCh1IoPosMax before the overlap check, so dropped entries cannot
            // clear the range.
            if (mCh1IoPosMax < ioInfo.position.Count)
            {
                int index = (int)mCh1IoPosMax;
                int count = ioInfo.position.Count - (int)mCh1IoPosMax;
                ioInfo.position.RemoveRange(index, count);
            }
            // Only sensing1 is tested against positions; the sensing2 range is kept even if a
            // position falls inside it.
            foreach (int val in ioInfo.position)
            {
                if ((ioInfo.sensing1_start <= val) && (ioInfo.sensing1_end >= val))
                {
                    isFailed = true;
                    ioInfo.sensing1_start = -1;
                    ioInfo.sensing1_end = -1;
                }
            }

            if(isFailed == false)
            {
                MessageBox.Show(this, Resource.IDS_MSG_LOAD_SUCCESS, Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(this, Resource.IDS_MSG_SENS_RANGE_CLEAR, Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            ch1Sens1RangeText1.Text = "";
            ch1Sens1RangeText2.Text = "";
            ch1SensCheck.Checked = false;
            ch1SensBitRangeText1.Text = "";
            ch1SensBitRangeText2.Text = "";
            ch1SensBitCheck.Checked = false;
            DisableIoPosGrid(1, ch1Sens1RangeText1, ch1Sens1RangeText2, ch1SensBitRangeText1, ch1SensBitRangeText2, ch1SensCheck, ch1SensBitCheck);

            // Refills the shared channel 1 list that ChangeIoPosGrid(1, …) reads further down.
            mCh1IoPos.Clear();
            mCh1IoPos.AddRange(ioInfo.position);

            InitIoPosGrid(ch1IoPosGrid1, 0);
            InitIoPosGrid(ch1IoPosGrid2, 8);
            InitIoPosGrid(ch1IoPosGrid3, 16);
            InitIoPosGrid(ch1IoPosGrid4, 24);
            InitIoPosGrid(ch1IoPosGrid5, 32);
            InitIoPosGrid(ch1IoPosGrid6, 40);
            InitIoPosGrid(ch1IoPosGrid7, 48);
            InitIoPosGrid(ch1IoPosGrid8, 56);

            // Same display rule as channel 0: a stored value shows one lower, 0 shows blank, and a
            // count above four leaves the boxes unchanged.
            switch (ioInfo.position.Count)
            {
                case 0:
                    ch1IoPos1Text.Text = "";
                    ch1IoPos2Text.Text = "";
                    ch1IoPos3Text.Text = "";
                    ch1IoPos4Text.Text = "";
                    break;
                case 1:
                    ch1IoPos1Text.Text = (ioInfo.position[0] == 0) ? "" : (ioInfo.position[0] - 1).ToString();
                    ch1IoPos2Text.Text = "";
                    ch1IoPos3Text.Text = "";
                    ch1IoPos4Text.Text = "";
                    break;
                case 2:
                    ch1IoPos1Text.Text = (ioInfo.position[0] == 0) ? "" : (ioInfo.position[0] - 1).ToString();
                    ch1IoPos2Text.Text = (ioInfo.position[1] == 0) ? "" : (ioInfo.position[1] - 1).ToString();
                    ch1IoPos3Text.Text = "";
                    ch1IoPos4Text.Text = "";
                    break;
                case 3:
                    ch1IoPos1Text.Text = (ioInfo.position[0] == 0) ? "" : (ioInfo.position[0] - 1).ToString();
                    ch1IoPos2Text.Text = (ioInfo.position[1] == 0) ? "" : (ioInfo.position[1] - 1).ToString();
                    ch1IoPos3Text.Text = (ioInfo.position[2] == 0) ? "" : (ioInfo.position[2] - 1).ToString();
                    ch1IoPos4Text.Text = "";
                    break;
                case 4:
                    ch1IoPos1Text.Text = (ioInfo.position[0] == 0) ? "" : (ioInfo.position[0] - 1).ToString();
                    ch1IoPos2Text.Text = (ioInfo.position[1] == 0) ? "" : (ioInfo.position[1] - 1).ToString();
                    ch1IoPos3Text.Text = (ioInfo.position[2] == 0) ? "" : (ioInfo.position[2] - 1).ToString();
                    ch1IoPos4Text.Text = (ioInfo.position[3] == 0) ? "" : (ioInfo.position[3] - 1).ToString();
                    break;
            }

            // Slot numbers passed on are one-based. Zero entries are skipped, and each value is
            // narrowed to ushort.
            for (int slot = 0; slot < ioInfo.position.Count; slot++)
            {
                if (ioInfo.position[slot] != 0)
                {
                    ReadCh1IoPosStock(slot + 1, (ushort)ioInfo.position[slot]);
                }
            }

            ch1IoNumText.Text = (GetCh1IoPoint()).ToString();

            ChangeIoPosGrid(1, mCh1IoPos);

            // Zero-based display of the sensing1 bounds. The checkbox is ticked only when both
            // boxes have text.
            ch1Sens1RangeText1.Text = 0 < ioInfo.sensing1_start ? (ioInfo.sensing1_start - 1).ToString() : "";
            ch1Sens1RangeText2.Text = 0 < ioInfo.sensing1_end ? (ioInfo.sensing1_end - 1).ToString() : "";
            if (ch1Sens1RangeText1.Text != "" && ch1Sens1RangeText2.Text != "")
                ch1SensCheck.Checked = true;

            ch1SensBitRangeText1.Text = 0 < ioInfo.sensing2_start ? (ioInfo.sensing2_start - 1).ToString() : "";
            ch1SensBitRangeText2.Text = 0 < ioInfo.sensing2_end ? (ioInfo.sensing2_end - 1).ToString() : "";
            if (ch1SensBitRangeText1.Text != "" && ch1SensBitRangeText2.Text != "")
                ch1SensBitCheck.Checked = true;

            // Re-applies the grid enable state with the restored channel 1 ranges and checkboxes.
            DisableIoPosGrid(1, ch1Sens1RangeText1, ch1Sens1RangeText2, ch1SensBitRangeText1, ch1SensBitRangeText2, ch1SensCheck, ch1SensBitCheck);
            
        }



        private void ch0InLedCombo_SelectedValueChanged(object sender, EventArgs e)
        {

        }

        private void ch1InLedCombo_SelectedValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs when the channel 0 sensing checkbox toggles. It rebuilds mCh0IoPos from the four
        /// position boxes, sets whether the sensing1 range boxes can be edited, then refreshes the
        /// grid state and colours.
        /// </summary>
        private void ch0SensCheck_CheckedChanged(object sender, EventArgs e)
        {
            // The list always ends with exactly four entries, one per box, in box order. int.Parse
            // throws if a box holds non-numeric text.
            mCh0IoPos.Clear();
            // A box with "3" adds 4, and an empty box adds 0, which marks the slot as empty.
            if (ch0IoPos1Text.Text != "")
                mCh0IoPos.Add(int.Parse(ch0IoPos1Text.Text) + 1);
            else if (ch0IoPos1Text.Text == "")
                mCh0IoPos.Add(0);
            if (ch0IoPos2Text.Text != "")
                mCh0IoPos.Add(int.Parse(ch0IoPos2Text.Text) + 1);
            else if (ch0IoPos2Text.Text == "")
                mCh0IoPos.Add(0);
            if (ch0IoPos3Text.Text != "")
                mCh0IoPos.Add(int.Parse(ch0IoPos3Text.Text) + 1);
            else if (ch0IoPos3Text.Text == "")
                mCh0IoPos.Add(0);
            if (ch0IoPos4Text.Text != "")
                mCh0IoPos.Add(int.Parse(ch0IoPos4Text.Text) + 1);
            else if (ch0IoPos4Text.Text == "")
                mCh0IoPos.Add(0);

            // The two conditions are complements, so exactly one branch runs. Checked makes both
            // range boxes editable, and unchecked makes them read-only.
            if (ch0SensCheck.Checked == true)
            {
                ch0Sens1RangeText1.ReadOnly = false;
                ch0Sens1RangeText2.ReadOnly = false;
            }
            else if (ch0SensCheck.Checked == false)
            {
                ch0Sens1RangeText1.ReadOnly = true;
                ch0Sens1RangeText2.ReadOnly = true;
            }
            // The enable state is applied before ChangeIoPosGrid redraws from the list just
            // rebuilt.
            DisableIoPosGrid(0, ch0Sens1RangeText1, ch0Sens1RangeText2, ch0SensBitRangeText1, ch0SensBitRangeText2, ch0SensCheck, ch0SensBitCheck);
            ChangeIoPosGrid(0, mCh0IoPos);
        }

        /// <summary>
        /// Channel 1 version of the same handler, working on the ch1 boxes and mCh1IoPos.
        /// </summary>
        private void ch1SensCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilt to four entries using the same plus-one and empty-as-0 rule as channel 0.
            mCh1IoPos.Clear();
            if (ch1IoPos1Text.Text != "")
                mCh1IoPos.Add(int.Parse(ch1IoPos1Text.Text) + 1);
            else if (ch1IoPos1Text.Text == "")
                mCh1IoPos.Add(0);
            if (ch1IoPos2Text.Text != "")
                mCh1IoPos.Add(int.Parse(ch1IoPos2Text.Text) + 1);
            else if (ch1IoPos2Text.Text == "")
                mCh1IoPos.Add(0);
            if (ch1IoPos3Text.Text != "")
                mCh1IoPos.Add(int.Parse(ch1IoPos3Text.Text) + 1);
            else if (ch1IoPos3Text.Text == "")
                mCh1IoPos.Add(0);
            if (ch1IoPos4Text.Text != "")
                mCh1IoPos.Add(int.Parse(ch1IoPos4Text.Text) + 1);
            else if (ch1IoPos4Text.Text == "")
                mCh1IoPos.Add(0);

            // Toggles only the sensing1 range boxes; the bit range boxes are left as they are.
            if (ch1SensCheck.Checked == true)
            {
                ch1Sens1RangeText1.ReadOnly = false;
                ch1Sens1RangeText2.ReadOnly = false;
            }
            else if (ch1SensCheck.Checked == false)
            {
                ch1Sens1RangeText1.ReadOnly = true;
                ch1Sens1RangeText2.ReadOnly = true;
            }
            DisableIoPosGrid(1, ch1Sens1RangeText1, ch1Sens1RangeText2, ch1SensBitRangeText1, ch1SensBitRangeText2, ch1SensCheck, ch1SensBitCheck);
            ChangeIoPosGrid(1, mCh1IoPos);
        }

        /// <summary>
        /// Restores the look of one cell in a channel 0 grid. nOffset picks the grid and must be 0,
        /// 8 … 56; any other value changes nothing. A yellow cell keeps its background and only
        /// gets black text. Any other cell turns salmon if its bit lies in the bit range, and
        /// otherwise gets the default background.
        /// </summary>
        private void ch0IoPosEmpty(int nOffset, int nColumn, int nRow)
        {
            // Column 0 holds the highest bit of the grid's group of eight. For example, nOffset 8
            // gives bit 15 at column 0 and bit 8 at column 7.
            int nBit = nOffset + 7 - nColumn;

            if (nOffset == 0)
            {
                // Yellow backgrounds are left as they are; only cells of other colours are
                // recoloured here.
                if (ch0IoPosGrid1[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    // Highlighting needs both bounds of the bit range. If either box is empty the
                    // cell gets the default background.
                    if (ch0SensBitRangeText1.Text != "" && ch0SensBitRangeText2.Text != "")
                    {
                        // The box text is compared as typed (zero-based) against nBit, and both
                        // ends are inclusive. Convert.ToUInt16 throws on non-numeric text or
                        // values outside 0..65535.
                        if (nBit >= System.Convert.ToUInt16(ch0SensBitRangeText1.Text) && nBit <= System.Convert.ToUInt16(ch0SensBitRangeText2.Text))
                            ch0IoPosGrid1[nColumn, nRow].Style.BackColor = Color.Salmon;
                        else
                            ch0IoPosGrid1[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                    else
                        ch0IoPosGrid1[nColumn, nRow].Style.BackColor = Color.Empty;
                }
                else if (ch0IoPosGrid1[nColumn, nRow].Style.BackColor == Color.Yellow)
                {
                    // For a yellow cell, only the text colour is reset to black.
                    ch0IoPosGrid1[nColumn, nRow].Style.ForeColor = Color.Black;
                }
            }
            else if (nOffset == 8)
            {

                // Same rule for the second grid, whose cells cover bits 8 to 15.
                if (ch0IoPosGrid2[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    if (ch0SensBitRangeText1.Text != "" && ch0SensBitRangeText2.Text != "")
                    {
                        if (nBit >= System.Convert.ToUInt16(ch0SensBitRangeText1.Text) && nBit <= System.Convert.ToUInt16(ch0SensBitRangeText2.Text))
                            ch0IoPosGrid2[nColumn, nRow].Style.BackColor = Color.Salmon;
                        else
                            ch0IoPosGrid2[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                    else
                        ch0IoPosGrid2[nColumn, nRow].Style.BackColor = Color.Empty;

                }
                else if (ch0IoPosGrid2[nColumn, nRow].Style.BackColor == Color.Yellow)
                {
                    ch0IoPosGrid2[nColumn, nRow].Style.ForeColor = Color.Black;
                }


            }
            else if (nOffset == 16)
            {

                // Third grid, covering bits 16 to 23.
                if (ch0IoPosGrid3[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    if (ch0SensBitRangeText1.Text != "" && ch0SensBitRangeText2.Text != "")
                    {
                        if (nBit >= System.Convert.ToUInt16(ch0SensBitRangeText1.Text) && nBit <= System.Convert.ToUInt16(ch0SensBitRangeText2.Text))
                            ch0IoPosGrid3[nColumn, nRow].Style.BackColor = Color.Salmon;
                        else
                            ch0IoPosGrid3[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                    else
                        ch0IoPosGrid3[nColumn, nRow].Style.BackColor = Color.Empty;
                }
                else if (ch0IoPosGrid3[nColumn, nRow].Style.BackColor == Color.Yellow)
                {
                    ch0IoPosGrid3[nColumn, nRow].Style.ForeColor = Color.Black;
                }
            }
            else if (nOffset == 24)
            {

                // Fourth grid, covering bits 24 to 31.
                if (ch0IoPosGrid4[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    if (ch0SensBitRangeText1.Text != "" && ch0SensBitRangeText2.Text != "")
                    {
                        if (nBit >= System.Convert.ToUInt16(ch0SensBitRangeText1.Text) && nBit <= System.Convert.ToUInt16(ch0SensBitRangeText2.Text))
                            ch0IoPosGrid4[nColumn, nRow].Style.BackColor = Color.Salmon;
                        else
                            ch0IoPosGrid4[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                    else
                        ch0IoPosGrid4[nColumn, nRow].Style.BackColor = Color.Empty;
                }
                else if (ch0IoPosGrid4[nColumn, nRow].Style.BackColor == Color.Yellow)
                {
                    ch0IoPosGrid4[nColumn, nRow].Style.ForeColor = Color.Black;
                }
            }
            else if (nOffset == 32)
            {

                // Fifth grid, covering bits 32 to 39.
                if (ch0IoPosGrid5[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    if (ch0SensBitRangeText1.Text != "" && ch0SensBitRangeText2.Text != "")
                    {
                        if (nBit >= System.Convert.ToUInt16(ch0SensBitRangeText1.Text) && nBit <= System.Convert.ToUInt16(ch0SensBitRangeText2.Text))
                            ch0IoPosGrid5[nColumn, nRow].Style.BackColor = Color.Salmon;
                        else
                            ch0IoPosGrid5[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                    else
                        ch0IoPosGrid5[nColumn, nRow].Style.BackColor = Color.Empty;
                }
                else if (ch0IoPosGrid5[nColumn, nRow].Style.BackColor == Color.Yellow)
                {
                    ch0IoPosGrid5[nColumn, nRow].Style.ForeColor = Color.Black;
                }
            }
            else if (nOffset == 40)
            {

                // Sixth grid, covering bits 40 to 47.
                if (ch0IoPosGrid6[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    if (ch0SensBitRangeText1.Text != "" && ch0SensBitRangeText2.Text != "")
                    {
                        if (nBit >= System.Convert.ToUInt16(ch0SensBitRangeText1.Text) && nBit <= System.Convert.ToUInt16(ch0SensBitRangeText2.Text))
                            ch0IoPosGrid6[nColumn, nRow].Style.BackColor = Color.Salmon;
                        else
                            ch0IoPosGrid6[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                    else
                        ch0IoPosGrid6[nColumn, nRow].Style.BackColor = Color.Empty;
                }
                else if (ch0IoPosGrid6[nColumn, nRow].Style.BackColor == Color.Yellow)
                {
                    ch0IoPosGrid6[nColumn, nRow].Style.ForeColor = Color.Black;
                }
            }
            else if (nOffset == 48)
            {

                // Seventh grid, covering bits 48 to 55.
                if (ch0IoPosGrid7[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    if (ch0SensBitRangeText1.Text != "" && ch0SensBitRangeText2.Text != "")
                    {
                        if (nBit >= System.Convert.ToUInt16(ch0SensBitRangeText1.Text) && nBit <= System.Convert.ToUInt16(ch0SensBitRangeText2.Text))
                            ch0IoPosGrid7[nColumn, nRow].Style.BackColor = Color.Salmon;
                        else
                            ch0IoPosGrid7[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                    else
                        ch0IoPosGrid7[nColumn, nRow].Style.BackColor = Color.Empty;
                }
                else if (ch0IoPosGrid7[nColumn, nRow].Style.BackColor == Color.Yellow)
                {
                    ch0IoPosGrid7[nColumn, nRow].Style.ForeColor = Color.Black;
                }
            }
            else if (nOffset == 56)
            {

                // Last grid, covering bits 56 to 63. An nOffset not matched by any branch falls
                // through without changing a cell.
                if (ch0IoPosGrid8[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    if (ch0SensBitRangeText1.Text != "" && ch0SensBitRangeText2.Text != "")
                    {
                        if (nBit >= System.Convert.ToUInt16(ch0SensBitRangeText1.Text) && nBit <= System.Convert.ToUInt16(ch0SensBitRangeText2.Text))
                            ch0IoPosGrid8[nColumn, nRow].Style.BackColor = Color.Salmon;
                        else
                            ch0IoPosGrid8[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                    else
                        ch0IoPosGrid8[nColumn, nRow].Style.BackColor = Color.Empty;
                }
                else if (ch0IoPosGrid8[nColumn, nRow].Style.BackColor == Color.Yellow)
                {
                    ch0IoPosGrid8[nColumn, nRow].Style.ForeColor = Color.Black;
                }
            }
        }
    
    }
}
