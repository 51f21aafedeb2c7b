using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using IOLCfgTool.Communication;
using IOLCfgTool.DataManagement;
namespace IOLCfgTool
{
    partial class LinkerSettingPage2
    {   

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void ch1IoPosEmpty(int nOffset, int nColumn, int nRow)
        {
            int nMinIndex;
            int nMaxIndex;
            int t = 8 - (nColumn + 1);
            int nCheckIndex = nOffset + t;

            if (nOffset == 0)
            {
                if (ch1IoPosGrid1[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    if (ch1SensBitRangeText1.Text != "" && ch1SensBitRangeText2.Text != "")
                    {
                        nMinIndex = Convert.ToUInt16(ch1SensBitRangeText1.Text);
                        nMaxIndex = Convert.ToUInt16(ch1SensBitRangeText2.Text);
                        if (nCheckIndex >= nMinIndex && nCheckIndex <= nMaxIndex)
                        {
                            ch1IoPosGrid1[nColumn, nRow].Style.BackColor = Color.Salmon;
                        }
                        else
                        {
                            ch1IoPosGrid1[nColumn, nRow].Style.BackColor = Color.Empty;
                        }
                    }
                    else
                    {
                        ch1IoPosGrid1[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                }
                else
                {
                    if (ch1IoPosGrid1[nColumn, nRow].Style.BackColor == Color.Yellow)
                    {
                        ch1IoPosGrid1[nColumn, nRow].Style.ForeColor = Color.Black;
                    }
                }
            }
            else if (nOffset == 8)
            {
                if (ch1IoPosGrid2[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    if (ch1SensBitRangeText1.Text != "" && ch1SensBitRangeText2.Text != "")
                    {
                        nMinIndex = Convert.ToUInt16(ch1SensBitRangeText1.Text);
                        nMaxIndex = Convert.ToUInt16(ch1SensBitRangeText2.Text);
                        if (nCheckIndex >= nMinIndex && nCheckIndex <= nMaxIndex)
                        {
                            ch1IoPosGrid2[nColumn, nRow].Style.BackColor = Color.Salmon;
                        }
                        else
                        {
                            ch1IoPosGrid2[nColumn, nRow].Style.BackColor = Color.Empty;
                        }
                    }
                    else
                    {
                        ch1IoPosGrid2[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                }
                else
                {
                    if (ch1IoPosGrid2[nColumn, nRow].Style.BackColor == Color.Yellow)
                    {
                        ch1IoPosGrid2[nColumn, nRow].Style.ForeColor = Color.Black;
                    }
                }
            }
            else if (nOffset == 16)
            {
                if (ch1IoPosGrid3[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    if (ch1SensBitRangeText1.Text != "" && ch1SensBitRangeText2.Text != "")
                    {
                        nMinIndex = Convert.ToUInt16(ch1SensBitRangeText1.Text);
                        nMaxIndex = Convert.ToUInt16(ch1SensBitRangeText2.Text);
                        if (nCheckIndex >= nMinIndex && nCheckIndex <= nMaxIndex)
                        {
                            ch1IoPosGrid3[nColumn, nRow].Style.BackColor = Color.Salmon;
                        }
                        else
                        {
                            ch1IoPosGrid3[nColumn, nRow].Style.BackColor = Color.Empty;
                        }
                    }
                    else
                    {
                        ch1IoPosGrid3[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                }
                else
                {
                    if (ch1IoPosGrid3[nColumn, nRow].Style.BackColor == Color.Yellow)
                    {
                        ch1IoPosGrid3[nColumn, nRow].Style.ForeColor = Color.Black;
                    }
                }
            }
            else if (nOffset == 24)
            {
                if (ch1IoPosGrid4[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    if (ch1SensBitRangeText1.Text != "" && ch1SensBitRangeText2.Text != "")
                    {
                        nMinIndex = Convert.ToUInt16(ch1SensBitRangeText1.Text);
                        nMaxIndex = Convert.ToUInt16(ch1SensBitRangeText2.Text);
                        if (nCheckIndex >= nMinIndex && nCheckIndex <= nMaxIndex)
                        {
                            ch1IoPosGrid4[nColumn, nRow].Style.BackColor = Color.Salmon;
                        }
                        else
                        {
                            ch1IoPosGrid4[nColumn, nRow].Style.BackColor = Color.Empty;
                        }
                    }
                    else
                    {
                        ch1IoPosGrid4[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                }
                else
                {
                    if (ch1IoPosGrid4[nColumn, nRow].Style.BackColor == Color.Yellow)
                    {
                        ch1IoPosGrid4[nColumn, nRow].Style.ForeColor = Color.Black;
                    }
                }
            }
            else if (nOffset == 32)
            {
                if (ch1IoPosGrid5[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    if (ch1SensBitRangeText1.Text != "" && ch1SensBitRangeText2.Text != "")
                    {
                        nMinIndex = Convert.ToUInt16(ch1SensBitRangeText1.Text);
                        nMaxIndex = Convert.ToUInt16(ch1SensBitRangeText2.Text);
                        if (nCheckIndex >= nMinIndex && nCheckIndex <= nMaxIndex)
                        {
                            ch1IoPosGrid5[nColumn, nRow].Style.BackColor = Color.Salmon;
                        }
                        else
                        {
                            ch1IoPosGrid5[nColumn, nRow].Style.BackColor = Color.Empty;
                        }
                    }
                    else
                    {
                        ch1IoPosGrid5[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                }
                else
                {
                    if (ch1IoPosGrid5[nColumn, nRow].Style.BackColor == Color.Yellow)
                    {
                        ch1IoPosGrid5[nColumn, nRow].Style.ForeColor = Color.Black;
                    }
                }
            }
            else if (nOffset == 40)
            {
                if (ch1IoPosGrid6[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    if (ch1SensBitRangeText1.Text != "" && ch1SensBitRangeText2.Text != "")
                    {
                        nMinIndex = Convert.ToUInt16(ch1SensBitRangeText1.Text);
                        nMaxIndex = Convert.ToUInt16(ch1SensBitRangeText2.Text);
                        if (nCheckIndex >= nMinIndex && nCheckIndex <= nMaxIndex)
                        {
                            ch1IoPosGrid6[nColumn, nRow].Style.BackColor = Color.Salmon;
                        }
                        else
                        {
                            ch1IoPosGrid6[nColumn, nRow].Style.BackColor = Color.Empty;
                        }
                    }
                    else
                    {
                        ch1IoPosGrid6[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                }
                else
                {
                    if (ch1IoPosGrid6[nColumn, nRow].Style.BackColor == Color.Yellow)
                    {
                        ch1IoPosGrid6[nColumn, nRow].Style.ForeColor = Color.Black;
                    }
                }
            }
            else if (nOffset == 48)
            {
                if (ch1IoPosGrid7[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    if (ch1SensBitRangeText1.Text != "" && ch1SensBitRangeText2.Text != "")
                    {
                        nMinIndex = Convert.ToUInt16(ch1SensBitRangeText1.Text);
                        nMaxIndex = Convert.ToUInt16(ch1SensBitRangeText2.Text);
                        if (nCheckIndex >= nMinIndex && nCheckIndex <= nMaxIndex)
                        {
                            ch1IoPosGrid7[nColumn, nRow].Style.BackColor = Color.Salmon;
                        }
                        else
                        {
                            ch1IoPosGrid7[nColumn, nRow].Style.BackColor = Color.Empty;
                        }
                    }
                    else
                    {
                        ch1IoPosGrid7[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                }
                else
                {
                    if (ch1IoPosGrid7[nColumn, nRow].Style.BackColor == Color.Yellow)
                    {
                        ch1IoPosGrid7[nColumn, nRow].Style.ForeColor = Color.Black;
                    }
                }
            }
            else if (nOffset == 56)
            {
                if (ch1IoPosGrid8[nColumn, nRow].Style.BackColor != Color.Yellow)
                {
                    if (ch1SensBitRangeText1.Text != "" && ch1SensBitRangeText2.Text != "")
                    {
                        nMinIndex = Convert.ToUInt16(ch1SensBitRangeText1.Text);
                        nMaxIndex = Convert.ToUInt16(ch1SensBitRangeText2.Text);
                        if (nCheckIndex >= nMinIndex && nCheckIndex <= nMaxIndex)
                        {
                            ch1IoPosGrid8[nColumn, nRow].Style.BackColor = Color.Salmon;
                        }
                        else
                        {
                            ch1IoPosGrid8[nColumn, nRow].Style.BackColor = Color.Empty;
                        }
                    }
                    else
                    {
                        ch1IoPosGrid8[nColumn, nRow].Style.BackColor = Color.Empty;
                    }
                }
                else
                {
                    if (ch1IoPosGrid8[nColumn, nRow].Style.BackColor == Color.Yellow)
                    {
                        ch1IoPosGrid8[nColumn, nRow].Style.ForeColor = Color.Black;
                    }
                }
            }
        }

        void ReadCh0IoPosStock(int IoPosNum, ushort BitPosNum)
        {
            int LowBitPos = BitPosNum % 8;

            if (LowBitPos == 0)
            {
                LowBitPos = 8;
            }

            IoPosNum--;
            ch0IoPosColumn[IoPosNum] = 8 - LowBitPos;
            ch0IoPosOffset[IoPosNum] = BitPosNum - LowBitPos;
            ch0IoPosRow[IoPosNum] = 0;
        }

        void ReadCh1IoPosStock(int IoPosNum,ushort BitPosNum)
        {
            int LowBitPos = BitPosNum % 8;

            if (LowBitPos == 0)
            {
                LowBitPos = 8;
            }

            IoPosNum--;
            ch1IoPosColumn[IoPosNum] = 8 - LowBitPos;
            ch1IoPosOffset[IoPosNum] = BitPosNum - LowBitPos;
            ch1IoPosRow[IoPosNum] = 0;
        }

        private void ch0SensBitCheck_CheckedChanged(object sender, EventArgs e)
        {
            mCh0IoPos.Clear();
            if (ch0IoPos1Text.Text != "")
            {
                mCh0IoPos.Add(int.Parse(ch0IoPos1Text.Text) + 1);
            }
            else if (ch0IoPos1Text.Text == "")
            {
                mCh0IoPos.Add(0);
            }
            if (ch0IoPos2Text.Text != "")
            {
                mCh0IoPos.Add(int.Parse(ch0IoPos2Text.Text) + 1);
            }
            else if (ch0IoPos2Text.Text == "")
            {
                mCh0IoPos.Add(0);
            }
            if (ch0IoPos3Text.Text != "")
            {
                mCh0IoPos.Add(int.Parse(ch0IoPos3Text.Text) + 1);
            }
            else if (ch0IoPos3Text.Text == "")
            {
                mCh0IoPos.Add(0);
            }
            if (ch0IoPos4Text.Text != "")
            {
                mCh0IoPos.Add(int.Parse(ch0IoPos4Text.Text) + 1);
            }
            else if (ch0IoPos4Text.Text == "")
            {
                mCh0IoPos.Add(0);
            }
            if (ch0SensBitCheck.Checked)
            {
                ch0SensBitRangeText1.ReadOnly = false;
                ch0SensBitRangeText2.ReadOnly = false;
            }
            else if(!ch0SensBitCheck.Checked)
            {
                ch0SensBitRangeText1.ReadOnly = true;
                ch0SensBitRangeText2.ReadOnly = true;
            }
            DisableIoPosGrid(0, ch0Sens1RangeText1, ch0Sens1RangeText2, ch0SensBitRangeText1, ch0SensBitRangeText2, ch0SensCheck, ch0SensBitCheck);
            ChangeIoPosGrid(0, mCh0IoPos);
        }

        private void ch1SensBitCheck_CheckedChanged(object sender, EventArgs e)
        {
            mCh1IoPos.Clear();
            if (ch1IoPos1Text.Text != "")
            {
                mCh1IoPos.Add(int.Parse(ch1IoPos1Text.Text) + 1);
            }
            else if (ch1IoPos1Text.Text == "")
            {
                mCh1IoPos.Add(0);
            }
            if (ch1IoPos2Text.Text != "")
            {
                mCh1IoPos.Add(int.Parse(ch1IoPos2Text.Text) + 1);
            }
            else if (ch1IoPos2Text.Text == "")
            {
                mCh1IoPos.Add(0);
            }
            if (ch1IoPos3Text.Text != "")
            {
                mCh1IoPos.Add(int.Parse(ch1IoPos3Text.Text) + 1);
            }
            else if (ch1IoPos3Text.Text == "")
            {
                mCh1IoPos.Add(0);
            }
            if (ch1IoPos4Text.Text != "")
            {
                mCh1IoPos.Add(int.Parse(ch1IoPos4Text.Text) + 1);
            }
            else if (ch1IoPos4Text.Text == "")
            {
                mCh1IoPos.Add(0);
            }
            if (ch1SensBitCheck.Checked)
            {
                ch1SensBitRangeText1.ReadOnly = false;
                ch1SensBitRangeText2.ReadOnly = false;
            }
            else if (!ch1SensBitCheck.Checked)
            {
                ch1SensBitRangeText1.ReadOnly = true;
                ch1SensBitRangeText2.ReadOnly = true;
            }
            DisableIoPosGrid(1, ch1Sens1RangeText1, ch1Sens1RangeText2, ch1SensBitRangeText1, ch1SensBitRangeText2, ch1SensCheck, ch1SensBitCheck);
            ChangeIoPosGrid(1, mCh1IoPos);
        }

        public void ReadLinkerSettingPage2(string strStartIoNum, int lUnitID)
        {
            LinkerSetting2Info setInfo = DataManager.SelectLinkerSetting2Info(strStartIoNum, lUnitID);
            UpdatePage();
            ProcessingMessage.Instance.EnabledControl = false;
            ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE3;
            ProcessingMessage.Instance.Visible = true;
            Task.Run(() =>
            {
                setInfo = new LinkerSetting2Info();
                int functionReturnCode = SequencerManager.ReadLinkerSeting2(mStartIoNum, (ushort)lUnitID, setInfo);
                Invoke((Action)(() =>
                {
                    ProcessingMessage.Instance.EnabledControl = true;
                    ProcessingMessage.Instance.Visible = false;

                    if (functionReturnCode == 11)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT, Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (functionReturnCode != 0)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_READ_FAILED, Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    setInfo.state = LinkerSetting2Info.SettingState.Read;
                    if (CheckProcessData(setInfo))
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_READ_DATA_INVALID, Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(this, Resource.IDS_MSG_SETTING_READ_SUCCESS, Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    DataManager.AddIolLinkerInfo(mStartIoNum, lUnitID, setInfo);

                    if (mNowSet2Info == null)
                    {
                        mNowSet2Info = mSet2Info;
                    }
                    mNowSet2Info.SetLinkerSetting2Info(setInfo);
                    UpdatePage();
                }));
            });
            mainForm.cancelFlag = false;
        }
    }
}
