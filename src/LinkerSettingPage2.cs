/*
 * Reads and writes one unit's second linker setting, which has two channels (0 and 1), and keeps
 * it in step with the stored settings and the page controls. Each channel has eight position
 * grids, four position text boxes, two range pairs with check boxes and an LED combo box. A device
 * read or write runs ReadLinkerSeting2 or WriteLinkerSeting2 on a Task.Run worker, then marshals
 * back with Invoke to hide the processing message and report the result. After a good result it
 * stores the record with AddIolLinkerInfo, copies it into mNowSet2Info and, on reads, redraws with
 * UpdatePage. mNowSet2Info is pointed at mSet2Info when it is null, so SetLinkerSetting2Info
 * always has a target. mCh0IoPos and mCh1IoPos hold the stored, one-based positions that the grid
 * and range checks work from.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using IOLCfgTool.DataManagement;
using static IOLCfgTool.DataManagement.DataManager;
using static IOLCfgTool.Communication.SequencerManager;

namespace IOLCfgTool
{
    public partial class LinkerSettingPage2 : UserControl
    {
        /// <summary>
        /// Not called from anywhere. It takes the stored setting for this unit and start I/O number
        /// and shows it. Only when every field is still blank does it read the setting from the
        /// device.
        /// </summary>
        private void readParam_Load()
        {
            // The lookup uses the start I/O number and unit ID. A null result means there is no
            // record, and the blank-field branch below tests for that again before it reads the
            // device.
            LinkerSetting2Info set2Info = SelectLinkerSetting2Info(mStartIoNum, mUnitID);
            if(null != set2Info)
            {
                // A record in the None state is left out of mSet2Info, so the page keeps its
                // defaults.
                if(LinkerSetting2Info.SettingState.None != set2Info.state)
                {
                    mSet2Info.SetLinkerSetting2Info(set2Info);
                    // This is a reference assignment, so from here on mNowSet2Info and mSet2Info
                    // are the same object, and a later SetLinkerSetting2Info on either one changes
                    // both.
                    mNowSet2Info = mSet2Info;
                }
            }
            // UpdatePage runs before the blank test, so the test sees whatever a stored, non-None
            // record put into the controls.
            UpdatePage();

            // The device is read only when all sixteen position and range boxes are empty and
            // neither LED combo box has a selection (-1). One filled box, or one chosen LED entry,
            // is enough to skip the read and keep the stored values.
            if ("" == ch0IoPos1Text.Text && "" == ch0IoPos2Text.Text &&
                "" == ch0IoPos3Text.Text && "" == ch0IoPos4Text.Text &&
                "" == ch1IoPos1Text.Text && "" == ch1IoPos2Text.Text &&
                "" == ch1IoPos3Text.Text && "" == ch1IoPos4Text.Text &&
                "" == ch0Sens1RangeText1.Text && "" == ch0Sens1RangeText2.Text &&
                "" == ch0SensBitRangeText1.Text && "" == ch0SensBitRangeText2.Text &&
                "" == ch1Sens1RangeText1.Text && "" == ch1Sens1RangeText2.Text &&
                "" == ch1SensBitRangeText1.Text && "" == ch1SensBitRangeText2.Text &&
                -1 == ch0InLedCombo.SelectedIndex && -1 == ch1InLedCombo.SelectedIndex)
            {
                // The processing message goes up before the worker starts. The Invoke callback
                // takes it down first, ahead of every return, so no outcome leaves it showing.
                Communication.ProcessingMessage.Instance.EnabledControl = false;
                Communication.ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE3;
                Communication.ProcessingMessage.Instance.Visible = true;

                // A unit with no stored record is read into a new one, which is stored below.
                if(null == set2Info)
                {
                    set2Info = new LinkerSetting2Info();
                }

                // The read blocks, so it runs off the UI thread. set2Info is captured here and
                // that same object is later marked Read and stored.
                System.Threading.Tasks.Task.Run(() =>
                {
                    int ret = ReadLinkerSeting2(mStartIoNum, (UInt16)mUnitID, set2Info);
                    // Controls and MessageBox must be used on the UI thread, so all result
                    // handling is marshalled back here. Invoke waits for the callback to finish.
                    this.Invoke(new Action(() =>
                    {
                        Communication.ProcessingMessage.Instance.EnabledControl = true;
                        Communication.ProcessingMessage.Instance.Visible = false;
                        // TIMEOUT_ERR gets its own timeout message. It must be tested before
                        // the general non-zero check, or it would show the generic read error
                        // instead.
                        if ((int)Communication.SequencerManager.EnumResult.TIMEOUT_ERR == ret)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT,
                                Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // Any other non-zero code counts as a failed read. The return leaves the
                        // stored record and the page untouched.
                        if (0 != ret)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_READ_FAILED, 
                                Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // The state becomes Read only after a successful call, because both
                        // failure paths return before this line.
                        set2Info.state = LinkerSetting2Info.SettingState.Read;

                        //==バリデーションチェック
                        if(true == CheckProcessData(set2Info))
                        {
                            //申し訳ございません、データが正しくありません。 
                            //注：リンカSetting2情報は初期化しない
                            MessageBox.Show(this, Resource.IDS_ERR_READ_DATA_INVALID,
                                Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // CheckProcessData returning true marks the data invalid. The success
                            // message is shown only when it returns false.
                            MessageBox.Show(this, Resource.IDS_MSG_SETTING_READ_SUCCESS,
                                Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        // The record is stored whichever message was shown above, so data flagged
                        // as invalid is still kept and displayed.
                        AddIolLinkerInfo(mStartIoNum, mUnitID, set2Info);
                        // mNowSet2Info is still null when the load found no record or a None
                        // record. Pointing it at mSet2Info gives SetLinkerSetting2Info a target
                        // and lets UpdatePage show the values that were just read.
                        if(null == mNowSet2Info)
                        {
                            mNowSet2Info = mSet2Info;
                        }
                        mNowSet2Info.SetLinkerSetting2Info(set2Info);
                        UpdatePage();
                    }));
                });
            }
        }

        /// <summary>
        /// The third argument is the grid's base position, which grows by 8 per grid: 0, 8, 16 and
        /// so on up to 56 for grid 8. A zero result from SelectCh0IoPosGrid ends the handler. Any
        /// other result refreshes ch0IoNumText from GetCh0IoPoint.
        /// </summary>
        private void ch0IoPosGrid1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh0IoPosGrid(sender, e, 0))
            {
                return;
            }
            ch0IoNumText.Text = GetCh0IoPoint().ToString();
        }
        private void ch0IoPosGrid2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh0IoPosGrid(sender, e, 8))
            {
                return;
            }
            ch0IoNumText.Text = GetCh0IoPoint().ToString();
        }

        private void ch0IoPosGrid3_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh0IoPosGrid(sender, e, 16))
            {
                return;
            }
            ch0IoNumText.Text = GetCh0IoPoint().ToString();
        }

        private void ch0IoPosGrid4_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh0IoPosGrid(sender, e, 24))
            {
                return;
            }
            ch0IoNumText.Text = GetCh0IoPoint().ToString();
        }

        private void ch0IoPosGrid5_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh0IoPosGrid(sender, e, 32))
            {
                return;
            }
            ch0IoNumText.Text = GetCh0IoPoint().ToString();
        }

        private void ch0IoPosGrid6_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh0IoPosGrid(sender, e, 40))
            {
                return;
            }
            ch0IoNumText.Text = GetCh0IoPoint().ToString();
        }

        private void ch0IoPosGrid7_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh0IoPosGrid(sender, e, 48))
            {
                return;
            }
            ch0IoNumText.Text = GetCh0IoPoint().ToString();
        }

        private void ch0IoPosGrid8_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh0IoPosGrid(sender, e, 56))
            {
                return;
            }
            ch0IoNumText.Text = GetCh0IoPoint().ToString();
        }

        /// <summary>
        /// This is the channel 1 version of the grid handlers. It has the same base offsets 0 to 56
        /// and the same zero-result early return, but uses SelectCh1IoPosGrid and ch1IoNumText.
        /// </summary>
        private void ch1IoPosGrid1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh1IoPosGrid(sender, e, 0))
            {
                return;
            }
            ch1IoNumText.Text = GetCh1IoPoint().ToString();
        }

        private void ch1IoPosGrid2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh1IoPosGrid(sender, e, 8))
            {
                return;
            }
            ch1IoNumText.Text = GetCh1IoPoint().ToString();
        }

        private void ch1IoPosGrid3_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh1IoPosGrid(sender, e, 16))
            {
                return;
            }
            ch1IoNumText.Text = GetCh1IoPoint().ToString();
        }

        private void ch1IoPosGrid4_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh1IoPosGrid(sender, e, 24))
            {
                return;
            }
            ch1IoNumText.Text = GetCh1IoPoint().ToString();
        }

        private void ch1IoPosGrid5_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh1IoPosGrid(sender, e, 32))
            {
                return;
            }
            ch1IoNumText.Text = GetCh1IoPoint().ToString();
        }

        private void ch1IoPosGrid6_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh1IoPosGrid(sender, e, 40))
            {
                return;
            }
            ch1IoNumText.Text = GetCh1IoPoint().ToString();
        }

        private void ch1IoPosGrid7_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh1IoPosGrid(sender, e, 48))
            {
                return;
            }
            ch1IoNumText.Text = GetCh1IoPoint().ToString();
        }

        private void ch1IoPosGrid8_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 == SelectCh1IoPosGrid(sender, e, 56))
            {
                return;
            }
            ch1IoNumText.Text = GetCh1IoPoint().ToString();
        }

        /// <summary>
        /// The grid is taken from sender, so this handler works for any DataGridView it is wired
        /// to. Clearing CurrentCell when the pointer leaves a cell stops a current cell from
        /// staying highlighted.
        /// </summary>
        private void allIoPosGrid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView gridView = (DataGridView)sender;
            gridView.CurrentCell = null;
        }

        /// <summary>
        /// Clearing ActiveControl takes focus off the box, so pressing Enter ends the entry the way
        /// leaving the box does, and its Leave handler runs.
        /// </summary>
        private void ch0Sens1RangeText1_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Return == e.KeyCode)
            {
                this.ActiveControl = null;
            }
        }
        /// <summary>
        /// This box has no key filter, so any character can be typed. Only the bit-range boxes
        /// below limit input to digits.
        /// </summary>
        private void ch0Sens1RangeText1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// All four range boxes and both check boxes of channel 0 are passed every time, so
        /// DisableIoPosGrid judges the change against the whole channel and not just the box that
        /// lost focus. ChangeIoPosGrid then redraws the grids from mCh0IoPos.
        /// </summary>
        private void ch0Sens1RangeText1_Leave(object sender, EventArgs e)
        {
            DisableIoPosGrid(0, ch0Sens1RangeText1, ch0Sens1RangeText2,
                ch0SensBitRangeText1, ch0SensBitRangeText2, ch0SensCheck, ch0SensBitCheck);
            ChangeIoPosGrid(0, mCh0IoPos);
        }

        private void ch0Sens1RangeText2_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Return == e.KeyCode)
            {
                this.ActiveControl = null;
            }
        }

        private void ch0Sens1RangeText2_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// This is the same pair of calls as the other channel 0 range boxes, so leaving any of the
        /// four boxes gives the same result.
        /// </summary>
        private void ch0Sens1RangeText2_Leave(object sender, EventArgs e)
        {
            DisableIoPosGrid(0, ch0Sens1RangeText1, ch0Sens1RangeText2,
                ch0SensBitRangeText1, ch0SensBitRangeText2, ch0SensCheck, ch0SensBitCheck);
            ChangeIoPosGrid(0, mCh0IoPos);

        }

        private void ch0SensBitRangeText1_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Return == e.KeyCode)
            {
                this.ActiveControl = null;
            }
        }

        /// <summary>
        /// Digits '0' to '9' and backspace pass through unchanged, and any other key is swallowed
        /// by setting Handled. For example '7' is accepted and '-' or '.' is dropped.
        /// </summary>
        private void ch0SensBitRangeText1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ('0' <= e.KeyChar && '9' >= e.KeyChar)
            {
            }
            else if ('\b' != e.KeyChar)
            {
                e.Handled = true;
            }
        }

        private void ch0SensBitRangeText1_Leave(object sender, EventArgs e)
        {
            DisableIoPosGrid(0, ch0Sens1RangeText1, ch0Sens1RangeText2,
                ch0SensBitRangeText1, ch0SensBitRangeText2, ch0SensCheck, ch0SensBitCheck);
            ChangeIoPosGrid(0, mCh0IoPos);
        }

        private void ch0SensBitRangeText2_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Return == e.KeyCode)
            {
                this.ActiveControl = null;
            }
        }

        /// <summary>
        /// This uses the same digit-and-backspace filter as the first channel 0 bit-range box.
        /// </summary>
        private void ch0SensBitRangeText2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ('0' <= e.KeyChar && '9' >= e.KeyChar)
            {
            }
            else if ('\b' != e.KeyChar)
            {
                e.Handled = true;
            }
        }

        private void ch0SensBitRangeText2_Leave(object sender, EventArgs e)
        {
            DisableIoPosGrid(0, ch0Sens1RangeText1, ch0Sens1RangeText2,
                ch0SensBitRangeText1, ch0SensBitRangeText2, ch0SensCheck, ch0SensBitCheck);
            ChangeIoPosGrid(0, mCh0IoPos);
        }

        private void ch1Sens1RangeText1_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Return == e.KeyCode)
            {
                this.ActiveControl = null;
            }
        }

        private void ch1Sens1RangeText1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// This is the channel 1 version of the Leave handling: it passes channel index 1 with the
        /// channel 1 boxes and check boxes, then redraws from mCh1IoPos.
        /// </summary>
        private void ch1Sens1RangeText1_Leave(object sender, EventArgs e)
        {
            DisableIoPosGrid(1, ch1Sens1RangeText1, ch1Sens1RangeText2,
                ch1SensBitRangeText1, ch1SensBitRangeText2, ch1SensCheck, ch1SensBitCheck);
            ChangeIoPosGrid(1, mCh1IoPos);
        }

        private void ch1Sens1RangeText2_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Return == e.KeyCode)
            {
                this.ActiveControl = null;
            }
        }

        private void ch1Sens1RangeText2_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void ch1Sens1RangeText2_Leave(object sender, EventArgs e)
        {
            DisableIoPosGrid(1, ch1Sens1RangeText1, ch1Sens1RangeText2,
                ch1SensBitRangeText1, ch1SensBitRangeText2, ch1SensCheck, ch1SensBitCheck);
            ChangeIoPosGrid(1, mCh1IoPos);
        }

        private void ch1SensBitRangeText1_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Return == e.KeyCode)
            {
                this.ActiveControl = null;
            }
        }

        /// <summary>
        /// This is the same digit filter as on channel 0. Everything except 0 to 9 and backspace is
        /// suppressed.
        /// </summary>
        private void ch1SensBitRangeText1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ('0' <= e.KeyChar && '9' >= e.KeyChar)
            {
            }
            else if ('\b' != e.KeyChar)
            {
                e.Handled = true;
            }
        }

        private void ch1SensBitRangeText1_Leave(object sender, EventArgs e)
        {
            DisableIoPosGrid(1, ch1Sens1RangeText1, ch1Sens1RangeText2,
                ch1SensBitRangeText1, ch1SensBitRangeText2, ch1SensCheck, ch1SensBitCheck);
            ChangeIoPosGrid(1, mCh1IoPos);
        }

        private void ch1SensBitRangeText2_KeyDown(object sender, KeyEventArgs e)
        {
            if(Keys.Return == e.KeyCode)
            {
                this.ActiveControl = null;
            }
        }

        private void ch1SensBitRangeText2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if('0' <= e.KeyChar && '9' >= e.KeyChar)
            {
            }
            else if ('\b' != e.KeyChar)
            {
                e.Handled = true;
            }
        }

        private void ch1SensBitRangeText2_Leave(object sender, EventArgs e)
        {
            DisableIoPosGrid(1, ch1Sens1RangeText1, ch1Sens1RangeText2,
                ch1SensBitRangeText1, ch1SensBitRangeText2, ch1SensCheck, ch1SensBitCheck);
            ChangeIoPosGrid(1, mCh1IoPos);
        }

        /// <summary>
        /// When IsSettingup returns true, the read goes ahead only if the user confirms with OK.
        /// Cancel returns before anything is shown or read.
        /// </summary>
        private void readButton_Click(object sender, EventArgs e)
        {
            if (true == IsSettingup())
            {
                DialogResult result = MessageBox.Show(this,
                    Resource.IDS_MSG_SETTING_CHANGE_READ, Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (DialogResult.OK != result)
                {
                    return;
                }
            }

            // The processing message is shown before the confirmation dialog, so the cancel branch
            // below has to hide it and re-enable it again.
            Communication.ProcessingMessage.Instance.EnabledControl = false;
            Communication.ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE3;
            Communication.ProcessingMessage.Instance.Visible = true;

            ParamRWMsgDlg msgDlg = new ParamRWMsgDlg();
            msgDlg.messageText = Resource.IDS_PRWMDLG_MESSAGE1;
            if (DialogResult.OK != msgDlg.ShowDialog())
            {
                Communication.ProcessingMessage.Instance.EnabledControl = true;
                Communication.ProcessingMessage.Instance.Visible = false;
                return;
            }

            System.Threading.Tasks.Task.Run(() =>
            {
                // A new record is made on every button read, unlike the load path, which may fill
                // the record it already has. The result then replaces the stored and displayed
                // values through AddIolLinkerInfo and SetLinkerSetting2Info.
                LinkerSetting2Info set2Info = new LinkerSetting2Info();
                int ret = ReadLinkerSeting2(mStartIoNum, (UInt16)mUnitID, set2Info);
                this.Invoke(new Action(() =>
                {
                    Communication.ProcessingMessage.Instance.EnabledControl = true;
                    Communication.ProcessingMessage.Instance.Visible = false;
                    // As in the load path, TIMEOUT_ERR is tested before the general non-zero check so the
                    // timeout message wins.
                    if ((int)Communication.SequencerManager.EnumResult.TIMEOUT_ERR == ret)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT,
                            Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (0 != ret)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_READ_FAILED,
                            Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The state becomes Read only after both error checks have passed, as in the
                    // load path.
                    set2Info.state = LinkerSetting2Info.SettingState.Read;

                    //==バリデーションチェック
                    if (true == CheckProcessData(set2Info))
                    {
                        //申し訳ございません、データが正しくありません。 
                        //注：リンカSetting2情報は初期化しない
                        MessageBox.Show(this, Resource.IDS_ERR_READ_DATA_INVALID,
                            Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(this, Resource.IDS_MSG_SETTING_READ_SUCCESS,
                            Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // The record is stored even when CheckProcessData flagged it, so the page
                    // shows whatever the device returned.
                    AddIolLinkerInfo(mStartIoNum, mUnitID, set2Info);
                    // The null fallback gives SetLinkerSetting2Info a target when nothing was
                    // loaded before, the same as in the load path.
                    if (null == mNowSet2Info)
                    {
                        mNowSet2Info = mSet2Info;
                    }
                    mNowSet2Info.SetLinkerSetting2Info(set2Info);
                    UpdatePage();
                }));
            });
        }

        /// <summary>
        /// The checks run in this order: empty numeric boxes first, then the channel 0 ranges, then
        /// the channel 1 ranges. Each check returns true on an error and stops the write before
        /// anything is sent. A channel's ranges are checked only when at least one of its two check
        /// boxes is ticked.
        /// </summary>
        private void writeButton_Click(object sender, EventArgs e)
        {
            //==数値しか書き込めないテキストボックスが空の場合は終了
            if (true == CheckSensRangeEmpty())
            {
                return;
            }

            //系統0の徐外設定のチェック
            if (true == ch0SensCheck.Checked || true == ch0SensBitCheck.Checked)
            {
                // CheckSensRange gets mCh0IoPos, so the ranges are checked against the positions
                // stored by the last write or load, not against the text boxes being written now.
                if ((true == CheckSensRange(ch0Sens1RangeText1, ch0Sens1RangeText2,
                    ch0SensBitRangeText1, ch0SensBitRangeText2, mCh0IoPos, 0)))
                {
                    return;
                }
            }

            //系統1の徐外設定のチェック
            if (true == ch1SensCheck.Checked || true == ch1SensBitCheck.Checked)
            {
                if ((true == CheckSensRange(ch1Sens1RangeText1, ch1Sens1RangeText2,
                    ch1SensBitRangeText1, ch1SensBitRangeText2, mCh1IoPos, 1)))
                {
                    return;
                }
            }

            // The processing message is shown before the confirmation, and the cancel branch below
            // takes it down again.
            Communication.ProcessingMessage.Instance.EnabledControl = false;
            Communication.ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE4;
            Communication.ProcessingMessage.Instance.Visible = true;

            ParamRWMsgDlg msgDlg = new ParamRWMsgDlg();
            msgDlg.messageText = Resource.IDS_PRWMDLG_MESSAGE2;
            if (DialogResult.OK != msgDlg.ShowDialog())
            {
                Communication.ProcessingMessage.Instance.EnabledControl = true;
                Communication.ProcessingMessage.Instance.Visible = false;
                return;
            }

            // The record is built from the controls on the UI thread before the worker starts, so
            // the worker never reads a control.
            LinkerSetting2Info set2Info = new LinkerSetting2Info();
            set2Info.state = LinkerSetting2Info.SettingState.Write;
            // The device I/O number is the same value GetCh0IoPoint shows in ch0IoNumText.
            set2Info.ch0DevIoNum = (UInt16)GetCh0IoPoint();
            // The boxes show zero-based positions and the record stores them one-based, with 0
            // meaning empty. For example "5" is stored as 6, "0" as 1, and an empty box as 0.
            set2Info.ch0PdIoPos1 = ("" != ch0IoPos1Text.Text) ? (UInt16)(int.Parse(ch0IoPos1Text.Text) + 1) : (UInt16)0;
            set2Info.ch0PdIoPos2 = ("" != ch0IoPos2Text.Text) ? (UInt16)(int.Parse(ch0IoPos2Text.Text) + 1) : (UInt16)0;
            set2Info.ch0PdIoPos3 = ("" != ch0IoPos3Text.Text) ? (UInt16)(int.Parse(ch0IoPos3Text.Text) + 1) : (UInt16)0;
            set2Info.ch0PdIoPos4 = ("" != ch0IoPos4Text.Text) ? (UInt16)(int.Parse(ch0IoPos4Text.Text) + 1) : (UInt16)0;

            // mCh0IoPos is rebuilt with the same one-based values, but blank boxes are skipped.
            // For example, if boxes 1 and 3 hold "2" and "9", the list becomes [3, 10].
            mCh0IoPos.Clear();
            if ("" != ch0IoPos1Text.Text){
                mCh0IoPos.Add((int)((UInt16)(int.Parse(ch0IoPos1Text.Text) + 1)));
            }
            if ("" != ch0IoPos2Text.Text){
                mCh0IoPos.Add((int)((UInt16)(int.Parse(ch0IoPos2Text.Text) + 1)));
            }
            if ("" != ch0IoPos3Text.Text){
                mCh0IoPos.Add((int)((UInt16)(int.Parse(ch0IoPos3Text.Text) + 1)));
            }
            if ("" != ch0IoPos4Text.Text){
                mCh0IoPos.Add((int)((UInt16)(int.Parse(ch0IoPos4Text.Text) + 1)));
            }

            // Channel 1 is built in the same way: GetCh1IoPoint for the I/O number, and one-based
            // positions with 0 for an empty box.
            set2Info.ch1DevIoNum = (UInt16)GetCh1IoPoint();
            set2Info.ch1PdIoPos1 = ("" != ch1IoPos1Text.Text) ? (UInt16)(int.Parse(ch1IoPos1Text.Text) + 1) : (UInt16)0;
            set2Info.ch1PdIoPos2 = ("" != ch1IoPos2Text.Text) ? (UInt16)(int.Parse(ch1IoPos2Text.Text) + 1) : (UInt16)0;
            set2Info.ch1PdIoPos3 = ("" != ch1IoPos3Text.Text) ? (UInt16)(int.Parse(ch1IoPos3Text.Text) + 1) : (UInt16)0;
            set2Info.ch1PdIoPos4 = ("" != ch1IoPos4Text.Text) ? (UInt16)(int.Parse(ch1IoPos4Text.Text) + 1) : (UInt16)0;

            // mCh1IoPos holds only the filled channel 1 positions, one-based and in box order.
            mCh1IoPos.Clear();
            if ("" != ch1IoPos1Text.Text) {
                mCh1IoPos.Add((int)((UInt16)(int.Parse(ch1IoPos1Text.Text) + 1)));
            }
            if ("" != ch1IoPos2Text.Text) {
                mCh1IoPos.Add((int)((UInt16)(int.Parse(ch1IoPos2Text.Text) + 1)));
            }
            if ("" != ch1IoPos3Text.Text) {
                mCh1IoPos.Add((int)((UInt16)(int.Parse(ch1IoPos3Text.Text) + 1)));
            }
            if ("" != ch1IoPos4Text.Text) {
                mCh1IoPos.Add((int)((UInt16)(int.Parse(ch1IoPos4Text.Text) + 1)));
            }

            //系統0の制御データ、PD IN1～
            set2Info.ch0Pd1StartPos = 0;
            // Both ends start at 0, so an unticked check box or a blank box leaves 0, which means
            // not set.
            set2Info.ch0Pd1EndPos = 0;
            if (true == ch0SensCheck.Checked)
            {
                set2Info.ch0Pd1ChackBox = true;
                if (false == string.IsNullOrWhiteSpace(ch0Sens1RangeText1.Text))
                {
                    // A displayed value is stored plus one, so "0" becomes 1 and only a blank box
                    // can give 0.
                    set2Info.ch0Pd1StartPos = (UInt16)(UInt16.Parse(ch0Sens1RangeText1.Text) + 1);
                }
                if (false == string.IsNullOrWhiteSpace(ch0Sens1RangeText2.Text))
                {
                    set2Info.ch0Pd1EndPos = (UInt16)(UInt16.Parse(ch0Sens1RangeText2.Text) + 1);
                }
            }
            else if (false == ch0SensCheck.Checked)
            {
                // When the box is unticked, its range text is also cleared on the page, so what is
                // shown matches the 0 values being written.
                set2Info.ch0Pd1ChackBox = false;
                ch0Sens1RangeText1.Clear();
                ch0Sens1RangeText2.Clear();
            }
            // The flag is true whenever either end is non-zero. Because of the plus one, any
            // entered value, even "0", sets it. For example, a start of "0" with a blank end gives
            // start 1, end 0 and true.
            set2Info.ch0Pd1Setting = (0 != set2Info.ch0Pd1StartPos || 0 != set2Info.ch0Pd1EndPos) ? true : false;

            //系統0の制御データ、PD IN(8bit)
            set2Info.ch0Pd2StartPos = 0;
            // This is the same pattern for the channel 0 bit range: ends reset to 0, a ticked box
            // stores each value plus one, and an unticked box clears its text.
            set2Info.ch0Pd2EndPos = 0;
            if (true == ch0SensBitCheck.Checked)
            {
                set2Info.ch0Pd2ChackBox = true;
                if (false == string.IsNullOrWhiteSpace(ch0SensBitRangeText1.Text))
                {
                    set2Info.ch0Pd2StartPos = (UInt16)(UInt16.Parse(ch0SensBitRangeText1.Text) + 1);
                }
                if (false == string.IsNullOrWhiteSpace(ch0SensBitRangeText2.Text))
                {
                    set2Info.ch0Pd2EndPos = (UInt16)(UInt16.Parse(ch0SensBitRangeText2.Text) + 1);
                }
            }
            else if (false == ch0SensBitCheck.Checked)
            {
                set2Info.ch0Pd2ChackBox = false;
                ch0SensBitRangeText1.Clear();
                ch0SensBitRangeText2.Clear();
            }
            // The flag is false only when the bit-range check box is unticked or both of its boxes
            // are blank.
            set2Info.ch0Pd2Setting = (0 != set2Info.ch0Pd2StartPos || 0 != set2Info.ch0Pd2EndPos) ? true : false;

            //系統1の制御データ、PD IN1～
            set2Info.ch1Pd1StartPos = 0;
            set2Info.ch1Pd1EndPos = 0;
            if (true == ch1SensCheck.Checked)
            {
                set2Info.ch1Pd1ChackBox = true;
                if (false == string.IsNullOrWhiteSpace(ch1Sens1RangeText1.Text))
                {
                    set2Info.ch1Pd1StartPos = (UInt16)(UInt16.Parse(ch1Sens1RangeText1.Text) + 1);
                }
                if (false == string.IsNullOrWhiteSpace(ch1Sens1RangeText2.Text))
                {
                    set2Info.ch1Pd1EndPos = (UInt16)(UInt16.Parse(ch1Sens1RangeText2.Text) + 1);
                }
            }
            else if (false == ch1SensCheck.Checked)
            {
                set2Info.ch1Pd1ChackBox = false;
                ch1Sens1RangeText1.Clear();
                ch1Sens1RangeText2.Clear();
            }
            set2Info.ch1Pd1Setting = (0 != set2Info.ch1Pd1StartPos || 0 != set2Info.ch1Pd1EndPos) ? true : false;

            //系統1の制御データ、PD IN(8bit)
            set2Info.ch1Pd2StartPos = 0;
            set2Info.ch1Pd2EndPos = 0;
            if (true == ch1SensBitCheck.Checked)
            {
                set2Info.ch1Pd2ChackBox = true;
                if (false == string.IsNullOrWhiteSpace(ch1SensBitRangeText1.Text))
                {
                    set2Info.ch1Pd2StartPos = (UInt16)(UInt16.Parse(ch1SensBitRangeText1.Text) + 1);
                }
                if (false == string.IsNullOrWhiteSpace(ch1SensBitRangeText2.Text))
                {
                    set2Info.ch1Pd2EndPos = (UInt16)(UInt16.Parse(ch1SensBitRangeText2.Text) + 1);
                }
            }
            else if (false == ch1SensBitCheck.Checked)
            {
                set2Info.ch1Pd2ChackBox = false;
                ch1SensBitRangeText1.Clear();
                ch1SensBitRangeText2.Clear();
            }
            set2Info.ch1Pd2Setting = (0 != set2Info.ch1Pd2StartPos || 0 != set2Info.ch1Pd2EndPos) ? true : false;

            // An LED index is copied only when something is selected. With -1, ch0InLed keeps
            // whatever a new LinkerSetting2Info holds.
            if (0 <= ch0InLedCombo.SelectedIndex)
            {
                set2Info.ch0InLed = (UInt16)ch0InLedCombo.SelectedIndex;
            }
            if (0 <= ch1InLedCombo.SelectedIndex)
            {
                set2Info.ch1InLed = (UInt16)ch1InLedCombo.SelectedIndex;
            }

            // The write runs off the UI thread. set2Info is already complete and is not changed on
            // the worker.
            System.Threading.Tasks.Task.Run(() =>
            {
                int ret = WriteLinkerSeting2(mStartIoNum, (UInt16)mUnitID, set2Info);
                this.Invoke(new Action(() =>
                {
                    Communication.ProcessingMessage.Instance.EnabledControl = true;
                    Communication.ProcessingMessage.Instance.Visible = false;
                    // The timeout code TIMEOUT_ERR is handled before the generic write failure, as in the
                    // read paths.
                    if ((int)Communication.SequencerManager.EnumResult.TIMEOUT_ERR == ret)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT,
                            Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // After the timeout case, any other non-zero code counts as a failed write.
                    // The return leaves the stored record, the template data and mNowSet2Info as
                    // they were.
                    if (0 != ret)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_WRITE_FAILED, 
                            Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The record is stored only after a successful write.
                    AddIolLinkerInfo(mStartIoNum, mUnitID, set2Info);
                    // Pending template data for channel 0 is applied to the matching channel 0
                    // device setting and marked Template. The field is cleared whether or not a
                    // device setting was found, so the data is used by at most one write.
                    if (null != mCh0TemplateOdInfo)
                    {
                        DeviceSettingInfo deviceSettingInfo = SelectDeviceSettingInfo(mStartIoNum, mUnitID, 0);
                        if (null != deviceSettingInfo)
                        {
                            deviceSettingInfo.onRequestData.SetOnRequestDataInfo(mCh0TemplateOdInfo);
                            deviceSettingInfo.state = DeviceSettingInfo.SettingState.Template;
                        }
                        mCh0TemplateOdInfo = null;
                    }
                    // This is the same handling for channel 1, using channel index 1 in the
                    // lookup.
                    if (null != mCh1TemplateOdInfo)
                    {
                        DeviceSettingInfo deviceSettingInfo = SelectDeviceSettingInfo(mStartIoNum, mUnitID, 1);
                        if (null != deviceSettingInfo)
                        {
                            deviceSettingInfo.onRequestData.SetOnRequestDataInfo(mCh1TemplateOdInfo);
                            deviceSettingInfo.state = DeviceSettingInfo.SettingState.Template;
                        }
                        mCh1TemplateOdInfo = null;
                    }

                    // This gives SetLinkerSetting2Info a target when no record has been loaded
                    // yet, the same as in the read paths.
                    if (null == mNowSet2Info)
                    {
                        mNowSet2Info = mSet2Info;
                    }
                    mNowSet2Info.SetLinkerSetting2Info(set2Info);

                    MessageBox.Show(this, Resource.IDS_MSG_SETTING_WRITE_SUCCESS,
                        Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Only the I/O number boxes are refreshed here. The other controls already
                    // hold the values that were written.
                    ch0IoNumText.Text = GetCh0IoPoint().ToString();
                    ch1IoNumText.Text = GetCh1IoPoint().ToString();

                }));
            });
        }
    }
}
