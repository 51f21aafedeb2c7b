using System;
using System.Collections.Generic;
using System.Data;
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
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // 設定情報(mNowSet2Infoは表示中の設定、未読込の場合はnull)
        private LinkerSetting2Info mSet2Info;
        private LinkerSetting2Info mNowSet2Info;

        // 対象ユニットの先頭I/O番号、ユニットID
        private string mStartIoNum;
        private int mUnitID;

        // 系統0/1のI/O位置リスト(ビット番号+1)
        private List<int> mCh0IoPos;
        private List<int> mCh1IoPos;

        // 系統0/1のI/O位置の最大点数
        private Int16 mCh0IoPosMax;
        private Int16 mCh1IoPosMax;

        // 系統0/1のPin2分のI/O点数
        private int mCh0Pin2Cnt;
        private int mCh1Pin2Cnt;

        // I/O位置1～4ごとの選択セル(列、行、グリッドの先頭ビット)
        private int[] ch0IoPosRow;
        private int[] ch0IoPosColumn;
        private int[] ch0IoPosOffset;
        private int[] ch1IoPosRow;
        private int[] ch1IoPosColumn;
        private int[] ch1IoPosOffset;

        // テンプレートから読み込んだ系統0/1のデバイスパラメータ(書込み成功後に反映)
        private OnRequestDataInfo mCh0TemplateOdInfo;
        private OnRequestDataInfo mCh1TemplateOdInfo;

        public LinkerSettingPage2()
        {
            this.InitializeComponent();

            mSet2Info = new LinkerSetting2Info();
            mNowSet2Info = null;
            mStartIoNum = "";
            mUnitID = -1;

            mCh0IoPos = new List<int>();
            mCh1IoPos = new List<int>();
            mCh0IoPosMax = 4;
            mCh1IoPosMax = 4;
            mCh0Pin2Cnt = 0;
            mCh1Pin2Cnt = 0;

            ch0IoPosRow = new int[4];
            ch0IoPosColumn = new int[4];
            ch0IoPosOffset = new int[4];
            ch1IoPosRow = new int[4];
            ch1IoPosColumn = new int[4];
            ch1IoPosOffset = new int[4];

            mCh0TemplateOdInfo = null;
            mCh1TemplateOdInfo = null;

            // I/O位置グリッド: 1グリッドが1バイト(8ビット)、1行8列
            DataGridView[] ioPosGrids = new DataGridView[] {
                this.ch0IoPosGrid1, this.ch0IoPosGrid2, this.ch0IoPosGrid3, this.ch0IoPosGrid4,
                this.ch0IoPosGrid5, this.ch0IoPosGrid6, this.ch0IoPosGrid7, this.ch0IoPosGrid8,
                this.ch1IoPosGrid1, this.ch1IoPosGrid2, this.ch1IoPosGrid3, this.ch1IoPosGrid4,
                this.ch1IoPosGrid5, this.ch1IoPosGrid6, this.ch1IoPosGrid7, this.ch1IoPosGrid8 };
            foreach (DataGridView dgv in ioPosGrids)
            {
                dgv.ColumnCount = 8;
                dgv.RowCount = 1;
            }

            // IN-LED点灯条件
            DataTable dtInLed = DataManager.MakeInLedMst();
            this.ch0InLedCombo.DataSource = dtInLed;
            this.ch0InLedCombo.DisplayMember = dtInLed.Columns[0].ColumnName;
            this.ch0InLedCombo.ValueMember = dtInLed.Columns[1].ColumnName;
            this.ch0InLedCombo.SelectedIndex = -1;

            dtInLed = DataManager.MakeInLedMst();
            this.ch1InLedCombo.DataSource = dtInLed;
            this.ch1InLedCombo.DisplayMember = dtInLed.Columns[0].ColumnName;
            this.ch1InLedCombo.ValueMember = dtInLed.Columns[1].ColumnName;
            this.ch1InLedCombo.SelectedIndex = -1;
        }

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
            int nCheckIndex = nOffset + (8 - (nColumn + 1));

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

                    if (functionReturnCode == (int)SequencerManager.EnumResult.TIMEOUT_ERR)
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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinkerSettingPage2));
            this.ch0Group = new System.Windows.Forms.GroupBox();
            this.ch0IoPosLabel = new System.Windows.Forms.Label();
            this.ch0IoPosGrid1 = new System.Windows.Forms.DataGridView();
            this.ch0IoPosGrid2 = new System.Windows.Forms.DataGridView();
            this.ch0IoPosGrid3 = new System.Windows.Forms.DataGridView();
            this.ch0IoPosGrid4 = new System.Windows.Forms.DataGridView();
            this.ch0IoPosGrid5 = new System.Windows.Forms.DataGridView();
            this.ch0IoPosGrid6 = new System.Windows.Forms.DataGridView();
            this.ch0IoPosGrid7 = new System.Windows.Forms.DataGridView();
            this.ch0IoPosGrid8 = new System.Windows.Forms.DataGridView();
            this.ch0IoPos1Radio = new System.Windows.Forms.RadioButton();
            this.ch0IoPos1Text = new System.Windows.Forms.TextBox();
            this.ch0IoPos2Radio = new System.Windows.Forms.RadioButton();
            this.ch0IoPos2Text = new System.Windows.Forms.TextBox();
            this.ch0IoPos3Radio = new System.Windows.Forms.RadioButton();
            this.ch0IoPos3Text = new System.Windows.Forms.TextBox();
            this.ch0IoPos4Radio = new System.Windows.Forms.RadioButton();
            this.ch0IoPos4Text = new System.Windows.Forms.TextBox();
            this.ch0IoNumLabel = new System.Windows.Forms.Label();
            this.ch0IoNumText = new System.Windows.Forms.TextBox();
            this.ch0SensGroup = new System.Windows.Forms.GroupBox();
            this.ch0SensCheck = new System.Windows.Forms.CheckBox();
            this.ch0Sens1RangeText1 = new System.Windows.Forms.TextBox();
            this.ch0SensLabel = new System.Windows.Forms.Label();
            this.ch0Sens1RangeText2 = new System.Windows.Forms.TextBox();
            this.ch0SensBitGroup = new System.Windows.Forms.GroupBox();
            this.ch0SensBitCheck = new System.Windows.Forms.CheckBox();
            this.ch0SensBitRangeText1 = new System.Windows.Forms.TextBox();
            this.ch0SensBitLabel = new System.Windows.Forms.Label();
            this.ch0SensBitRangeText2 = new System.Windows.Forms.TextBox();
            this.ch0InLedLabel = new System.Windows.Forms.Label();
            this.ch0InLedCombo = new System.Windows.Forms.ComboBox();
            this.ch0TemplateButton = new System.Windows.Forms.Button();
            this.ch1Group = new System.Windows.Forms.GroupBox();
            this.ch1IoPosLabel = new System.Windows.Forms.Label();
            this.ch1IoPosGrid1 = new System.Windows.Forms.DataGridView();
            this.ch1IoPosGrid2 = new System.Windows.Forms.DataGridView();
            this.ch1IoPosGrid3 = new System.Windows.Forms.DataGridView();
            this.ch1IoPosGrid4 = new System.Windows.Forms.DataGridView();
            this.ch1IoPosGrid5 = new System.Windows.Forms.DataGridView();
            this.ch1IoPosGrid6 = new System.Windows.Forms.DataGridView();
            this.ch1IoPosGrid7 = new System.Windows.Forms.DataGridView();
            this.ch1IoPosGrid8 = new System.Windows.Forms.DataGridView();
            this.ch1IoPos1Radio = new System.Windows.Forms.RadioButton();
            this.ch1IoPos1Text = new System.Windows.Forms.TextBox();
            this.ch1IoPos2Radio = new System.Windows.Forms.RadioButton();
            this.ch1IoPos2Text = new System.Windows.Forms.TextBox();
            this.ch1IoPos3Radio = new System.Windows.Forms.RadioButton();
            this.ch1IoPos3Text = new System.Windows.Forms.TextBox();
            this.ch1IoPos4Radio = new System.Windows.Forms.RadioButton();
            this.ch1IoPos4Text = new System.Windows.Forms.TextBox();
            this.ch1IoNumLabel = new System.Windows.Forms.Label();
            this.ch1IoNumText = new System.Windows.Forms.TextBox();
            this.ch1SensGroup = new System.Windows.Forms.GroupBox();
            this.ch1SensCheck = new System.Windows.Forms.CheckBox();
            this.ch1Sens1RangeText1 = new System.Windows.Forms.TextBox();
            this.ch1SensLabel = new System.Windows.Forms.Label();
            this.ch1Sens1RangeText2 = new System.Windows.Forms.TextBox();
            this.ch1SensBitGroup = new System.Windows.Forms.GroupBox();
            this.ch1SensBitCheck = new System.Windows.Forms.CheckBox();
            this.ch1SensBitRangeText1 = new System.Windows.Forms.TextBox();
            this.ch1SensBitLabel = new System.Windows.Forms.Label();
            this.ch1SensBitRangeText2 = new System.Windows.Forms.TextBox();
            this.ch1InLedLabel = new System.Windows.Forms.Label();
            this.ch1InLedCombo = new System.Windows.Forms.ComboBox();
            this.ch1TemplateButton = new System.Windows.Forms.Button();
            this.readButton = new System.Windows.Forms.Button();
            this.writeButton = new System.Windows.Forms.Button();
            this.ch0Group.SuspendLayout();
            this.ch0SensGroup.SuspendLayout();
            this.ch0SensBitGroup.SuspendLayout();
            this.ch1Group.SuspendLayout();
            this.ch1SensGroup.SuspendLayout();
            this.ch1SensBitGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid8)).BeginInit();
            this.SuspendLayout();
            // 
            // ch0Group
            // 
            this.ch0Group.Controls.Add(this.ch0IoPosLabel);
            this.ch0Group.Controls.Add(this.ch0IoPosGrid1);
            this.ch0Group.Controls.Add(this.ch0IoPosGrid2);
            this.ch0Group.Controls.Add(this.ch0IoPosGrid3);
            this.ch0Group.Controls.Add(this.ch0IoPosGrid4);
            this.ch0Group.Controls.Add(this.ch0IoPosGrid5);
            this.ch0Group.Controls.Add(this.ch0IoPosGrid6);
            this.ch0Group.Controls.Add(this.ch0IoPosGrid7);
            this.ch0Group.Controls.Add(this.ch0IoPosGrid8);
            this.ch0Group.Controls.Add(this.ch0IoPos1Radio);
            this.ch0Group.Controls.Add(this.ch0IoPos1Text);
            this.ch0Group.Controls.Add(this.ch0IoPos2Radio);
            this.ch0Group.Controls.Add(this.ch0IoPos2Text);
            this.ch0Group.Controls.Add(this.ch0IoPos3Radio);
            this.ch0Group.Controls.Add(this.ch0IoPos3Text);
            this.ch0Group.Controls.Add(this.ch0IoPos4Radio);
            this.ch0Group.Controls.Add(this.ch0IoPos4Text);
            this.ch0Group.Controls.Add(this.ch0IoNumLabel);
            this.ch0Group.Controls.Add(this.ch0IoNumText);
            this.ch0Group.Controls.Add(this.ch0SensGroup);
            this.ch0Group.Controls.Add(this.ch0SensBitGroup);
            this.ch0Group.Controls.Add(this.ch0InLedLabel);
            this.ch0Group.Controls.Add(this.ch0InLedCombo);
            this.ch0Group.Controls.Add(this.ch0TemplateButton);
            resources.ApplyResources(this.ch0Group, "ch0Group");
            this.ch0Group.Name = "ch0Group";
            this.ch0Group.TabStop = false;
            // 
            // ch0IoPosLabel
            // 
            resources.ApplyResources(this.ch0IoPosLabel, "ch0IoPosLabel");
            this.ch0IoPosLabel.Name = "ch0IoPosLabel";
            // 
            // ch0IoPosGrid1
            // 
            this.ch0IoPosGrid1.AllowUserToAddRows = false;
            this.ch0IoPosGrid1.AllowUserToDeleteRows = false;
            this.ch0IoPosGrid1.AllowUserToResizeColumns = false;
            this.ch0IoPosGrid1.AllowUserToResizeRows = false;
            this.ch0IoPosGrid1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch0IoPosGrid1.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch0IoPosGrid1, "ch0IoPosGrid1");
            this.ch0IoPosGrid1.MultiSelect = false;
            this.ch0IoPosGrid1.Name = "ch0IoPosGrid1";
            this.ch0IoPosGrid1.ReadOnly = true;
            this.ch0IoPosGrid1.RowHeadersVisible = false;
            this.ch0IoPosGrid1.RowTemplate.Height = 22;
            this.ch0IoPosGrid1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch0IoPosGrid1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch0IoPosGrid1_CellContentClick);
            this.ch0IoPosGrid1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch0IoPosGrid2
            // 
            this.ch0IoPosGrid2.AllowUserToAddRows = false;
            this.ch0IoPosGrid2.AllowUserToDeleteRows = false;
            this.ch0IoPosGrid2.AllowUserToResizeColumns = false;
            this.ch0IoPosGrid2.AllowUserToResizeRows = false;
            this.ch0IoPosGrid2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch0IoPosGrid2.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch0IoPosGrid2, "ch0IoPosGrid2");
            this.ch0IoPosGrid2.MultiSelect = false;
            this.ch0IoPosGrid2.Name = "ch0IoPosGrid2";
            this.ch0IoPosGrid2.ReadOnly = true;
            this.ch0IoPosGrid2.RowHeadersVisible = false;
            this.ch0IoPosGrid2.RowTemplate.Height = 22;
            this.ch0IoPosGrid2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch0IoPosGrid2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch0IoPosGrid2_CellContentClick);
            this.ch0IoPosGrid2.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch0IoPosGrid3
            // 
            this.ch0IoPosGrid3.AllowUserToAddRows = false;
            this.ch0IoPosGrid3.AllowUserToDeleteRows = false;
            this.ch0IoPosGrid3.AllowUserToResizeColumns = false;
            this.ch0IoPosGrid3.AllowUserToResizeRows = false;
            this.ch0IoPosGrid3.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch0IoPosGrid3.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch0IoPosGrid3, "ch0IoPosGrid3");
            this.ch0IoPosGrid3.MultiSelect = false;
            this.ch0IoPosGrid3.Name = "ch0IoPosGrid3";
            this.ch0IoPosGrid3.ReadOnly = true;
            this.ch0IoPosGrid3.RowHeadersVisible = false;
            this.ch0IoPosGrid3.RowTemplate.Height = 22;
            this.ch0IoPosGrid3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch0IoPosGrid3.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch0IoPosGrid3_CellContentClick);
            this.ch0IoPosGrid3.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch0IoPosGrid4
            // 
            this.ch0IoPosGrid4.AllowUserToAddRows = false;
            this.ch0IoPosGrid4.AllowUserToDeleteRows = false;
            this.ch0IoPosGrid4.AllowUserToResizeColumns = false;
            this.ch0IoPosGrid4.AllowUserToResizeRows = false;
            this.ch0IoPosGrid4.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch0IoPosGrid4.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch0IoPosGrid4, "ch0IoPosGrid4");
            this.ch0IoPosGrid4.MultiSelect = false;
            this.ch0IoPosGrid4.Name = "ch0IoPosGrid4";
            this.ch0IoPosGrid4.ReadOnly = true;
            this.ch0IoPosGrid4.RowHeadersVisible = false;
            this.ch0IoPosGrid4.RowTemplate.Height = 22;
            this.ch0IoPosGrid4.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch0IoPosGrid4.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch0IoPosGrid4_CellContentClick);
            this.ch0IoPosGrid4.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch0IoPosGrid5
            // 
            this.ch0IoPosGrid5.AllowUserToAddRows = false;
            this.ch0IoPosGrid5.AllowUserToDeleteRows = false;
            this.ch0IoPosGrid5.AllowUserToResizeColumns = false;
            this.ch0IoPosGrid5.AllowUserToResizeRows = false;
            this.ch0IoPosGrid5.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch0IoPosGrid5.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch0IoPosGrid5, "ch0IoPosGrid5");
            this.ch0IoPosGrid5.MultiSelect = false;
            this.ch0IoPosGrid5.Name = "ch0IoPosGrid5";
            this.ch0IoPosGrid5.ReadOnly = true;
            this.ch0IoPosGrid5.RowHeadersVisible = false;
            this.ch0IoPosGrid5.RowTemplate.Height = 22;
            this.ch0IoPosGrid5.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch0IoPosGrid5.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch0IoPosGrid5_CellContentClick);
            this.ch0IoPosGrid5.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch0IoPosGrid6
            // 
            this.ch0IoPosGrid6.AllowUserToAddRows = false;
            this.ch0IoPosGrid6.AllowUserToDeleteRows = false;
            this.ch0IoPosGrid6.AllowUserToResizeColumns = false;
            this.ch0IoPosGrid6.AllowUserToResizeRows = false;
            this.ch0IoPosGrid6.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch0IoPosGrid6.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch0IoPosGrid6, "ch0IoPosGrid6");
            this.ch0IoPosGrid6.MultiSelect = false;
            this.ch0IoPosGrid6.Name = "ch0IoPosGrid6";
            this.ch0IoPosGrid6.ReadOnly = true;
            this.ch0IoPosGrid6.RowHeadersVisible = false;
            this.ch0IoPosGrid6.RowTemplate.Height = 22;
            this.ch0IoPosGrid6.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch0IoPosGrid6.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch0IoPosGrid6_CellContentClick);
            this.ch0IoPosGrid6.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch0IoPosGrid7
            // 
            this.ch0IoPosGrid7.AllowUserToAddRows = false;
            this.ch0IoPosGrid7.AllowUserToDeleteRows = false;
            this.ch0IoPosGrid7.AllowUserToResizeColumns = false;
            this.ch0IoPosGrid7.AllowUserToResizeRows = false;
            this.ch0IoPosGrid7.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch0IoPosGrid7.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch0IoPosGrid7, "ch0IoPosGrid7");
            this.ch0IoPosGrid7.MultiSelect = false;
            this.ch0IoPosGrid7.Name = "ch0IoPosGrid7";
            this.ch0IoPosGrid7.ReadOnly = true;
            this.ch0IoPosGrid7.RowHeadersVisible = false;
            this.ch0IoPosGrid7.RowTemplate.Height = 22;
            this.ch0IoPosGrid7.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch0IoPosGrid7.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch0IoPosGrid7_CellContentClick);
            this.ch0IoPosGrid7.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch0IoPosGrid8
            // 
            this.ch0IoPosGrid8.AllowUserToAddRows = false;
            this.ch0IoPosGrid8.AllowUserToDeleteRows = false;
            this.ch0IoPosGrid8.AllowUserToResizeColumns = false;
            this.ch0IoPosGrid8.AllowUserToResizeRows = false;
            this.ch0IoPosGrid8.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch0IoPosGrid8.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch0IoPosGrid8, "ch0IoPosGrid8");
            this.ch0IoPosGrid8.MultiSelect = false;
            this.ch0IoPosGrid8.Name = "ch0IoPosGrid8";
            this.ch0IoPosGrid8.ReadOnly = true;
            this.ch0IoPosGrid8.RowHeadersVisible = false;
            this.ch0IoPosGrid8.RowTemplate.Height = 22;
            this.ch0IoPosGrid8.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch0IoPosGrid8.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch0IoPosGrid8_CellContentClick);
            this.ch0IoPosGrid8.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch0IoPos1Radio
            // 
            resources.ApplyResources(this.ch0IoPos1Radio, "ch0IoPos1Radio");
            this.ch0IoPos1Radio.Name = "ch0IoPos1Radio";
            this.ch0IoPos1Radio.Checked = true;
            this.ch0IoPos1Radio.TabStop = true;
            this.ch0IoPos1Radio.UseVisualStyleBackColor = true;
            // 
            // ch0IoPos1Text
            // 
            resources.ApplyResources(this.ch0IoPos1Text, "ch0IoPos1Text");
            this.ch0IoPos1Text.Name = "ch0IoPos1Text";
            this.ch0IoPos1Text.ReadOnly = true;
            // 
            // ch0IoPos2Radio
            // 
            resources.ApplyResources(this.ch0IoPos2Radio, "ch0IoPos2Radio");
            this.ch0IoPos2Radio.Name = "ch0IoPos2Radio";
            this.ch0IoPos2Radio.UseVisualStyleBackColor = true;
            // 
            // ch0IoPos2Text
            // 
            resources.ApplyResources(this.ch0IoPos2Text, "ch0IoPos2Text");
            this.ch0IoPos2Text.Name = "ch0IoPos2Text";
            this.ch0IoPos2Text.ReadOnly = true;
            // 
            // ch0IoPos3Radio
            // 
            resources.ApplyResources(this.ch0IoPos3Radio, "ch0IoPos3Radio");
            this.ch0IoPos3Radio.Name = "ch0IoPos3Radio";
            this.ch0IoPos3Radio.UseVisualStyleBackColor = true;
            // 
            // ch0IoPos3Text
            // 
            resources.ApplyResources(this.ch0IoPos3Text, "ch0IoPos3Text");
            this.ch0IoPos3Text.Name = "ch0IoPos3Text";
            this.ch0IoPos3Text.ReadOnly = true;
            // 
            // ch0IoPos4Radio
            // 
            resources.ApplyResources(this.ch0IoPos4Radio, "ch0IoPos4Radio");
            this.ch0IoPos4Radio.Name = "ch0IoPos4Radio";
            this.ch0IoPos4Radio.UseVisualStyleBackColor = true;
            // 
            // ch0IoPos4Text
            // 
            resources.ApplyResources(this.ch0IoPos4Text, "ch0IoPos4Text");
            this.ch0IoPos4Text.Name = "ch0IoPos4Text";
            this.ch0IoPos4Text.ReadOnly = true;
            // 
            // ch0IoNumLabel
            // 
            resources.ApplyResources(this.ch0IoNumLabel, "ch0IoNumLabel");
            this.ch0IoNumLabel.Name = "ch0IoNumLabel";
            // 
            // ch0IoNumText
            // 
            resources.ApplyResources(this.ch0IoNumText, "ch0IoNumText");
            this.ch0IoNumText.Name = "ch0IoNumText";
            this.ch0IoNumText.ReadOnly = true;
            // 
            // ch0SensGroup
            // 
            this.ch0SensGroup.Controls.Add(this.ch0SensCheck);
            this.ch0SensGroup.Controls.Add(this.ch0Sens1RangeText1);
            this.ch0SensGroup.Controls.Add(this.ch0SensLabel);
            this.ch0SensGroup.Controls.Add(this.ch0Sens1RangeText2);
            resources.ApplyResources(this.ch0SensGroup, "ch0SensGroup");
            this.ch0SensGroup.Name = "ch0SensGroup";
            this.ch0SensGroup.TabStop = false;
            // 
            // ch0SensCheck
            // 
            resources.ApplyResources(this.ch0SensCheck, "ch0SensCheck");
            this.ch0SensCheck.Name = "ch0SensCheck";
            this.ch0SensCheck.UseVisualStyleBackColor = true;
            this.ch0SensCheck.CheckedChanged += new System.EventHandler(this.ch0SensCheck_CheckedChanged);
            // 
            // ch0Sens1RangeText1
            // 
            resources.ApplyResources(this.ch0Sens1RangeText1, "ch0Sens1RangeText1");
            this.ch0Sens1RangeText1.MaxLength = 2;
            this.ch0Sens1RangeText1.Name = "ch0Sens1RangeText1";
            this.ch0Sens1RangeText1.ReadOnly = true;
            this.ch0Sens1RangeText1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ch0Sens1RangeText1_KeyDown);
            this.ch0Sens1RangeText1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ch0Sens1RangeText1_KeyPress);
            this.ch0Sens1RangeText1.Leave += new System.EventHandler(this.ch0Sens1RangeText1_Leave);
            // 
            // ch0SensLabel
            // 
            resources.ApplyResources(this.ch0SensLabel, "ch0SensLabel");
            this.ch0SensLabel.Name = "ch0SensLabel";
            // 
            // ch0Sens1RangeText2
            // 
            resources.ApplyResources(this.ch0Sens1RangeText2, "ch0Sens1RangeText2");
            this.ch0Sens1RangeText2.MaxLength = 2;
            this.ch0Sens1RangeText2.Name = "ch0Sens1RangeText2";
            this.ch0Sens1RangeText2.ReadOnly = true;
            this.ch0Sens1RangeText2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ch0Sens1RangeText2_KeyDown);
            this.ch0Sens1RangeText2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ch0Sens1RangeText2_KeyPress);
            this.ch0Sens1RangeText2.Leave += new System.EventHandler(this.ch0Sens1RangeText2_Leave);
            // 
            // ch0SensBitGroup
            // 
            this.ch0SensBitGroup.Controls.Add(this.ch0SensBitCheck);
            this.ch0SensBitGroup.Controls.Add(this.ch0SensBitRangeText1);
            this.ch0SensBitGroup.Controls.Add(this.ch0SensBitLabel);
            this.ch0SensBitGroup.Controls.Add(this.ch0SensBitRangeText2);
            resources.ApplyResources(this.ch0SensBitGroup, "ch0SensBitGroup");
            this.ch0SensBitGroup.Name = "ch0SensBitGroup";
            this.ch0SensBitGroup.TabStop = false;
            // 
            // ch0SensBitCheck
            // 
            resources.ApplyResources(this.ch0SensBitCheck, "ch0SensBitCheck");
            this.ch0SensBitCheck.Name = "ch0SensBitCheck";
            this.ch0SensBitCheck.UseVisualStyleBackColor = true;
            this.ch0SensBitCheck.CheckedChanged += new System.EventHandler(this.ch0SensBitCheck_CheckedChanged);
            // 
            // ch0SensBitRangeText1
            // 
            resources.ApplyResources(this.ch0SensBitRangeText1, "ch0SensBitRangeText1");
            this.ch0SensBitRangeText1.MaxLength = 2;
            this.ch0SensBitRangeText1.Name = "ch0SensBitRangeText1";
            this.ch0SensBitRangeText1.ReadOnly = true;
            this.ch0SensBitRangeText1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ch0SensBitRangeText1_KeyDown);
            this.ch0SensBitRangeText1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ch0SensBitRangeText1_KeyPress);
            this.ch0SensBitRangeText1.Leave += new System.EventHandler(this.ch0SensBitRangeText1_Leave);
            // 
            // ch0SensBitLabel
            // 
            resources.ApplyResources(this.ch0SensBitLabel, "ch0SensBitLabel");
            this.ch0SensBitLabel.Name = "ch0SensBitLabel";
            // 
            // ch0SensBitRangeText2
            // 
            resources.ApplyResources(this.ch0SensBitRangeText2, "ch0SensBitRangeText2");
            this.ch0SensBitRangeText2.MaxLength = 2;
            this.ch0SensBitRangeText2.Name = "ch0SensBitRangeText2";
            this.ch0SensBitRangeText2.ReadOnly = true;
            this.ch0SensBitRangeText2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ch0SensBitRangeText2_KeyDown);
            this.ch0SensBitRangeText2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ch0SensBitRangeText2_KeyPress);
            this.ch0SensBitRangeText2.Leave += new System.EventHandler(this.ch0SensBitRangeText2_Leave);
            // 
            // ch0InLedLabel
            // 
            resources.ApplyResources(this.ch0InLedLabel, "ch0InLedLabel");
            this.ch0InLedLabel.Name = "ch0InLedLabel";
            // 
            // ch0InLedCombo
            // 
            this.ch0InLedCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ch0InLedCombo.DropDownWidth = 400;
            this.ch0InLedCombo.FormattingEnabled = true;
            resources.ApplyResources(this.ch0InLedCombo, "ch0InLedCombo");
            this.ch0InLedCombo.Name = "ch0InLedCombo";
            this.ch0InLedCombo.SelectedValueChanged += new System.EventHandler(this.ch0InLedCombo_SelectedValueChanged);
            // 
            // ch0TemplateButton
            // 
            resources.ApplyResources(this.ch0TemplateButton, "ch0TemplateButton");
            this.ch0TemplateButton.Name = "ch0TemplateButton";
            this.ch0TemplateButton.UseVisualStyleBackColor = true;
            this.ch0TemplateButton.Click += new System.EventHandler(this.ch0TemplateButton_Click);
            // 
            // ch1Group
            // 
            this.ch1Group.Controls.Add(this.ch1IoPosLabel);
            this.ch1Group.Controls.Add(this.ch1IoPosGrid1);
            this.ch1Group.Controls.Add(this.ch1IoPosGrid2);
            this.ch1Group.Controls.Add(this.ch1IoPosGrid3);
            this.ch1Group.Controls.Add(this.ch1IoPosGrid4);
            this.ch1Group.Controls.Add(this.ch1IoPosGrid5);
            this.ch1Group.Controls.Add(this.ch1IoPosGrid6);
            this.ch1Group.Controls.Add(this.ch1IoPosGrid7);
            this.ch1Group.Controls.Add(this.ch1IoPosGrid8);
            this.ch1Group.Controls.Add(this.ch1IoPos1Radio);
            this.ch1Group.Controls.Add(this.ch1IoPos1Text);
            this.ch1Group.Controls.Add(this.ch1IoPos2Radio);
            this.ch1Group.Controls.Add(this.ch1IoPos2Text);
            this.ch1Group.Controls.Add(this.ch1IoPos3Radio);
            this.ch1Group.Controls.Add(this.ch1IoPos3Text);
            this.ch1Group.Controls.Add(this.ch1IoPos4Radio);
            this.ch1Group.Controls.Add(this.ch1IoPos4Text);
            this.ch1Group.Controls.Add(this.ch1IoNumLabel);
            this.ch1Group.Controls.Add(this.ch1IoNumText);
            this.ch1Group.Controls.Add(this.ch1SensGroup);
            this.ch1Group.Controls.Add(this.ch1SensBitGroup);
            this.ch1Group.Controls.Add(this.ch1InLedLabel);
            this.ch1Group.Controls.Add(this.ch1InLedCombo);
            this.ch1Group.Controls.Add(this.ch1TemplateButton);
            resources.ApplyResources(this.ch1Group, "ch1Group");
            this.ch1Group.Name = "ch1Group";
            this.ch1Group.TabStop = false;
            // 
            // ch1IoPosLabel
            // 
            resources.ApplyResources(this.ch1IoPosLabel, "ch1IoPosLabel");
            this.ch1IoPosLabel.Name = "ch1IoPosLabel";
            // 
            // ch1IoPosGrid1
            // 
            this.ch1IoPosGrid1.AllowUserToAddRows = false;
            this.ch1IoPosGrid1.AllowUserToDeleteRows = false;
            this.ch1IoPosGrid1.AllowUserToResizeColumns = false;
            this.ch1IoPosGrid1.AllowUserToResizeRows = false;
            this.ch1IoPosGrid1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch1IoPosGrid1.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch1IoPosGrid1, "ch1IoPosGrid1");
            this.ch1IoPosGrid1.MultiSelect = false;
            this.ch1IoPosGrid1.Name = "ch1IoPosGrid1";
            this.ch1IoPosGrid1.ReadOnly = true;
            this.ch1IoPosGrid1.RowHeadersVisible = false;
            this.ch1IoPosGrid1.RowTemplate.Height = 22;
            this.ch1IoPosGrid1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch1IoPosGrid1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch1IoPosGrid1_CellContentClick);
            this.ch1IoPosGrid1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch1IoPosGrid2
            // 
            this.ch1IoPosGrid2.AllowUserToAddRows = false;
            this.ch1IoPosGrid2.AllowUserToDeleteRows = false;
            this.ch1IoPosGrid2.AllowUserToResizeColumns = false;
            this.ch1IoPosGrid2.AllowUserToResizeRows = false;
            this.ch1IoPosGrid2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch1IoPosGrid2.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch1IoPosGrid2, "ch1IoPosGrid2");
            this.ch1IoPosGrid2.MultiSelect = false;
            this.ch1IoPosGrid2.Name = "ch1IoPosGrid2";
            this.ch1IoPosGrid2.ReadOnly = true;
            this.ch1IoPosGrid2.RowHeadersVisible = false;
            this.ch1IoPosGrid2.RowTemplate.Height = 22;
            this.ch1IoPosGrid2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch1IoPosGrid2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch1IoPosGrid2_CellContentClick);
            this.ch1IoPosGrid2.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch1IoPosGrid3
            // 
            this.ch1IoPosGrid3.AllowUserToAddRows = false;
            this.ch1IoPosGrid3.AllowUserToDeleteRows = false;
            this.ch1IoPosGrid3.AllowUserToResizeColumns = false;
            this.ch1IoPosGrid3.AllowUserToResizeRows = false;
            this.ch1IoPosGrid3.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch1IoPosGrid3.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch1IoPosGrid3, "ch1IoPosGrid3");
            this.ch1IoPosGrid3.MultiSelect = false;
            this.ch1IoPosGrid3.Name = "ch1IoPosGrid3";
            this.ch1IoPosGrid3.ReadOnly = true;
            this.ch1IoPosGrid3.RowHeadersVisible = false;
            this.ch1IoPosGrid3.RowTemplate.Height = 22;
            this.ch1IoPosGrid3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch1IoPosGrid3.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch1IoPosGrid3_CellContentClick);
            this.ch1IoPosGrid3.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch1IoPosGrid4
            // 
            this.ch1IoPosGrid4.AllowUserToAddRows = false;
            this.ch1IoPosGrid4.AllowUserToDeleteRows = false;
            this.ch1IoPosGrid4.AllowUserToResizeColumns = false;
            this.ch1IoPosGrid4.AllowUserToResizeRows = false;
            this.ch1IoPosGrid4.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch1IoPosGrid4.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch1IoPosGrid4, "ch1IoPosGrid4");
            this.ch1IoPosGrid4.MultiSelect = false;
            this.ch1IoPosGrid4.Name = "ch1IoPosGrid4";
            this.ch1IoPosGrid4.ReadOnly = true;
            this.ch1IoPosGrid4.RowHeadersVisible = false;
            this.ch1IoPosGrid4.RowTemplate.Height = 22;
            this.ch1IoPosGrid4.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch1IoPosGrid4.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch1IoPosGrid4_CellContentClick);
            this.ch1IoPosGrid4.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch1IoPosGrid5
            // 
            this.ch1IoPosGrid5.AllowUserToAddRows = false;
            this.ch1IoPosGrid5.AllowUserToDeleteRows = false;
            this.ch1IoPosGrid5.AllowUserToResizeColumns = false;
            this.ch1IoPosGrid5.AllowUserToResizeRows = false;
            this.ch1IoPosGrid5.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch1IoPosGrid5.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch1IoPosGrid5, "ch1IoPosGrid5");
            this.ch1IoPosGrid5.MultiSelect = false;
            this.ch1IoPosGrid5.Name = "ch1IoPosGrid5";
            this.ch1IoPosGrid5.ReadOnly = true;
            this.ch1IoPosGrid5.RowHeadersVisible = false;
            this.ch1IoPosGrid5.RowTemplate.Height = 22;
            this.ch1IoPosGrid5.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch1IoPosGrid5.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch1IoPosGrid5_CellContentClick);
            this.ch1IoPosGrid5.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch1IoPosGrid6
            // 
            this.ch1IoPosGrid6.AllowUserToAddRows = false;
            this.ch1IoPosGrid6.AllowUserToDeleteRows = false;
            this.ch1IoPosGrid6.AllowUserToResizeColumns = false;
            this.ch1IoPosGrid6.AllowUserToResizeRows = false;
            this.ch1IoPosGrid6.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch1IoPosGrid6.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch1IoPosGrid6, "ch1IoPosGrid6");
            this.ch1IoPosGrid6.MultiSelect = false;
            this.ch1IoPosGrid6.Name = "ch1IoPosGrid6";
            this.ch1IoPosGrid6.ReadOnly = true;
            this.ch1IoPosGrid6.RowHeadersVisible = false;
            this.ch1IoPosGrid6.RowTemplate.Height = 22;
            this.ch1IoPosGrid6.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch1IoPosGrid6.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch1IoPosGrid6_CellContentClick);
            this.ch1IoPosGrid6.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch1IoPosGrid7
            // 
            this.ch1IoPosGrid7.AllowUserToAddRows = false;
            this.ch1IoPosGrid7.AllowUserToDeleteRows = false;
            this.ch1IoPosGrid7.AllowUserToResizeColumns = false;
            this.ch1IoPosGrid7.AllowUserToResizeRows = false;
            this.ch1IoPosGrid7.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch1IoPosGrid7.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch1IoPosGrid7, "ch1IoPosGrid7");
            this.ch1IoPosGrid7.MultiSelect = false;
            this.ch1IoPosGrid7.Name = "ch1IoPosGrid7";
            this.ch1IoPosGrid7.ReadOnly = true;
            this.ch1IoPosGrid7.RowHeadersVisible = false;
            this.ch1IoPosGrid7.RowTemplate.Height = 22;
            this.ch1IoPosGrid7.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch1IoPosGrid7.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch1IoPosGrid7_CellContentClick);
            this.ch1IoPosGrid7.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch1IoPosGrid8
            // 
            this.ch1IoPosGrid8.AllowUserToAddRows = false;
            this.ch1IoPosGrid8.AllowUserToDeleteRows = false;
            this.ch1IoPosGrid8.AllowUserToResizeColumns = false;
            this.ch1IoPosGrid8.AllowUserToResizeRows = false;
            this.ch1IoPosGrid8.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ch1IoPosGrid8.ColumnHeadersVisible = false;
            resources.ApplyResources(this.ch1IoPosGrid8, "ch1IoPosGrid8");
            this.ch1IoPosGrid8.MultiSelect = false;
            this.ch1IoPosGrid8.Name = "ch1IoPosGrid8";
            this.ch1IoPosGrid8.ReadOnly = true;
            this.ch1IoPosGrid8.RowHeadersVisible = false;
            this.ch1IoPosGrid8.RowTemplate.Height = 22;
            this.ch1IoPosGrid8.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ch1IoPosGrid8.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ch1IoPosGrid8_CellContentClick);
            this.ch1IoPosGrid8.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.allIoPosGrid_CellMouseLeave);
            // 
            // ch1IoPos1Radio
            // 
            resources.ApplyResources(this.ch1IoPos1Radio, "ch1IoPos1Radio");
            this.ch1IoPos1Radio.Name = "ch1IoPos1Radio";
            this.ch1IoPos1Radio.Checked = true;
            this.ch1IoPos1Radio.TabStop = true;
            this.ch1IoPos1Radio.UseVisualStyleBackColor = true;
            // 
            // ch1IoPos1Text
            // 
            resources.ApplyResources(this.ch1IoPos1Text, "ch1IoPos1Text");
            this.ch1IoPos1Text.Name = "ch1IoPos1Text";
            this.ch1IoPos1Text.ReadOnly = true;
            // 
            // ch1IoPos2Radio
            // 
            resources.ApplyResources(this.ch1IoPos2Radio, "ch1IoPos2Radio");
            this.ch1IoPos2Radio.Name = "ch1IoPos2Radio";
            this.ch1IoPos2Radio.UseVisualStyleBackColor = true;
            // 
            // ch1IoPos2Text
            // 
            resources.ApplyResources(this.ch1IoPos2Text, "ch1IoPos2Text");
            this.ch1IoPos2Text.Name = "ch1IoPos2Text";
            this.ch1IoPos2Text.ReadOnly = true;
            // 
            // ch1IoPos3Radio
            // 
            resources.ApplyResources(this.ch1IoPos3Radio, "ch1IoPos3Radio");
            this.ch1IoPos3Radio.Name = "ch1IoPos3Radio";
            this.ch1IoPos3Radio.UseVisualStyleBackColor = true;
            // 
            // ch1IoPos3Text
            // 
            resources.ApplyResources(this.ch1IoPos3Text, "ch1IoPos3Text");
            this.ch1IoPos3Text.Name = "ch1IoPos3Text";
            this.ch1IoPos3Text.ReadOnly = true;
            // 
            // ch1IoPos4Radio
            // 
            resources.ApplyResources(this.ch1IoPos4Radio, "ch1IoPos4Radio");
            this.ch1IoPos4Radio.Name = "ch1IoPos4Radio";
            this.ch1IoPos4Radio.UseVisualStyleBackColor = true;
            // 
            // ch1IoPos4Text
            // 
            resources.ApplyResources(this.ch1IoPos4Text, "ch1IoPos4Text");
            this.ch1IoPos4Text.Name = "ch1IoPos4Text";
            this.ch1IoPos4Text.ReadOnly = true;
            // 
            // ch1IoNumLabel
            // 
            resources.ApplyResources(this.ch1IoNumLabel, "ch1IoNumLabel");
            this.ch1IoNumLabel.Name = "ch1IoNumLabel";
            // 
            // ch1IoNumText
            // 
            resources.ApplyResources(this.ch1IoNumText, "ch1IoNumText");
            this.ch1IoNumText.Name = "ch1IoNumText";
            this.ch1IoNumText.ReadOnly = true;
            // 
            // ch1SensGroup
            // 
            this.ch1SensGroup.Controls.Add(this.ch1SensCheck);
            this.ch1SensGroup.Controls.Add(this.ch1Sens1RangeText1);
            this.ch1SensGroup.Controls.Add(this.ch1SensLabel);
            this.ch1SensGroup.Controls.Add(this.ch1Sens1RangeText2);
            resources.ApplyResources(this.ch1SensGroup, "ch1SensGroup");
            this.ch1SensGroup.Name = "ch1SensGroup";
            this.ch1SensGroup.TabStop = false;
            // 
            // ch1SensCheck
            // 
            resources.ApplyResources(this.ch1SensCheck, "ch1SensCheck");
            this.ch1SensCheck.Name = "ch1SensCheck";
            this.ch1SensCheck.UseVisualStyleBackColor = true;
            this.ch1SensCheck.CheckedChanged += new System.EventHandler(this.ch1SensCheck_CheckedChanged);
            // 
            // ch1Sens1RangeText1
            // 
            resources.ApplyResources(this.ch1Sens1RangeText1, "ch1Sens1RangeText1");
            this.ch1Sens1RangeText1.MaxLength = 2;
            this.ch1Sens1RangeText1.Name = "ch1Sens1RangeText1";
            this.ch1Sens1RangeText1.ReadOnly = true;
            this.ch1Sens1RangeText1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ch1Sens1RangeText1_KeyDown);
            this.ch1Sens1RangeText1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ch1Sens1RangeText1_KeyPress);
            this.ch1Sens1RangeText1.Leave += new System.EventHandler(this.ch1Sens1RangeText1_Leave);
            // 
            // ch1SensLabel
            // 
            resources.ApplyResources(this.ch1SensLabel, "ch1SensLabel");
            this.ch1SensLabel.Name = "ch1SensLabel";
            // 
            // ch1Sens1RangeText2
            // 
            resources.ApplyResources(this.ch1Sens1RangeText2, "ch1Sens1RangeText2");
            this.ch1Sens1RangeText2.MaxLength = 2;
            this.ch1Sens1RangeText2.Name = "ch1Sens1RangeText2";
            this.ch1Sens1RangeText2.ReadOnly = true;
            this.ch1Sens1RangeText2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ch1Sens1RangeText2_KeyDown);
            this.ch1Sens1RangeText2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ch1Sens1RangeText2_KeyPress);
            this.ch1Sens1RangeText2.Leave += new System.EventHandler(this.ch1Sens1RangeText2_Leave);
            // 
            // ch1SensBitGroup
            // 
            this.ch1SensBitGroup.Controls.Add(this.ch1SensBitCheck);
            this.ch1SensBitGroup.Controls.Add(this.ch1SensBitRangeText1);
            this.ch1SensBitGroup.Controls.Add(this.ch1SensBitLabel);
            this.ch1SensBitGroup.Controls.Add(this.ch1SensBitRangeText2);
            resources.ApplyResources(this.ch1SensBitGroup, "ch1SensBitGroup");
            this.ch1SensBitGroup.Name = "ch1SensBitGroup";
            this.ch1SensBitGroup.TabStop = false;
            // 
            // ch1SensBitCheck
            // 
            resources.ApplyResources(this.ch1SensBitCheck, "ch1SensBitCheck");
            this.ch1SensBitCheck.Name = "ch1SensBitCheck";
            this.ch1SensBitCheck.UseVisualStyleBackColor = true;
            this.ch1SensBitCheck.CheckedChanged += new System.EventHandler(this.ch1SensBitCheck_CheckedChanged);
            // 
            // ch1SensBitRangeText1
            // 
            resources.ApplyResources(this.ch1SensBitRangeText1, "ch1SensBitRangeText1");
            this.ch1SensBitRangeText1.MaxLength = 2;
            this.ch1SensBitRangeText1.Name = "ch1SensBitRangeText1";
            this.ch1SensBitRangeText1.ReadOnly = true;
            this.ch1SensBitRangeText1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ch1SensBitRangeText1_KeyDown);
            this.ch1SensBitRangeText1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ch1SensBitRangeText1_KeyPress);
            this.ch1SensBitRangeText1.Leave += new System.EventHandler(this.ch1SensBitRangeText1_Leave);
            // 
            // ch1SensBitLabel
            // 
            resources.ApplyResources(this.ch1SensBitLabel, "ch1SensBitLabel");
            this.ch1SensBitLabel.Name = "ch1SensBitLabel";
            // 
            // ch1SensBitRangeText2
            // 
            resources.ApplyResources(this.ch1SensBitRangeText2, "ch1SensBitRangeText2");
            this.ch1SensBitRangeText2.MaxLength = 2;
            this.ch1SensBitRangeText2.Name = "ch1SensBitRangeText2";
            this.ch1SensBitRangeText2.ReadOnly = true;
            this.ch1SensBitRangeText2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ch1SensBitRangeText2_KeyDown);
            this.ch1SensBitRangeText2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ch1SensBitRangeText2_KeyPress);
            this.ch1SensBitRangeText2.Leave += new System.EventHandler(this.ch1SensBitRangeText2_Leave);
            // 
            // ch1InLedLabel
            // 
            resources.ApplyResources(this.ch1InLedLabel, "ch1InLedLabel");
            this.ch1InLedLabel.Name = "ch1InLedLabel";
            // 
            // ch1InLedCombo
            // 
            this.ch1InLedCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ch1InLedCombo.DropDownWidth = 400;
            this.ch1InLedCombo.FormattingEnabled = true;
            resources.ApplyResources(this.ch1InLedCombo, "ch1InLedCombo");
            this.ch1InLedCombo.Name = "ch1InLedCombo";
            this.ch1InLedCombo.SelectedValueChanged += new System.EventHandler(this.ch1InLedCombo_SelectedValueChanged);
            // 
            // ch1TemplateButton
            // 
            resources.ApplyResources(this.ch1TemplateButton, "ch1TemplateButton");
            this.ch1TemplateButton.Name = "ch1TemplateButton";
            this.ch1TemplateButton.UseVisualStyleBackColor = true;
            this.ch1TemplateButton.Click += new System.EventHandler(this.ch1TemplateButton_Click);
            // 
            // readButton
            // 
            resources.ApplyResources(this.readButton, "readButton");
            this.readButton.Name = "readButton";
            this.readButton.UseVisualStyleBackColor = true;
            this.readButton.Click += new System.EventHandler(this.readButton_Click);
            // 
            // writeButton
            // 
            resources.ApplyResources(this.writeButton, "writeButton");
            this.writeButton.Name = "writeButton";
            this.writeButton.UseVisualStyleBackColor = true;
            this.writeButton.Click += new System.EventHandler(this.writeButton_Click);
            // 
            // LinkerSettingPage2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ch0Group);
            this.Controls.Add(this.ch1Group);
            this.Controls.Add(this.readButton);
            this.Controls.Add(this.writeButton);
            this.Name = "LinkerSettingPage2";
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch0IoPosGrid8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ch1IoPosGrid8)).EndInit();
            this.ch1SensBitGroup.ResumeLayout(false);
            this.ch1SensBitGroup.PerformLayout();
            this.ch1SensGroup.ResumeLayout(false);
            this.ch1SensGroup.PerformLayout();
            this.ch1Group.ResumeLayout(false);
            this.ch1Group.PerformLayout();
            this.ch0SensBitGroup.ResumeLayout(false);
            this.ch0SensBitGroup.PerformLayout();
            this.ch0SensGroup.ResumeLayout(false);
            this.ch0SensGroup.PerformLayout();
            this.ch0Group.ResumeLayout(false);
            this.ch0Group.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox ch0Group;
        private System.Windows.Forms.Label ch0IoPosLabel;
        private System.Windows.Forms.DataGridView ch0IoPosGrid1;
        private System.Windows.Forms.DataGridView ch0IoPosGrid2;
        private System.Windows.Forms.DataGridView ch0IoPosGrid3;
        private System.Windows.Forms.DataGridView ch0IoPosGrid4;
        private System.Windows.Forms.DataGridView ch0IoPosGrid5;
        private System.Windows.Forms.DataGridView ch0IoPosGrid6;
        private System.Windows.Forms.DataGridView ch0IoPosGrid7;
        private System.Windows.Forms.DataGridView ch0IoPosGrid8;
        private System.Windows.Forms.RadioButton ch0IoPos1Radio;
        private System.Windows.Forms.TextBox ch0IoPos1Text;
        private System.Windows.Forms.RadioButton ch0IoPos2Radio;
        private System.Windows.Forms.TextBox ch0IoPos2Text;
        private System.Windows.Forms.RadioButton ch0IoPos3Radio;
        private System.Windows.Forms.TextBox ch0IoPos3Text;
        private System.Windows.Forms.RadioButton ch0IoPos4Radio;
        private System.Windows.Forms.TextBox ch0IoPos4Text;
        private System.Windows.Forms.Label ch0IoNumLabel;
        private System.Windows.Forms.TextBox ch0IoNumText;
        private System.Windows.Forms.GroupBox ch0SensGroup;
        private System.Windows.Forms.CheckBox ch0SensCheck;
        private System.Windows.Forms.TextBox ch0Sens1RangeText1;
        private System.Windows.Forms.Label ch0SensLabel;
        private System.Windows.Forms.TextBox ch0Sens1RangeText2;
        private System.Windows.Forms.GroupBox ch0SensBitGroup;
        private System.Windows.Forms.CheckBox ch0SensBitCheck;
        private System.Windows.Forms.TextBox ch0SensBitRangeText1;
        private System.Windows.Forms.Label ch0SensBitLabel;
        private System.Windows.Forms.TextBox ch0SensBitRangeText2;
        private System.Windows.Forms.Label ch0InLedLabel;
        private System.Windows.Forms.ComboBox ch0InLedCombo;
        private System.Windows.Forms.Button ch0TemplateButton;
        private System.Windows.Forms.GroupBox ch1Group;
        private System.Windows.Forms.Label ch1IoPosLabel;
        private System.Windows.Forms.DataGridView ch1IoPosGrid1;
        private System.Windows.Forms.DataGridView ch1IoPosGrid2;
        private System.Windows.Forms.DataGridView ch1IoPosGrid3;
        private System.Windows.Forms.DataGridView ch1IoPosGrid4;
        private System.Windows.Forms.DataGridView ch1IoPosGrid5;
        private System.Windows.Forms.DataGridView ch1IoPosGrid6;
        private System.Windows.Forms.DataGridView ch1IoPosGrid7;
        private System.Windows.Forms.DataGridView ch1IoPosGrid8;
        private System.Windows.Forms.RadioButton ch1IoPos1Radio;
        private System.Windows.Forms.TextBox ch1IoPos1Text;
        private System.Windows.Forms.RadioButton ch1IoPos2Radio;
        private System.Windows.Forms.TextBox ch1IoPos2Text;
        private System.Windows.Forms.RadioButton ch1IoPos3Radio;
        private System.Windows.Forms.TextBox ch1IoPos3Text;
        private System.Windows.Forms.RadioButton ch1IoPos4Radio;
        private System.Windows.Forms.TextBox ch1IoPos4Text;
        private System.Windows.Forms.Label ch1IoNumLabel;
        private System.Windows.Forms.TextBox ch1IoNumText;
        private System.Windows.Forms.GroupBox ch1SensGroup;
        private System.Windows.Forms.CheckBox ch1SensCheck;
        private System.Windows.Forms.TextBox ch1Sens1RangeText1;
        private System.Windows.Forms.Label ch1SensLabel;
        private System.Windows.Forms.TextBox ch1Sens1RangeText2;
        private System.Windows.Forms.GroupBox ch1SensBitGroup;
        private System.Windows.Forms.CheckBox ch1SensBitCheck;
        private System.Windows.Forms.TextBox ch1SensBitRangeText1;
        private System.Windows.Forms.Label ch1SensBitLabel;
        private System.Windows.Forms.TextBox ch1SensBitRangeText2;
        private System.Windows.Forms.Label ch1InLedLabel;
        private System.Windows.Forms.ComboBox ch1InLedCombo;
        private System.Windows.Forms.Button ch1TemplateButton;
        private System.Windows.Forms.Button readButton;
        private System.Windows.Forms.Button writeButton;
    }
}
