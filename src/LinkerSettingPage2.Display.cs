/*
 * Handles channel 0 and channel 1 template loading, unit selection and redrawing for this page of
 * the linker settings control. ChangeIolLinker records the selected start I/O number and unit,
 * then takes settings from DataManager's cache; if the cached state is None, it reads the settings
 * from the device on a background task and hands the result back to the UI thread. Every path ends
 * in UpdatePage, which rebuilds the grids, text boxes and check boxes from mNowSet2Info and the
 * unit's page-1 settings. The template handlers fill mCh0TemplateOdInfo and mCh1TemplateOdInfo,
 * and IsSettingup counts those fields as unsaved input along with edited fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using IOLCfgTool.Communication;
using IOLCfgTool.DataManagement;
using IOLCfgTool.BackupRestore;
using IOLCfgTool.Common;
using System.Threading.Tasks;

namespace IOLCfgTool
{
    public partial class LinkerSettingPage2 : UserControl
    {
		/// <summary>
		/// Loads a configuration template for channel 0 and shows one message for each result code
		/// from RestoreCfgTemplateInfo, which receives mUnitID; any code not listed falls to the
		/// generic failure message in the default case.
		/// </summary>
		private void ch0TemplateButton_Click(object sender, EventArgs e)
        {
            // A null, empty or whitespace file name ends the handler at once, with no message and
            // no change to the page.
            String fileName = SelectCfgIoTemplateFile();
            if (String.IsNullOrWhiteSpace(fileName))
            {
                return;
            }

            TemplateIoInfo targetInfo;
            TemplateOnRequestDataInfo templateOdInfo;
            // The result is compared against codes from both BackupRestoreManager and
            // SequencerManager, so those enums must not reuse each other's values.
            int result = BackupRestoreManager.Instance.RestoreCfgTemplateInfo(fileName, out targetInfo, out templateOdInfo, mUnitID);
            switch (result)
            {

                case (int)BackupRestoreManager.EnumResult.CFG_EXCLUDED_ERR:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_TEMPLATE_EXCLUDED,
                        Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case (int)BackupRestoreManager.EnumResult.CFG_DATA_ERR:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_TEMPLATE_DATA,
                        Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case (int)BackupRestoreManager.EnumResult.FILE_NOT_FOUND_ERR:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_NOT_FOUND,
                        Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case (int)SequencerManager.EnumResult.TIMEOUT_ERR:
                    MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT,
                        Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case (int)BackupRestoreManager.EnumResult.SUCCESS:

                    // When the template holds I/O layout data, SetCh0Group applies it and no
                    // message is shown here; the plain load-success box appears only when
                    // targetInfo is null.
                    if (targetInfo != null)
                    {
                        SetCh0Group(targetInfo);
                    }
                    else
					{
						MessageBox.Show(this, Resource.IDS_MSG_LOAD_SUCCESS,
							Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					#region IOL LINK SETTING BACKUPされているか確認
					// Each entry of the template's index list becomes one ODColumnInfo with the
					// same index, subIndex and data bytes, kept in list order, so a template with
					// 3 entries gives an odList of 3. A template without this data sets the field
					// to null, so data from an earlier template is not kept.
					if (templateOdInfo != null)
                    {
                        mCh0TemplateOdInfo = new OnRequestDataInfo();
                        foreach (TemplateDeviceParameter templateParam in templateOdInfo.indexList)
                        {
                            ODColumnInfo deviceOdInfo = new ODColumnInfo();
                            deviceOdInfo.index = templateParam.index;
                            deviceOdInfo.subIndex = templateParam.subIndex;
                            // The template bytes are appended to the rwData list of the newly
                            // created entry.
                            deviceOdInfo.rwData.AddRange(templateParam.data);
                            mCh0TemplateOdInfo.odList.Add(deviceOdInfo);
                        }
                    }
                    else
                    {
                        mCh0TemplateOdInfo = null;
                    }
					#endregion

					break;

                default:
                    MessageBox.Show(this, Resource.IDS_ERR_TEMPLATE_FILED,
                        Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }

        }

        /// <summary>
        /// Same flow as the channel 0 handler, but it applies the layout through SetCh1Group and
        /// stores the on-request data in mCh1TemplateOdInfo; a change to either handler has to be
        /// made in the other as well.
        /// </summary>
        private void ch1TemplateButton_Click(object sender, EventArgs e)
        {
            String fileName = SelectCfgIoTemplateFile();
            if (String.IsNullOrWhiteSpace(fileName))
            {
                return;
            }

            TemplateIoInfo targetInfo;
            TemplateOnRequestDataInfo templateOdInfo;
            int result = BackupRestoreManager.Instance.RestoreCfgTemplateInfo(fileName, out targetInfo, out templateOdInfo, mUnitID);
            switch (result)
            {

                case (int)BackupRestoreManager.EnumResult.CFG_EXCLUDED_ERR:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_TEMPLATE_EXCLUDED,
                        Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case (int)BackupRestoreManager.EnumResult.CFG_DATA_ERR:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_TEMPLATE_DATA,
                        Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case (int)BackupRestoreManager.EnumResult.FILE_NOT_FOUND_ERR:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_NOT_FOUND,
                        Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                case (int)SequencerManager.EnumResult.TIMEOUT_ERR:
                    MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT,
                        Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case (int)BackupRestoreManager.EnumResult.SUCCESS:

                    if (targetInfo != null)
                    {
                        SetCh1Group(targetInfo);
                    }
                    else
					{
						MessageBox.Show(this, Resource.IDS_MSG_LOAD_SUCCESS,
							Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					#region IOL LINK SETTING BACKUPされているか確認
					// The same conversion as for channel 0: one ODColumnInfo per template entry,
					// or null when the template has none.
					if (templateOdInfo != null)
                    {
                        mCh1TemplateOdInfo = new OnRequestDataInfo();
                        foreach (TemplateDeviceParameter templateParam in templateOdInfo.indexList)
                        {
                            ODColumnInfo deviceOdInfo = new ODColumnInfo();
                            deviceOdInfo.index = templateParam.index;
                            deviceOdInfo.subIndex = templateParam.subIndex;
                            deviceOdInfo.rwData.AddRange(templateParam.data);
                            mCh1TemplateOdInfo.odList.Add(deviceOdInfo);
                        }

                    }
                    else
                    {
                        mCh1TemplateOdInfo = null;
                    }
					#endregion
					break;

                default:
                    MessageBox.Show(this, Resource.IDS_ERR_TEMPLATE_FILED,
                        Resource.IDS_TITLE_RESTORE_TEMPLATE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }
		
		/// <summary>
		/// Deselects the unit and redraws. With mNowSet2Info null, UpdatePage blanks the range,
		/// count and LED fields, and because -1 is below 1536 it leaves both bit-range groups
		/// enabled.
		/// </summary>
		public void ClearIolLinker()
		{
			mStartIoNum = "";
			mUnitID = -1;
			mNowSet2Info = null;

			UpdatePage();
		}

		/// <summary>
		/// Selects the unit whose settings the page shows. Cached settings in any state other than
		/// None are applied at once; a None entry starts a device read whose result arrives later
		/// on the UI thread.
		/// </summary>
		public void ChangeIolLinker(string strStartIoNum, Int32 lUnitID)
		{
			// The cached entry is looked up before the early-return check because that check
			// depends on its state.
			LinkerSetting2Info set2Info = DataManager.SelectLinkerSetting2Info(strStartIoNum, lUnitID);
			// Reselecting the current unit does nothing (also when nothing is stored for it), unless
			// its cached settings are marked Restore. Then they are reapplied so the restored values show.
			if ( mStartIoNum == strStartIoNum && mUnitID == lUnitID && ( set2Info == null || set2Info.state != LinkerSetting2Info.SettingState.Restore ) )
			{
				return;
			}

			// The new selection is stored before any read starts so that the asynchronous callback
			// can tell whether the user has since switched units, and the current data is cleared
			// so the page shows blank fields until data arrives.
			mStartIoNum = strStartIoNum;
			mUnitID = lUnitID;
			mNowSet2Info = null;

			if( set2Info != null )
			{
				// State None means the cache has an entry but nothing has been read for it, so the
				// page is first drawn blank and the read then runs on a thread-pool task.
				if( set2Info.state == LinkerSetting2Info.SettingState.None )
				{
					UpdatePage();

					Task.Run(() =>
					{
						// The loop spins without pausing until page 1 sets its load flag, then
						// sets the flag back to false, so each read uses up one setting of that
						// flag.
						while (LinkerSettingPage1.SetPage1_Load_Flag == false)
						{
							// do Nothing
						}
						LinkerSettingPage1.SetPage1_Load_Flag = false;

						// Assigning a new object to the captured variable means the UI callback
						// below works on this object and not on the cached entry.
						set2Info = new LinkerSetting2Info();
						// The unit asked for is read and its data stored under it, even if the
						// user switches units meanwhile; the page shows it only while still selected.
						int ret = SequencerManager.ReadLinkerSeting2(strStartIoNum, (ushort)lUnitID, set2Info);
						// Invoke runs the rest on the UI thread and blocks the task until it
						// finishes, so the controls and the DataManager cache are touched only
						// from the UI thread.
						this.Invoke(new Action(() =>
						{

							//ロック解除、オペレーション・ガイダンス・メッセージを消去
							ProcessingMessage.Instance.EnabledControl = true;
							// The lock and the guidance message are cleared before the result is
							// checked, so they are removed on success and on every error return.
							ProcessingMessage.Instance.Visible = false;

                            if (ret == (int)SequencerManager.EnumResult.TIMEOUT_ERR)
                            {
                                // A temporary top-most Form is used as the owner so the message
                                // box stays above other windows; the using block disposes it after
                                // the box closes.
                                using (Form parent = new Form())
                                {
                                    parent.TopMost = true;
                                    MessageBox.Show(parent, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT,
                                        Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    parent.TopMost = false;
                                }
                                // Both error returns happen before DataManager.AddIolLinkerInfo,
                                // so a failed read leaves the cached entry as it was and the page
                                // stays blank.
                                return;
                            }
							else if (ret != (int)SequencerManager.EnumResult.SUCCESS)
							{
								using (Form parent = new Form())
								{
									parent.TopMost = true;
									MessageBox.Show(parent, Resource.IDS_ERR_READ_FAILED,
										Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									parent.TopMost = false;
								}
								return;
							}

							//読み取り成功
							set2Info.state = LinkerSetting2Info.SettingState.Read;

							// Whatever CheckProcessData returns, the data is marked Read and
							// cached; the return value only chooses between the invalid-data
							// warning and the success message.
							if (CheckProcessData(set2Info))
							{
								using (Form parent = new Form())
								{
									parent.TopMost = true;
									MessageBox.Show(parent, Resource.IDS_ERR_READ_DATA_INVALID,
										Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									parent.TopMost = false;
								}
							}
							else
							{
								using (Form parent = new Form())
								{
									parent.TopMost = true;
									MessageBox.Show(parent, Resource.IDS_MSG_SETTING_READ_SUCCESS,
										Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									parent.TopMost = false;
								}
							}

							//キャッシュに登録
							DataManager.AddIolLinkerInfo(strStartIoNum, lUnitID, set2Info);
							// If another unit was selected during the read, the result is only
							// cached; the page is not redrawn with the other unit's data.
							if( mStartIoNum != strStartIoNum || mUnitID != lUnitID )
							{
								return;
							}

							// mNowSet2Info is still null after the reset above unless something
							// set it meanwhile, so it is pointed at mSet2Info and then filled from
							// the read data.
							if( mNowSet2Info == null )
							{
								//nowを生成
								mNowSet2Info = mSet2Info;
							}

							//今の情報に書き込み
							mNowSet2Info.SetLinkerSetting2Info(set2Info);

							//画面を描く
							UpdatePage();
						}));
					});

				}
				else
				{
					// For any cached state other than None (for example Read or Restore), the
					// cached values are copied into mSet2Info at once, and it becomes the current
					// data.
					mSet2Info.SetLinkerSetting2Info(set2Info);

					//nowを生成
					mNowSet2Info = mSet2Info;
				}
			}

			// In the None case this is a second redraw while mNowSet2Info is still null, so the
			// fields stay blank until the read completes; with no cached entry at all the page
			// also stays blank.
			UpdatePage();
		}
		
		/// <summary>
		/// Rebuilds the whole page. It first clears the position lists, pin counts and all sixteen
		/// grids, then takes the channel enable states from the unit's page-1 settings and fills
		/// the fields from mNowSet2Info. Stored positions are one-based, with 0 meaning unset.
		/// </summary>
		public void UpdatePage()
        {
            mCh0IoPos.Clear();
            mCh1IoPos.Clear();
            mCh0Pin2Cnt = 0;
            mCh1Pin2Cnt = 0;

            //データグリッドをクリア
            InitIoPosGrid(ch0IoPosGrid1, 0);
            InitIoPosGrid(ch0IoPosGrid2, 8);
            InitIoPosGrid(ch0IoPosGrid3, 16);
            InitIoPosGrid(ch0IoPosGrid4, 24);
            InitIoPosGrid(ch0IoPosGrid5, 32);
            InitIoPosGrid(ch0IoPosGrid6, 40);
            InitIoPosGrid(ch0IoPosGrid7, 48);
            InitIoPosGrid(ch0IoPosGrid8, 56);

            InitIoPosGrid(ch1IoPosGrid1, 0);
            InitIoPosGrid(ch1IoPosGrid2, 8);
            InitIoPosGrid(ch1IoPosGrid3, 16);
            InitIoPosGrid(ch1IoPosGrid4, 24);
            InitIoPosGrid(ch1IoPosGrid5, 32);
            InitIoPosGrid(ch1IoPosGrid6, 40);
            InitIoPosGrid(ch1IoPosGrid7, 48);
            InitIoPosGrid(ch1IoPosGrid8, 56);


            // The page-1 settings for the same start number and unit decide the communication mode
            // and which channel groups can be used.
            IolLinkerInfo iolSetting = DataManager.SelectIolLinkerInfo(mStartIoNum, mUnitID);
            if (iolSetting != null)
            {
                Boolean ch0isPin2 = iolSetting.setting1Info.ch0CommMode == (Int16)SettingPage1Info.CommMode.Pin2_2048Byte
                    || iolSetting.setting1Info.ch0CommMode == (Int16)SettingPage1Info.CommMode.Pin2_256Byte;
                Boolean ch1isPin2 = iolSetting.setting1Info.ch1CommMode == (Int16)SettingPage1Info.CommMode.Pin2_2048Byte
                    || iolSetting.setting1Info.ch1CommMode == (Int16)SettingPage1Info.CommMode.Pin2_256Byte;
                // Both arms of each conditional give 4, so the label and the position maximum are
                // 4 whatever the communication mode; the Pin2 test only chooses between equal
                // values.
                ch0IoPosLabel.Text = String.Format(Resource.IDS_FORM_LINKERSETTING2_IOPOS, ch0isPin2 == true ? (Int16)4 : (Int16)4);
                ch1IoPosLabel.Text = String.Format(Resource.IDS_FORM_LINKERSETTING2_IOPOS, ch1isPin2 == true ? (Int16)4 : (Int16)4);
                mCh0IoPosMax = ch0isPin2 == true ? (Int16)4 : (Int16)4;
                mCh1IoPosMax = ch1isPin2 == true ? (Int16)4 : (Int16)4;

                // Any useCHSetting value other than the three listed disables both channel groups.
                switch (iolSetting.setting1Info.useCHSetting)
                {
                    case (int)SettingPage1Info.UseCHSetting.USECH_CH0_CH1:
                        ch0Group.Enabled = true;
                        ch1Group.Enabled = true;
                        break;

                    case (int)SettingPage1Info.UseCHSetting.USECH_CH0:
                        ch0Group.Enabled = true;
                        ch1Group.Enabled = false;
                        break;

                    case (int)SettingPage1Info.UseCHSetting.USECH_CH1:
                        ch0Group.Enabled = false;
                        ch1Group.Enabled = true;
                        break;

                    default:
                        ch0Group.Enabled = false;
                        ch1Group.Enabled = false;
                        break;
                }
            }
            else
            {
                // With no page-1 settings for the unit, both groups stay enabled and each
                // channel's maximum is 4.
                ch0IoPosLabel.Text = String.Format(Resource.IDS_FORM_LINKERSETTING2_IOPOS, (Int16)4);
                ch1IoPosLabel.Text = String.Format(Resource.IDS_FORM_LINKERSETTING2_IOPOS, (Int16)4);
                mCh0IoPosMax = 4;
                mCh1IoPosMax = 4;
                ch0Group.Enabled = true;
                ch1Group.Enabled = true;
            }


            // With no current data, the range texts and I/O counts are blanked and both LED combos
            // are set to no selection (-1); the I/O position text boxes are left as they are in
            // this branch.
            if (mNowSet2Info == null)
            {
                ch0Sens1RangeText1.Text = "";
                ch0Sens1RangeText2.Text = "";
                ch0SensBitRangeText1.Text = "";
                ch0SensBitRangeText2.Text = "";

                ch1Sens1RangeText1.Text = "";
                ch1Sens1RangeText2.Text = "";
                ch1SensBitRangeText1.Text = "";
                ch1SensBitRangeText2.Text = "";

                ch0IoNumText.Text = "";
                ch1IoNumText.Text = "";

                ch0InLedCombo.SelectedIndex = -1;
                ch1InLedCombo.SelectedIndex = -1;
            }
            else
            {
                // The return value of CheckProcessData is not used here.
                CheckProcessData(mNowSet2Info);

                //チャネル0のI/O位置を表示
                if (mNowSet2Info.ch0PdIoPos1 != 0)
                {
                    // Each non-zero position is appended to mCh0IoPos in slot order and passed to
                    // ReadCh0IoPosStock with its slot number from 1 to 4; a 0 means the slot is
                    // unset and is skipped.
                    mCh0IoPos.Add(mNowSet2Info.ch0PdIoPos1);
                    ReadCh0IoPosStock(1, mNowSet2Info.ch0PdIoPos1);
                }
                if (mNowSet2Info.ch0PdIoPos2 != 0)
                {
                    mCh0IoPos.Add(mNowSet2Info.ch0PdIoPos2);
                    ReadCh0IoPosStock(2, mNowSet2Info.ch0PdIoPos2);
                }
                if (mNowSet2Info.ch0PdIoPos3 != 0)
                {
                    mCh0IoPos.Add(mNowSet2Info.ch0PdIoPos3);
                    ReadCh0IoPosStock(3, mNowSet2Info.ch0PdIoPos3);
                }
                if (mNowSet2Info.ch0PdIoPos4 != 0)
                {
                    mCh0IoPos.Add(mNowSet2Info.ch0PdIoPos4);
                    ReadCh0IoPosStock(4, mNowSet2Info.ch0PdIoPos4);
                }
                if (mNowSet2Info.ch0PdIoPos1 != 0)
                {
                    // The stored one-based value is shown minus 1, so a stored 9 displays as "8"
                    // and a stored 0 leaves the box blank.
                    ch0IoPos1Text.Text = Convert.ToString(mNowSet2Info.ch0PdIoPos1 - 1);
                }
                else if (mNowSet2Info.ch0PdIoPos1 == 0)
                {
                    ch0IoPos1Text.Text = "";
                }
                
                if (mNowSet2Info.ch0PdIoPos2 != 0)
                {
                    ch0IoPos2Text.Text = Convert.ToString(mNowSet2Info.ch0PdIoPos2 - 1);
                }
                else if (mNowSet2Info.ch0PdIoPos2 == 0)
                {
                    ch0IoPos2Text.Text = "";
                }
                if (mNowSet2Info.ch0PdIoPos3 != 0)
                {
                    ch0IoPos3Text.Text = Convert.ToString(mNowSet2Info.ch0PdIoPos3 - 1);
                }
                else if (mNowSet2Info.ch0PdIoPos3 == 0)
                {
                    ch0IoPos3Text.Text = "";
                }
                if (mNowSet2Info.ch0PdIoPos4 != 0)
                {
                    ch0IoPos4Text.Text = Convert.ToString(mNowSet2Info.ch0PdIoPos4 - 1);
                }
                else if (mNowSet2Info.ch0PdIoPos4 == 0)
                {
                    ch0IoPos4Text.Text = "";
                }
                

                // mCh0IoPosMax was set to 4 above, so a non-zero fifth position joins the list
                // even though it has no text box; for any other maximum the fifth position would
                // be cleared in the current settings.
                if( (Int16)4 == mCh0IoPosMax)
                {
                    if (mNowSet2Info.ch0PdIoPos5 != 0)
                    {
                        mCh0IoPos.Add(mNowSet2Info.ch0PdIoPos5);
                    }
                }
                else
                {
                    mNowSet2Info.ch0PdIoPos5 = 0;
                }

                //I/O点数を再計算
                mNowSet2Info.ch0DevIoNum = (UInt16)GetCh0IoPoint();

                // GetCh0IoPoint's count has just been written into ch0DevIoNum, so redrawing also
                // changes the current settings; the grids are then marked from the finished list,
                // which includes the fifth position.
                ChangeIoPosGrid(0, mCh0IoPos);


                //チャネル1のI/O位置を表示
                if (mNowSet2Info.ch1PdIoPos1 != 0)
                {
                    // Channel 1 follows the same steps as channel 0: non-zero slots go into
                    // mCh1IoPos and ReadCh1IoPosStock, and each box shows the stored value minus
                    // 1.
                    mCh1IoPos.Add(mNowSet2Info.ch1PdIoPos1);
                    ReadCh1IoPosStock(1, mNowSet2Info.ch1PdIoPos1);
                }
                if (mNowSet2Info.ch1PdIoPos2 != 0)
                {
                    mCh1IoPos.Add(mNowSet2Info.ch1PdIoPos2);
                    ReadCh1IoPosStock(2, mNowSet2Info.ch1PdIoPos2);
                }
                if (mNowSet2Info.ch1PdIoPos3 != 0)
                {
                    mCh1IoPos.Add(mNowSet2Info.ch1PdIoPos3);
                    ReadCh1IoPosStock(3, mNowSet2Info.ch1PdIoPos3);
                }
                if (mNowSet2Info.ch1PdIoPos4 != 0)
                {
                    mCh1IoPos.Add(mNowSet2Info.ch1PdIoPos4);
                    ReadCh1IoPosStock(4, mNowSet2Info.ch1PdIoPos4);
                }
                if (mNowSet2Info.ch1PdIoPos1 != 0)
                {
                    ch1IoPos1Text.Text = Convert.ToString(mNowSet2Info.ch1PdIoPos1 - 1);
                }
                else if (mNowSet2Info.ch1PdIoPos1 == 0)
                {
                    ch1IoPos1Text.Text = "";
                }

                if (mNowSet2Info.ch1PdIoPos2 != 0)
                {
                    ch1IoPos2Text.Text = Convert.ToString(mNowSet2Info.ch1PdIoPos2 - 1);
                }
                else if (mNowSet2Info.ch1PdIoPos2 == 0)
                {
                    ch1IoPos2Text.Text = "";
                }
                if (mNowSet2Info.ch1PdIoPos3 != 0)
                {
                    ch1IoPos3Text.Text = Convert.ToString(mNowSet2Info.ch1PdIoPos3 - 1);
                }
                else if (mNowSet2Info.ch1PdIoPos3 == 0)
                {
                    ch1IoPos3Text.Text = "";
                }
                if (mNowSet2Info.ch1PdIoPos4 != 0)
                {
                    ch1IoPos4Text.Text = Convert.ToString(mNowSet2Info.ch1PdIoPos4 - 1);
                }
                else if (mNowSet2Info.ch1PdIoPos4 == 0)
                {
                    ch1IoPos4Text.Text = "";
                }
                
                // The same fifth-position rule as for channel 0, applied to ch1PdIoPos5 and
                // mCh1IoPosMax.
                if ((Int16)4 == mCh1IoPosMax)
                {
                    if (mNowSet2Info.ch1PdIoPos5 != 0)
                    {
                        mCh1IoPos.Add(mNowSet2Info.ch1PdIoPos5);
                    }
                }
                else
                {
                    mNowSet2Info.ch1PdIoPos5 = 0;
                }

                //I/O点数を再計算
                mNowSet2Info.ch1DevIoNum = (UInt16)GetCh1IoPoint();

                ChangeIoPosGrid(1, mCh1IoPos);

                
                // The range fields use the same convention: 0 means blank, and any other value is
                // shown minus 1, so a stored 1 displays as "0".
                ch0Sens1RangeText1.Text  = mNowSet2Info.ch0Pd1StartPos == 0 ? "" : Convert.ToString(mNowSet2Info.ch0Pd1StartPos - 1);
                ch0Sens1RangeText2.Text  = mNowSet2Info.ch0Pd1EndPos == 0   ? "" : Convert.ToString(mNowSet2Info.ch0Pd1EndPos - 1);
                ch0SensBitRangeText1.Text = mNowSet2Info.ch0Pd2StartPos == 0 ? "" : Convert.ToString(mNowSet2Info.ch0Pd2StartPos - 1);
                ch0SensBitRangeText2.Text = mNowSet2Info.ch0Pd2EndPos == 0   ? "" : Convert.ToString(mNowSet2Info.ch0Pd2EndPos - 1);

                ch1Sens1RangeText1.Text  = mNowSet2Info.ch1Pd1StartPos == 0 ? "" : Convert.ToString(mNowSet2Info.ch1Pd1StartPos - 1);
                ch1Sens1RangeText2.Text  = mNowSet2Info.ch1Pd1EndPos == 0   ? "" : Convert.ToString(mNowSet2Info.ch1Pd1EndPos - 1);
                ch1SensBitRangeText1.Text = mNowSet2Info.ch1Pd2StartPos == 0 ? "" : Convert.ToString(mNowSet2Info.ch1Pd2StartPos - 1);
                ch1SensBitRangeText2.Text = mNowSet2Info.ch1Pd2EndPos == 0   ? "" : Convert.ToString(mNowSet2Info.ch1Pd2EndPos - 1);

                // The unit ID sets the default check states: from 1536 up only the first range is
                // checked, below 1536 both are. The stored per-channel flags can then only clear a
                // box, so with unit 1600 the bit-range box stays unchecked even when
                // ch0Pd2ChackBox is true.
                if (mUnitID >= 1536)
                {
                    ch0SensCheck.Checked         = true;
                    ch1SensCheck.Checked         = true;
                    ch0SensBitCheck.Checked      = false;
                    ch1SensBitCheck.Checked      = false;
                }
				else if (mUnitID < 1536)
                {
                    ch0SensCheck.Checked         = true;
                    ch1SensCheck.Checked         = true;
                    ch0SensBitCheck.Checked      = true;
                    ch1SensBitCheck.Checked      = true;
                }
                if (!mNowSet2Info.ch0Pd1ChackBox)
                {
                    ch0SensCheck.Checked = false;
                }
                if (!mNowSet2Info.ch0Pd2ChackBox)
                {
                    ch0SensBitCheck.Checked = false;
                }
                if (!mNowSet2Info.ch1Pd1ChackBox)
                {
                    ch1SensCheck.Checked = false;
                }
                if (!mNowSet2Info.ch1Pd2ChackBox)
                {
                    ch1SensBitCheck.Checked = false;
                }


                // For units from 1536 up, the bit-range boxes are read-only on both channels;
                // below that they start writable, though the rule at the end of the method can
                // still lock them.
                if (mUnitID >= 1536)
                {
                    ch0SensBitRangeText1.ReadOnly = true;
                    ch0SensBitRangeText2.ReadOnly = true;
                    ch1SensBitRangeText1.ReadOnly = true;
                    ch1SensBitRangeText2.ReadOnly = true;
                    
                }
				else
                {
                    ch0SensBitRangeText1.ReadOnly = false;
                    ch0SensBitRangeText2.ReadOnly = false;
                    ch1SensBitRangeText1.ReadOnly = false;
                    ch1SensBitRangeText2.ReadOnly = false;
                }

                DisableIoPosGrid(0, ch0Sens1RangeText1, ch0Sens1RangeText2, ch0SensBitRangeText1, ch0SensBitRangeText2, ch0SensCheck, ch0SensBitCheck);
                DisableIoPosGrid(1, ch1Sens1RangeText1, ch1Sens1RangeText2, ch1SensBitRangeText1, ch1SensBitRangeText2, ch1SensCheck, ch1SensBitCheck);
                // The count shown is GetCh0IoPoint again, the same value just stored in
                // ch0DevIoNum.
                ch0IoNumText.Text = GetCh0IoPoint().ToString();
                ch1IoNumText.Text = GetCh1IoPoint().ToString();
                // The LED selections are set only when both combos have a data source, and the
                // stored value is used directly as the index, so it must fall inside the combo's
                // item list.
                if (ch0InLedCombo.DataSource != null && ch1InLedCombo.DataSource != null)
                {
                    ch0InLedCombo.SelectedIndex = (int)mNowSet2Info.ch0InLed;
                    ch1InLedCombo.SelectedIndex = (int)mNowSet2Info.ch1InLed;
                }
            }
	
			// This runs whether or not there is current data: at 1536 and above the bit-range
			// groups are disabled, their check boxes cleared and their text boxes locked.
			if (mUnitID < 1536)
            {
                ch0SensBitGroup.Enabled = true;
                ch1SensBitGroup.Enabled = true;
            }
			else if (mUnitID >= 1536)
            {
                ch0SensBitCheck.Checked = false;
                ch0SensBitRangeText1.ReadOnly = true;
                ch0SensBitRangeText2.ReadOnly = true;
                ch0SensBitGroup.Enabled = false;
                ch1SensBitCheck.Checked = false;
                ch1SensBitRangeText1.ReadOnly = true;
                ch1SensBitRangeText2.ReadOnly = true;
                ch1SensBitGroup.Enabled = false;
            }

            // An unchecked bit-range box always makes its range read-only, overriding the writable
            // state set earlier, so those fields can be edited only when the unit is below 1536
            // and the box is checked.
            if(!ch0SensBitCheck.Checked)
            {
                ch0SensBitRangeText1.ReadOnly = true;
                ch0SensBitRangeText2.ReadOnly = true;
            }
            if(!ch1SensBitCheck.Checked)
            {
                ch1SensBitRangeText1.ReadOnly = true;
                ch1SensBitRangeText2.ReadOnly = true;
            }
        }
		
        /// <summary>
        /// Reports whether the page holds input that has not been applied. With no current data,
        /// any non-empty text box or any LED selection counts; otherwise edited I/O positions,
        /// edited ranges, template data still pending, or an LED choice that differs from the
        /// stored value counts.
        /// </summary>
        public Boolean IsSettingup()
        {
            if (mNowSet2Info == null)
            {
                if ("" != ch0IoPos1Text.Text || "" != ch0IoPos2Text.Text || "" != ch0IoPos3Text.Text || "" != ch0IoPos4Text.Text ||
                    "" != ch1IoPos1Text.Text || "" != ch1IoPos2Text.Text || "" != ch1IoPos3Text.Text || "" != ch1IoPos4Text.Text ||
                    "" != ch0Sens1RangeText1.Text || "" != ch0Sens1RangeText2.Text || "" != ch0SensBitRangeText1.Text || "" != ch0SensBitRangeText2.Text ||
                    "" != ch1Sens1RangeText1.Text || "" != ch1Sens1RangeText2.Text || "" != ch1SensBitRangeText1.Text || "" != ch1SensBitRangeText2.Text ||
                    -1 != ch0InLedCombo.SelectedIndex || -1 != ch1InLedCombo.SelectedIndex)
                {
                    return true;
                }
            }
            else
            {
                //チャネルごとのI/O位置が編集されているか="[ch0/1]IoPos[1-4]Text"
                if (this.IsEditingCh0IoInfo()) { return true; }
                if (this.IsEditingCh1IoInfo()) { return true; }

                if (this.IsEditingCh0SensLevel()) { return true; }
                if (this.IsEditingCh1SensLevel()) { return true; }

                //テンプレートコンフィグレーション復元されていないか
                if (mCh0TemplateOdInfo != null || mCh1TemplateOdInfo != null)
                {
                    // Data from either template button counts as pending for as long as its field
                    // is not null.
                    return true;
                }


                //IN-LEDの点灯設定比較
                if (mNowSet2Info.ch0InLed != ch0InLedCombo.SelectedIndex ||
                    mNowSet2Info.ch1InLed != ch1InLedCombo.SelectedIndex)
                {
                    // The stored LED values are compared with the combo indexes, so a combo left
                    // at -1 differs from any stored value of 0 or more.
                    return true;
                }

            }
            // False only when none of the checks above found a difference.
            return false;
        }
	}
}
