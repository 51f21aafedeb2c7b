/*
 * Validates and compares the per-channel sensor and IO position settings for channel 0 and channel
 * 1 of this page. Two input checks read the range text boxes and stop at the first problem,
 * showing a warning box and returning true. CheckProcessData repairs a LinkerSetting2Info in
 * place: it zeroes duplicate or out-of-range values and toggles controls by the mUnitID threshold
 * of 1536. The editing checks compare the boxes with mNowSet2Info, where a stored 0 means unset
 * and other stored values appear in the boxes as one less. SelectCfgIoTemplateFile picks a .cfg
 * file and asks for confirmation before returning its path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using IOLCfgTool.DataManagement;
using IOLCfgTool.BackupRestore;

namespace IOLCfgTool
{
    public partial class LinkerSettingPage2 : UserControl
    {
        /// <summary>
        /// センサ(AC-SW/PDSIO)盤面情報の範囲チェック
        /// </summary>
        /// <param name="sens1Text1">センサ(AC-SW/PDSIO)盤面情報１TextBox前半</param>
        /// <param name="sens1Text2">センサ(AC-SW/PDSIO)盤面情報１TextBox後半</param>
        /// <param name="sens2Text1">センサ(AC-SW/PDSIO)盤面情報２TextBox前半</param>
        /// <param name="sens2Text2">センサ(AC-SW/PDSIO)盤面情報２TextBox後半</param>
        /// <param name="listIoPos">IO位置情報(装置情報)</param>
        /// <param name="chNo">CHInfo番号</param>
        /// <returns>エラーありの場合true</returns>
        private bool CheckSensRange(TextBox sens1Text1, TextBox sens1Text2, TextBox sens2Text1, TextBox sens2Text2, List<int> listIoPos, int chNo)
        {
            // -1 means "box left empty". Accepted input is 0..63, so -1 can never be mistaken for
            // an entered value.
            int s1 = -1;
            int e1 = -1;

            // A box is parsed only when it has text. An out-of-range number and unparsable text
            // both show the same SENS1 input warning and end the method with true.
            if ("" != sens1Text1.Text)
            {
                try
                {
                    // int.Parse throws FormatException for text like "abc" and OverflowException
                    // for numbers beyond int. The filtered catch below turns both into the same
                    // warning as the range test. That test rejects "64" and "-1".
                    s1 = int.Parse(sens1Text1.Text);
                    if ((s1 < 0) || (64 <= s1))
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_SENS1_RANGE_INPUT,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                }
                catch (SystemException e) when ((e is System.FormatException) ||
                    (e is System.OverflowException))
                {
                    MessageBox.Show(this, Resource.IDS_ERR_SENS1_RANGE_INPUT,
                        Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return true;
                }
            }
            // The end box follows the same rules and message as the start box. Both boxes are
            // parsed before any comparison between them.
            if ("" != sens1Text2.Text)
            {
                try
                {
                    e1 = int.Parse(sens1Text2.Text);
                    if ((e1 < 0) || (64 <= e1))
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_SENS1_RANGE_INPUT,
                                    Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                        return true;
                    }
                }
                catch (SystemException e) when ((e is System.FormatException) ||
                    (e is System.OverflowException))
                {
                    MessageBox.Show(this, Resource.IDS_ERR_SENS1_RANGE_INPUT,
                        Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return true;
                }
            }

            // 入力された両方が対象
            s1 = -1 == s1 ? e1 : s1;
            // With the line above, a single filled box is copied to the empty one, so start "7"
            // with end "" becomes the range 7..7. With both boxes empty the range stays -1..-1.
            // That range passes the order, in-use and width tests, because -1 cannot cover a
            // non-negative position.
            e1 = -1 == e1 ? s1 : e1;

            // チェック１：始点 <= 終点
            if (s1 > e1)
            {
                // Reached, for example, for start 10 and end 5. Checking the order first keeps the
                // width test below from ever seeing a negative difference.
                MessageBox.Show(this, Resource.IDS_ERR_SENS1_RANGE_COMPAR,
                    Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return true;
            }

            // チェック３：CH0AC-SW IO位置情報入力有り
            // 入力位置が使用されているかをチェック
            if (chNo == 0)
            {
                // The in-use test runs only when channel 0's sensor checkbox is checked. Each
                // non-empty IO position box is tested against the range inclusively at both ends.
                // With range 4..9, a position box holding "9" is rejected, and "10" is not.
                if (ch0SensCheck.Checked)
                {
                    // The IO position boxes are parsed with int.Parse outside any try block, so
                    // this test relies on them holding numeric text. The catch blocks above cover
                    // only the range boxes.
                    if ((ch0IoPos1Text.Text != "") && (s1 <= int.Parse(ch0IoPos1Text.Text)) && (e1 >= int.Parse(ch0IoPos1Text.Text)))
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_SENS1_RANGE_IN_USE,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                    if ((ch0IoPos2Text.Text != "") && (s1 <= int.Parse(ch0IoPos2Text.Text)) && (e1 >= int.Parse(ch0IoPos2Text.Text)))
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_SENS1_RANGE_IN_USE,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                    if ((ch0IoPos3Text.Text != "") && (s1 <= int.Parse(ch0IoPos3Text.Text)) && (e1 >= int.Parse(ch0IoPos3Text.Text)))
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_SENS1_RANGE_IN_USE,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                    if ((ch0IoPos4Text.Text != "") && (s1 <= int.Parse(ch0IoPos4Text.Text)) && (e1 >= int.Parse(ch0IoPos4Text.Text)))
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_SENS1_RANGE_IN_USE,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                }

            }
            else if (chNo == 1)
            {
                // Channel 1 runs the same four-box test on its own controls. A chNo other than 0
                // or 1 skips the in-use test entirely.
                if (ch1SensCheck.Checked)
                {
                    if ((ch1IoPos1Text.Text != "") && (s1 <= int.Parse(ch1IoPos1Text.Text)) && (e1 >= int.Parse(ch1IoPos1Text.Text)))
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_SENS1_RANGE_IN_USE,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                    if ((ch1IoPos2Text.Text != "") && (s1 <= int.Parse(ch1IoPos2Text.Text)) && (e1 >= int.Parse(ch1IoPos2Text.Text)))
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_SENS1_RANGE_IN_USE,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                    if ((ch1IoPos3Text.Text != "") && (s1 <= int.Parse(ch1IoPos3Text.Text)) && (e1 >= int.Parse(ch1IoPos3Text.Text)))
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_SENS1_RANGE_IN_USE,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                    if ((ch1IoPos4Text.Text != "") && (s1 <= int.Parse(ch1IoPos4Text.Text)) && (e1 >= int.Parse(ch1IoPos4Text.Text)))
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_SENS1_RANGE_IN_USE,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                }
            }

            // チェック４：範囲幅は16未満
            if ((e1 - s1) >= 16)
            {
                // A difference of 16 or more is rejected, so 0..15 (difference 15, sixteen
                // positions) passes and 0..16 fails. This test follows the in-use test, so the
                // in-use message is the one shown when both apply.
                MessageBox.Show(this, Resource.IDS_ERR_SENS1_RANGE_DIFF_OVER,
                    Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return true;
            }

            // The second range is reached only after the first has passed every test. It gets the
            // same parse, copy, order and width rules with its own SENS2 messages. It is not
            // tested against the IO position boxes.
            int s2 = -1;
            int e2 = -1;

            if ("" != sens2Text1.Text)
            {
                try
                {
                    s2 = int.Parse(sens2Text1.Text);
                    if ((s2 < 0) || (64 <= s2))
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_SENS2_RANGE_INPUT,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                }
                catch (SystemException e) when ((e is System.FormatException) ||
                    (e is System.OverflowException))
                {
                    MessageBox.Show(this, Resource.IDS_ERR_SENS2_RANGE_INPUT,
                        Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return true;
                }
            }
            if ("" != sens2Text2.Text)
            {
                try
                {
                    e2 = int.Parse(sens2Text2.Text);
                    if ((e2 < 0) || (64 <= e2))
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_SENS2_RANGE_INPUT,
                                    Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                        return true;
                    }
                }
                catch (SystemException e) when ((e is System.FormatException) ||
                    (e is System.OverflowException))
                {
                    MessageBox.Show(this, Resource.IDS_ERR_SENS2_RANGE_INPUT,
                        Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return true;
                }
            }

            // 入力された両方が対象
            s2 = -1 == s2 ? e2 : s2;
            e2 = -1 == e2 ? s2 : e2;

            // Same order test as for the first range. For example, 20..12 is rejected here before
            // the width is computed.
            if (s2 > e2)
            {
                MessageBox.Show(this, Resource.IDS_ERR_SENS2_RANGE_COMPAR,
                    Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return true;
            }

            // チェック４：範囲幅は16未満
            if ((e2 - s2) >= 16)
            {
                MessageBox.Show(this, Resource.IDS_ERR_SENS2_RANGE_DIFF_OVER,
                    Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return true;
            }

            // Reached only when both ranges passed every test. Empty ranges count as passing.
            return false;
        }

        /// <summary>
        /// センサ(AC-SW/PDSIO)盤面情報の未入力チェック
        /// </summary>
        /// <returns>エラーありの場合true</returns>
        private bool CheckSensRangeEmpty()
        {

            // Four checkbox and range pairs are examined in a fixed order: ch0 first range, ch0
            // bit range, ch1 first range, ch1 bit range. The first failing pair is reported.
            // Unchecked pairs are ignored. The box contents are not validated here.
            if (ch0SensCheck.Checked)
            {
                // A pair fails only when exactly one of its two boxes has text. Both empty means
                // no range, and both filled is left for CheckSensRange to judge.
                if (("" != ch0Sens1RangeText1.Text) || ("" != ch0Sens1RangeText2.Text))
                {
                    if ("" == ch0Sens1RangeText1.Text)
                    {
                        // Focus moves to the box that still needs a value before the warning is
                        // shown, so that box is the one the message concerns.
                        ch0Sens1RangeText1.Focus();
                        MessageBox.Show(this, Resource.IDS_ERR_SENS_RANGE_1_EMPTY,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                    if ("" == ch0Sens1RangeText2.Text)
                    {
                        ch0Sens1RangeText2.Focus();
                        MessageBox.Show(this, Resource.IDS_ERR_SENS_RANGE_1_EMPTY,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                }
            }

            // The bit range pair uses the RANGE_2 empty message, while the first range pair above
            // uses RANGE_1.
            if (ch0SensBitCheck.Checked)
            {
                if (("" != ch0SensBitRangeText1.Text) || ("" != ch0SensBitRangeText2.Text))
                {
                    if ("" == ch0SensBitRangeText1.Text)
                    {
                        ch0SensBitRangeText1.Focus();
                        MessageBox.Show(this, Resource.IDS_ERR_SENS_RANGE_2_EMPTY,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                    if ("" == ch0SensBitRangeText2.Text)
                    {
                        ch0SensBitRangeText2.Focus();
                        MessageBox.Show(this, Resource.IDS_ERR_SENS_RANGE_2_EMPTY,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                }
            }

            // Channel 1 repeats the two pair checks with its own checkboxes and boxes, in the same
            // order.
            if (ch1SensCheck.Checked)
            {
                if (("" != ch1Sens1RangeText1.Text) || ("" != ch1Sens1RangeText2.Text))
                {
                    if ("" == ch1Sens1RangeText1.Text)
                    {
                        ch1Sens1RangeText1.Focus();
                        MessageBox.Show(this, Resource.IDS_ERR_SENS_RANGE_1_EMPTY,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                    if ("" == ch1Sens1RangeText2.Text)
                    {
                        ch1Sens1RangeText2.Focus();
                        MessageBox.Show(this, Resource.IDS_ERR_SENS_RANGE_1_EMPTY,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                }
            }

            if (ch1SensBitCheck.Checked)
            {
                if (("" != ch1SensBitRangeText1.Text) || ("" != ch1SensBitRangeText2.Text))
                {
                    if ("" == ch1SensBitRangeText1.Text)
                    {
                        ch1SensBitRangeText1.Focus();
                        MessageBox.Show(this, Resource.IDS_ERR_SENS_RANGE_2_EMPTY,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                    if ("" == ch1SensBitRangeText2.Text)
                    {
                        ch1SensBitRangeText2.Focus();
                        MessageBox.Show(this, Resource.IDS_ERR_SENS_RANGE_2_EMPTY,
                            Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return true;
                    }
                }
            }
            // False when no checked pair is half-filled.
            return false;
        }

        /// <summary>
        /// Checks a settings object field by field and repairs it in place. Each bad value is set
        /// to 0 or false, and the method continues, so one call cleans every field. It also
        /// switches sensor group controls on or off according to mUnitID, so it changes the page as
        /// well as set2Info.
        /// </summary>
        private bool CheckProcessData(LinkerSetting2Info set2Info)
        {
            // Set to true by any reset and never set back, so the result reports whether anything
            // was repaired anywhere.
            bool isErrors = false;
            // Holds the distinct nonzero IO positions of the channel being processed. The
            // duplicate test, the device IO count and the range overlap test all read it.
            List<ushort> listUsedIoPos = new List<ushort>();

            // PDIO_POS1～PDIO_POS5					
            if (0 != set2Info.ch0PdIoPos1)
            {
                // 0 means no position and is skipped. A value already in the list is a duplicate:
                // it is zeroed and flagged, and the first occurrence stays. For example, positions
                // 3,5,3,0,7 leave 3,5,0,0,7 and a list of {3,5,7}.
                if (listUsedIoPos.Contains(set2Info.ch0PdIoPos1))
                {
                    isErrors = true;
                    set2Info.ch0PdIoPos1 = 0;
                }
                else
                {
                    listUsedIoPos.Add(set2Info.ch0PdIoPos1);
                }
            }
            if (0 != set2Info.ch0PdIoPos2)
            {
                if (listUsedIoPos.Contains(set2Info.ch0PdIoPos2))
                {
                    isErrors = true;
                    set2Info.ch0PdIoPos2 = 0;
                }
                else
                {
                    listUsedIoPos.Add(set2Info.ch0PdIoPos2);
                }
            }
            if (0 != set2Info.ch0PdIoPos3)
            {
                if (listUsedIoPos.Contains(set2Info.ch0PdIoPos3))
                {
                    isErrors = true;
                    set2Info.ch0PdIoPos3 = 0;
                }
                else
                {
                    listUsedIoPos.Add(set2Info.ch0PdIoPos3);
                }
            }
            if (0 != set2Info.ch0PdIoPos4)
            {
                if (listUsedIoPos.Contains(set2Info.ch0PdIoPos4))
                {
                    isErrors = true;
                    set2Info.ch0PdIoPos4 = 0;
                }
                else
                {
                    listUsedIoPos.Add(set2Info.ch0PdIoPos4);
                }
            }
            if (0 != set2Info.ch0PdIoPos5)
            {
                if (listUsedIoPos.Contains(set2Info.ch0PdIoPos5))
                {
                    isErrors = true;
                    set2Info.ch0PdIoPos5 = 0;
                }
                else
                {
                    listUsedIoPos.Add(set2Info.ch0PdIoPos5);
                }
            }
            // The device IO count is forced to the number of distinct nonzero positions without
            // flagging an error. In the example above it becomes 3 whatever it was before.
            if (listUsedIoPos.Count != set2Info.ch0DevIoNum)
            {
                set2Info.ch0DevIoNum = (ushort)listUsedIoPos.Count;
            }

            // CH0_PD1_START_POS、CH0_PD1_END_POS
            if ((64 < set2Info.ch0Pd1StartPos) || (64 < set2Info.ch0Pd1EndPos) ||
                    (set2Info.ch0Pd1StartPos > set2Info.ch0Pd1EndPos))
            {
                // チェックエラー
                isErrors = true;
                // A start or end above 64, or a start after its end, clears both ends and the
                // setting flag. Examples are 10..5 and 0..65. Values 0..64 in order pass on to the
                // unit-specific checks.
                set2Info.ch0Pd1StartPos = 0;
                set2Info.ch0Pd1EndPos = 0;
                set2Info.ch0Pd1Setting = false;
            }
            else
            {
                // Below unit ID 1536 the first range needs no further test, and the group for the
                // second range is enabled. At 1536 or above, the range must be either fully set or
                // fully unset, and a full range must not cover any used IO position.
                if (mUnitID < 1536)
                {
                    ch0SensBitGroup.Enabled = true;
                }
                else
                {
                    // Start is already known to be no greater than end, so "exactly one end is 0"
                    // can only mean start 0 with a nonzero end, such as 0..6, which is reset. 0..0
                    // means no range and is kept.
                    if ((set2Info.ch0Pd1StartPos == 0) || (set2Info.ch0Pd1EndPos == 0))
                    {
                        if ((set2Info.ch0Pd1StartPos != 0) || (set2Info.ch0Pd1EndPos != 0))
                        {
                            // チェックエラー
                            isErrors = true;
                            set2Info.ch0Pd1StartPos = 0;
                            set2Info.ch0Pd1EndPos = 0;
                            set2Info.ch0Pd1Setting = false;
                        }
                    }
                    else
                    {
                        if (set2Info.ch0Pd1StartPos != 0)
                        {
                            // Each distinct IO position is compared inclusively with the range.
                            // With positions {3,5,7} and range 4..6, position 5 falls inside, so
                            // the range is cleared and the loop stops, since nothing is left to
                            // test. Both values are compared in the same stored form.
                            foreach (ushort pos in listUsedIoPos)
                            {
                                int p = pos;
                                if ((set2Info.ch0Pd1StartPos <= p) &&
                                        (set2Info.ch0Pd1EndPos >= p))
                                {
                                    // チェックエラー
                                    isErrors = true;
                                    set2Info.ch0Pd1StartPos = 0;
                                    set2Info.ch0Pd1EndPos = 0;
                                    set2Info.ch0Pd1Setting = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }


            // CH0_PD2_START_POS、CH0_PD2_END_POS
            if ((64 < set2Info.ch0Pd2StartPos) || (64 < set2Info.ch0Pd2EndPos) ||
                    (set2Info.ch0Pd2StartPos > set2Info.ch0Pd2EndPos))
            {
                // チェックエラー
                isErrors = true;
                set2Info.ch0Pd2StartPos = 0;
                set2Info.ch0Pd2EndPos = 0;
                set2Info.ch0Pd2Setting = false;
            }
            else
            {
                // At unit ID 1536 or above, a second range that passed the tests above is still
                // cleared, without flagging an error. Its checkbox is unchecked, its boxes are
                // made read-only and its group is disabled, while the first range's group is
                // enabled.
                if (mUnitID >= 1536)
                {
                    set2Info.ch0Pd2StartPos = 0;
                    set2Info.ch0Pd2EndPos = 0;
                    set2Info.ch0Pd2Setting = false;

                    ch0SensBitCheck.Checked = false;
                    ch0SensBitRangeText1.ReadOnly = true;
                    ch0SensBitRangeText2.ReadOnly = true;
                    ch0SensBitGroup.Enabled = false;
                    ch0SensGroup.Enabled = true;
                }
                else
                {
                    // Below 1536 only a half-set second range is rejected. There is no overlap
                    // test against IO positions here.
                    if ((set2Info.ch0Pd2StartPos == 0) || (set2Info.ch0Pd2EndPos == 0))
                    {
                        if ((set2Info.ch0Pd2StartPos != 0) || (set2Info.ch0Pd2EndPos != 0))
                        {
                            // チェックエラー
                            isErrors = true;
                            set2Info.ch0Pd2StartPos = 0;
                            set2Info.ch0Pd2EndPos = 0;
                            set2Info.ch0Pd2Setting = false;
                        }
                    }
                }
            }

            // CH0_IN_LED
            if (5 < set2Info.ch0InLed)
            {
                // チェックエラー
                isErrors = true;
                // Accepted values are 0..5. Anything larger is reset to 0 and flagged.
                set2Info.ch0InLed = 0;
            }

            // PDIO_POS1～PDIO_POS5					
            listUsedIoPos.Clear();
            // The list was cleared just above, so channel 1's duplicates and overlaps are judged
            // only against channel 1's own positions. The channel 1 part repeats every channel 0
            // rule with ch1 fields and controls.
            if (0 != set2Info.ch1PdIoPos1)
            {
                if (listUsedIoPos.Contains(set2Info.ch1PdIoPos1))
                {
                    isErrors = true;
                    set2Info.ch1PdIoPos1 = 0;
                }
                else
                {
                    listUsedIoPos.Add(set2Info.ch1PdIoPos1);
                }
            }
            if (0 != set2Info.ch1PdIoPos2)
            {
                if (listUsedIoPos.Contains(set2Info.ch1PdIoPos2))
                {
                    isErrors = true;
                    set2Info.ch1PdIoPos2 = 0;
                }
                else
                {
                    listUsedIoPos.Add(set2Info.ch1PdIoPos2);
                }
            }
            if (0 != set2Info.ch1PdIoPos3)
            {
                if (listUsedIoPos.Contains(set2Info.ch1PdIoPos3))
                {
                    isErrors = true;
                    set2Info.ch1PdIoPos3 = 0;
                }
                else
                {
                    listUsedIoPos.Add(set2Info.ch1PdIoPos3);
                }
            }
            if (0 != set2Info.ch1PdIoPos4)
            {
                if (listUsedIoPos.Contains(set2Info.ch1PdIoPos4))
                {
                    isErrors = true;
                    set2Info.ch1PdIoPos4 = 0;
                }
                else
                {
                    listUsedIoPos.Add(set2Info.ch1PdIoPos4);
                }
            }
            if (0 != set2Info.ch1PdIoPos5)
            {
                if (listUsedIoPos.Contains(set2Info.ch1PdIoPos5))
                {
                    isErrors = true;
                    set2Info.ch1PdIoPos5 = 0;
                }
                else
                {
                    listUsedIoPos.Add(set2Info.ch1PdIoPos5);
                }
            }
            // Same silent count correction as for channel 0.
            if (listUsedIoPos.Count != set2Info.ch1DevIoNum)
            {
                set2Info.ch1DevIoNum = (ushort)listUsedIoPos.Count;
            }

            // CH1_PD1_START_POS、CH1_PD1_END_POS
            if ((64 < set2Info.ch1Pd1StartPos) || (64 < set2Info.ch1Pd1EndPos) ||
                    (set2Info.ch1Pd1StartPos > set2Info.ch1Pd1EndPos))
            {
                // チェックエラー
                isErrors = true;
                // Same reset as channel 0 for a range above 64 or in reverse order.
                set2Info.ch1Pd1StartPos = 0;
                set2Info.ch1Pd1EndPos = 0;
                set2Info.ch1Pd1Setting = false;
            }
            else
            {
                // Same 1536 threshold: below it only the bit group is enabled, and at or above it
                // the half-set and overlap rules apply.
                if (mUnitID < 1536)
                {
                    ch1SensBitGroup.Enabled = true;
                }
                else
                {
                    if ((set2Info.ch1Pd1StartPos == 0) || (set2Info.ch1Pd1EndPos == 0))
                    {
                        if ((set2Info.ch1Pd1StartPos != 0) || (set2Info.ch1Pd1EndPos != 0))
                        {
                            // チェックエラー
                            isErrors = true;
                            set2Info.ch1Pd1StartPos = 0;
                            set2Info.ch1Pd1EndPos = 0;
                            set2Info.ch1Pd1Setting = false;
                        }
                    }
                    else
                    {
                        if (set2Info.ch1Pd1StartPos != 0)
                        {
                            foreach (ushort pos in listUsedIoPos)
                            {
                                int p = pos;
                                if ((set2Info.ch1Pd1StartPos <= p) &&
                                        (set2Info.ch1Pd1EndPos >= p))
                                {
                                    // チェックエラー
                                    isErrors = true;
                                    set2Info.ch1Pd1StartPos = 0;
                                    set2Info.ch1Pd1EndPos = 0;
                                    set2Info.ch1Pd1Setting = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }


            // CH1_PD2_START_POS、CH1_PD2_END_POS
            if ((64 < set2Info.ch1Pd2StartPos) || (64 < set2Info.ch1Pd2EndPos) ||
                    (set2Info.ch1Pd2StartPos > set2Info.ch1Pd2EndPos))
            {
                // チェックエラー
                isErrors = true;
                set2Info.ch1Pd2StartPos = 0;
                set2Info.ch1Pd2EndPos = 0;
                set2Info.ch1Pd2Setting = false;
            }
            else
            {
                // Channel 1's second range is cleared and its controls disabled at 1536 or above,
                // exactly as for channel 0.
                if (mUnitID >= 1536)
                {
                    set2Info.ch1Pd2StartPos = 0;
                    set2Info.ch1Pd2EndPos = 0;
                    set2Info.ch1Pd2Setting = false;

                    ch1SensBitCheck.Checked = false;
                    ch1SensBitRangeText1.ReadOnly = true;
                    ch1SensBitRangeText2.ReadOnly = true;
                    ch1SensBitGroup.Enabled = false;
                    ch1SensGroup.Enabled = true;
                }
                else
                {
                    if ((set2Info.ch1Pd2StartPos == 0) || (set2Info.ch1Pd2EndPos == 0))
                    {
                        if ((set2Info.ch1Pd2StartPos != 0) || (set2Info.ch1Pd2EndPos != 0))
                        {
                            // チェックエラー
                            isErrors = true;
                            set2Info.ch1Pd2StartPos = 0;
                            set2Info.ch1Pd2EndPos = 0;
                            set2Info.ch1Pd2Setting = false;
                        }
                    }
                }
            }

            // CH1_IN_LED
            if (5 < set2Info.ch1InLed)
            {
                // チェックエラー
                isErrors = true;
                set2Info.ch1InLed = 0;
            }

            // True when any field was reset. A device IO count correction alone, such as a stored
            // 4 with only 3 nonzero positions, leaves the result false.
            return isErrors;
        }

        /// <summary>
        /// Returns true if the CH0 IO position boxes differ from mNowSet2Info. Each of the four
        /// boxes is compared, so a position added or removed on the grid counts as an edit.
        /// </summary>
        private bool IsEditingCh0IoInfo()
        {

            // A count different from the one GetCh0IoPoint returns already counts as an edit,
            // before any position is compared.
            if (mNowSet2Info.ch0DevIoNum != GetCh0IoPoint()) { return true; }

            //I/O位置1
            {
                // Each box shows the stored value minus one. The subtraction is done in int, so a
                // stored 0 gives -1, and that matches only an empty box. A stored 13 matches the
                // text "12".
                if (ch0IoPos1Text.Text == "")
                {
                    if ((mNowSet2Info.ch0PdIoPos1 - 1) != -1) { return true; }
                }
                else
                {
                    // Non-empty text goes through ushort.Parse, so this comparison expects the box
                    // to hold a plain number in 0..65535.
                    if ((mNowSet2Info.ch0PdIoPos1 - 1) != ushort.Parse(ch0IoPos1Text.Text)) { return true; }
                }
            }
            //I/O位置2
            {
                if (ch0IoPos2Text.Text == "")
                {
                    if ((mNowSet2Info.ch0PdIoPos2 - 1) != -1) { return true; }
                }
                else
                {
                    if ((mNowSet2Info.ch0PdIoPos2 - 1) != ushort.Parse(ch0IoPos2Text.Text)) { return true; }
                }

            }
            //I/O位置3
            {
                if (ch0IoPos3Text.Text == "")
                {
                    if ((mNowSet2Info.ch0PdIoPos3 - 1) != -1) { return true; }
                }
                else
                {
                    if ((mNowSet2Info.ch0PdIoPos3 - 1) != ushort.Parse(ch0IoPos3Text.Text)) { return true; }
                }

            }
            //I/O位置4
            {
                if (ch0IoPos4Text.Text == "")
                {
                    if ((mNowSet2Info.ch0PdIoPos4 - 1) != -1) { return true; }
                }
                else
                {
                    if ((mNowSet2Info.ch0PdIoPos4 - 1) != ushort.Parse(ch0IoPos4Text.Text)) { return true; }
                }

            }
            // The fifth position has no box. It is compared directly with the fifth entry of
            // mCh0IoPos, without the minus-one offset, and only when that list has at least five
            // entries.
            if (5 <= mCh0IoPos.Count)
            {
                if (mNowSet2Info.ch0PdIoPos5 != mCh0IoPos[4]) { return true; }
            }

            // False when the count and every compared position agree.
            return false;
        }


        /// <summary>
        /// Channel 1 counterpart of IsEditingCh0IoInfo. It compares the count from GetCh1IoPoint,
        /// the four ch1 boxes with the same minus-one offset, and the fifth entry of mCh1IoPos,
        /// returning true at the first difference.
        /// </summary>
        private bool IsEditingCh1IoInfo()
        {

            // A count mismatch returns before any box is parsed.
            if (mNowSet2Info.ch1DevIoNum != GetCh1IoPoint()) { return true; }

            //I/O位置1
            {
                // An empty box matches only a stored 0. A filled box must equal the stored value
                // minus one.
                if (ch1IoPos1Text.Text == "")
                {
                    if ((mNowSet2Info.ch1PdIoPos1 - 1) != -1) { return true; }
                }
                else
                {
                    if ((mNowSet2Info.ch1PdIoPos1 - 1) != ushort.Parse(ch1IoPos1Text.Text)) { return true; }
                }
            }
            //I/O位置2
            {
                if (ch1IoPos2Text.Text == "")
                {
                    if ((mNowSet2Info.ch1PdIoPos2 - 1) != -1) { return true; }
                }
                else
                {
                    if ((mNowSet2Info.ch1PdIoPos2 - 1) != ushort.Parse(ch1IoPos2Text.Text)) { return true; }
                }

            }
            //I/O位置3
            {
                if (ch1IoPos3Text.Text == "")
                {
                    if ((mNowSet2Info.ch1PdIoPos3 - 1) != -1) { return true; }
                }
                else
                {
                    if ((mNowSet2Info.ch1PdIoPos3 - 1) != ushort.Parse(ch1IoPos3Text.Text)) { return true; }
                }

            }
            //I/O位置4
            {
                if (ch1IoPos4Text.Text == "")
                {
                    if ((mNowSet2Info.ch1PdIoPos4 - 1) != -1) { return true; }
                }
                else
                {
                    if ((mNowSet2Info.ch1PdIoPos4 - 1) != ushort.Parse(ch1IoPos4Text.Text)) { return true; }
                }

            }
            // The fifth position is compared without offset, and only when mCh1IoPos has five or
            // more entries.
            if (5 <= mCh1IoPos.Count)
            {
                if (mNowSet2Info.ch1PdIoPos5 != mCh1IoPos[4]) { return true; }
            }

            return false;
        }


        /// <summary>
        /// Returns true when channel 0's shown sensor ranges or their checkboxes differ from
        /// mNowSet2Info. It rebuilds the text each stored value would display and compares it with
        /// the boxes.
        /// </summary>
        private bool IsEditingCh0SensLevel()
        {

            // A stored 0 is shown as "" and any other value as one less, so a stored 5 is expected
            // as "4". The comparison is exact on strings, so "04" or " 4" in a box counts as an
            // edit.
            string s1 = (0 != mNowSet2Info.ch0Pd1StartPos) ? (mNowSet2Info.ch0Pd1StartPos - 1).ToString() : "";
            string e1 = (0 != mNowSet2Info.ch0Pd1EndPos) ? (mNowSet2Info.ch0Pd1EndPos - 1).ToString() : "";
            if ((s1 != ch0Sens1RangeText1.Text) || (e1 != ch0Sens1RangeText2.Text)) { return true; }

            // Both flags are turned into 0 or 1 and compared, so toggling the checkbox alone
            // counts as an edit even when the range text is unchanged.
            int storedPd1Check = mNowSet2Info.ch0Pd1ChackBox ? 1 : 0;
            int shownPd1Check = ch0SensCheck.Checked ? 1 : 0;
            if (storedPd1Check != shownPd1Check) { return true; }

            // The second range is checked against the bit range boxes with the same empty-for-zero
            // and minus-one rule.
            string s2 = (0 != mNowSet2Info.ch0Pd2StartPos) ? (mNowSet2Info.ch0Pd2StartPos - 1).ToString() : "";
            string e2 = (0 != mNowSet2Info.ch0Pd2EndPos) ? (mNowSet2Info.ch0Pd2EndPos - 1).ToString() : "";
            if ((s2 != ch0SensBitRangeText1.Text) || (e2 != ch0SensBitRangeText2.Text)) { return true; }

            int storedPd2Check = mNowSet2Info.ch0Pd2ChackBox ? 1 : 0;
            int shownPd2Check = ch0SensBitCheck.Checked ? 1 : 0;
            if (storedPd2Check != shownPd2Check) { return true; }
            return false;
        }


        /// <summary>
        /// Channel 1 counterpart of IsEditingCh0SensLevel, using the ch1 fields, boxes and
        /// checkboxes in the same order, returning true at the first difference.
        /// </summary>
        private bool IsEditingCh1SensLevel()
        {


            // A stored 0 becomes "" and any other value is shown one lower, so stored 1 expects
            // "0".
            string s1 = (0 != mNowSet2Info.ch1Pd1StartPos) ? (mNowSet2Info.ch1Pd1StartPos - 1).ToString() : "";
            string e1 = (0 != mNowSet2Info.ch1Pd1EndPos) ? (mNowSet2Info.ch1Pd1EndPos - 1).ToString() : "";
            if ((s1 != ch1Sens1RangeText1.Text) || (e1 != ch1Sens1RangeText2.Text)) { return true; }

            int storedPd1Check = mNowSet2Info.ch1Pd1ChackBox ? 1 : 0;
            int shownPd1Check = ch1SensCheck.Checked ? 1 : 0;
            if (storedPd1Check != shownPd1Check) { return true; }


            // The second range is compared with the channel 1 bit range boxes as exact text.
            string s2 = (0 != mNowSet2Info.ch1Pd2StartPos) ? (mNowSet2Info.ch1Pd2StartPos - 1).ToString() : "";
            string e2 = (0 != mNowSet2Info.ch1Pd2EndPos) ? (mNowSet2Info.ch1Pd2EndPos - 1).ToString() : "";
            if ((s2 != ch1SensBitRangeText1.Text) || (e2 != ch1SensBitRangeText2.Text)) { return true; }

            int storedPd2Check = mNowSet2Info.ch1Pd2ChackBox ? 1 : 0;
            int shownPd2Check = ch1SensBitCheck.Checked ? 1 : 0;
            if (storedPd2Check != shownPd2Check) { return true; }
            return false;
        }


        /// <summary>
        /// Returns the full path of a chosen .cfg file. It returns "" if either the file dialog or
        /// the confirmation dialog is not closed with OK, so callers can treat "" as no selection.
        /// </summary>
        private string SelectCfgIoTemplateFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // The first filter entry lists .cfg files and the second lists all files. FilterIndex
            // is 1-based, so 1 preselects the .cfg entry.
            ofd.Filter = "Cfg File (*.cfg)|*.cfg;*.cfg | "
                                 + "すべてのファイル(*.*) | *.*";
            ofd.FilterIndex = 1;
            ofd.Title = Resource.IDS_TITLE_CFG_OPENFILEDIALOG_MESSAGE;
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // whatever folder the user browsed to.
            ofd.RestoreDirectory = true;
            // When a template file name is recorded, the dialog opens in its folder with its name
            // filled in. A null, empty or whitespace name leaves the dialog defaults.
            if (!String.IsNullOrWhiteSpace(BackupRestoreManager.Instance.FileNameTemplate))
            {
                ofd.InitialDirectory = System.IO.Path.GetDirectoryName(BackupRestoreManager.Instance.FileNameTemplate);
                ofd.FileName = System.IO.Path.GetFileName(BackupRestoreManager.Instance.FileNameTemplate);

            }
            // Cancelling the file dialog returns "" before any confirmation is shown.
            if (DialogResult.OK != ofd.ShowDialog())
            {
                return "";
            }


            // The confirmation dialog is disposed by the using block. Anything other than OK
            // returns "", so the chosen file is not used.
            using (ParamRWMsgDlg msgDlg = new ParamRWMsgDlg())
            {
                msgDlg.titleText = Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE;
                msgDlg.messageText = Resource.IDS_MSG_RESTORE_CFG_TEMPLATE;
                if (DialogResult.OK != msgDlg.ShowDialog())
                {
                    return "";
                }
            }
            // Reached only after both dialogs returned OK.
            return ofd.FileName;
        }
    }
}
