/*
 * Drives the main MDI window of a configuration tool: a tree grid shows a CPU row, with masters,
 * linkers and channel devices beneath it. Clicking a row hides the other child editors and shows
 * the one named in that row's cell 3. Choosing a CPU or opening a cfg file stores the connection
 * settings and then runs InquireUnderCpu on a worker task. That method reads the start I/O
 * numbers, queries each master and rebuilds the tree on the UI thread. The menu and context-menu
 * handlers pass saves, backups and restores to BackupRestoreManager and turn its integer results
 * into message boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using AdvancedDataGridView;
using Microsoft.WindowsAPICodePack.Dialogs;
using IOLCfgTool.BackupRestore;
using IOLCfgTool.Common;
using IOLCfgTool.Communication;
using IOLCfgTool.DataManagement;
using IOLCfgTool.FileControl;
using IOLCfgTool.Utiltiy;

namespace IOLCfgTool
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Created on the first click of a CpuSelectForm row and set back to null when the dialog
        /// closes, so each open starts from a new dialog. The other three editors are created once
        /// in the constructor.
        /// </summary>
        private CpuSelectForm mCpuSelectForm;
        private AslinkMasterForm mAslinkMasterForm;
        private LinkerSettingForm mLinkerSetForm;
        private IollDeviceSettingForm mIoLinkSetForm;
        /// <summary>
        /// Root row of the tree. Every master, linker and device row is added under it, and
        /// InquireUnderCpu clears its children before rebuilding. It is also passed to
        /// BackupCfgSetting as the whole tree to save.
        /// </summary>
        private TreeGridNode mCpuNode;
        /// <summary>
        /// Connection settings taken from the CPU dialog or a cfg file and passed to every backup
        /// call. A nonzero mCpuSeries is treated as an open sequencer connection: the exit handler
        /// and RestoreCfgSetting close the sequencer only in that case.
        /// </summary>
        private ushort mCpuSeries;
        /// <summary>
        /// Zero means no multi-CPU target, and InquireUnderCpu then uses the single-CPU start-I/O
        /// query for the series.
        /// </summary>
        private ushort mMultiCpuTargetModel;
        /// <summary>
        /// RestoreCfgSetting rejects a file whose method is 0, and copies an IP address only when
        /// the method is not 1.
        /// </summary>
        private ushort mConnectMethod;
        /// <summary>
        /// Stays null until the CPU dialog or a file sets it. RestoreCfgSetting turns a null value
        /// from the file into an empty string.
        /// </summary>
        private string mIpAddress;
        /// <summary>
        /// Both pages get UpdatePage when the user confirms leaving a linker row while the linker
        /// editor reports setup in progress.
        /// </summary>
        private LinkerSettingPage1 mLinkerSettingPage1;
        private LinkerSettingPage2 mLinkerSettingPage2;
        /// <summary>
        /// Static, so other classes can read it. InquireUnderCpu replaces it with a new list at the
        /// start of each inquiry and adds one entry for each master it queries.
        /// </summary>
        public static List<Communication.AslinkMaserInfo> masterInfoList;
        public static bool listEditCheck;
        /// <summary>
        /// Static flag that suppresses the leave-row prompt in unitListGrid_RowValidating. It is
        /// set true when the user cancels that prompt and false when the user accepts it.
        /// </summary>
        public static bool cancelFlag;
        public List<deviceConnect> deviceSensState;

        /// <summary>
        /// メインフォームコンストラクタ
        /// </summary>
        public mainForm()
        {
            // Must run first, because the controls it creates are used below by the MdiParent
            // assignments, the CPU tree row and the ProcessingMessage registrations.
            // IsMdiContainer is also set there.
            InitializeComponent();

            //AslinkMaster設定編集フォームメモリ生成
            mAslinkMasterForm = new AslinkMasterForm();
            // MdiParent requires the main form to be an MDI container, which the designer code
            // sets. The code here only hides this editor when another row is chosen and never
            // closes it.
            mAslinkMasterForm.MdiParent = this;
            //Iol130ART4-GF・IOL-HUB-ARTX8設定編集フォームメモリ生成
            mLinkerSetForm = new LinkerSettingForm();
            mLinkerSetForm.MdiParent = this;
            //Iol130ART4-GF・IOL-HUB-ARTX8デバイス設定編集フォームメモリ生成
            mIoLinkSetForm = new IollDeviceSettingForm();
            mIoLinkSetForm.MdiParent = this;

            //設定ツリーノードの生成
            mCpuNode = AddUnitListGridNode(null, "CPUユニット", "", "", "CpuSelectForm", "", 0, 0, 0, 0);

            // All three start at 0. The exit handler and RestoreCfgSetting read a zero series as
            // no open connection.
            mCpuSeries = 0;
            mMultiCpuTargetModel = 0;
            mConnectMethod = 0;

            //インターフェースページ1
            mLinkerSettingPage1 = new LinkerSettingPage1();

            //インターフェースページ2
            mLinkerSettingPage2 = new LinkerSettingPage2();

            //IOLリンカ情報管理リスト/ID情報管理リストの初期化
            masterInfoList = new List<Communication.AslinkMaserInfo>();

            listEditCheck = false;
            cancelFlag = false;
            // Registers the menu, the grid and the three editors with the shared ProcessingMessage
            // instance. Each long operation below sets its EnabledControl to false before the work
            // and back to true after it, and toggles Visible at the same time.
            ProcessingMessage.Instance.Owner = this;
            ProcessingMessage.Instance.AddEnabledControl(mainMenuStrip);
            ProcessingMessage.Instance.AddEnabledControl(unitListGrid);
            ProcessingMessage.Instance.AddEnabledControl(mAslinkMasterForm);
            ProcessingMessage.Instance.AddEnabledControl(mLinkerSetForm);
            ProcessingMessage.Instance.AddEnabledControl(mIoLinkSetForm);

            //ログ出力レベル設定
            String logLevel = IniAppSetting.Instance.GetLogOutLevel();
            // Logging is set up only when the INI file gives a non-blank level. Otherwise no path,
            // size or level is passed to the logger here.
            if (String.IsNullOrWhiteSpace(logLevel) == false)
            {
                // The log file is placed in the application's base directory. BaseDirectory ends
                // with a separator, so the file name is appended directly.
                String filePath = String.Format("{0}IOLCfgTool.log", AppDomain.CurrentDomain.BaseDirectory);
                UtilityLogOut.Instance.setLogFilePath(filePath);
                // 5 * 1024 * 1024 = 5,242,880 bytes, the maximum size passed to the logger.
                UtilityLogOut.Instance.setLogFileMaxSize(5 * 1024 * 1024);
                UtilityLogOut.Instance.setLogLevel(logLevel);
            }
        }

        /// <summary>
        /// Form Loadイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mainForm_Load(object sender, EventArgs e)
        {
            //Application終了通知イベント登録
            Application.ApplicationExit += new EventHandler(this.Application_ApplicationExit);
        }

        /// <summary>
        /// 編集設定リスト項目変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void unitListGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on a header has RowIndex -1, which CellClickUnitListGrid ignores.
            CellClickUnitListGrid(e.RowIndex);
        }

        /// <summary>
        /// 編集設定リスト項目変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void unitListGrid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //クリックされた子供ユニットの場合
            if (e.Button == MouseButtons.Right)
            {
                // The menu opens only when the right-clicked row is already the current row. This
                // matters because the Backup and Restore handlers take their row from
                // CurrentCellAddress, not from this event.
                Point cellAddress = this.unitListGrid.CurrentCellAddress;
                if (cellAddress.Y == e.RowIndex)
                {
                    // Only master, linker and device rows get the menu; the CPU row, whose cell 3
                    // is CpuSelectForm, does not. Calling Value.ToString() relies on cell 3 being
                    // set, which AddUnitListGridNode does for every row.
                    if (unitListGrid.Rows[cellAddress.Y].Cells[3].Value.ToString() == "AslinkMasterForm" ||
                        unitListGrid.Rows[cellAddress.Y].Cells[3].Value.ToString() == "LinkerSettingForm" ||
                        unitListGrid.Rows[cellAddress.Y].Cells[3].Value.ToString() == "IollDeviceSettingForm")
                    {
                        // Control.MousePosition is in screen coordinates, which is what
                        // ContextMenuStrip.Show(Point) expects.
                        this.loadMenuStrip.Show(Control.MousePosition);
                    }
                }
            }
        }

        private void unitListGrid_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // CurrentCellAddress.Y is -1 when there is no current cell, for example in an empty
            // grid, and then nothing is done.
            Point cellAddress = this.unitListGrid.CurrentCellAddress;
            if (-1 != cellAddress.Y)
            {
                // Entering the row that is already current is not a change. Only a different row
                // is handled like a click, so keyboard navigation also switches the visible
                // editor.
                if (e.RowIndex == cellAddress.Y)
                {
                    return;
                }
                else
                {
                    CellClickUnitListGrid(e.RowIndex);
                }
            }
        }

        private void unitListGrid_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            //インターフェース設定編集設定中の場合
            if (mLinkerSetForm != null)
            {
                // The prompt applies only while the linker editor is on screen and its IsSettingup
                // returns true.
                if (mLinkerSetForm.Visible)
                {
                    // While cancelFlag is true the prompt is skipped, so the validation that
                    // follows a cancel goes through without asking again.
                    if (mLinkerSetForm.IsSettingup() && mainForm.cancelFlag == false)
                    {
                        DialogResult result;
                        // OK lets the row change go ahead. Any other answer keeps the user on the
                        // row being left.
                        result = MessageBox.Show(this, Resource.IDS_MSG_SETTING_CHANGE, Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (DialogResult.OK != result)
                        {
                            cancelFlag = true;
                            //strUnitName
                            string strUnitName = unitListGrid.Rows[e.RowIndex].Cells[4].Value.ToString();
                            //StartIONo
                            ushort startIoNo = ushort.Parse(unitListGrid.Rows[e.RowIndex].Cells[5].Value.ToString());
                            //パラメータ順取得処理
                            mLinkerSetForm.ReadLinkerSettingPage(strUnitName, startIoNo);
                            // Setting Cancel keeps the grid on the row being left. Before that,
                            // the linker page is read again for that row, using cell 4 (the start
                            // I/O text stored by AddUnitListGridNode) and cell 5 (the unit ID,
                            // parsed from its decimal text).
                            e.Cancel = true;
                        }
                        else
                        {
                            // On OK both interface pages refresh and the flag is cleared, so the
                            // next row change prompts again.
                            mLinkerSettingPage1.UpdatePage();
                            mLinkerSettingPage2.UpdatePage();
                            cancelFlag = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Value type that groups a start I/O number, a unit ID and the two channel states of one
        /// linker. Because it is a struct, an element read from a List is a copy, and a changed
        /// copy must be written back to the list.
        /// </summary>
        public struct deviceConnect
        {
            public UInt16 StartIoNumber;
            public UInt16 UnitID;
            public UInt16 ch0SensState;
            public UInt16 ch1SensState;
        };

        /// <summary>
        /// 設定読込イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openMenuItem_Click(object sender, EventArgs e)
        {
            // The filter lists .cfg files first and all files second. FilterIndex is 1-based, so 1
            // selects the cfg entry.
            System.Windows.Forms.OpenFileDialog openFileDlg = new OpenFileDialog();
            // [ファイルの種類] に表示される選択肢を指定する
            openFileDlg.Filter = "Cfg File (*.cfg)|*.cfg;*.cfg | すべてのファイル(*.*) | *.*";
            // [ファイルの種類] のはじめの選択肢を表示させる
            openFileDlg.FilterIndex = 1;
            // ダイアログボックスのタイトルを指定する
            openFileDlg.Title = Resource.IDS_TITLE_CFG_OPENFILEDIALOG_MESSAGE;
            // ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
            openFileDlg.RestoreDirectory = true;

            // When BackupRestoreManager already holds a settings file name, the dialog opens in
            // that folder with that name filled in.
            if (!String.IsNullOrWhiteSpace(BackupRestoreManager.Instance.FileNameSetting))
            {
                openFileDlg.InitialDirectory = Path.GetDirectoryName(BackupRestoreManager.Instance.FileNameSetting);
                openFileDlg.FileName = Path.GetFileName(BackupRestoreManager.Instance.FileNameSetting);
            }

            // Cancelling either the file dialog or the confirmation returns before anything
            // changes. RestoreCfgSetting closes the connection and rebuilds the tree only after
            // both return OK.
            if (DialogResult.OK != openFileDlg.ShowDialog())
            {
                return;
            }

            //ファイル読込の開始の確認メッセージ
            ParamRWMsgDlg messageDlg = new ParamRWMsgDlg();
            messageDlg.titleText = Resource.IDS_TITLE_FILE_OPEN_MESSAGE;
            messageDlg.messageText = Resource.IDS_MSG_FILE_OPEN_SETTING;
            if (DialogResult.OK != messageDlg.ShowDialog())
            {
                return;
            }

            RestoreCfgSetting(openFileDlg.FileName);
        }

        /// <summary>
        /// 設定書込イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveMenuItem_Click(object sender, EventArgs e)
        {
            //ファイル処理関数へ移譲

            if (!String.IsNullOrWhiteSpace(BackupRestoreManager.Instance.FileNameSetting))
            {
                // Holds BackupCfgSetting's result: 0 is success, EnumResult.CANCEL shows nothing,
                // the master-data timeout has its own error, and any other value is a generic
                // failure.
                int RetSaveAsFileParam;


                //ファイル保存/ファイルコンバートの開始の確認メッセージ
                ParamRWMsgDlg messageDlg = new ParamRWMsgDlg();
                messageDlg.titleText = Resource.IDS_TITLE_FILE_SAVE_MESSAGE;
                messageDlg.messageText = Resource.IDS_MSG_FILE_SAVE_SETTING;
                if (DialogResult.OK != messageDlg.ShowDialog())
                {
                    return;
                }

                // When the device editor is visible, UpdateOnRequestDataInfo is called on it
                // before the save reads any data. A hidden editor is not asked.
                if (mIoLinkSetForm != null)
                {
                    if (mIoLinkSetForm.Visible == true)
                    {
                        mIoLinkSetForm.UpdateOnRequestDataInfo();
                    }
                }

                // Runs synchronously on the UI thread. It writes the CPU settings held in the
                // fields, plus the whole tree under mCpuNode, to the file name
                // BackupRestoreManager already holds.
                RetSaveAsFileParam = BackupRestoreManager.Instance.BackupCfgSetting(
                    BackupRestoreManager.Instance.FileNameSetting,
                    mCpuSeries,
                    mMultiCpuTargetModel,
                    mConnectMethod,
                    mIpAddress,
                    mCpuNode);

                // CANCEL is the first nonzero value checked, so a cancelled save ends without a
                // message.
                if (0 != RetSaveAsFileParam)
                {
                    if ((int)BackupRestoreManager.EnumResult.CANCEL == RetSaveAsFileParam)
                    {
                        return;
                    }
                    else if ((int)ERR_RET.RET_ASLINKM_MASTERDATA_READING_TIMEOUT == RetSaveAsFileParam)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT, Resource.IDS_TITLE_FILE_SAVE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_FILE_SAVE_FAILED, Resource.IDS_TITLE_FILE_SAVE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // Success message. When no file name is held yet, the outer else sends the
                    // user to Save As, which asks for a path first.
                    MessageBox.Show(this, Resource.IDS_MSG_SAVE_SUCCESS, Resource.IDS_TITLE_FILE_SAVE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                //名前を付けて保存
                this.saveAsMenuItem_Click(sender, e);
            }
        }

        /// <summary>
        /// 名前を付けて保存イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveAsMenuItem_Click(object sender, EventArgs e)
        {
            //ファイル処理関数へ移譲

            //「保存」または「OK」ボタンをクリックしたとき
            System.Windows.Forms.SaveFileDialog saveFileDialog = new SaveFileDialog();
            // [ファイルの種類] に表示される選択肢を指定する
            saveFileDialog.Filter = "Cfg File (*.cfg)|*.cfg;*.cfg | すべてのファイル(*.*) | *.*";
            // [ファイルの種類] のはじめの選択肢を表示させる
            saveFileDialog.FilterIndex = 1;
            // ダイアログボックスのタイトルを指定する
            saveFileDialog.Title = Resource.IDS_TITLE_CFG_SAVEFILEDIALOG_MESSAGE;
            // ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
            saveFileDialog.RestoreDirectory = true;
            // 指定したファイル名をダイアログボックスのファイル名入力欄に初期表示する
            saveFileDialog.FileName = "";

            // Unlike Save, this dialog starts with an empty name and does not use the remembered
            // file name. The confirmation is asked only after a path has been chosen.
            if (System.Windows.Forms.DialogResult.OK == saveFileDialog.ShowDialog())
            {
                int RetSaveAsFileParam;

                //ファイル保存/ファイルコンバートの開始の確認メッセージ
                ParamRWMsgDlg messageDlg = new ParamRWMsgDlg();
                messageDlg.titleText = Resource.IDS_TITLE_FILE_SAVE_MESSAGE;
                messageDlg.messageText = Resource.IDS_MSG_FILE_SAVE_SETTING;
                if (DialogResult.OK != messageDlg.ShowDialog())
                {
                    return;
                }

                //ファイル保存
                if (mIoLinkSetForm != null)
                {
                    if (mIoLinkSetForm.Visible == true)
                    {
                        mIoLinkSetForm.UpdateOnRequestDataInfo();
                    }
                }

                // Same call as in Save, but with the path chosen in the dialog. The result codes
                // below are handled the same way.
                RetSaveAsFileParam = BackupRestoreManager.Instance.BackupCfgSetting(
                    saveFileDialog.FileName,
                    mCpuSeries,
                    mMultiCpuTargetModel,
                    mConnectMethod,
                    mIpAddress,
                    mCpuNode);

                //ファイル保存結果判定
                if (0 != RetSaveAsFileParam)
                {
                    if ((int)BackupRestoreManager.EnumResult.CANCEL == RetSaveAsFileParam)
                    {
                        return;
                    }
                    else if ((int)ERR_RET.RET_ASLINKM_MASTERDATA_READING_TIMEOUT == RetSaveAsFileParam)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT, Resource.IDS_TITLE_FILE_SAVE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_FILE_SAVE_FAILED, Resource.IDS_TITLE_FILE_SAVE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, Resource.IDS_MSG_SAVE_SUCCESS, Resource.IDS_TITLE_FILE_SAVE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// タイムアウト時間変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timeOutMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally and centred on the main form; its dialog result is not read here.
            TimeoutSetDlg timeSetDlg = new TimeoutSetDlg();
            timeSetDlg.StartPosition = FormStartPosition.CenterParent;
            timeSetDlg.ShowDialog();
        }

        /// <summary>
        /// バージョン情報イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void versionInfoMenuItem_Click(object sender, EventArgs e)
        {
            VersionInfoDlg versioninfoDlg = new VersionInfoDlg();
            versioninfoDlg.StartPosition = FormStartPosition.CenterParent;
            versioninfoDlg.ShowDialog();
        }

        /// <summary>
        /// 終了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            //アプリケーション終了処理実行
            Application.Exit();
        }

        /// <summary>
        /// Applicationターミナル処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            //シーケンサ接続状態の場合
            if (mCpuSeries != 0)
            {
                //シーケンサ切断
                SequencerManager.SequencerClose();
            }

            //登録したイベントハンドラを削除
            Application.ApplicationExit -= new EventHandler(this.Application_ApplicationExit);
        }

        /// <summary>
        /// バックアップ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This is the row the context menu was opened on, since the menu only opens on the
            // current row.
            Point cellAddress = this.unitListGrid.CurrentCellAddress;
            // GetNodeForRow maps the grid row to its tree node. The node's cells are the ones
            // AddUnitListGridNode filled, and cell 3 decides which backup runs.
            TreeGridNode rootNode = this.unitListGrid.GetNodeForRow(cellAddress.Y);

            if (rootNode.Cells[3].Value.ToString() == "AslinkMasterForm")
            {
                BackupAslinkMaster(rootNode);
            }
            else if (rootNode.Cells[3].Value.ToString() == "LinkerSettingForm")
            {
                BackupIolLinker(rootNode);
            }
            else if (rootNode.Cells[3].Value.ToString() == "IollDeviceSettingForm")
            {
                BackupIolDevice(rootNode);
            }
        }

        /// <summary>
        /// リストア
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void restoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same dispatch as backup: cell 3 of the current row selects a master, linker or
            // device restore. A CPU row never reaches here because the menu is not shown for it.
            Point cellAddress = this.unitListGrid.CurrentCellAddress;
            TreeGridNode rootNode = this.unitListGrid.GetNodeForRow(cellAddress.Y);
            if (rootNode.Cells[3].Value.ToString() == "AslinkMasterForm")
            {
                RestoreAslinkMaster(rootNode);
            }
            else if (rootNode.Cells[3].Value.ToString() == "LinkerSettingForm")
            {
                RestoreIolLinker(rootNode);
            }
            else if (rootNode.Cells[3].Value.ToString() == "IollDeviceSettingForm")
            {
                RestoreIolDevice(rootNode);
            }
        }

        /// <summary>
        /// ツリー項目Click処理
        /// </summary>
        /// <param name="rowIndex"></param>
        private void CellClickUnitListGrid(int rowIndex)
        {
            // -1 is the header row. Using it as an index into Rows would throw.
            if (rowIndex == -1)
            {
                return;
            }

            // InquireUnderCpu greys rows by colour: light grey with dark grey text marks a master
            // whose paramExt is nonzero, and every linker and device under it. Such rows only show
            // a message and open no editor.
            if (Color.LightGray == unitListGrid.Rows[rowIndex].DefaultCellStyle.BackColor &&
                Color.DarkGray == unitListGrid.Rows[rowIndex].DefaultCellStyle.ForeColor)
            {
                MessageBox.Show(this, Resource.IDS_ERR_PARAMETER_EXTEND_MODE, Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if (Color.LightGray == unitListGrid.Rows[rowIndex].DefaultCellStyle.BackColor &&
                Color.Red == unitListGrid.Rows[rowIndex].DefaultCellStyle.ForeColor)
            {
                // Light grey with red text marks a device channel whose inquiry failed. When the
                // master's paramExt is also nonzero, dark grey is applied afterwards, so these
                // rows get the first message instead.
                MessageBox.Show(this, Resource.IDS_ERR_SENSOR_INQUIRY, Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // A row with no form name in cell 3 opens nothing. The cast relies on the value being
            // a string or null, which is how AddUnitListGridNode stores it.
            if (string.IsNullOrWhiteSpace((String)unitListGrid.Rows[rowIndex].Cells[3].Value))
            {
                return;
            }

            if (unitListGrid.Rows[rowIndex].Cells[3].Value.ToString() == "CpuSelectForm")
            {
                //CPU編集設定フォームメモリ再生成判定
                if (mCpuSelectForm == null)
                {
                    // Built on demand, and again after every close because CpuSelForm_FormClosed
                    // sets the field to null. The FormClosed handler is attached to each new
                    // instance.
                    mCpuSelectForm = new CpuSelectForm();
                    mCpuSelectForm.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CpuSelForm_FormClosed);
                    mCpuSelectForm.MdiParent = this;
                }

                // Only one editor is visible at a time: each branch hides the other three before
                // showing its own.
                if (mAslinkMasterForm != null)
                {
                    mAslinkMasterForm.Hide();
                }
                if (mLinkerSetForm != null)
                {
                    mLinkerSetForm.Hide();
                }
                if (mIoLinkSetForm != null)
                {
                    mIoLinkSetForm.Hide();
                }

                //CPU選択フォーム表示
                mCpuSelectForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                // The current series, connection method and IP address are pushed after Show, so
                // the dialog opens with the last chosen settings. mIpAddress can still be null
                // before any choice has been made.
                mCpuSelectForm.Show();
                mCpuSelectForm.ChangeCpuSeries(mCpuSeries);
                mCpuSelectForm.ChangeConnectMethod(mConnectMethod);
                mCpuSelectForm.ChangeIpAddress(mIpAddress);
            }
            else if (unitListGrid.Rows[rowIndex].Cells[3].Value.ToString() == "AslinkMasterForm")
            {
                if (mCpuSelectForm != null)
                {
                    mCpuSelectForm.Hide();
                }
                if (mLinkerSetForm != null)
                {
                    mLinkerSetForm.Hide();
                }
                if (mIoLinkSetForm != null)
                {
                    mIoLinkSetForm.Hide();
                }

                mAslinkMasterForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                // The master editor is shown without being told which master row was clicked.
                mAslinkMasterForm.Show();
            }
            else if (unitListGrid.Rows[rowIndex].Cells[3].Value.ToString() == "LinkerSettingForm")
            {
                if (mCpuSelectForm != null)
                {
                    mCpuSelectForm.Hide();
                }
                if (mAslinkMasterForm != null)
                {
                    mAslinkMasterForm.Hide();
                }
                if (mIoLinkSetForm != null)
                {
                    mIoLinkSetForm.Hide();
                }

                // Cell 4 holds the start I/O text and cell 5 the unit ID, as AddUnitListGridNode
                // stores them. ushort.Parse reads cell 5's decimal text; for example, a unit ID of
                // 0x0203 is stored as the text 515.
                String strUnitName = unitListGrid.Rows[rowIndex].Cells[4].Value.ToString();
                ushort startIoNumber = ushort.Parse(unitListGrid.Rows[rowIndex].Cells[5].Value.ToString());

                //IOLリンカ設定編集フォーム表示
                mLinkerSetForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                // The form is shown before the target is set, as for device rows, so the pages'
                // read results are marshalled to the UI thread.
                mLinkerSetForm.Show();
                mLinkerSetForm.ChangeIolLinker(strUnitName, startIoNumber);
            }
            else if (unitListGrid.Rows[rowIndex].Cells[3].Value.ToString() == "IollDeviceSettingForm")
            {
                if (mCpuSelectForm != null)
                {
                    mCpuSelectForm.Hide();
                }
                if (mAslinkMasterForm != null)
                {
                    mAslinkMasterForm.Hide();
                }
                if (mLinkerSetForm != null)
                {
                    mLinkerSetForm.Hide();
                }

                // Device rows also pass cell 6, which holds the channel (0 or 1) set when the row
                // was built, as the third argument.
                String strUnitName = unitListGrid.Rows[rowIndex].Cells[4].Value.ToString();
                ushort startIoNumber = ushort.Parse(unitListGrid.Rows[rowIndex].Cells[5].Value.ToString());
                ushort unitID = ushort.Parse(unitListGrid.Rows[rowIndex].Cells[6].Value.ToString());

                //IOLデバイス設定編集フォーム表示
                mIoLinkSetForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                mIoLinkSetForm.Show();
                mIoLinkSetForm.ChangeIolLinker(strUnitName, startIoNumber, unitID);
            }
        }

        /// <summary>
        /// 編集設定ツリーNode生成
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="unitName"></param>
        /// <param name="modelName"></param>
        /// <param name="numName"></param>
        /// <param name="form"></param>
        /// <returns></returns>
        private TreeGridNode AddUnitListGridNode(TreeGridNode parent, string unitName, string modelName, string numName, string form,
            string startIoNum, UInt16 unitID, UInt16 ch, UInt16 masterPosition, UInt16 linkerPosition)
        {
            // CreateCells builds one cell for each grid column, nine here, so indexes 0 to 8 below
            // are valid.
            TreeGridNode node = new TreeGridNode();
            node.CreateCells(unitListGrid);

            // A null parent makes a top-level row. The constructor does this once, for the CPU
            // row; every other row is added under a parent.
            if (parent != null)
            {
                parent.Nodes.Add(node);
            }
            else
            {
                unitListGrid.Nodes.Add(node);
            }

            // Every handler relies on this cell layout: 0 unit name, 1 model, 2 number text, 3
            // editor form name, 4 start I/O text, 5 unit ID, 6 channel, 7 master position, 8
            // linker position. The numbers are stored as UInt16 and read back with ToString and
            // ushort.Parse.
            node.Cells[0].Value = unitName;
            node.Cells[1].Value = modelName;
            node.Cells[2].Value = numName;
            node.Cells[3].Value = form;
            node.Cells[4].Value = startIoNum;
            node.Cells[5].Value = unitID;
            node.Cells[6].Value = ch;
            node.Cells[7].Value = masterPosition;
            node.Cells[8].Value = linkerPosition;

            // Linker and device rows get a light blue background. InquireUnderCpu later replaces
            // it with light grey on rows it greys out.
            if (form == "LinkerSettingForm" || form == "IollDeviceSettingForm")
            {
                node.DefaultCellStyle.BackColor = Color.LightBlue;
            }

            return node;
        }

        /// <summary>
        /// CPUユニット選択子フォームクローズ完了イベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CpuSelForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Assigned on the worker task and read inside the Invoke callback. Invoke waits for
            // the callback to finish, so the value read there is the one InquireUnderCpu returned.
            int ret = 0;
            //CPUユニット選択子フォーム変更設定有無判定
            if (System.Windows.Forms.DialogResult.OK == mCpuSelectForm.DialogResult)
            {
                //CPUシリーズ設定
                mCpuSeries = mCpuSelectForm.GetCpuSeries();

                //MultiCPU対象モデル設定
                mMultiCpuTargetModel = mCpuSelectForm.GetMultiCpuTargetModel();

                //接続対象設定
                mConnectMethod = mCpuSelectForm.GetConnectMethod();

                //IPアドレス設定
                mIpAddress = mCpuSelectForm.GetIpAddress();
                UtilityLogOut.Instance.messageLogOut("[CpuSelForm_FormClosed] mCpuSeries={0}", mCpuSeries);

                //AslinkMaster編集フォームメモリ再生成判定
                if (mAslinkMasterForm == null)
                {
                    mAslinkMasterForm = new AslinkMasterForm();
                    mAslinkMasterForm.MdiParent = this;
                }

                mAslinkMasterForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                mAslinkMasterForm.Show();

                // Dropping the reference means the next click on the CPU row builds a new dialog.
                mCpuSelectForm = null;

                //リンカ情報のクリア
                DataManager.ClearIolLinkerInfo();

                //インターフェース設定のクリア
                mLinkerSetForm.ClearIolLinker();

                // The progress indicator goes up before the task starts. The UI-thread callback
                // below takes it down whatever the result.
                ProcessingMessage.Instance.EnabledControl = false;
                ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE2;
                ProcessingMessage.Instance.Visible = true;

                // InquireUnderCpu talks to the hardware off the UI thread and changes the grid
                // only through its own Invoke calls. The Invoke below runs the result handling
                // back on the UI thread.
                Task.Run(() =>
                {
                    ret = InquireUnderCpu(mCpuSeries);
                    this.Invoke(new Action(() =>
                    {
                        ProcessingMessage.Instance.EnabledControl = true;
                        ProcessingMessage.Instance.Visible = false;
                        // The checks run in order, so a code listed by name gets its own message
                        // even if it also falls inside the numeric range below. RET_UNDF is also
                        // what the connector check in InquireUnderCpu produces, so this message
                        // also covers a channel with no device.
                        if (ret == (int)RET_VALUE.RET_UNDF)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_DEVICE_READING_FAILED, Resource.IDS_TITLE_ASLINK_MASTER_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (ret == (int)ERR_RET.RET_ASLINKM_MASTERDATA_READING_TIMEOUT)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT, Resource.IDS_TITLE_ASLINK_MASTER_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (ret == (int)ERR_RET.RET_READ_PARAM_UNDF_ERR)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_PARAMETER_ERROR, Resource.IDS_TITLE_ASLINK_MASTER_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (ret == (int)ERR_RET.RET_ASLINKM_MASTER_UNIT_MISMATCH_ERR)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_UNITID_MISMATCH_ERR, Resource.IDS_TITLE_ASLINK_MASTER_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (ret == (int)ERR_RET.RET_ASLINKM_MASTER_DATA_INVALID_ERR)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_DATA_INVALID_ERR, Resource.IDS_TITLE_ASLINK_MASTER_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (ret == (int)ERR_RET.RET_ASLINKM_MASTER_PARAM_ACCESS_ERR)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_PARAMETER_ACCESS_ERR, Resource.IDS_TITLE_ASLINK_MASTER_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (ret == (int)ERR_RET.RET_ASLINKM_MASTER_DEVICE_ERR)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_DEVICE_INQUIRY_ERR, Resource.IDS_TITLE_ASLINK_MASTER_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (ret == (int)ERR_RET.RET_INPUT_SIGNAL_STATUS_1_CHECK_ERR)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_INPUTSIGNAL_X1_FAILED, Resource.IDS_TITLE_ASLINK_MASTER_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (ret == (int)ERR_RET.RET_INPUT_SIGNAL_STATUS_2_CHECK_ERR)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_INPUTSIGNAL_X2_FAILED, Resource.IDS_TITLE_ASLINK_MASTER_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (ret == (int)ERR_RET.RET_INPUT_SIGNAL_STATUS_3_CHECK_ERR)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_INPUTSIGNAL_X3_FAILED, Resource.IDS_TITLE_ASLINK_MASTER_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (ret == (int)ERR_RET.RET_INPUT_SIGNAL_STATUS_4_CHECK_ERR)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_INPUTSIGNAL_X4_FAILED, Resource.IDS_TITLE_ASLINK_MASTER_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (ret >= 0x2000 && ret <= 0x280B)
                        {
                            // Codes from 0x2000 to 0x280B are shown as four hex digits after the
                            // communication error text; for example, 0x2801 is shown as 2801.
                            string errCode = ret.ToString("X4");
                            MessageBox.Show(this, Resource.IDS_ERR_COMMUNICATION_SYSTEM_ERR + errCode, Resource.IDS_TITLE_ASLINK_MASTER_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else if (0 != ret)
                        {
                            // Any other nonzero code is shown only when ErrorContentTable returns
                            // something other than an empty string for it. The ushort cast keeps
                            // the low 16 bits, so -1 is looked up as 0xFFFF.
                            string errCode = ret.ToString("X4");
                            if (ErrorContentTable.GetContentString((ushort)ret) != "")
                                MessageBox.Show(this, Resource.IDS_ERR_DEVICE_SYSTEM_ERR + errCode, Resource.IDS_TITLE_ASLINK_MASTER_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }));
                });
            }
            else
            {
                // A form closed without OK (Ctrl+F4) is disposed; the next click builds a new one.
                mCpuSelectForm = null;
            }

        }

        /// <summary>
        /// CPUユニット配下のデータ取得
        /// </summary>
        /// <param name="usCpuSeries"></param>
        /// <returns></returns>
        private int InquireUnderCpu(UInt16 usCpuSeries)
        {
            // Placeholder only. Each of the four start-I/O queries replaces it through its out
            // parameter before it is read.
            string[] startIoNum = new string[256];
            int ret = 0;
            AslinkMaserInfo masterData = null;
            // Set to RET_UNDF during the UI-thread pass when a channel without a device fails the
            // connector check; otherwise it stays 0.
            UInt16 connectResult = 0;

            // This runs on a worker task, so grid changes go through Invoke, which blocks until
            // the UI thread has run them. Clearing the CPU row's children here removes the
            // previous tree before any query is made.
            this.Invoke(new Action(() =>
            {
                //ツリー編集設定画面を初期化
                mCpuNode.Nodes.Clear();
                mCpuNode.Expand();
                UtilityLogOut.Instance.traceLogOut("[InquireUnderCpu] usCpuSeries={0}, ",usCpuSeries);
            }));

            //リンカのリスト取得前に、先頭I/O番号を取得する
            if (EZSocketControl.CpuSeries < 0x1000)
            {
                // The query depends on the series value read from EZSocketControl and on the
                // target model. Below 0x1000 the MultiQ or QL variant is used, otherwise MultiR or
                // R; the Multi variant is used when a multi-CPU target model is set. Any nonzero
                // result aborts before the tree is refilled, leaving the CPU row empty.
                if (0 != mMultiCpuTargetModel)
                {
                    ret = EZSocketControl.GetStartIoNumberMultiQ(out startIoNum, mMultiCpuTargetModel);
                    if (ret != 0)
                    {
                        return ret;
                    }
                }
                else
                {
                    ret = EZSocketControl.GetStartIoNumberQL(out startIoNum);
                    if (ret != 0)
                    {
                        return ret;
                    }
                }
            }
            else
            {
                if (0 != mMultiCpuTargetModel)
                {
                    ret = EZSocketControl.GetStartIoNumberMultiR(out startIoNum, mMultiCpuTargetModel);
                    if (ret != 0)
                    {
                        return ret;
                    }
                }
                else
                {
                    ret = EZSocketControl.GetStartIoNumberR(out startIoNum);
                    if (ret != 0)
                    {
                        return ret;
                    }
                }
            }

            List<AslinkMaserInfo> maserList = new List<AslinkMaserInfo>();
            // The static list follows this inquiry from its start, so no earlier CPU's masters stay.
            masterInfoList = maserList;
            // Walks the start-I/O array, skipping empty entries and stopping at the first null
            // entry. For example, with entry 0 empty, entry 1 set and entry 2 null: i moves from 0
            // to 1, master 1 is queried, then i becomes 2 and the null entry stops the loop.
            for (UInt16 i = 0; i < 256; i++)
            {
                UtilityLogOut.Instance.traceLogOut("[InquireUnderCpu] startIoNum[{0}]={1}, ", i, startIoNum[i]);
                for (int j = 0; j < startIoNum.Length; j++)
                {
                    if (startIoNum[i] == "")
                    {
                        i++;
                    }
                    else if (startIoNum[i] != "")
                    {
                        break;
                    }
                }
                // A null entry, including one reached after skipping empty ones, means there are
                // no more masters, so only non-empty entries are queried.
                if (startIoNum[i] == null)
                {
                    break;
                }

                // Each master's data comes back through masterData, and the result code decides
                // whether that data is kept.
                ret = SequencerManager.InquireUnderAslinkMaster(startIoNum[i], out masterData);
                // An undefined result stops the whole inquiry without recording this master.
                if (ret == (int)RET_VALUE.RET_UNDF)
                {
                    UtilityLogOut.Instance.errorLogOut("[InquireUnderCpu] SequencerManager.InquireUnderAslinkMaster error, startIoNum={0}, result={1}", startIoNum[i], ret);
                    return ret;
                }
                else if (ret == (int)ERR_RET.RET_ASLINKM_MASTERDATA_READING_TIMEOUT)
                {
                    // The inner test repeats the outer condition, so a timed-out master's data is
                    // added before returning. masterInfoList refers to the same list object, so
                    // callers see that entry.
                    if ((int)ERR_RET.RET_ASLINKM_MASTERDATA_READING_TIMEOUT == ret)
                    {
                        maserList.Add(masterData);
                    }
                    UtilityLogOut.Instance.errorLogOut("[InquireUnderCpu] SequencerManager.InquireUnderAslinkMaster error, startIoNum={0}, result={1}", startIoNum[i], ret);
                    return ret;
                }
                else if (ret != 0)
                {
                    // Among the other errors, only the device error keeps the master's data. Every
                    // nonzero result ends the inquiry and becomes the method's return value.
                    if ((int)ERR_RET.RET_ASLINKM_MASTER_DEVICE_ERR == ret)
                    {
                        maserList.Add(masterData);
                    }
                    UtilityLogOut.Instance.errorLogOut("[InquireUnderCpu] SequencerManager.InquireUnderAslinkMaster error, startIoNum={0}, result={1}", startIoNum[i], ret);
                    return ret;
                }

                // Success adds the master. The reassignment points masterInfoList at the same list
                // object it already refers to.
                maserList.Add(masterData);
                masterInfoList = maserList;
            }

            //リスト取得
            this.Invoke(new Action(() =>
            {
                // Builds the tree and the DataManager linker entries on the UI thread in one
                // Invoke, one master at a time in list order, so the row order matches maserList.
                UInt16 index;
                //マスタ位置
                UInt16 masterPosition = 0;
                //リンカ位置
                UInt16 linkerPosition = 0;
                for (index = 0; index < maserList.Count; index++)
                {
                    //編集設定ツリーNode生成
                    String strUnitName = IniCpuSeries.Instance.GetUnitName(usCpuSeries, (ushort)(index+1));
                    // Unit and model names come from the series INI by 1-based position: the first
                    // master found uses position 1, whatever its start I/O number.
                    String strModelName = IniCpuSeries.Instance.GetModelName(usCpuSeries, (ushort)(index+1));
                    // The number column shows the master's start I/O number through the resource
                    // format string.
                    string strNumName = String.Format(Resource.IDS_GRID_ASLINK_MASTER_NUMBERNAME, maserList[index].startIoNumber);
                    // masterPosition counts the masters and linkerPosition the linkers under each one.
                    // They are stored in cells 7 and 8 of every row so each row can be traced back
                    // to its master and linker.
                    TreeGridNode rootNode =AddUnitListGridNode(mCpuNode, strUnitName, strModelName, strNumName, "AslinkMasterForm", maserList[index].startIoNumber, 0, 0, masterPosition, linkerPosition);

                    // A nonzero paramExt greys out this master and, further down, each linker and
                    // device under it. CellClickUnitListGrid recognises those rows by these
                    // colours and refuses them.
                    if (maserList[index].paramExt != 0)
                    {
                        rootNode.DefaultCellStyle.BackColor = Color.LightGray;	// 色を灰色に変える。
                        rootNode.DefaultCellStyle.ForeColor = Color.DarkGray;	// 文字色を濃い灰色に変える。
                    }
                    // The master row above received linkerPosition before this reset. From the
                    // second master on, it therefore holds the previous master's linker count; for
                    // example, 3 after a master with three linkers.
                    linkerPosition = 0; //番号
                    for (int linkerIndex = 0; linkerIndex < maserList[index].iollList.Count; linkerIndex++)
                    {
                        //編集設定ツリーNode生成
                        strUnitName = Resource.IDS_GRID_LINKER_UNITNAME;
                        strModelName = maserList[index].iollList[linkerIndex].modelName;
                        // The number shown subtracts 0x0200 from unit IDs below 0x0600 and 0x0600
                        // from the rest, so 0x0203 shows as 3 and 0x0605 shows as 5.
                        if (maserList[index].iollList[linkerIndex].parameter[(int)ParameterID.PARAM_BASIC_UNIT_ID] < 0x0600)
                        {
                            strNumName = string.Format(Resource.IDS_GRID_LINKER_NUMBERNAME, maserList[index].iollList[linkerIndex].parameter[(int)ParameterID.PARAM_BASIC_UNIT_ID] - 0x0200);
                        }
                        else
                        {
                            strNumName = string.Format(Resource.IDS_GRID_LINKER_NUMBERNAME, maserList[index].iollList[linkerIndex].parameter[(int)ParameterID.PARAM_BASIC_UNIT_ID] - 0x0600);
                        }
                        // Linker rows keep the unit ID in cell 5 and channel 0 in cell 6. The
                        // device rows below carry the same unit ID and their own channel.
                        TreeGridNode linker = AddUnitListGridNode(rootNode, strUnitName, strModelName, strNumName, "LinkerSettingForm", maserList[index].startIoNumber, (UInt16)maserList[index].iollList[linkerIndex].parameter[(int)ParameterID.PARAM_BASIC_UNIT_ID], 0, masterPosition, linkerPosition);
                        if (maserList[index].paramExt != 0)
                        {
                            linker.DefaultCellStyle.BackColor = Color.LightGray;	// 色を灰色に変える。
                            linker.DefaultCellStyle.ForeColor = Color.DarkGray;	// 文字色を濃い灰色に変える。
                        }

                        //CH0台数分
                        if (maserList[index].iollList[linkerIndex].ch0SensState != 0)
                        {
                            // A device row is added only for a channel whose state is nonzero, so
                            // a linker with both states 0 has no child rows.
                            strUnitName = Resource.IDS_GRID_DEVICE_UNITNAME;
                            strModelName = maserList[index].iollList[linkerIndex].ch0ProductName;
                            strNumName = "CH 0";
                            TreeGridNode node = AddUnitListGridNode(linker, strUnitName, strModelName, strNumName, "IollDeviceSettingForm", maserList[index].startIoNumber, (UInt16)maserList[index].iollList[linkerIndex].parameter[(int)ParameterID.PARAM_BASIC_UNIT_ID], 0, masterPosition, linkerPosition);
                            // A failed channel inquiry turns the row light grey with red text. The
                            // paramExt check after it can replace the red with dark grey.
                            if (maserList[index].iollList[linkerIndex].ch0SensInquireErr == true)
                            {
                                node.DefaultCellStyle.BackColor = Color.LightGray;	// 色を灰色に変える。
                                node.DefaultCellStyle.ForeColor = Color.Red;	// 文字色を赤に変える。
                            }
                            if (maserList[index].paramExt != 0)
                            {
                                node.DefaultCellStyle.BackColor = Color.LightGray;	// 色を灰色に変える。
                                node.DefaultCellStyle.ForeColor = Color.DarkGray;	// 文字色を濃い灰色に変える。
                            }
                        }

                        //CH1台数分
                        if (maserList[index].iollList[linkerIndex].ch1SensState != 0)
                        {
                            strUnitName = Resource.IDS_GRID_DEVICE_UNITNAME;
                            strModelName = maserList[index].iollList[linkerIndex].ch1ProductName;
                            strNumName = "CH 1";
                            // Channel 1 rows store 1 in cell 6, which CellClickUnitListGrid passes
                            // on to the device editor.
                            TreeGridNode node = AddUnitListGridNode(linker, strUnitName, strModelName, strNumName, "IollDeviceSettingForm", maserList[index].startIoNumber, (UInt16)maserList[index].iollList[linkerIndex].parameter[(int)ParameterID.PARAM_BASIC_UNIT_ID], 1, masterPosition, linkerPosition);
                            if (maserList[index].iollList[linkerIndex].ch1SensInquireErr == true)
                            {
                                node.DefaultCellStyle.BackColor = Color.LightGray;	// 色を灰色に変える。
                                node.DefaultCellStyle.ForeColor = Color.Red;	// 文字色を赤に変える。
                            }
                            if (maserList[index].paramExt != 0)
                            {
                                node.DefaultCellStyle.BackColor = Color.LightGray;	// 色を灰色に変える。
                                node.DefaultCellStyle.ForeColor = Color.DarkGray;	// 文字色を濃い灰色に変える。
                            }
                        }

                        //管理リスト取得：IOL_ASLINK_DEVICEリストにて管理
                        IolLinkerInfo linkerInfo = new IolLinkerInfo();
                        linkerInfo.unitModel = (ushort)maserList[index].iollList[linkerIndex].parameter[(int)ParameterID.PARAM_EXT_UNIT_MODEL];
                        linkerInfo.version = (ushort)maserList[index].iollList[linkerIndex].parameter[(int)ParameterID.PARAM_EXT_VERSION];
                        linkerInfo.sensState[0] = maserList[index].iollList[linkerIndex].ch0SensState;
                        linkerInfo.sensState[1] = maserList[index].iollList[linkerIndex].ch1SensState;
                        //CH0接続状態の場合
                        if (maserList[index].iollList[linkerIndex].ch0SensState != 0)
                        {
                            // Every linker gets two DataManager entries, one per channel, whether
                            // or not a device is attached. A connected channel's entry carries the
                            // product name and serial number; an unconnected one gets an empty
                            // DeviceSettingInfo.
                            DeviceSettingInfo ch0Info = new DeviceSettingInfo();
                            ch0Info.productName = maserList[index].iollList[linkerIndex].ch0ProductName;
                            ch0Info.serialNumber = maserList[index].iollList[linkerIndex].ch0SerialNumber;

                            DataManager.AddIolLinkerInfo(maserList[index].startIoNumber, (UInt16)maserList[index].iollList[linkerIndex].parameter[(int)ParameterID.PARAM_BASIC_UNIT_ID], (Int16)0, ch0Info);
                        }
                        else
                        {
                            DeviceSettingInfo ch0Info = new DeviceSettingInfo();
                            DataManager.AddIolLinkerInfo(maserList[index].startIoNumber, (UInt16)maserList[index].iollList[linkerIndex].parameter[(int)ParameterID.PARAM_BASIC_UNIT_ID], (Int16)0, ch0Info);
                        }
                        //CH1接続状態の場合
                        if (maserList[index].iollList[linkerIndex].ch1SensState != 0)
                        {
                            DeviceSettingInfo ch1Info = new DeviceSettingInfo();
                            ch1Info.productName = maserList[index].iollList[linkerIndex].ch1ProductName;
                            ch1Info.serialNumber = maserList[index].iollList[linkerIndex].ch1SerialNumber;

                            DataManager.AddIolLinkerInfo(maserList[index].startIoNumber, (UInt16)maserList[index].iollList[linkerIndex].parameter[(int)ParameterID.PARAM_BASIC_UNIT_ID], (Int16)1, ch1Info);
                        }
                        else
                        {
                            DeviceSettingInfo ch1Info = new DeviceSettingInfo();
                            DataManager.AddIolLinkerInfo(maserList[index].startIoNumber, (UInt16)maserList[index].iollList[linkerIndex].parameter[(int)ParameterID.PARAM_BASIC_UNIT_ID], (Int16)1, ch1Info);
                        }
                        //コワレパラ情報/リストア処理対象外情報追加
                        if ((maserList[index].iollList[linkerIndex].ch0SensState == 0) || (maserList[index].iollList[linkerIndex].ch1SensState == 0))
                        {
                            // Runs when either channel state is 0. These initial values are kept
                            // whenever SelectLinker fails and the reads after it are skipped.
                            UInt16 retNo = 0xffff;
                            UInt16 con0No = 0x0;
                            UInt16 con1No = 0x0;
                            UInt16 useChSetting = 0x0;
                            IolLinkerSequence linkerSequence = new IolLinkerSequence();

                            // ret is reused here, so after the loop it holds the last select or
                            // read result rather than a master inquiry result.
                            ret = linkerSequence.SelectLinker(maserList[index].startIoNumber, (UInt16)maserList[index].iollList[linkerIndex].parameter[(int)ParameterID.PARAM_BASIC_UNIT_ID]);

                            // Unused outputs are all written into retNo, so retNo's value after
                            // these calls means nothing. A failed select or read leaves the
                            // connector numbers 0, so the linker is marked as a failed read.
                            if (ret == 0)
                                ret = ParameterAreaControl.Instance.GetParameter1(out con0No, out con1No, out retNo, out retNo, out retNo);
                            if (ret == 0)
                                ret = ParameterAreaControl.Instance.GetParameter2(out retNo, out retNo, out retNo, out useChSetting, out retNo, out retNo, out retNo);

                            //CH0未接続時、CH0接続先にデバイスが接続されているかを確認する
                            if (maserList[index].iollList[linkerIndex].ch0SensState == 0 && (int)SettingPage1Info.UseCHSetting.USECH_CH1 != useChSetting)
                            {
                                //CH0未接続時、コネクタがCDから外されている場合
                                if ((con0No == 0) || (4 == con0No)) // CD回線数指定=回線未設定
                                {
                                    // A channel with no device counts as an error only when the
                                    // use-channel setting does not limit the linker to the other
                                    // channel and the connector number is 0 or 4. The flag then
                                    // makes InquireUnderCpu return RET_UNDF after the tree has
                                    // been built.
                                    UtilityLogOut.Instance.messageLogOut("[InquireUnderCpu] CH0 Device Not Connected, startIoNum={0}, result={1}", maserList[index].startIoNumber, ret);
                                    //錆処置 接続部分をコワレパラとする
                                    connectResult = (UInt16)RET_VALUE.RET_UNDF;
                                }
                            }
                            //CH1未接続時、CH1接続先にデバイスが接続されているかを確認する
                            if (maserList[index].iollList[linkerIndex].ch1SensState == 0 && (int)SettingPage1Info.UseCHSetting.USECH_CH0 != useChSetting)
                            {
                                //CH1未接続時、コネクタがCDから外されている場合
                                if ((con1No == 0) || (4 == con1No)) // CD回線数指定=回線未設定
                                {
                                    // Same rule for channel 1, with USECH_CH0 as the exclusion.
                                    UtilityLogOut.Instance.messageLogOut("[InquireUnderCpu] CH1 Device Not Connected, startIoNum={0}, result={1}", maserList[index].startIoNumber, ret);
                                    //錆処置 接続部分をコワレパラとする
                                    connectResult = (UInt16)RET_VALUE.RET_UNDF;
                                }
                            }
                        }

                        // The counters advance after each linker and each master, so the first
                        // linker under a master gets position 0.
                        linkerPosition++;
                    }
                    masterPosition++;
                }
                // Returning here ends only the UI-thread pass; InquireUnderCpu continues below
                // once Invoke returns.
                return;
            }));

            // connectResult is set inside the Invoke callback, and because Invoke is synchronous
            // its value is visible here. When set, it replaces whatever ret held, so one channel
            // failing the connector check makes the whole inquiry report RET_UNDF even though the
            // tree is complete.
            if (connectResult == (UInt16)RET_VALUE.RET_UNDF)
                ret = (int)RET_VALUE.RET_UNDF;

            // Otherwise the result is the last value assigned to ret: 0 when no linker needed the
            // connector check, or else the last select or read result of that check.
            return ret;
        }

        /// <summary>
        /// AslinkMasterをバックアップ
        /// </summary>
        /// <param name="rootNode"></param>
        private void BackupAslinkMaster(TreeGridNode rootNode)
        {
            int ret;

            // Windows API Code Pack dialog in folder-picker mode, so FileName below is the chosen
            // folder, not a file.
            CommonOpenFileDialog filderDlg = new CommonOpenFileDialog();
            // フォルダ選択ダイアログにする
            filderDlg.IsFolderPicker = true;
            // ダイアログボックスのタイトルを指定する
            filderDlg.Title = Resource.IDS_TITLE_CFG_SAVEFOLDERDIALOG_MESSAGE;

            if (!String.IsNullOrWhiteSpace(BackupRestoreManager.Instance.FileNameUnder))
            {
                // Starts from the folder of the last under-CPU file and moves up one level,
                // preselecting the last folder name. For example, C:\a\b\x.cfg gives C:\a\b, then
                // InitialDirectory C:\a with DefaultFileName b. The length test leaves a root such
                // as C:\ (length 3) unchanged.
                filderDlg.InitialDirectory = Path.GetDirectoryName(BackupRestoreManager.Instance.FileNameUnder);

                //親ディレクトリを設定対象フォルダにする
                int pos = filderDlg.InitialDirectory.LastIndexOf('\\');
                if (-1 != pos && 3 < filderDlg.InitialDirectory.Length)
                {
                    filderDlg.DefaultFileName = filderDlg.InitialDirectory.Substring(pos + 1);
                    filderDlg.InitialDirectory = filderDlg.InitialDirectory.Substring(0, pos);
                }
            }

            // Cancelling the folder picker returns before the progress indicator is shown.
            if (CommonFileDialogResult.Ok != filderDlg.ShowDialog())
            {
                return;
            }

            // The indicator is raised before the confirmation dialog, so the cancel path below has
            // to take it down again.
            ProcessingMessage.Instance.EnabledControl = false;
            ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE6;
            ProcessingMessage.Instance.Visible = true;

            //バックアップの開始の確認メッセージ
            ParamRWMsgDlg messageDlg = new ParamRWMsgDlg();
            messageDlg.titleText = Resource.IDS_TITLE_BACKUP_MESSAGE;
            messageDlg.messageText = Resource.IDS_MSG_BACKUP_CFG_DEVAICE;
            if (DialogResult.OK != messageDlg.ShowDialog())
            {
                ProcessingMessage.Instance.EnabledControl = true;
                ProcessingMessage.Instance.Visible = false;
                return;
            }

            // Synchronous call on the UI thread with the stored CPU settings and the clicked
            // master's node. The indicator stays up until the call returns.
            ret = BackupRestoreManager.Instance.BackupCfgAslinkMaster(
                        filderDlg.FileName,
                        mCpuSeries,
                        mMultiCpuTargetModel,
                        mConnectMethod,
                        mIpAddress,
                        rootNode);

            ProcessingMessage.Instance.EnabledControl = true;
            ProcessingMessage.Instance.Visible = false;

            //バックアップ結果判定
            if (0 != ret)
            {
                // Only the timeout has its own message. Any other nonzero result is a generic
                // backup failure, and 0 shows the shared save-success text.
                if ((int)ERR_RET.RET_ASLINKM_MASTERDATA_READING_TIMEOUT == ret)
                {
                    MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT, Resource.IDS_TITLE_BACKUP_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(this, Resource.IDS_ERR_BACKUP_FAILED, Resource.IDS_TITLE_BACKUP_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, Resource.IDS_MSG_SAVE_SUCCESS, Resource.IDS_TITLE_BACKUP_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// IOリンカのバックアップ
        /// </summary>
        /// <param name="rootNode"></param>
        private void BackupIolLinker(TreeGridNode rootNode)
        {
            int ret;

            CommonOpenFileDialog filderDlg = new CommonOpenFileDialog();
            // フォルダ選択ダイアログにする
            filderDlg.IsFolderPicker = true;
            // ダイアログボックスのタイトルを指定する
            filderDlg.Title = Resource.IDS_TITLE_CFG_SAVEFOLDERDIALOG_MESSAGE;

            if (!String.IsNullOrWhiteSpace(BackupRestoreManager.Instance.FileNameUnder))
            {
                filderDlg.InitialDirectory = Path.GetDirectoryName(BackupRestoreManager.Instance.FileNameUnder);

                //親ディレクトリを設定対象フォルダにする
                int pos = filderDlg.InitialDirectory.LastIndexOf('\\');
                if (-1 != pos && 3 < filderDlg.InitialDirectory.Length)
                {
                    filderDlg.DefaultFileName = filderDlg.InitialDirectory.Substring(pos + 1);
                    filderDlg.InitialDirectory = filderDlg.InitialDirectory.Substring(0, pos);
                }
            }

            if (CommonFileDialogResult.Ok != filderDlg.ShowDialog())
            {
                return;
            }

            // Same flow as BackupAslinkMaster; only the manager call differs, and it receives the
            // linker row's node.
            ProcessingMessage.Instance.Visible = true;
            ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE6;
            ProcessingMessage.Instance.EnabledControl = false;

            //バックアップの開始の確認メッセージ
            ParamRWMsgDlg messageDlg = new ParamRWMsgDlg();
            messageDlg.titleText = Resource.IDS_TITLE_BACKUP_MESSAGE;
            messageDlg.messageText = Resource.IDS_MSG_BACKUP_CFG_DEVAICE;
            if (DialogResult.OK != messageDlg.ShowDialog())
            {
                ProcessingMessage.Instance.EnabledControl = true;
                ProcessingMessage.Instance.Visible = false;
                return;
            }

            //バックアップ処理開始
            ret = BackupRestoreManager.Instance.BackupCfgIolLinker(
                        filderDlg.FileName,
                        mCpuSeries,
                        mMultiCpuTargetModel,
                        mConnectMethod,
                        mIpAddress,
                        rootNode);

            ProcessingMessage.Instance.EnabledControl = true;
            ProcessingMessage.Instance.Visible = false;

            //バックアップ結果判定
            if (0 != ret)
            {
                if ((int)ERR_RET.RET_ASLINKM_MASTERDATA_READING_TIMEOUT == ret)
                {
                    MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT, Resource.IDS_TITLE_BACKUP_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(this, Resource.IDS_ERR_BACKUP_FAILED, Resource.IDS_TITLE_BACKUP_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, Resource.IDS_MSG_SAVE_SUCCESS, Resource.IDS_TITLE_BACKUP_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// IOデバイスのバックアップ
        /// </summary>
        /// <param name="rootNode"></param>
        private void BackupIolDevice(TreeGridNode rootNode)
        {
            int ret;

            // Device backups go to a single .cfg file picked in a save dialog, whereas master and
            // linker backups pick a folder.
            System.Windows.Forms.SaveFileDialog saveFileDialog = new SaveFileDialog();
            // [ファイルの種類] に表示される選択肢を指定する
            saveFileDialog.Filter = "Cfg File (*.cfg)|*.cfg;*.cfg | すべてのファイル(*.*) | *.*";
            // [ファイルの種類] のはじめの選択肢を表示させる
            saveFileDialog.FilterIndex = 1;
            // ダイアログボックスのタイトルを指定する
            saveFileDialog.Title = Resource.IDS_TITLE_CFG_SAVEFILEDIALOG_MESSAGE;
            // ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
            saveFileDialog.RestoreDirectory = true;
            // 指定したファイル名をダイアログボックスのファイル名入力欄に初期表示する
            saveFileDialog.FileName = "";

            // Preselects the folder and name of the last under-CPU file that BackupRestoreManager
            // holds.
            if (!String.IsNullOrWhiteSpace(BackupRestoreManager.Instance.FileNameUnder))
            {
                saveFileDialog.InitialDirectory = Path.GetDirectoryName(BackupRestoreManager.Instance.FileNameUnder);
                saveFileDialog.FileName = Path.GetFileName(BackupRestoreManager.Instance.FileNameUnder);
            }

            if (DialogResult.OK != saveFileDialog.ShowDialog())
            {
                return;
            }

            ProcessingMessage.Instance.EnabledControl = false;
            ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE6;
            ProcessingMessage.Instance.Visible = true;

            //バックアップの開始の確認メッセージ
            ParamRWMsgDlg messageDlg = new ParamRWMsgDlg();
            messageDlg.titleText = Resource.IDS_TITLE_BACKUP_MESSAGE;
            messageDlg.messageText = Resource.IDS_MSG_BACKUP_CFG_DEVAICE;
            if (DialogResult.OK != messageDlg.ShowDialog())
            {
                ProcessingMessage.Instance.EnabledControl = true;
                ProcessingMessage.Instance.Visible = false;
                return;
            }

            // Only the path and the device row's node are passed; the CPU connection settings are
            // not.
            ret = BackupRestoreManager.Instance.BackupCfgIolDevice(
                        saveFileDialog.FileName,
                        rootNode);

            ProcessingMessage.Instance.EnabledControl = true;
            ProcessingMessage.Instance.Visible = false;

            //バックアップ結果判定
            if (0 != ret)
            {
                if ((int)ERR_RET.RET_ASLINKM_MASTERDATA_READING_TIMEOUT == ret)
                {
                    MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT, Resource.IDS_TITLE_BACKUP_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(this, Resource.IDS_ERR_BACKUP_FAILED, Resource.IDS_TITLE_BACKUP_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, Resource.IDS_MSG_SAVE_SUCCESS, Resource.IDS_TITLE_BACKUP_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// AslinkMasterデータのリストア
        /// </summary>
        /// <param name="rootNode"></param>
        private void RestoreAslinkMaster(TreeGridNode rootNode)
        {
            int ret;

            // Folder picker limited to file-system items. The chosen folder goes to
            // RestoreCfgAslinkMaster.
            CommonOpenFileDialog filderDlg = new CommonOpenFileDialog();
            // フォルダ選択ダイアログにする
            filderDlg.IsFolderPicker = true;
            // ファイルシステム以外の項目を選択不可にする
            filderDlg.AllowNonFileSystemItems = false;
            // ダイアログボックスのタイトルを指定する
            filderDlg.Title = Resource.IDS_TITLE_CFG_LOADFOLDERDIALOG_MESSAGE;

            if (!String.IsNullOrWhiteSpace(BackupRestoreManager.Instance.FileNameUnder))
            {
                filderDlg.InitialDirectory = Path.GetDirectoryName(BackupRestoreManager.Instance.FileNameUnder);

                //親ディレクトリを設定対象フォルダにする
                int pos = filderDlg.InitialDirectory.LastIndexOf('\\');
                if (-1 != pos && 3 < filderDlg.InitialDirectory.Length)
                {
                    filderDlg.DefaultFileName = filderDlg.InitialDirectory.Substring(pos + 1);
                    filderDlg.InitialDirectory = filderDlg.InitialDirectory.Substring(0, pos);
                }
            }

            if (CommonFileDialogResult.Ok != filderDlg.ShowDialog())
            {
                return;
            }

            ProcessingMessage.Instance.EnabledControl = false;
            ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE7;
            ProcessingMessage.Instance.Visible = true;

            //リストアの開始の確認メッセージ
            ParamRWMsgDlg messageDlg = new ParamRWMsgDlg();
            messageDlg.titleText = Resource.IDS_TITLE_RESTORE_MESSAGE;
            messageDlg.messageText = Resource.IDS_MSG_RESTORE_CFG_DEVAICE;
            if (DialogResult.OK != messageDlg.ShowDialog())
            {
                ProcessingMessage.Instance.EnabledControl = true;
                ProcessingMessage.Instance.Visible = false;
                return;
            }

            //リストア処理開始
            ret = BackupRestoreManager.Instance.RestoreCfgAslinkMaster(
                        filderDlg.FileName,
                        rootNode);

            ProcessingMessage.Instance.EnabledControl = true;
            ProcessingMessage.Instance.Visible = false;

            //リストア結果判定
            switch (ret)
            {
                case 0:
                    //リストアした設定を次の表示で読み直す
                    mLinkerSetForm.ClearIolLinker();
                    MessageBox.Show(this, Resource.IDS_MSG_RESTORE_SUCCESS, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                // Excluded, not-found and invalid-file results each have their own text. The
                // timeout uses an Error icon, CANCEL shows nothing, and anything else is a general
                // restore failure.
                case (int)ERR_RET.RET_CFG_EXCLUDED:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_EXCLUDED, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case (int)ERR_RET.RET_CFG_NOT_FOUND:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_NOT_FOUND, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case (int)ERR_RET.RET_CFG_FILE_INVALID:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_DATA, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case (int)ERR_RET.RET_ASLINKM_MASTERDATA_READING_TIMEOUT:
                    MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case (int)BackupRestoreManager.EnumResult.CANCEL:
                    break;
                default:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_FILED, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
            }
        }

        /// <summary>
        /// IOリンカ関連データのリストア
        /// </summary>
        /// <param name="rootNode"></param>
        private void RestoreIolLinker(TreeGridNode rootNode)
        {
            int ret;

            CommonOpenFileDialog filderDlg = new CommonOpenFileDialog();
            // フォルダ選択ダイアログにする
            filderDlg.IsFolderPicker = true;
            // ファイルシステム以外の項目を選択不可にする
            filderDlg.AllowNonFileSystemItems = false;
            // ダイアログボックスのタイトルを指定する
            filderDlg.Title = Resource.IDS_TITLE_CFG_LOADFOLDERDIALOG_MESSAGE;

            if (!String.IsNullOrWhiteSpace(BackupRestoreManager.Instance.FileNameUnder))
            {
                filderDlg.InitialDirectory = Path.GetDirectoryName(BackupRestoreManager.Instance.FileNameUnder);

                //親ディレクトリを設定対象フォルダにする
                int pos = filderDlg.InitialDirectory.LastIndexOf('\\');
                if (-1 != pos && 3 < filderDlg.InitialDirectory.Length)
                {
                    filderDlg.DefaultFileName = filderDlg.InitialDirectory.Substring(pos + 1);
                    filderDlg.InitialDirectory = filderDlg.InitialDirectory.Substring(0, pos);
                }
            }

            if (CommonFileDialogResult.Ok != filderDlg.ShowDialog())
            {
                return;
            }

            ProcessingMessage.Instance.EnabledControl = false;
            ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE7;
            ProcessingMessage.Instance.Visible = true;

            //リストアの開始の確認メッセージ
            ParamRWMsgDlg messageDlg = new ParamRWMsgDlg();
            messageDlg.titleText = Resource.IDS_TITLE_RESTORE_MESSAGE;
            messageDlg.messageText = Resource.IDS_MSG_RESTORE_CFG_DEVAICE;
            if (DialogResult.OK != messageDlg.ShowDialog())
            {
                ProcessingMessage.Instance.EnabledControl = true;
                ProcessingMessage.Instance.Visible = false;
                return;
            }

            //リストア処理開始
            ret = BackupRestoreManager.Instance.RestoreCfgIolLinker(filderDlg.FileName, rootNode);

            ProcessingMessage.Instance.EnabledControl = true;
            ProcessingMessage.Instance.Visible = false;

            //リストア結果判定
            switch (ret)
            {
                case 0:
                    //リストアした設定を開いているフォームに表示し直す
                    mLinkerSetForm.ClearIolLinker();
                    // Cell 4 (start I/O text) and cell 5 (unit ID, parsed as ushort) of the
                    // restored row are passed, so the linker editor loads that linker again
                    // straight away.
                    mLinkerSetForm.ChangeIolLinker(rootNode.Cells[4].Value.ToString(), ushort.Parse(rootNode.Cells[5].Value.ToString()));
                    MessageBox.Show(this, Resource.IDS_MSG_RESTORE_SUCCESS, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case (int)ERR_RET.RET_CFG_EXCLUDED:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_EXCLUDED, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case (int)ERR_RET.RET_CFG_NOT_FOUND:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_NOT_FOUND, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case (int)ERR_RET.RET_CFG_FILE_INVALID:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_DATA, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case (int)ERR_RET.RET_ASLINKM_MASTERDATA_READING_TIMEOUT:
                    MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case (int)BackupRestoreManager.EnumResult.CANCEL:
                    break;
                default:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_FILED, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
            }
        }

        /// <summary>
        /// IOデバイスのリストア
        /// </summary>
        /// <param name="rootNode"></param>
        private void RestoreIolDevice(TreeGridNode rootNode)
        {
            int ret;

            // Device restores read one .cfg file, matching the save dialog used by
            // BackupIolDevice.
            System.Windows.Forms.OpenFileDialog openFileDlg = new OpenFileDialog();
            // [ファイルの種類] に表示される選択肢を指定する
            openFileDlg.Filter = "Cfg File (*.cfg)|*.cfg;*.cfg | すべてのファイル(*.*) | *.*";
            // [ファイルの種類] のはじめの選択肢を表示させる
            openFileDlg.FilterIndex = 1;
            // ダイアログボックスのタイトルを指定する
            openFileDlg.Title = Resource.IDS_TITLE_CFG_LOADFILEDIALOG_MESSAGE;
            // ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
            openFileDlg.RestoreDirectory = true;
            // 指定したファイル名をダイアログボックスのファイル名入力欄に初期表示する
            openFileDlg.FileName = "";

            if (!String.IsNullOrWhiteSpace(BackupRestoreManager.Instance.FileNameUnder))
            {
                openFileDlg.InitialDirectory = Path.GetDirectoryName(BackupRestoreManager.Instance.FileNameUnder);
                openFileDlg.FileName = Path.GetFileName(BackupRestoreManager.Instance.FileNameUnder);
            }

            if (DialogResult.OK != openFileDlg.ShowDialog())
            {
                return;
            }

            ProcessingMessage.Instance.EnabledControl = false;
            ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE7;
            ProcessingMessage.Instance.Visible = true;

            //リストアの開始の確認メッセージ
            ParamRWMsgDlg messageDlg = new ParamRWMsgDlg();
            messageDlg.titleText = Resource.IDS_TITLE_RESTORE_MESSAGE;
            messageDlg.messageText = Resource.IDS_MSG_RESTORE_CFG_DEVAICE;
            if (DialogResult.OK != messageDlg.ShowDialog())
            {
                ProcessingMessage.Instance.EnabledControl = true;
                ProcessingMessage.Instance.Visible = false;
                return;
            }

            //リストア処理開始
            ret = BackupRestoreManager.Instance.RestoreCfgIolDevice(openFileDlg.FileName, rootNode);

            ProcessingMessage.Instance.EnabledControl = true;
            ProcessingMessage.Instance.Visible = false;

            //リストア結果判定
            switch (ret)
            {
                case 0:
                    // Success reuses the save-success text. The device editor is not refreshed
                    // here.
                    MessageBox.Show(this, Resource.IDS_MSG_SAVE_SUCCESS, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case (int)ERR_RET.RET_CFG_EXCLUDED:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_EXCLUDED, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case (int)ERR_RET.RET_CFG_NOT_FOUND:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_NOT_FOUND, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case (int)ERR_RET.RET_CFG_FILE_INVALID:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_DATA, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case (int)ERR_RET.RET_ASLINKM_MASTERDATA_READING_TIMEOUT:
                    MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case (int)BackupRestoreManager.EnumResult.CANCEL:
                    break;
                default:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_FILED, Resource.IDS_TITLE_RESTORE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
            }
        }

        /// <summary>
        /// Loads a cfg file in two stages. First it reads the CPU settings and reopens the
        /// sequencer with them on the UI thread. Then it rebuilds the tree with InquireUnderCpu on
        /// a worker task, and only after that applies the file through
        /// BackupRestoreManager.RestoreCfgSetting.
        /// </summary>
        private void RestoreCfgSetting(string loadFileName)
        {
            int ret = 0;
            UInt16 cpuSeriesType;
            UInt16 multiCpuType;
            UInt16 connectMethod;
            string ipAddress;

            // The out values are used even when this search fails. A not-found or excluded result
            // only shows a message; the code below still clears the tree and then tests
            // cpuSeriesType and connectMethod.
            ret = BackupRestoreManager.Instance.SearchCfgCpuSeries(loadFileName, out cpuSeriesType, out multiCpuType, out connectMethod, out ipAddress);
            switch (ret)
            {
                case 0:
                    break;
                case (int)ERR_RET.RET_CFG_NOT_FOUND:
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_NOT_FOUND, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case (int)ERR_RET.RET_CFG_EXCLUDED:
                    MessageBox.Show(this, Resource.IDS_ERR_CFG_EXCLUDED, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                default:
                    break;
            }

            // The current connection, judged by the old mCpuSeries, is closed before any new
            // settings are taken.
            if (mCpuSeries != 0)
            {
                //シーケンサ切断
                IOLCfgTool.Communication.SequencerManager.SequencerClose();
            }

            // The tree is emptied before the settings are checked, so even a rejected file leaves
            // only the CPU row.
            mCpuNode.Nodes.Clear();

            if (mAslinkMasterForm == null)
            {
                mAslinkMasterForm = new AslinkMasterForm();
                mAslinkMasterForm.MdiParent = this;
            }

            if (mCpuSelectForm != null)
            {
                mCpuSelectForm.Hide();
            }
            if (mLinkerSetForm != null)
            {
                mLinkerSetForm.Hide();
            }
            if (mIoLinkSetForm != null)
            {
                mIoLinkSetForm.Hide();
            }
            //AslinkMaster設定編集フォーム表示
            mAslinkMasterForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            mAslinkMasterForm.Show();

            //リンカ情報のクリア
            DataManager.ClearIolLinkerInfo();

            // The tree has already been cleared and the linker list emptied. A file with no CPU
            // series or no connection method still leaves an empty tree, and the message appears
            // only when the search itself succeeded. The connection is closed, so the state is
            // reset as on an open failure below.
            if ((cpuSeriesType == 0) || (connectMethod == 0))
            {
                if (ret == 0)
                    MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CPU_INF_ERR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);

                mCpuSeries = 0;
                return;
            }

            // From here the file's settings replace the current ones, before the connection is
            // opened.
            mCpuSeries = cpuSeriesType;
            mMultiCpuTargetModel = multiCpuType;
            mConnectMethod = connectMethod;
            // Connection method 1 leaves mIpAddress as it was. Any other method takes the file's
            // address, with null turned into an empty string.
            if (mConnectMethod != 1)
            {
                if (ipAddress == null)
                    mIpAddress = "";
                else if (ipAddress != null)
                    mIpAddress = ipAddress;
            }

            // Opened on the UI thread before the worker starts. A nonzero result resets the
            // settings and stops, so InquireUnderCpu never runs when the open has failed.
            ret = SequencerManager.SequencerOpen(mCpuSeries, mMultiCpuTargetModel, mConnectMethod, mIpAddress);
            if (ret != 0)
            {
                UtilityLogOut.Instance.errorLogOut("[RestoreCfgSetting] SequencerManager.SequencerOpen error, result={0}", ret);
                MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CPU_INF_ERR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                mCpuSeries = 0;
                mConnectMethod = 0;
                mIpAddress = "";
                return;
            }

            ProcessingMessage.Instance.EnabledControl = false;
            ProcessingMessage.Instance.messageText = Resource.IDS_MSG_PROCESSING_DLG;
            ProcessingMessage.Instance.Visible = true;

            // Same worker-then-Invoke pattern as after the CPU dialog: the inquiry runs off the UI
            // thread and the result handling runs back on it.
            Task.Run(() =>
            {
                ret = InquireUnderCpu(mCpuSeries);
                this.Invoke(new Action(() =>
                {
                    // The file's settings are applied only after the inquiry has rebuilt the tree
                    // and linker list. A failed inquiry is reported instead, and nothing is restored.
                    if (ret == 0)
                        ret = BackupRestoreManager.Instance.RestoreCfgSetting(loadFileName);
                    ProcessingMessage.Instance.EnabledControl = true;
                    ProcessingMessage.Instance.Visible = false;
                    // ret holds either the inquiry's failure or the restore result, so one switch
                    // covers both. Codes without their own case fall through to default.
                    switch (ret)
                    {
                        case 0:
                            MessageBox.Show(this, Resource.IDS_MSG_SAVE_SUCCESS, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        case (int)ERR_RET.RET_CFG_EXCLUDED:
                            MessageBox.Show(this, Resource.IDS_ERR_CFG_EXCLUDED, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        case (int)ERR_RET.RET_CFG_NOT_FOUND:
                            MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_NOT_FOUND, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        case (int)ERR_RET.RET_CFG_FILE_INVALID:
                            MessageBox.Show(this, Resource.IDS_ERR_RESTORE_CFG_DATA, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        case (int)ERR_RET.RET_ASLINKM_MASTERDATA_READING_TIMEOUT:
                            MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        // RET_UNDF can also come from the connector check, in which case the tree
                        // is built but the file's settings are not applied, because the restore
                        // runs only when the inquiry returned 0.
                        case (int)RET_VALUE.RET_UNDF:
                            MessageBox.Show(this, Resource.IDS_ERR_DEVICE_READING_FAILED, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case (int)ERR_RET.RET_READ_PARAM_UNDF_ERR:
                            MessageBox.Show(this, Resource.IDS_ERR_PARAMETER_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case (int)ERR_RET.RET_ASLINKM_MASTER_UNIT_MISMATCH_ERR:
                            MessageBox.Show(this, Resource.IDS_ERR_UNITID_MISMATCH_ERR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case (int)ERR_RET.RET_ASLINKM_MASTER_DATA_INVALID_ERR:
                            MessageBox.Show(this, Resource.IDS_ERR_DATA_INVALID_ERR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case (int)ERR_RET.RET_ASLINKM_MASTER_PARAM_ACCESS_ERR:
                            MessageBox.Show(this, Resource.IDS_ERR_PARAMETER_ACCESS_ERR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case (int)ERR_RET.RET_ASLINKM_MASTER_DEVICE_ERR:
                            MessageBox.Show(this, Resource.IDS_ERR_DEVICE_INQUIRY_ERR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case (int)ERR_RET.RET_INPUT_SIGNAL_STATUS_1_CHECK_ERR:
                            MessageBox.Show(this, Resource.IDS_ERR_INPUTSIGNAL_X1_FAILED, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case (int)ERR_RET.RET_INPUT_SIGNAL_STATUS_2_CHECK_ERR:
                            MessageBox.Show(this, Resource.IDS_ERR_INPUTSIGNAL_X2_FAILED, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case (int)ERR_RET.RET_INPUT_SIGNAL_STATUS_3_CHECK_ERR:
                            MessageBox.Show(this, Resource.IDS_ERR_INPUTSIGNAL_X3_FAILED, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case (int)ERR_RET.RET_INPUT_SIGNAL_STATUS_4_CHECK_ERR:
                            MessageBox.Show(this, Resource.IDS_ERR_INPUTSIGNAL_X4_FAILED, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case (int)BackupRestoreManager.EnumResult.CANCEL:
                            break;
                        default:
                            // Default handles ranges and combined codes in order: 0x2000 to 0x280B
                            // as a hex communication error, then the linker-setting and
                            // device-channel combinations, then the missing-connection codes per
                            // channel, and last any code with table text.
                            if (ret >= 0x2000 && ret <= 0x280B)
                            {
                                string errCode = ret.ToString("X4");
                                MessageBox.Show(this, Resource.IDS_ERR_COMMUNICATION_SYSTEM_ERR + errCode, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((int)ERR_RET.RET_LINKERSETTING1_ERR == ret)
                            {
                                MessageBox.Show(this, Resource.IDS_LINKERSETTING1_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((int)ERR_RET.RET_LINKERSETTING2_ERR == ret)
                            {
                                MessageBox.Show(this, Resource.IDS_LINKERSETTING2_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((int)ERR_RET.RET_DEVICESETTING_CH0_ERR == ret)
                            {
                                MessageBox.Show(this, Resource.IDS_DEVICESETTING_CH0_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((int)ERR_RET.RET_DEVICESETTING_CH1_ERR == ret)
                            {
                                MessageBox.Show(this, Resource.IDS_DEVICESETTING_CH1_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((int)ERR_RET.RET_DEVICESETTING_CH0_CH1_ERR == ret)
                            {
                                MessageBox.Show(this, Resource.IDS_DEVICESETTING_CH0CH1_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((int)ERR_RET.RET_LINKERSETTING1_LINKERSETTING2_ERR == ret)
                            {
                                MessageBox.Show(this, Resource.IDS_LSETTING1_LSETTING2_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((int)ERR_RET.RET_LINKERSETTING1_DEVICESETTING_CH0_ERR == ret)
                            {
                                MessageBox.Show(this, Resource.IDS_LSETTING1_DEVSETTING_CH0_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((int)ERR_RET.RET_LINKERSETTING1_DEVICESETTING_CH1_ERR == ret)
                            {
                                MessageBox.Show(this, Resource.IDS_LSETTING1_DEVSETTING_CH1_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((int)ERR_RET.RET_LINKERSETTING1_DEVICESETTING_CH0_CH1_ERR == ret)
                            {
                                MessageBox.Show(this, Resource.IDS_LSETTING1_DEVSETTING_CH0CH1_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((int)ERR_RET.RET_LINKERSETTING2_DEVICESETTING_CH0_ERR == ret)
                            {
                                MessageBox.Show(this, Resource.IDS_LSETTING2_DEVSETTING_CH0_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((int)ERR_RET.RET_LINKERSETTING2_DEVICESETTING_CH1_ERR == ret)
                            {
                                MessageBox.Show(this, Resource.IDS_LSETTING2_DEVSETTING_CH1_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((int)ERR_RET.RET_LINKERSETTING2_DEVICESETTING_CH0_CH1_ERR == ret)
                            {
                                MessageBox.Show(this, Resource.IDS_LSETTING2_DEVSETTING_CH0CH1_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((int)ERR_RET.RET_LINKERSETTING1_LINKERSETTING2_DEVICESETTING_CH0_ERR == ret)
                            {
                                MessageBox.Show(this, Resource.IDS_LSETTING1_LSETTING2_DEVSETTING_CH0_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((int)ERR_RET.RET_LINKERSETTING1_LINKERSETTING2_DEVICESETTING_CH1_ERR == ret)
                            {
                                MessageBox.Show(this, Resource.IDS_LSETTING1_LSETTING2_DEVSETTING_CH1_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((int)ERR_RET.RET_LINKERSETTING1_LINKERSETTING2_DEVICESETTING_CH0_CH1_ERR == ret)
                            {
                                MessageBox.Show(this, Resource.IDS_LSETTING1_LSETTING2_DEVSETTING_CH0CH1_ERROR, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if (ret == (int)ERR_RET.RET_CONNECT_PARAM_NOT_FOUND_ERR_CH0)
                            {
                                MessageBox.Show(this, Resource.DEVSETTING_CH0_NONE, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else if (ret == (int)ERR_RET.RET_CONNECT_PARAM_NOT_FOUND_ERR_CH1)
                            {
                                MessageBox.Show(this, Resource.DEVSETTING_CH1_NONE, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else if (ret == (int)ERR_RET.RET_CONNECT_PARAM_NOT_FOUND_ERR_CH0CH1)
                            {
                                MessageBox.Show(this, Resource.DEVSETTING_CH0CH1_NONE, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else if (0 != ret)
                            {
                                // Same lookup as after the CPU dialog: a code with no text in
                                // ErrorContentTable gives no message at all.
                                string errCode = ret.ToString("X4");
                                if (ErrorContentTable.GetContentString((ushort)ret) != "")
                                    MessageBox.Show(this, Resource.IDS_ERR_DEVICE_SYSTEM_ERR + errCode, Resource.IDS_TITLE_FILE_OPEN_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            break;
                    }
                }));
            });
        }
    }
}
