/*
 * Shows and edits the data of one IO-Link device channel, 0 or 1, under a unit picked by a start
 * I/O number and a unit ID. ChangeIolLinker selects the target, first writing the previous grid
 * back through UpdateOnRequestDataInfo, then restores the per-channel display and read/write modes
 * and redraws through UpdatePage. While the form is visible, a timer reads process and event data
 * on a worker task and hands the results to the UI thread with Invoke. The OD grid holds index,
 * subindex and data rows: display-mode clicks reformat the data column, GetOdListGrid turns the
 * rows into an OnRequestDataInfo for read and write runs, and UpdateOnRequestData draws the stored
 * list back. Per-channel state sits in two-element arrays indexed by mDevCh, so mDevCh must stay 0
 * or 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IOLCfgTool.Common;
using IOLCfgTool.DataManagement;
using Resource = IOLCfgTool.Resource;


namespace IOLCfgTool
{
    /// <summary>
    /// IO-Link デバイス設定画面フォームのイベントを定義するパーシャルクラスです。<br/>
    /// </summary>
    /// <remarks>
    ///  IO-Link デバイス設定画面が表示する時、シーケンサから指定のCh情報を取得する処理を実施する。<br/>
    ///  IO-Link デバイス設定画面を閉じる時、画面に表示している指定のCh情報をデータ管理に保持していく処理を実施する。<br/>
    /// </remarks>
    public partial class IollDeviceSettingForm : Form
    {
        /// <summary>
        /// 指定表示モードを認識するためのフラグを格納します。
        /// </summary>
        public enum DisplayMethod
        {
            /// <summary>
            /// Hexadecimal：16進数に変換するためのフラグです。
            /// </summary>
            Hexadecimal,
            /// <summary>
            /// Decimal：10進数に変換するためのフラグです。
            /// </summary>
            Decimal,
            /// <summary>
            /// Binary：2進数に変換するためのフラグです。
            /// </summary>
            Binary,
            /// <summary>
            /// String：文字列に変換するためのフラグです。
            /// </summary>
            String
        };

        /// <summary>
        /// ODインデックスデータの読み書き指定モードを認識するためのフラグを格納します。
        /// </summary>
        public enum DesignationDataMode
        {
            /// <summary>
            /// Read：読み出しフラグです。
            /// </summary>
            Read,
            /// <summary>
            /// Write：書き込みフラグ。
            /// </summary>
            Write
        };


        #region 定数

        #region ODデータ割当て

        /// <summary>
        /// ODデータ割当て列のインデックスの列のインデックス
        /// </summary>
        private const int ODGRID_COL_INDEX = 0;

        /// <summary>
        /// ODデータ割当て列のサブインデックスの列のインデックス
        /// </summary>
        private const int ODGRID_COL_SUBINDEX = 1;

        /// <summary>
        /// ODデータ割当て列のデータの列のインデックス
        /// </summary>
        private const int ODGRID_COL_DATA = 2;
        #endregion

        /// <summary>
        /// IPユニットとして扱うユニットIDの下限値
        /// </summary>
        private const int IO_IP_MIN = 1536;

        #endregion


        #region メンバ

        /// <summary>
        /// 親画面から取得する対象のIOーLiknk デバイス情報が保持します。
        /// </summary>
        private DeviceSettingInfo mDevInfo;

        /// <summary>
        /// 各クラスから取得する対象のIOーLiknk デバイス情報が保持します。
        /// </summary>
        private DeviceSettingInfo mNowDevInfo;

        /// <summary>
        /// 各クラスから取得する対象のIOーLiknk 　Ｙ記ユニット情報を認識するIO番号が保持します。
        /// </summary>
        private string mStartIoNum;

        /// <summary>
        /// 各クラスから取得する対象のユニットIDが保持します。
        /// </summary>
        private int mUnitID;

        /// <summary>
        /// 各クラスから取得する対象のCHが保持します。
        /// </summary>
        private short mDevCh;

        /// <summary>
        /// 入力データ::OD通信データ::1の表示形式フラグを格納します。
        /// </summary>
        private DisplayMethod[] mPdDisMethd = new DisplayMethod[2];

        /// <summary>
        /// データ割当て::OD通信データ::1の表示形式フラグを格納します。
        /// </summary>
        private DisplayMethod[] mOdDisMethd = new DisplayMethod[2];

        /// <summary>
        /// データ割当て::OD通信データ::1の読み書き指定を格納します。
        /// </summary>
        private DesignationDataMode[] mOdModeRW = new DesignationDataMode[2];

        /// <summary>
        /// 親画面から取得する対象の情報を設定するフォームのインスタンスを格納します。
        /// </summary>
        private EventDetlDlg mEventForm;

        /// <summary>
        /// 周期データ取得のフラグを格納します。
        /// </summary>
        private bool cycleReadFlag;

        #endregion

        /// <summary>
        /// IO-Link デバイス設定画面フォームのコンストラクタです。
        /// </summary>
        public IollDeviceSettingForm()
        {
            // InitializeComponent creates cycleReadTimer and every control, so it has to run
            // before the timer interval is set below.
            InitializeComponent();

            //------------------------
            //コンストラクタ処理
            //------------------------
            mDevInfo = new DeviceSettingInfo();
            // A null mNowDevInfo makes UpdateProcessData, UpdateEventData and UpdateOnRequestData
            // blank their controls instead of reading device data. This lasts until
            // ChangeIolLinker finds the unit in the data manager.
            mNowDevInfo = null;
            mStartIoNum = "";
            // Starting at -1 means the first ChangeIolLinker call sees a changed unit ID for any
            // real unit. That call then resets the display modes, the read/write modes and the
            // EventDetlDlg code stocks.
            mUnitID = -1;
            mDevCh = 0;
            mDevInfo.devCh = mDevCh;

            // The setting is in seconds and Interval is in milliseconds, so a setting of 2 gives
            // 2000. Windows Forms rejects an Interval below 1, so a setting of 0 throws here.
            this.cycleReadTimer.Interval = FileControl.IniAppSetting.Instance.GetCycleDataInterval() * 1000; //初期化データ設定
            // While this is false, the process and event boxes stay blank. Only a successful timer
            // read sets it, and ChangeIolLinker clears it again for each new target.
            this.cycleReadFlag = false;

            // A single dialog instance is kept for the life of the form. eventButton_Click
            // reinitialises it before each showing, and cycleReadTimer_Tick refreshes it while it
            // is visible.
            mEventForm = new EventDetlDlg();
        }

        #region 【デフォルト処理】
        /// <summary>
        /// データ割当てを表示する時。<br/>
        /// データ割当て情報を格納する変数を取得して初期化を設定する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void IollDeviceSettingForm_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged fires both when the form is shown and when it is hidden, so this one
            // handler starts and stops polling.
            if (Visible == true)
            {
                // The interval is read again on every show, so a changed cycle setting takes
                // effect the next time the form appears.
                this.cycleReadTimer.Interval = FileControl.IniAppSetting.Instance.CycleDataInterval * 1000; //初期化データ設定
                cycleReadTimer.Start();
            }
            else
            {   
                // Polling is stopped first, so no new tick starts while the grid is written back
                // and the form is hidden.
                cycleReadTimer.Stop();
                // Writing the grid back on hide keeps the user's unsent edits in the device
                // settings, so they come back when ChangeIolLinker redraws the same channel.
                this.UpdateOnRequestDataInfo();
            }
        }

        /// <summary>
        /// 【入力データ::OD通信データ::1】HEX表示ラジオボタンをクリック時 (１６進数)<br/>
        /// フラグを設定して、表示データも更新する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void pdHexRadio_Click(object sender, EventArgs e)
        {
            //表示形式を設定
            this.mPdDisMethd[mDevCh] = DisplayMethod.Hexadecimal;

            //表示データを更新する。
            this.UpdateProcessData();
        }

        /// <summary>
        /// 【入力データ::OD通信データ::1】DEC表示ラジオボタンをクリック時 (１０進数)<br/>
        /// フラグを設定して、表示データも更新する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void pdDecRadio_Click(object sender, EventArgs e)
        {
            //表示形式を設定
            this.mPdDisMethd[mDevCh] = DisplayMethod.Decimal;

            //表示データを更新する。
            this.UpdateProcessData();
        }

        /// <summary>
        /// 【入力データ::OD通信データ::1】BIN表示ラジオボタンをクリック時 (２進数)<br/>
        /// フラグを設定して、表示データも更新する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void pdBinRadio_Click(object sender, EventArgs e)
        {
            //表示形式を設定
            this.mPdDisMethd[mDevCh] = DisplayMethod.Binary;

            //表示データを更新する。
            this.UpdateProcessData();
        }

        /// <summary>
        /// 【入力データ::OD通信データ::1】文字列表示ラジオボタンをクリック時 (文字列)<br/>
        /// フラグを設定して、表示データも更新する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void pdStrRadio_Click(object sender, EventArgs e)
        {
            //表示形式を設定
            this.mPdDisMethd[mDevCh] = DisplayMethod.String;

            //表示データを更新する。
            this.UpdateProcessData();
        }

        /// <summary>
        /// 【入力データ::イベント】データ取得を押す時<br/>
        /// 別のログフォームを作成する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void eventButton_Click(object sender, EventArgs e)
        {
            //別のログフォームの情報を初期化
            mEventForm.ChangeIolLinker(mStartIoNum, mUnitID, (UInt16)mDevCh);

            // The dialog is modal, but the form's timer still ticks while it is open.
            // cycleReadTimer_Tick pushes fresh data into the dialog whenever it is visible.
            mEventForm.ShowDialog();
        }

        /// <summary>
        /// 【データ割当て】表示データの表示モード：１６進数ラジオボタンをクリック時 (Hex)<br/>
        /// フラグを設定して、表示データも更新する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void odHexRadio_Click(object sender, EventArgs e)
        {
            // The grid is converted before the mode field changes, because UpdateOdListGrid reads
            // mOdDisMethd[mDevCh] as the source format and returns at once when it already equals
            // the target. Swapping these two lines would turn every conversion into a no-op.
            UpdateOdListGrid(DisplayMethod.Hexadecimal);

            // From here on, the new mode governs the KeyPress filter, cell validation, paste
            // checks and how GetOdListGrid parses the data column.
            this.mOdDisMethd[mDevCh] = DisplayMethod.Hexadecimal;
        }

        /// <summary>
        /// 【データ割当て】表示データの表示モード：１０進数ラジオボタンをクリック時 (Dec)<br/>
        /// フラグを設定して、表示データも更新する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void odDecRadio_Click(object sender, EventArgs e)
        {
            // This follows the same order as the hex handler: convert from the old mode first,
            // then record the new one.
            UpdateOdListGrid(DisplayMethod.Decimal);

            this.mOdDisMethd[mDevCh] = DisplayMethod.Decimal;
        }

        /// <summary>
        /// 【データ割当て】表示データの表示モード：２進数ラジオボタンをクリック時 (Bin)<br/>
        /// フラグを設定して、表示データも更新する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void odBinRadio_Click(object sender, EventArgs e)
        {
            UpdateOdListGrid(DisplayMethod.Binary);

            this.mOdDisMethd[mDevCh] = DisplayMethod.Binary;
        }


        /// <summary>
        /// 【データ割当て】表示データの表示モード：文字列ラジオボタンをクリック時 (Str)<br/>
        /// フラグを設定して、表示データも更新する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void odStrRadio_Click(object sender, EventArgs e)
        {
            // Converting to String can join consecutive rows that share an index and subindex, so
            // the grid may end up with fewer rows than before.
            UpdateOdListGrid(DisplayMethod.String);

            this.mOdDisMethd[mDevCh] = DisplayMethod.String;
        }

        /// <summary>
        /// 【データ割当て】対象コントロールが編集モードに入るとき<br/>
        /// 編集フィールドのインデックス列は、数字のみ、編集フィールドのデータ列は、表示形式に対応した文字のみ入力できるようにする。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void odListGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The cast relies on every grid column being a text box column, which holds for all
            // three columns the designer adds.
            TextBox tb = (TextBox)e.Control;
            // The current cell's column decides which key filter the editing box gets.
            int colIndex = odListGrid.CurrentCell.ColumnIndex;

            // KeyPressイベントハンドラの削除
            tb.KeyPress -= new KeyPressEventHandler(odListGridEditIndex_KeyPress);
            // The grid reuses one editing TextBox for every cell, so both handlers are detached
            // before one is attached again. Without this, handlers would pile up on each edit, and
            // an index cell could end up filtered by the data rules too. Removing a handler that
            // was never attached does nothing.
            tb.KeyPress -= new KeyPressEventHandler(odListGridEditData_KeyPress);

            // ペースト不可
            tb.ShortcutsEnabled = false;

            // Index and subindex share the digits-only filter, while the data column gets the
            // mode-dependent filter.
            switch (colIndex)
            {
                // 数値のみ
                case ODGRID_COL_INDEX:
                case ODGRID_COL_SUBINDEX:
                    // The handler stays attached to the shared box until the next
                    // EditingControlShowing removes it.
                    tb.KeyPress += new KeyPressEventHandler(odListGridEditIndex_KeyPress);
                    break;
                // １６進数、１０進数、２進数、文字列
                case ODGRID_COL_DATA:
                    tb.KeyPress += new KeyPressEventHandler(odListGridEditData_KeyPress);
                    break;
                // Any other column would get no filter, but the grid defines only the three
                // columns above.
                default:
                    break;
            }
        }

        /// <summary>
        /// 【データ割当て】キーが押された時<br/>
        /// コピーを実行の場合、選択されたセルのデータをコピーする。<br/>
        /// 貼り付けを実行の場合、選択されたセルにデータを貼り付ける。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void odListGrid_KeyDown(object sender, KeyEventArgs e)
        {
            //Ctrl + C
            if (e.Control == true && e.KeyCode == Keys.C)
            {
                // CurrentCellAddress holds the column in X and the row in Y.
                Point p = this.odListGrid.CurrentCellAddress;


                // Empty cells are skipped, so copying from one leaves the clipboard as it was. The
                // cell's value object is placed on the clipboard as it is, and after a conversion
                // from String mode it can be a number rather than text.
                if (null != this.odListGrid.Rows[p.Y].Cells[p.X].Value)
                {
                    Clipboard.SetDataObject(new DataObject(this.odListGrid.Rows[p.Y].Cells[p.X].Value));
                }
            }


            //Ctrl + V
            if (e.Control == true && e.KeyCode == Keys.V)
            {
                // Pasting into the trailing new row is refused, so a paste never creates a row.
                if (this.odListGrid.CurrentRow.IsNewRow)
                {
                    return;
                }

                Point p = this.odListGrid.CurrentCellAddress;

                // GetDataObject can return null, which the next check handles.
                IDataObject data = Clipboard.GetDataObject();

                if (data != null &&
                    data.GetDataPresent(DataFormats.StringFormat))
                {
                    // Only text content is used; other clipboard formats are ignored.
                    string cbVal = (string)data.GetData(DataFormats.StringFormat);

                    // Pasted data passes the same check as typed data.
                    UInt16 cbValue = 0;
                    // Only the data column is checked, with the same rule as typed input; blank
                    // text passes, and index or subindex pastes are not parsed here. For example,
                    // in Hexadecimal mode "12345" is rejected because it is longer than four
                    // characters.
                    if (p.X == ODGRID_COL_DATA && false == string.IsNullOrWhiteSpace(cbVal)
                        && false == this.ConvertDisplayMethod(mOdDisMethd[mDevCh], cbVal, out cbValue))
                    {
                        // After the message the paste is dropped, leaving the cell unchanged.
                        MessageBox.Show(this, Resource.IDS_ERR_ODINFO_DATA
                            , Resource.IDS_TITLE_IOL_LINKER_MESSAGE
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Exclamation);
                        return;
                    }

                    // The value is assigned only when it differs, so an identical paste does not
                    // mark the cell changed. A cell may hold a number after a display change.
                    if (cbVal != Convert.ToString(this.odListGrid.Rows[p.Y].Cells[p.X].Value))
                    { 
                        // The pasted text is stored as a string whatever the column.
                        // odListGrid_CellValidating does not check it, because the cell is not in
                        // edit mode.
                        this.odListGrid.Rows[p.Y].Cells[p.X].Value = cbVal;
                    }
                }
            }
        }

        /// <summary>
        /// 【データ割当て】右クリックの場合、lineサイレクトして、行操作ができる。<br/>
        /// 新たのラインの場合、削除・切り抜ききが対象できない。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void odListGrid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //右クリックの場合
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                //位置確認
                Point p = this.odListGrid.CurrentCellAddress;

                // The menu opens only when the clicked row is already the current row, the click
                // is not on the header row (-1) and no cell is being edited.
                if (p.Y == e.RowIndex && -1 != e.RowIndex && false == this.odListGrid.IsCurrentCellInEditMode)
                {
                    //FullRowSelectにすると、下記のページ送りができなくなる。
                    this.odListGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                    // Full-row selection highlights the whole row while the menu is open;
                    // odContextMenu_Closed switches back to cell selection.
                    this.odListGrid.Rows[p.Y].Selected = true;

                    //新規ラインの場合、削除・切り抜ききが対象できない。
                    if (true == this.odListGrid.CurrentRow.IsNewRow)
                    {
                        // The trailing new row cannot be cut or deleted.
                        this.cutToolStripMenuItem.Enabled = false;
                        this.deleteToolStripMenuItem.Enabled = false;
                        // On the new row, row index 0 means the grid holds no data rows, so there
                        // is nothing for delete-all to remove. Any higher index means data rows
                        // exist above it.
                        if (0 != e.RowIndex)
                        {
                            //最後には、ラインが２個の時、全ては、削除できない。
                            this.deleteAllToolStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            this.deleteAllToolStripMenuItem.Enabled = false;
                        }
                    }
                    else
                    { 
                        // A data row enables every row operation.
                        this.cutToolStripMenuItem.Enabled = true;
                        this.deleteAllToolStripMenuItem.Enabled = true;
                        this.deleteToolStripMenuItem.Enabled = true;
                    }

                    //貼り付け
                    if (String.IsNullOrEmpty(Clipboard.GetText()))
                    {
                        // Paste is offered only when the clipboard holds text, which matches what
                        // pasteToolStripMenuItem_Click can use.
                        this.pasteToolStripMenuItem.Enabled = false;
                    }
                    else
                    { 
                        this.pasteToolStripMenuItem.Enabled = true;
                    }

                    //右クリック実行
                    odContextMenu.Show(Control.MousePosition);
                }
            }
        }


        /// <summary>
        /// 【データ割当て】データのセルの検証<br/>
        /// 表示形式に変換できないデータは、確定できない。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void odListGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The sender is the grid itself, cast so its new-row index and edit state can be read.
            var Grid = (DataGridView)sender;

            //編集していない時に、検証を行わない。
            if ((e.RowIndex == Grid.NewRowIndex || !Grid.IsCurrentCellInEditMode))
            {
                // Validation also fires when focus merely leaves a cell. Skipping the new row and
                // cells that are not being edited means values set by code or by Ctrl+V are not
                // checked here.
                return;
            }

            // Index and subindex cells rely only on the digit filter from
            // odListGridEditIndex_KeyPress.
            if (e.ColumnIndex == ODGRID_COL_DATA)
            { 
                // Blank data is allowed; an empty cell parses to 0 when GetOdListGrid reads the
                // grid.
                if (false == string.IsNullOrWhiteSpace(e.FormattedValue.ToString()))
                {
                    String cellText = e.FormattedValue.ToString();
                    UInt16 cellValue = 0;
                    // The check follows the current data mode. For example, in Decimal mode
                    // "70000" has only five digits but exceeds 0xFFFF, so it is rejected.
                    if (false == this.ConvertDisplayMethod(mOdDisMethd[mDevCh], cellText, out cellValue))
                    {
                        //書込み禁止。
                        e.Cancel = true;
                        // Cancel keeps the cell in edit mode with the rejected text still in it,
                        // so the user has to correct the value before leaving the cell.
                        MessageBox.Show(this,Resource.IDS_ERR_ODINFO_DATA
                            , Resource.IDS_TITLE_IOL_LINKER_MESSAGE
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Exclamation);

                    }
                }
            }
        }

        /// <summary>
        /// 【データ割当て】右クリック＞挿入メニューをクリック時<br/>
        /// 選択されたラインの１つ上に、１つのラインを追加する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //新たのラインを挿入
            int i = odListGrid.CurrentCell.RowIndex;
            // Inserting at the current row index pushes that row down, so the new empty row
            // appears above it. An empty value array leaves all three cells null.
            odListGrid.Rows.Insert(i, new object[] { });
        }

        /// <summary>
        /// 【データ割当て】右クリック＞削除メニューをクリック時<br/>
        /// 選択されたラインを削除する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //新規ラインの場合、削除・切り抜き操作が実行できない。
            if (true == odListGrid.CurrentRow.IsNewRow)
            {
                // The grid does not allow removing its trailing new row, so the method returns
                // first.
                return;
            }

            //選択されたラインを削除
            int i = odListGrid.CurrentCell.RowIndex;
            // Removal affects only the grid; the stored OD data changes when the grid is next
            // written back.
            odListGrid.Rows.RemoveAt(i);

        }

        /// <summary>
        /// 【データ割当て】右クリック＞切り取りくメニューをクリック時<br/>
        /// 選択されたラインを削除してクリップボードに追加する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //新規ラインの場合、削除・切り抜き操作が対象できない。
            if (true == odListGrid.CurrentRow.IsNewRow)
            {
                return;
            }

            // Header text is left out, so the clipboard gets only the cell values, tab-separated.
            // That is the format pasteToolStripMenuItem_Click splits on.
            odListGrid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

            // The position is saved before the row is removed, so the same column and row index
            // can be reselected afterwards.
            Point p = this.odListGrid.CurrentCellAddress;

            //FullRowSelectにすると、下記のページ送りができなくなる。
            this.odListGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // GetClipboardContent copies the selected cells, and selecting the full row makes it
            // copy all three columns as one line.
            this.odListGrid.Rows[p.Y].Selected = true;

            // The copy comes before the removal inside the try. If the clipboard cannot be opened
            // and ExternalException is thrown, the row stays in the grid.
            try
            {
                //クリップボードに追加
                Clipboard.SetDataObject(this.odListGrid.GetClipboardContent().GetData(DataFormats.Text));

                //選択されたラインを削除
                this.odListGrid.Rows.RemoveAt(p.Y);
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                //クリップボードにコピーできない場合は、何もしない。
            }

            //文字列形態にする。
            this.odListGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;

            //ページ送りできないの場合、先ず文字列形態になってから、選択状態ができる。
            this.odListGrid[p.X, p.Y].Selected = true;
        }

       

        /// <summary>
        /// 【データ割当て】右クリック＞貼り付けメニューをクリック時<br/>
        /// クリップボードにコピーしたオーダーリストを追加する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no current cell there is no insertion point, so the paste does nothing.
            if (odListGrid.CurrentCell == null)
                return;

            // Pasted lines go in above the current row, in clipboard order, because j moves down
            // by one after each insert.
            int j = odListGrid.CurrentCell.RowIndex;


            //クリップボードにデータが入ったら、改行区切りでラインsplitする。
            string str = Clipboard.GetText();

            if (String.IsNullOrEmpty(str))
            {
                //クリップボードにデータがない場合
                return;
            }

            //改行コードを統一して、最後の改行を削除する
            str = str.Replace("\r\n", "\n");
            // "\r\n" is replaced first so a Windows line break does not become two. For example,
            // "a\r\nb\rc" ends up as "a\nb\nc".
            str = str.Replace("\r", "\n");
            // Trailing breaks are removed because text copied from the grid ends with one. Left in
            // place, it would produce an empty last line that fails the column count and stops the
            // paste.
            str = str.TrimEnd(new char[] { '\n' });

            // Each line becomes one grid row.
            string[] RowArr = str.Split(new char[] { '\n' });

            // Lines are handled in order, so when a bad line stops the paste, the lines before it
            // are already pasted.
            foreach (String rowStr in RowArr)
            {
                //クリップボードにデータが入ったら、<tab>区切りでsplitする。
                string[] rowItems = rowStr.Split(new char[] { '\t' });
                // Every line needs exactly as many tab fields as there are columns, and data that
                // passes the same check as typed data. A bad line stops the paste, and the rows
                // already inserted stay.
                UInt16 itemValue = 0;
                // The length test runs first, so the data field is read only when the line has all
                // three fields. For example, "100\t1\t00ff" in Hexadecimal mode passes and is
                // inserted, while "100\t1" stops the paste.
                if (rowItems.Length != odListGrid.ColumnCount
                    || (false == string.IsNullOrWhiteSpace(rowItems[ODGRID_COL_DATA])
                        && false == this.ConvertDisplayMethod(mOdDisMethd[mDevCh], rowItems[ODGRID_COL_DATA], out itemValue)))
                {
                    //列数が合わない場合、データが入らない。
                    return;
                }
                else
                {
                    // An empty row is inserted first and then filled cell by cell.
                    odListGrid.Rows.Insert(j, new object[] { });

                    DataGridViewRow r = odListGrid.Rows[j];
                    for (int i = 0; i < r.Cells.Count; i++)
                    {
                        // Values go in as the clipboard strings; index and subindex are not parsed
                        // until GetOdListGrid reads the grid.
                        r.Cells[i].Value = rowItems[i];
                    }
                    // Moving j keeps the next pasted line below the one just inserted.
                    j = j + 1;
                }
            }
        }

        /// <summary>
        /// 【データ割当て】右クリック＞全部クリア→メニューをクリック時。<br/>
        /// 一時的のODインデックス情報を削除する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void deleteAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the grid is cleared. The stored OD data is replaced when the grid is next
            // written back through UpdateOnRequestDataInfo.
            odListGrid.Rows.Clear();
        }

       /// <summary>
        /// 【データ割当て】右クリック終了する時。<br/>
        /// 一時的の編集属性を変更する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void odContextMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Closed fires whether or not an item was chosen, so the full-row selection set by the
            // right-click handler is always undone.
            Point p = this.odListGrid.CurrentCellAddress;

            //ページ送りできないの場合、先ず文字列形態（Cellselect）になってから、選択状態ができる。
            this.odListGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;

            // The grid indexer takes the column first and the row second.
            this.odListGrid[p.X, p.Y].Selected = true;
        }

  


        /// <summary>
        /// 【データ割当て】読み出しラジオボタン表示<br/>
        /// フラグを設定する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void odReadRadio_CheckedChanged(object sender, EventArgs e)
        {
            //表示形式を設定
            this.mOdModeRW[mDevCh] = DesignationDataMode.Read;
        }

        /// <summary>
        /// 【データ割当て】書き込みラジオボタン表示<br/>
        /// フラグを設定する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void odWriteRadio_CheckedChanged(object sender, EventArgs e)
        {
            //表示形式を設定
            this.mOdModeRW[mDevCh] = DesignationDataMode.Write;
        }

        /// <summary>
        /// 【データ割当て】読み出し実行ボタンをクリック(ODインデックスを読み出しといて、グリッドに表示する)<br/>
        /// ユーザへ表示されたODインデックスリストを選択した読み出しまだは書き込みを実行する。<br/>
        /// 読み出した場合は、表示を更新する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void onExecRWButton_Click(object sender, EventArgs e)
        {
            // This array is replaced through WriteOnRequestData's out parameter, and only element
            // 0 is read afterwards.
            UInt16[] ErrorCode = new UInt16[11];

            // GetOdListGrid fills this from the grid in the current read/write mode; in Read mode
            // its entries carry only index and subindex.
            OnRequestDataInfo odInfo = new OnRequestDataInfo();

            //テーブルからデータを取得
            GetOdListGrid(this.mOdModeRW[mDevCh], odInfo);
            {
                // The list is empty when no grid row has a nonempty index, so there is nothing to
                // send.
                if (0 == odInfo.odList.Count)
                {
                    //エラーの場合、処理をキャンセルする
                    MessageBox.Show(this,Resource.IDS_MSG_OD_INDEX_NONE
                        , Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Information);
                    return;
                }
                // Rows.Count includes the trailing new row, but its cells are null, so it never
                // triggers the check.
                for(int i = 0;i < odListGrid.Rows.Count; i++)
                {
                    // A row with an index but no subindex stops the run before anything is sent to
                    // the device. Every grid row is checked: blank and merged rows make the list
                    // shorter than the grid.
                    if (odListGrid.Rows[i].Cells[0].Value != null && odListGrid.Rows[i].Cells[1].Value == null)
                    {
                        //エラーの場合、処理をキャンセルする
                        MessageBox.Show(this, Resource.IDS_MSG_OD_SUBINDEX_NONE
                            , Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Information);
                        return;
                    }
                }
            }


            //----------------------
            //【プロセス・問い合わせ表示】
            //----------------------
            Communication.ProcessingMessage.Instance.EnabledControl = false;
            // EnabledControl stays false while the request runs, and cycleReadTimer_Tick returns
            // early in that state. Polling therefore pauses during the confirmation and the device
            // exchange.
            Communication.ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE1;
            Communication.ProcessingMessage.Instance.Visible = true;

            //----------------------
            //【プロセス・問い合わせ確認】
            //----------------------
            ParamRWMsgDlg pmsg = new ParamRWMsgDlg();

            // The confirmation text depends on the read/write mode.
            pmsg.messageText = this.mOdModeRW[mDevCh] == DesignationDataMode.Read
                ? Resource.IDS_PRWMDLG_MESSAGE3
                : Resource.IDS_PRWMDLG_MESSAGE4;

            // The dialog is disposed as soon as its answer has been read.
            DialogResult answer = pmsg.ShowDialog();
            pmsg.Dispose();
            // On cancel the processing message is released again. Leaving EnabledControl false
            // would keep the timer from polling.
            if (DialogResult.OK != answer)
            {
                //問い合わせメッセージ処理を終わる
                Communication.ProcessingMessage.Instance.EnabledControl = true;
                Communication.ProcessingMessage.Instance.Visible = false;
                return;
            }


            if (this.mOdModeRW[mDevCh] == DesignationDataMode.Read)
            {
                //読み出しの場合
                Communication.ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE3;
                // The sequencer call runs on a thread-pool task so the UI thread stays responsive.
                // Everything that touches controls goes through Invoke below.
                System.Threading.Tasks.Task.Run(() =>
                {
                    OnRequestDataInfo readOdInfo = new OnRequestDataInfo();
                    // readOdInfo takes the request list through SetOnRequestDataInfo and is the
                    // object that ReadOnRequestData fills.
                    readOdInfo.SetOnRequestDataInfo(odInfo);

                    //指定のODインデックスデータを読む
                    int[] result = new int[3];

                    // The returned array replaces the one created above. Element 0 is shown as the
                    // index and element 1 as the subindex in messages; element 2 is the result
                    // code, where 0 means success.
                    result = Communication.SequencerManager.ReadOnRequestData(this.mStartIoNum, (UInt16)mUnitID, (UInt16)mDevCh, readOdInfo);
                    // Invoke runs the block on the UI thread and holds the worker until it
                    // finishes, since the block updates controls and shows message boxes owned by
                    // this form.
                    Invoke(new Action(() =>
                    {
                        // The processing message is released before any result dialog, so the
                        // form's controls and the timer are usable again.
                        Communication.ProcessingMessage.Instance.EnabledControl = true;
                        Communication.ProcessingMessage.Instance.Visible = false;

                        if (0 != result[2])
                        {
                            // A 0 from CheckContentString selects the detailed message with index,
                            // subindex and code. The code is printed as four uppercase hex digits,
                            // so 4660 shows as 1234.
                            if (DataManagement.ErrorContentTable.CheckContentString((UInt16)result[2]) == 0)
                            {
                                String messageEx1 = "Index: " + result[0].ToString();

                                String messageEx2 = "SubIndex : " + result[1].ToString();

                                String messageEx3 = "エラーコード: " + result[2].ToString("X4");

                                MessageBox.Show(this, Resource.IDS_ERR_READ_FAILED + Environment.NewLine + messageEx1 + Environment.NewLine + messageEx2 + Environment.NewLine + messageEx3
                                                    , Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE
                                                    , MessageBoxButtons.OK
                                                    , MessageBoxIcon.Hand);
                            }
                            else if (result[2] == (int)Communication.SequencerManager.EnumResult.TIMEOUT_ERR)
                            {
                                // A timeout gets its own message, without index or subindex.
                                MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT
                                                    , Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE
                                                    , MessageBoxButtons.OK
                                                    , MessageBoxIcon.Hand);
                            }
                            else
                            {
                                MessageBox.Show(this, Resource.IDS_ERR_READ_FAILED
                                                    , Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE
                                                    , MessageBoxButtons.OK
                                                    , MessageBoxIcon.Hand);
                            }
                        }
                        else
                        {
                            //表示更新するため、親画面が受け取った値を設定する
                            this.mDevInfo.onRequestData.SetOnRequestDataInfo(readOdInfo);

                            // The read result is also recorded with the data manager under this
                            // start I/O number, unit and channel.
                            DataManagement.DataManager.AddIolLinkerInfo(this.mStartIoNum, this.mUnitID, this.mDevCh, readOdInfo);

                            // After ChangeIolLinker, mNowDevInfo refers to the same object as
                            // mDevInfo, so the data just stored is what UpdateOnRequestData draws.
                            // Setting devCh keeps that method off its blank-grid path for devCh
                            // -1.
                            this.mNowDevInfo.devCh = this.mDevCh;

                            MessageBox.Show(this,Resource.IDS_MSG_SETTING_READ_SUCCESS
                                                , Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE
                                                , MessageBoxButtons.OK
                                                , MessageBoxIcon.Information);

                            //表示ユーザ書込み済みのデータ
                            this.UpdateOnRequestData();
                        }
                    }));
                });
            }
            else if(this.mOdModeRW[mDevCh] == DesignationDataMode.Write)
            { 
                //書き込みの場合
                Communication.ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE4;
                // This follows the same pattern as the read branch, with WriteOnRequestData in
                // place of the read.
                System.Threading.Tasks.Task.Run(() =>
                {
                    OnRequestDataInfo writeOdInfo = new OnRequestDataInfo();
                    writeOdInfo.SetOnRequestDataInfo(odInfo);

                    //指定のODインデックスデータを書込む
                    int[] result = new int[3];

                    // Besides the result array, the call returns a device error array through
                    // ErrorCode, and element 0 of that array is tested first below.
                    result = Communication.SequencerManager.WriteOnRequestData(this.mStartIoNum, (UInt16)mUnitID, (UInt16)mDevCh, writeOdInfo,out ErrorCode);
                    Invoke(new Action(() =>
                    {
                        Communication.ProcessingMessage.Instance.EnabledControl = true;
                        Communication.ProcessingMessage.Instance.Visible = false;

                        // A nonzero device error code takes priority over result[2]. The message
                        // names the index and subindex taken from result.
                        if (0 != ErrorCode[0])
                        {
                            String messageEx1 = "Index : " + result[0].ToString();

                            String messageEx2 = "SubIndex : " + result[1].ToString();
                            
                            String messageEx3 = "エラーコード: " + ErrorCode[0].ToString("X4");

                            // This fixed text is added as the last line of the error message.
                            String messageEx4 = "Indexを複数指定した場合は、エラー発生行より上の行は書き込みが正常完了しています。";

                            MessageBox.Show(this, Resource.IDS_ERR_WRITE_FAILED + Environment.NewLine + messageEx1 + Environment.NewLine + messageEx2 + Environment.NewLine + messageEx3 + Environment.NewLine + messageEx4
                                                , Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE
                                                , MessageBoxButtons.OK
                                                , MessageBoxIcon.Hand);
                        }
                        else if (0 != result[2]) 
                        {
                            // Without a device error, result[2] still separates a timeout from
                            // other write failures.
                            if (result[2] == (int)Communication.SequencerManager.EnumResult.TIMEOUT_ERR)
                            {
                                MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT
                                                    , Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE
                                                    , MessageBoxButtons.OK
                                                    , MessageBoxIcon.Hand);
                            }
                            else
                            {
                                MessageBox.Show(this, Resource.IDS_ERR_WRITE_FAILED
                                                    , Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE
                                                    , MessageBoxButtons.OK
                                                    , MessageBoxIcon.Hand);
                            }
                        }
                        else
                        {
                            //表示更新するため、親画面が受け取った値を設定する
                            this.mDevInfo.onRequestData.SetOnRequestDataInfo(writeOdInfo);

                            // The written list is recorded with the data manager, in the same way
                            // as a successful read.
                            DataManagement.DataManager.AddIolLinkerInfo(this.mStartIoNum, this.mUnitID, this.mDevCh, writeOdInfo);

                            this.mNowDevInfo.devCh = this.mDevCh;

                            // The grid is not redrawn after a write, because it already shows the
                            // values that were sent.
                            MessageBox.Show(this, Resource.IDS_MSG_SETTING_WRITE_SUCCESS
                                                , Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE
                                                , MessageBoxButtons.OK
                                                , MessageBoxIcon.Information);
                        }
                    }));
                });
            }
        }

        /// <summary>
        /// 【データ割当て】一括通信の実行ボタンをクリック<br/>
        /// 確認メッセージを表示して、了承の場合、読込み一括通信を実行する。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void odExecAllButton_Click(object sender, EventArgs e)
        {
            //----------------------
            //【プロセス・問い合わせ表示】
            //----------------------
            Communication.ProcessingMessage.Instance.EnabledControl = false;
            // This is the same pause as in the single read/write run: EnabledControl false holds
            // off the timer until the block below releases it.
            Communication.ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE1;
            Communication.ProcessingMessage.Instance.Visible = true;

            //----------------------
            //【プロセス・問い合わせ確認】
            //----------------------
            ParamRWMsgDlg pmsg = new ParamRWMsgDlg();
            // This is the confirmation text for the read-all run.
            pmsg.messageText = Resource.IDS_PRWMDLG_MESSAGE5;

            DialogResult answer = pmsg.ShowDialog();
            pmsg.Dispose();
            // Cancel releases the processing message so polling can resume.
            if (DialogResult.OK != answer)
            {
                //問い合わせメッセージ処理を終わる
                Communication.ProcessingMessage.Instance.EnabledControl = true;
                Communication.ProcessingMessage.Instance.Visible = false;
                return;
            }

            Communication.ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE5;
            System.Threading.Tasks.Task.Run(() =>
            {
                // This starts empty. ReadOnRequestDataAll fills it with whatever the device
                // returns, independent of the grid.
                OnRequestDataInfo readOdInfo = new OnRequestDataInfo();

                //ODデータを読む
                int result = Communication.SequencerManager.ReadOnRequestDataAll(this.mStartIoNum, (UInt16)this.mUnitID, (UInt16)this.mDevCh, readOdInfo);

                // UI updates and dialogs are marshalled back to the form's thread.
                Invoke(new Action(() =>
                {
                    Communication.ProcessingMessage.Instance.EnabledControl = true;
                    Communication.ProcessingMessage.Instance.Visible = false;

                    if (0 != result)
                    {
                        // A timeout is told apart from other nonzero results first.
                        if ((int)Communication.SequencerManager.EnumResult.TIMEOUT_ERR == result)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT
                                                , Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE
                                                , MessageBoxButtons.OK
                                                , MessageBoxIcon.Hand);
                        }
                        else
                        { 
                            //失敗か、CCを戻る場合
                            if (result != 0)
                            {
                                // A nonempty content string selects the message with the code
                                // appended as four uppercase hex digits. Otherwise the generic
                                // read-all failure text is shown.
                                if (DataManagement.ErrorContentTable.GetContentString((UInt16)result) != "")
                                {
                                    String messageEx = result.ToString("X4");

                                    MessageBox.Show(this, Resource.IDS_ERR_READ_ALLDATA_ERR_CODE + messageEx
                                                        , Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE
                                                        , MessageBoxButtons.OK
                                                        , MessageBoxIcon.Hand);

                                }
                                else
                                {
                                    MessageBox.Show(this, Resource.IDS_ERR_READ_ALLDATA_ERR
                                                        , Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE
                                                        , MessageBoxButtons.OK
                                                        , MessageBoxIcon.Hand);
                                }
                            }
                        }
                    }
                    else
                    {
                        //表示更新するため、親画面が受け取った値を設定する
                        this.mDevInfo.onRequestData.SetOnRequestDataInfo(readOdInfo);

                        // On success, the read-all result replaces the stored list and is recorded
                        // with the data manager, as in the single read.
                        DataManagement.DataManager.AddIolLinkerInfo(this.mStartIoNum, this.mUnitID, this.mDevCh, readOdInfo);

                        this.mNowDevInfo.devCh = this.mDevCh;

                        MessageBox.Show(this,Resource.IDS_ERR_READ_ALLDATA_SUCCESS
                                            , Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE
                                            , MessageBoxButtons.OK
                                            , MessageBoxIcon.Information);


                        // The grid is rebuilt from the new list in the current data display mode.
                        this.UpdateOnRequestData();
                    }
                }));
            });
        }

        /// <summary>
        /// 【データ割当て】インデックス欄のKeyPressイベント処理<br/>
        /// 0〜9, BackSpace(0x08)以外のキー入力を無効とする。
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void odListGridEditIndex_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 0-9, BS以外は入力無効
            if (!(('0' <= e.KeyChar && e.KeyChar <= '9') || e.KeyChar == '\b'))
            {
                // Setting Handled drops the character. Backspace is let through, and keys such as
                // Delete and the arrows raise no KeyPress, so they keep working.
                e.Handled = true;
            }
        }

        /// <summary>
        /// 【データ割当て】データ欄のKeyPressイベント処理<br/>
        /// 表示形式に対応したキー入力を有効とする。<br/>
        /// 16進数：0〜9,A〜F,a〜f,BackSpace(0x08)<br/>
        /// 10進数：0〜9,BackSpace(0x08)<br/>
        /// 2進数：0〜1,BackSpace(0x08)<br/>
        /// 文字列：全ての入力をする。<br/>
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">イベントインスタンス</param>
        private void odListGridEditData_KeyPress(object sender, KeyPressEventArgs e)
        {
            //１６進数
            if (this.mOdDisMethd[mDevCh] == DisplayMethod.Hexadecimal)
            {
                // String mode has no branch below, so every character is accepted in that mode.
                if (!(('0' <= e.KeyChar && e.KeyChar <= '9') ||
                    ('A' <= e.KeyChar && e.KeyChar <= 'F') ||
                    ('a' <= e.KeyChar && e.KeyChar <= 'f') ||
                    e.KeyChar == '\b'))
                {
                    e.Handled = true;
                }
            }
            //１０進数
            else if (DisplayMethod.Decimal == this.mOdDisMethd[mDevCh])
            {
                // Decimal mode accepts digits only; the five-digit and 0xFFFF limits are left to
                // cell validation.
                if (!(('0' <= e.KeyChar && e.KeyChar <= '9') ||
                    e.KeyChar == '\b'))
                {
                    e.Handled = true;
                }
            }
            //２進数
            else if (DisplayMethod.Binary == this.mOdDisMethd[mDevCh])
            {
                // Binary mode accepts 0 and 1; the 16-digit limit is left to cell validation.
                if (!(('0' <= e.KeyChar && e.KeyChar <= '1') ||
                    e.KeyChar == '\b'))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 指定周期と通信終了に従い、自動的にデータを取り込む処理です。<br/>
        /// </summary>
        /// <param name="sender">画面インスタンス</param>
        /// <param name="e">汎用的なイベント インスタンス</param>
        private void cycleReadTimer_Tick(object sender, EventArgs e)
        {
            //メッセージボックスやダイヤログ表示中
            if (Communication.ProcessingMessage.Instance.EnabledControl == false)
                return;

            // The timer is stopped while a read is in flight, so ticks never overlap. It restarts
            // only at the end of the success path, so after a read error it stays stopped until
            // the form is shown again.
            cycleReadTimer.Stop();

            IolLinkerInfo setInfo = DataManagement.DataManager.SelectIolLinkerInfo(this.mStartIoNum, this.mUnitID);

            System.Threading.Tasks.Task.Run(() =>
            {
                OnRequestDataInfo readInfo = new OnRequestDataInfo();
                // The linker settings are fetched on the worker and passed to ReadProcessData.
                setInfo = DataManagement.DataManager.SelectIolLinkerInfo(this.mStartIoNum, this.mUnitID);
 
                //入力データ
                ProcessDataInfo readPdInfo = new ProcessDataInfo();

                // Process data and event data are read one after the other. Both results are
                // checked only after returning to the UI thread.
                int resultProcess = Communication.SequencerManager.ReadProcessData(this.mStartIoNum, (UInt16)this.mUnitID, (UInt16)this.mDevCh, readPdInfo, setInfo);

                //入力データ::イベント
                EventDataInfo readEventInfo = new EventDataInfo();

                int resultEvent = Communication.SequencerManager.ReadEventData(this.mStartIoNum, (UInt16)this.mUnitID, (UInt16)this.mDevCh, readEventInfo);

                // The results are applied on the UI thread, which owns the controls and the shared
                // device info.
                Invoke(new Action(() =>
                {
                    if (0 != resultProcess)
                    {
                        Utiltiy.UtilityLogOut.Instance.errorLogOut("[cycleReadTimer_Tick] ReadProcessData error({0}): startIoNumber={1}, unitID={2}, devCh={3}"
                                                                    , resultProcess
                                                                    , this.mStartIoNum
                                                                    , this.mUnitID
                                                                    , this.mDevCh);
                        // A failed process-data read is only logged; nothing is stored or redrawn.
                        return;
                    }

                    if (0 != resultEvent)
                    {
                        Utiltiy.UtilityLogOut.Instance.errorLogOut("[cycleReadTimer_Tick] ReadEventData error({0}): startIoNumber={1}, unitID={2}, devCh={3}"
                                                                    , resultEvent
                                                                    , this.mStartIoNum
                                                                    , this.mUnitID
                                                                    , this.mDevCh);
                        // A failed event read is handled the same way, and the process data read
                        // in the same tick is also dropped.
                        return;
                    }
                    //入力データ
                    DataManagement.DataManager.AddIolLinkerInfo(this.mStartIoNum, this.mUnitID, this.mDevCh, readPdInfo);
                    //入力データ::イベント
                    DataManagement.DataManager.AddIolLinkerInfo(this.mStartIoNum, this.mUnitID, this.mDevCh, readEventInfo);

                    //表示更新するため、動的ライブラリから受け取った値を設定する
                    this.mNowDevInfo.processData.SetProcessDataInfo(readPdInfo);
                    // The new values go into mNowDevInfo, which UpdateProcessData and
                    // UpdateEventData read.
                    this.mNowDevInfo.eventData.SetEventDataInfo(readEventInfo);

                    // The flag is set before the redraws so that UpdateProcessData and
                    // UpdateEventData stop showing blanks.
                    cycleReadFlag = true;

                    this.UpdateProcessData();
                    //入力データ::イベント
                    this.UpdateEventData();


                    // 表示を置き換える
                    if (this.mEventForm.Visible)
                    {
                        //別のログフォームの情報を初期化
                        this.mEventForm.ChangeIolLinker(this.mStartIoNum, this.mUnitID, (UInt16)this.mDevCh);
                    }


                    // The interval is read again before restarting, so a changed cycle setting
                    // applies from the next tick.
                    this.cycleReadTimer.Interval = FileControl.IniAppSetting.Instance.CycleDataInterval * 1000; //初期化データ設定
                    cycleReadTimer.Start();

                }));
            });
        }
        #endregion
        /// <summary>
        /// 親画面から取得する対象の情報を設定する。
        /// </summary>
        /// <param name="strStartIoNum">IO番号を設定します。</param>
        /// <param name="lUnitID">ユニットIDを設定します。</param>
        /// <param name="usCh">通信chを設定します。</param>
        public void ChangeIolLinker(String strStartIoNum, Int32 lUnitID, UInt16 usCh)
        {
            //まだ表示している履歴は、メモリ変数に登録する。
            UpdateOnRequestDataInfo();

            // 管理する値を更新する
            mStartIoNum = strStartIoNum;
            // The cast keeps the channel as given; only 0 and 1 fit the two-element mode arrays
            // indexed by mDevCh.
            mDevCh = (Int16)usCh;
            // This is cleared so that, if the unit is not found below, the update methods blank
            // the display instead of showing the previous target.
            mNowDevInfo = null;
            // Switching channel on the same unit keeps each channel's chosen modes; only a
            // different unit resets them.
            if (mUnitID != lUnitID)
            {
                mUnitID = lUnitID;
                // These are static fields of EventDetlDlg, so these flags and the stock arrays
                // cleared below are shared by every instance of that dialog, not just mEventForm.
                EventDetlDlg.mch0UnitChgFlag = true;
                EventDetlDlg.mch1UnitChgFlag = true;

                Array.Clear(EventDetlDlg.mCh0EventCodeStock, 0, EventDetlDlg.mCh0EventCodeStock.Length);
                Array.Clear(EventDetlDlg.mDeviceCh0EventCodeStock, 0, EventDetlDlg.mDeviceCh0EventCodeStock.Length);
                Array.Clear(EventDetlDlg.mCh1EventCodeStock, 0, EventDetlDlg.mCh1EventCodeStock.Length);
                Array.Clear(EventDetlDlg.mDeviceCh1EventCodeStock, 0, EventDetlDlg.mDeviceCh1EventCodeStock.Length);

                //データ割当て入力フィールドの表示形式
                mOdDisMethd[0] = DisplayMethod.Hexadecimal;
                // On a unit change, both channels go back to hexadecimal for the OD grid.
                mOdDisMethd[1] = DisplayMethod.Hexadecimal;

                //入力データ::OD通信データ::1の表示形式
                mPdDisMethd[0] = DisplayMethod.Hexadecimal;
                mPdDisMethd[1] = DisplayMethod.Hexadecimal;

                //データ割当て::OD通信データ::1の読み書き指定
                mOdModeRW[0] = DesignationDataMode.Read;
                // On a unit change, both channels go back to Read.
                mOdModeRW[1] = DesignationDataMode.Read;
            }

            //周期取得リセット
            cycleReadFlag = false;

            //画面タイトル
            this.Text = String.Format(Resource.IDS_TITLE_IOLL_DEVICEFORM, mDevCh.ToString());

            // 取得する値を更新する
            IolLinkerInfo info = DataManagement.DataManager.AddIolLinkerInfo(mStartIoNum, mUnitID);

            // With no info from the data manager, mNowDevInfo stays null and the display stays
            // blank.
            if (info != null)
            {
                // The selected channel's entry of the unit's deviceInfo array is loaded into the
                // form-owned mDevInfo through SetDeviceSettingInfo.
                mDevInfo.SetDeviceSettingInfo(info.deviceInfo[usCh]);
                // mNowDevInfo and mDevInfo now refer to the same object, so a change made through
                // either one is seen through the other.
                mNowDevInfo = mDevInfo;

                mNowDevInfo.devCh = (Int16)usCh;
            }

            //見えない
            this.pdStrRadio.Visible = false;

            // Units at or above IO_IP_MIN hide the bit sensing row; ConvertBitSensingLevel also
            // returns 0 for them.
            if ( IO_IP_MIN <= mUnitID)
            {
                this.pdSensBitLabel.Visible = false;
                this.pdSensBitText.Visible = false;
            }
            else if(mUnitID < IO_IP_MIN)
            {
                this.pdSensBitLabel.Visible = true;
                this.pdSensBitText.Visible = true;
            }
            


            //データ割当ての表示形式
            switch (this.mOdDisMethd[mDevCh])
            {
                //16進数
                case DisplayMethod.Hexadecimal:
                    // Setting Checked from code raises CheckedChanged but not Click. These lines
                    // therefore only sync the radio buttons and never convert the grid.
                    this.odHexRadio.Checked = true;
                    break;
                //10進数
                case DisplayMethod.Decimal:
                    this.odDecRadio.Checked = true;
                    break;
                //2進数
                case DisplayMethod.Binary:
                    this.odBinRadio.Checked = true;
                    break;
                //文字列
                case DisplayMethod.String:
                    this.odStrRadio.Checked = true;
                    break;
                default:
                    this.odHexRadio.Checked = true;
                    break;
            }

            //入力データの表示形式
            switch (this.mPdDisMethd[mDevCh])
            {
                //16進数
                case DisplayMethod.Hexadecimal:
                    // Likewise, no Click handler runs here; the redraw happens once, in UpdatePage
                    // at the end.
                    this.pdHexRadio.Checked = true;
                    break;
                //10進数
                case DisplayMethod.Decimal:
                    this.pdDecRadio.Checked = true;
                    break;
                //2進数
                case DisplayMethod.Binary:
                    this.pdBinRadio.Checked = true;
                    break;
                //文字列
                case DisplayMethod.String:
                    this.pdStrRadio.Checked = true;
                    break;
                default:
                    this.pdHexRadio.Checked = true;
                    break;
            }

            //読み書きの項目
            if (this.mOdModeRW[mDevCh] == DesignationDataMode.Read)
            {
                //読み出しの場合
                this.odReadRadio.Checked = true;
            }
            else
            {
                //書きこみの場合
                this.odWriteRadio.Checked = true;
            }

            //表示データを更新する。
            this.UpdatePage();
        }
        /// <summary>
        /// 画面の表示内容を更新する。<br/>
        /// 入力データ、イベント、ODインデックス。
        /// </summary>
        private void UpdatePage()
        {
            //表示データを更新する。
            this.UpdateProcessData();

            //表示データを更新する。
            this.UpdateEventData();

            //表示内容を更新する。
            this.UpdateOnRequestData();
        }

        /// <summary>
        /// 対象情報を入力情報で表示更新する。
        /// </summary>
        private void UpdateProcessData()
        {
            // Until the first successful timer read for the current target, every process-data box
            // is blanked.
            if (mNowDevInfo == null || cycleReadFlag == false)
            {
                this.pdContText.Text = "";
                this.pdSens1Text.Text = "";
                this.pdSensBitText.Text = "";
                this.pdIo1Text.Text = "";
                this.pdIo2Text.Text = "";
                this.pdIo3Text.Text = "";
                this.pdIo4Text.Text = "";
                this.pdPin2Text.Text = "";
                return;
            }

            int Result;
            //新たのLinker情報を定義する
            IolLinkerInfo info = DataManagement.DataManager.SelectIolLinkerInfo(this.mStartIoNum, this.mUnitID);

            //つないだのIOーLink情報が存在するの場合、表示を設定する。
            if (info != null)
            {
                Int32 k;
                Int32 i;
                UInt64 pdContent = 0;
                UInt16 startIoNo = 0;
                UInt16 useChSetting = 0;
                UInt16 skIoNo = 0;
                UInt64 ullSensValue = 0;
                UInt64 bitSensValue = 0;
                byte bValue;
                String Value;
                UInt16 status;
                UInt16 wData0;
                UInt16 wData1;
                UInt16 wData2;
                UInt16 wData3;

                // Channel 0 takes its process words from index 0 of pdInWord, and channel 1 from
                // index 4.
                i = (mDevCh != 1) ? 0 : 4;

                IOLCfgTool.Communication.IolLinkerSequence IoLinkSeque = new IOLCfgTool.Communication.IolLinkerSequence();

                // SelectLinker runs before GetParameter2 reads the parameter area. Of
                // GetParameter2's outputs, only useChSetting is used below.
                Result =  IoLinkSeque.SelectLinker(this.mStartIoNum, (UInt16)this.mUnitID);
                //P2Pが有効状態されたかの確認
                Result = Communication.ParameterAreaControl.Instance.GetParameter2(out status, out wData0, out wData1, out useChSetting, out wData2, out wData3, out wData3);

                //同じデバイスの場合、ＩＯ１は指定されない。
                if (useChSetting > 1 && useChSetting == (int)SettingPage1Info.UseCHSetting.USECH_CH1 && mDevCh == 1)
                {
                    // When channel 1 is the only configured channel, channel 1's words start at
                    // index 0.
                    i = 0;
                }
                // Up to four 16-bit words are packed into one 64-bit value, with the first word in
                // the low bits. For example, words 0x1111, 0x2222, 0x3333 and 0x4444 give
                // 0x4444333322221111; a shorter array leaves the high words zero.
                for (k = 0; k < 4; k++)
                {
                    if (i < mNowDevInfo.processData.pdInWord.Length)
                    {
                        pdContent |= (System.UInt64)mNowDevInfo.processData.pdInWord[i] << (k * 16);
                        i++;
                    }
                }

                Value = "";
                if (0 != mNowDevInfo.processData.pdInWord.Length)
                {
                    // sensCheck 0 selects the full-width form, so Binary mode prints all 64
                    // digits.
                    Value = ConvertDisplayMethod(mPdDisMethd[mDevCh], pdContent, 0);
                }

                // For IP units, useChSetting decides which channel's combined box is active and
                // shows the value.
                if (IO_IP_MIN <= mUnitID)
                {
                    // For IP units, useChSetting decides which channel shows the combined data. The
                    // other channel is greyed out.
                    if ((int)SettingPage1Info.UseCHSetting.USECH_CH0_CH1 == useChSetting)
                    {
                        //背景＝白色
                        this.pdContText.BackColor = System.Drawing.Color.White;
                        this.pdContText.Text = Value;
                    }
                    else if ((int)SettingPage1Info.UseCHSetting.USECH_CH0 == useChSetting)
                    {
                        if (0 == mDevCh)
                        {
                            //背景＝白色
                            this.pdContText.BackColor = System.Drawing.Color.White;
                            this.pdContText.Text = Value;
                        }
                        else
                        {
                            //背景＝スノーホワイト
                            this.pdContText.BackColor = System.Drawing.Color.WhiteSmoke;

                            // On the inactive channel only the background colours change; the
                            // texts are left as they were.
                            this.pdSens1Text.BackColor = System.Drawing.Color.WhiteSmoke;

                            this.pdIo1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo3Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo4Text.BackColor = System.Drawing.Color.WhiteSmoke;

                            this.pdPin2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }
                    }
                    else if ((int)SettingPage1Info.UseCHSetting.USECH_CH1 == useChSetting)
                    {
                        if (1 == mDevCh)
                        {
                            //背景＝白色
                            this.pdContText.BackColor = System.Drawing.Color.White;
                            this.pdContText.Text = Value;
                        }
                        else
                        {
                            //背景＝スノーホワイト
                            this.pdContText.BackColor = System.Drawing.Color.WhiteSmoke;

                            this.pdSens1Text.BackColor = System.Drawing.Color.WhiteSmoke;

                            this.pdIo1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo3Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo4Text.BackColor = System.Drawing.Color.WhiteSmoke;

                            this.pdPin2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }
                    }
                }
                else if (IO_IP_MIN > mUnitID)
                {
                    //背景＝スノーホワイト
                    this.pdContText.BackColor = System.Drawing.Color.WhiteSmoke;
                    // For non-IP units the combined box is always greyed. The channel that
                    // useChSetting leaves out also gets its pin and sensing boxes greyed.
                    if ((int)SettingPage1Info.UseCHSetting.USECH_CH0 == useChSetting)
                    {
                        if (mDevCh != 0)
                        {
                            this.pdSens1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdSensBitText.BackColor = System.Drawing.Color.WhiteSmoke;

                            this.pdIo1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo3Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo4Text.BackColor = System.Drawing.Color.WhiteSmoke;

                            this.pdPin2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }
                    }
                    else if ((int)SettingPage1Info.UseCHSetting.USECH_CH1 == useChSetting)
                    {
                        if (mDevCh != 1)
                        {
                            this.pdSens1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdSensBitText.BackColor = System.Drawing.Color.WhiteSmoke;

                            this.pdIo1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo3Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo4Text.BackColor = System.Drawing.Color.WhiteSmoke;

                            this.pdPin2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }
                    }
                }

                //ch0-------------------------------------
                if (mDevCh == 0 && useChSetting != (int)SettingPage1Info.UseCHSetting.USECH_CH1)
                {
                    //ピンＩＯが有効で、ピン通信動作の場合
                    if (0 != info.setting2Info.ch0DevIoNum && (0 == info.setting1Info.ch0CommMode || 4 == info.setting1Info.ch0CommMode))
                    {
                        //ピンＩＯの有効点数を読む
                        startIoNo = info.setting2Info.ch0DevIoNum;

                        // From here, i walks pdInBit, and each enabled pin position takes the next
                        // entry. For example, with positions 1 and 3 enabled, IO1 shows
                        // pdInBit[0], IO2 stays blank and IO3 shows pdInBit[1].
                        i = 0;
                        //ピンの入力定義の有効状態
                        Value = "";
                        if (info.setting2Info.ch0PdIoPos1 != 0)
                        {
                            // The two-argument overload gives unpadded hexadecimal, so a bit value
                            // of 1 shows as "1".
                            Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)mNowDevInfo.processData.pdInBit[i]);
                            i++;
                        }
                        // An empty text also greys the box, in the check that follows.
                        this.pdIo1Text.Text = Value;
                        //背景＝白色
                        if (pdIo1Text.Text != "")
                        {
                            this.pdIo1Text.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            this.pdIo1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }

                        //ピンの入力定義の有効状態
                        Value = "";
                        if (info.setting2Info.ch0PdIoPos2 != 0)
                        {
                            Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)mNowDevInfo.processData.pdInBit[i]);
                            i++;
                        }
                        this.pdIo2Text.Text = Value;
                        //背景＝白色
                        if (pdIo2Text.Text != "")
                        {
                            this.pdIo2Text.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            this.pdIo2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }

                        //ピンの入力定義の有効状態
                        Value = "";
                        if (info.setting2Info.ch0PdIoPos3 != 0)
                        {
                            Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)mNowDevInfo.processData.pdInBit[i]);
                            i++;
                        }
                        this.pdIo3Text.Text = Value;
                        //背景＝白色
                        if (pdIo3Text.Text != "")
                        {
                            this.pdIo3Text.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            this.pdIo3Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }

                        //ピンの入力定義の有効状態
                        Value = "";
                        if (info.setting2Info.ch0PdIoPos4 != 0)
                        {
                            Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)mNowDevInfo.processData.pdInBit[i]);
                            i++;
                        }
                        this.pdIo4Text.Text = Value;
                        //背景＝白色
                        if (pdIo4Text.Text != "")
                        {
                            this.pdIo4Text.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            this.pdIo4Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }

                        //ピンの入力定義の有効状態
                        Value = "";
                        // Inside this branch ch0CommMode is 0 or 4, so mode 4 takes the next
                        // pdInBit entry for Pin2. Mode 0 falls through to the device I/O count
                        // test, where a count of 5 or more also fills Pin2.
                        if (info.setting1Info.ch0CommMode == 3 || info.setting1Info.ch0CommMode == 4)
                        {
                            //ピンの入力定義の有効状態
                            bValue = mNowDevInfo.processData.pdInBit[i];

                            Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)bValue);

                            //Pin2 I/Oに設置する。
                            this.pdPin2Text.Text = Value;
                            i++;
                        }
                        //ピン入力２
                        else if (0x5 <= startIoNo)
                        {
                            Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)mNowDevInfo.processData.pdInBit[i]);
                            this.pdPin2Text.Text = Value;
                            i++;
                        }
                        //背景＝白色
                        if (pdPin2Text.Text != "")
                        {
                            this.pdPin2Text.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            this.pdPin2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }
                    }
                    else
                    {
                        //クリアと変更の場合
                        if(info.setting1Info.ch0CommMode == 5)
                        {
                            // Mode 5 blanks every pin box and the combined box.
                            this.pdContText.Text = "";
                            this.pdIo1Text.Text = "";
                            this.pdIo2Text.Text = "";
                            this.pdIo3Text.Text = "";
                            this.pdIo4Text.Text = "";
                            this.pdPin2Text.Text = "";

                            this.pdContText.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo3Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo4Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdPin2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }
                        else
                        {
                            //ピンＩＯを使わない場合
                            this.pdIo1Text.Text = "";
                            this.pdIo2Text.Text = "";
                            this.pdIo3Text.Text = "";
                            this.pdIo4Text.Text = "";
                            this.pdPin2Text.Text = "";

                            //ピンの入力定義の有効状態
                            Value = "";
                            //クイック5(COM)の場合、Pin2 I/Oに設置する。
                            if (info.setting1Info.ch0CommMode == 3 || info.setting1Info.ch0CommMode == 4)
                            {
                                //Dataの定義をピンの入力定義をセットする
                                bValue = mNowDevInfo.processData.pdInBit[startIoNo];

                                //ピンの入力定義の有効状態
                                Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)bValue);
                            }
                            else
                            {
                                // Both arms read pdInBit[0], because startIoNo is still 0 on this
                                // path.
                                Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)mNowDevInfo.processData.pdInBit[0]);
                            }

                            //BIT7【入力データ】
                            if (info.setting1Info.ch0CommMode == 0 || info.setting1Info.ch0CommMode == 3 || info.setting1Info.ch0CommMode == 1)
                            {
                                // Modes 0, 1 and 3 leave Pin2 blank; other modes show the value
                                // worked out above.
                                this.pdPin2Text.Text = "";
                                this.pdPin2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            }
                            else
                            {
                                this.pdPin2Text.Text = Value;
                                this.pdPin2Text.BackColor = System.Drawing.Color.White;
                            }

                            //IO-LINKのクイックモード・５(COM)場合、１つのIOにCOMを対応する。
                            if (info.setting1Info.ch0CommMode == 3 || info.setting1Info.ch0CommMode == 1)
                            {
                                //【入力データ】
                                //背景＝スノーホワイト
                                this.pdContText.Text = "";
                                // Modes 1 and 3 also blank the combined data box.
                                this.pdContText.BackColor = System.Drawing.Color.WhiteSmoke;
                            }

                            this.pdIo1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo3Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo4Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }
                    }
                

                    Value = "";
                    //Chが切り替えする行かの確認をチェックする
                    if (IO_IP_MIN > mUnitID && mDevCh != info.setting1Info.sensLvCH)
                    {
                        // A non-IP unit shows the sensing level only on the channel given by
                        // sensLvCH.
                        this.pdSens1Text.Text = "";
                        this.pdSens1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                    }
                    else
                    {
                        //PD1設定の有効
                        if (info.setting2Info.ch0Pd1Setting == true)
                        {
                            //入力データ、通信動作の場合
                            if (info.setting1Info.ch0CommMode == 0 || info.setting1Info.ch0CommMode == 4)
                            {
                                //入力データ１
                                if (IO_IP_MIN <= mUnitID)
                                {    
                                    // For IP units, the sensing level is the bit range of
                                    // pdContent between the configured start and end positions. It
                                    // is cut to 16 bits and shown in hexadecimal.
                                    ullSensValue = (UInt16)ConvertSensingLevel(pdContent, info.setting2Info.ch0Pd1StartPos, info.setting2Info.ch0Pd1EndPos);
                                    Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, ullSensValue, 1);
                                }
                                else
                                {
                                    // For non-IP units, the whole packed value is shown in the
                                    // channel's chosen mode, with the digit-count binary form of
                                    // sensCheck 1.
                                    Value = ConvertDisplayMethod(mPdDisMethd[mDevCh], pdContent, 1);
                                }
                            }
                        }
                        this.pdSens1Text.Text = Value;
                        if (pdSens1Text.Text != "")
                        {
                            this.pdSens1Text.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            this.pdSens1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }
                    }

                    Value = "";
                    //PD2設定の有効
                    if (info.setting2Info.ch0Pd2Setting == true)
                    {
                        //入力データ、通信動作の場合
                        if (info.setting1Info.ch0CommMode == 0 || info.setting1Info.ch0CommMode == 4)
                        {
                            //入力データ２
                            bitSensValue = (UInt16)ConvertBitSensingLevel(0);
                            // Offset 0 takes the bit sensing value from the first word of the
                            // buffer read.
                            Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, bitSensValue, 1);
                        }
                    }
                    this.pdSensBitText.Text = Value;
                    if (pdSensBitText.Text != "")
                    {
                        this.pdSensBitText.BackColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        this.pdSensBitText.BackColor = System.Drawing.Color.WhiteSmoke;
                    }
                }

                //ch1----------
                if (mDevCh == 1 && useChSetting != (int)SettingPage1Info.UseCHSetting.USECH_CH0)
                {
                    //ピンＩＯが有効で、ピン通信動作の場合
                    if (0 != info.setting2Info.ch1DevIoNum && (0 == info.setting1Info.ch1CommMode || 4 == info.setting1Info.ch1CommMode))
                    {
                        //ピンＩＯの有効点数を読む
                        startIoNo = info.setting2Info.ch1DevIoNum;

                        i = 0;
                        // ch0SkipNo becomes 1 when channel 0 is in mode 1, 3 or 4, because those
                        // modes use one extra pdInBit entry ahead of channel 1's bits.
                        int ch0SkipNo = 0;
                        //Ch0がクイックモード・COM通信の場合
                        if (1 == info.setting1Info.ch0CommMode || 3 == info.setting1Info.ch0CommMode || 4 == info.setting1Info.ch0CommMode)
                        {
                            ch0SkipNo++;
                        }
                        // Unless channel 0 is in mode 5 or only channel 1 is used, channel 1's
                        // bits start after channel 0's. For example, channel 0 in mode 4 with
                        // ch0DevIoNum 3 starts channel 1 at index 4.
                        if (5 != info.setting1Info.ch0CommMode && (int)SettingPage1Info.UseCHSetting.USECH_CH1 != info.setting1Info.useCHSetting)
                        {
                            if (0 == info.setting1Info.ch0CommMode || 4 == info.setting1Info.ch0CommMode)
                            {
                                i = info.setting2Info.ch0DevIoNum + ch0SkipNo;
                            }
                            else
                            {
                                i = ch0SkipNo;
                            }
                        }

                        skIoNo = 0;
                        //COM通信（４点）の場合
                        if (3 == info.setting1Info.ch1CommMode || 4 == info.setting1Info.ch1CommMode)
                        {
                            skIoNo++;
                        }

                        startIoNo = (UInt16)(info.setting2Info.ch1DevIoNum + skIoNo);

                        //ピンの入力定義の有効状態
                        Value = "";
                        if (info.setting2Info.ch1PdIoPos1 != 0)
                        {
                            // This is the same walk as for channel 0, starting at the offset
                            // worked out above.
                            Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)mNowDevInfo.processData.pdInBit[i]);
                            i++;
                        }
                        this.pdIo1Text.Text = Value;
                        //背景＝白色
                        if (pdIo1Text.Text != "")
                        {
                            this.pdIo1Text.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            this.pdIo1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }

                        //ピンの入力定義の有効状態
                        Value = "";
                        if (info.setting2Info.ch1PdIoPos2 != 0)
                        {
                            Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)mNowDevInfo.processData.pdInBit[i]);
                            i++;
                        }
                        this.pdIo2Text.Text = Value;
                        //背景＝白色
                        if (pdIo2Text.Text != "")
                        {
                            this.pdIo2Text.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            this.pdIo2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }

                        //ピンの入力定義の有効状態
                        Value = "";
                        if (info.setting2Info.ch1PdIoPos3 != 0)
                        {
                            Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)mNowDevInfo.processData.pdInBit[i]);
                            i++;
                        }
                        this.pdIo3Text.Text = Value;
                        //背景＝白色
                        if (pdIo3Text.Text != "")
                        {
                            this.pdIo3Text.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            this.pdIo3Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }

                        //ピンの入力定義の有効状態
                        Value = "";
                        if (info.setting2Info.ch1PdIoPos4 != 0)
                        {
                            Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)mNowDevInfo.processData.pdInBit[i]);
                            i++;
                        }
                        this.pdIo4Text.Text = Value;
                        //背景＝白色
                        if (pdIo4Text.Text != "")
                        {
                            this.pdIo4Text.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            this.pdIo4Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }

                        //ピンの入力定義の有効状態
                        Value = "";
                        if (info.setting1Info.ch1CommMode == 3 || info.setting1Info.ch1CommMode == 4)
                        {
                            //Dataの定義をピンの入力定義をセットする
                            bValue = mNowDevInfo.processData.pdInBit[i];

                            Value = ConvertDisplayMethod(mPdDisMethd[mDevCh], (UInt16)bValue);
                            Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)bValue);
                            i++;
                        }
                        //入力データ１
                        else if (info.setting2Info.ch1PdIoPos5 != 0)
                        {
                            Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)mNowDevInfo.processData.pdInBit[i]);
                            i++;
                        }
                        this.pdPin2Text.Text = Value;
                        //背景＝白色
                        if (pdPin2Text.Text != "")
                        {
                            this.pdPin2Text.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            this.pdPin2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }

                        //BIT7【入力データ】
                        if (info.setting1Info.ch1CommMode == 0 || info.setting1Info.ch1CommMode == 3 || info.setting1Info.ch1CommMode == 1)
                        {
                            // Inside this branch ch1CommMode is 0 or 4, so mode 0 leaves Pin2
                            // blank and mode 4 shows the value chosen just above.
                            this.pdPin2Text.Text = "";
                            this.pdPin2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }
                        else
                        {
                            this.pdPin2Text.Text = Value;
                            this.pdPin2Text.BackColor = System.Drawing.Color.White;
                        }

                        //通信動作の場合
                        if (info.setting1Info.ch1CommMode == 3 || info.setting1Info.ch1CommMode == 1)
                        {
                            //【入力データ】
                            //背景＝スノーホワイト
                            this.pdContText.Text = "";
                            this.pdContText.BackColor = System.Drawing.Color.WhiteSmoke;
                        }
                    }
                    else
                    {
                        //この機能を使わない場合
                        this.pdIo1Text.Text = "";
                        this.pdIo2Text.Text = "";
                        this.pdIo3Text.Text = "";
                        this.pdIo4Text.Text = "";
                        this.pdPin2Text.Text = "";

                        // As for channel 0, mode 5 blanks everything.
                        if(info.setting1Info.ch1CommMode == 5)
                        {
                            //クリアと変更の場合
                            this.pdContText.Text = "";
                            this.pdIo1Text.Text = "";
                            this.pdIo2Text.Text = "";
                            this.pdIo3Text.Text = "";
                            this.pdIo4Text.Text = "";
                            this.pdPin2Text.Text = "";

                            this.pdContText.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo3Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo4Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdPin2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }
                        else
                        {
                            //ピンの入力定義の有効状態
                            Value = "";
                            skIoNo = 0;
                            if (info.setting1Info.ch0CommMode == 3 || info.setting1Info.ch0CommMode == 4)
                            {
                                skIoNo++;
                            }

                            // The Pin2 bit index starts at ch0DevIoNum, plus one when channel 0 is
                            // in mode 3 or 4. For example, channel 0 in mode 4 with ch0DevIoNum 2
                            // reads pdInBit[3].
                            startIoNo = (UInt16)(info.setting2Info.ch0DevIoNum + skIoNo);

                            if (info.setting1Info.ch1CommMode == 3 || info.setting1Info.ch1CommMode == 4)
                            {
                                bValue = mNowDevInfo.processData.pdInBit[startIoNo];
                                Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)bValue);
                            }
                            else
                            {
                                //クイックモード・１の場合
                                startIoNo = info.setting2Info.ch0DevIoNum;

                                if (info.setting1Info.ch1CommMode == 1)
                                {
                                    // For channel 1 in mode 1, the index starts at 1. When channel
                                    // 0 is in mode 0 or 4, it also moves past each enabled channel
                                    // 0 pin position; for example, with positions 1 and 2 enabled
                                    // it reads pdInBit[3].
                                    startIoNo = 1;

                                    if (info.setting1Info.ch0CommMode == 0 || info.setting1Info.ch0CommMode == 4)
                                    {
                                        if (info.setting2Info.ch0PdIoPos1 != 0)
                                        {
                                            startIoNo++;
                                        }
                                        if (info.setting2Info.ch0PdIoPos2 != 0)
                                        {
                                            startIoNo++;
                                        }
                                        if (info.setting2Info.ch0PdIoPos3 != 0)
                                        {
                                            startIoNo++;
                                        }
                                        if (info.setting2Info.ch0PdIoPos4 != 0)
                                        {
                                            startIoNo++;
                                        }
                                    }
                                }
                                // Other modes read from index ch0DevIoNum directly.
                                Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, (UInt16)mNowDevInfo.processData.pdInBit[startIoNo]);
                            }

                            //BIT7【入力データ】
                            if (info.setting1Info.ch1CommMode == 0 || info.setting1Info.ch1CommMode == 3 || info.setting1Info.ch1CommMode == 1)
                            {
                                this.pdPin2Text.Text = "";
                                this.pdPin2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            }
                            else
                            {
                                this.pdPin2Text.Text = Value;
                                this.pdPin2Text.BackColor = System.Drawing.Color.White;
                            }

                            //通信動作の場合
                            if (info.setting1Info.ch1CommMode == 3 || info.setting1Info.ch1CommMode == 1)
                            {
                                //【入力データ】
                                //背景＝スノーホワイト
                                this.pdContText.Text = "";
                                this.pdContText.BackColor = System.Drawing.Color.WhiteSmoke;
                            }

                            //背景＝スノーホワイト
                            this.pdIo1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo2Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo3Text.BackColor = System.Drawing.Color.WhiteSmoke;
                            this.pdIo4Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }
                    }

                    Value = "";
                    //Chが切り替えする行かの確認をチェックする
                    if (IO_IP_MIN > mUnitID && mDevCh != info.setting1Info.sensLvCH)
                    {
                        this.pdSens1Text.Text = "";
                        this.pdSens1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                    }
                    else
                    {
                        //PD1設定の有効
                        if (info.setting2Info.ch1Pd1Setting == true)
                        {
                            //通信動作の場合
                            if (info.setting1Info.ch1CommMode == 0 || info.setting1Info.ch1CommMode == 4)
                            {
                                //入力データ１
                                if (IO_IP_MIN <= mUnitID)
                                {
                                    ullSensValue = (UInt16)ConvertSensingLevel(pdContent, info.setting2Info.ch1Pd1StartPos, info.setting2Info.ch1Pd1EndPos);
                                    Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, ullSensValue, 1);
                                }
                                else
                                {
                                    // Unlike channel 0, the non-IP value here is always shown in
                                    // hexadecimal, whatever mode the channel's radio holds.
                                    Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, pdContent, 1);
                                }
                            }
                        }
                        this.pdSens1Text.Text = Value;
                        if (pdSens1Text.Text != "")
                        {
                            this.pdSens1Text.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            this.pdSens1Text.BackColor = System.Drawing.Color.WhiteSmoke;
                        }
                    }

                    // Channel 1 reads offset 1 only when channel 0 also has PD2 enabled in mode 0
                    // or 4 and useChSetting is not channel-1-only. Every other case reads offset
                    // 0, like channel 0.
                    Value = "";
                    //PD2設定の有効
                    if (info.setting2Info.ch1Pd2Setting == true)
                    {
                        //通信動作の場合
                        if (info.setting1Info.ch1CommMode == 0 || info.setting1Info.ch1CommMode == 4)
                        {
                            //ＣＨ０の入力２が存在かによって、感応値を表示する
                            if (info.setting2Info.ch0Pd2Setting == false)
                            {
                                bitSensValue = (UInt16)ConvertBitSensingLevel(0);
                            }
                            else
                            {
                                //通信動作の場合
                                if (info.setting1Info.ch0CommMode == 0 || info.setting1Info.ch0CommMode == 4)
                                {
                                    if (useChSetting != (int)SettingPage1Info.UseCHSetting.USECH_CH1)
                                    {
                                        //入力データ２
                                        bitSensValue = (UInt16)ConvertBitSensingLevel(1);
                                    }
                                    else
                                    {
                                        bitSensValue = (UInt16)ConvertBitSensingLevel(0);
                                    }
                                }
                                else
                                {
                                    bitSensValue = (UInt16)ConvertBitSensingLevel(0);
                                }
                            }
                            // sensCheck 1 keeps the hexadecimal text unpadded.
                            Value = ConvertDisplayMethod(DisplayMethod.Hexadecimal, bitSensValue, 1);
                        }
                    }

                    this.pdSensBitText.Text = Value;
                    if (pdSensBitText.Text != "")
                    {
                        this.pdSensBitText.BackColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        this.pdSensBitText.BackColor = System.Drawing.Color.WhiteSmoke;
                    }
                }//ch1---------------------------------
            }
        }

        /// <summary>
        /// 対象情報をイベント情報で表示更新する。
        /// </summary>
        private void UpdateEventData()
        {
            // The event boxes stay blank until the first successful timer read for the current
            // target.
            if (mNowDevInfo == null || cycleReadFlag == false)
            {
                this.eventCodeText.Text = "";
                this.eventContText.Text = "";
                return;
            }

            //つないだのIOーLink情報のイベントコードを表示する。
            foreach (UInt16 eventCode in mNowDevInfo.eventData.eventCode)
            {
                // Only codes for the shown channel count, and each match overwrites the boxes, so
                // the last nonzero code wins. eventCodeStock, called after the loop, clears
                // eventCode, so when no new code arrives the boxes keep their previous text.
                if (eventCode != 0 && mNowDevInfo.eventData.devCh == mDevCh)
                {
                    // The code is shown as four uppercase hex digits, so 4660 shows as 1234.
                    this.eventCodeText.Text = eventCode.ToString("X4");
                    //まずイベントダウンロードのイベント内容で探す。
                    String str = FileControl.IniEventContent.Instance.GetEventContent(eventCode);
                    // An empty string from the INI lookup means it has no entry, so the built-in
                    // table is tried next.
                    if ("" == str)
                    {
                        //なしの場合、デフォールトのコンテンツで探す
                        str = DataManagement.EventContentTable.GetContentString(eventCode);

                    }
                    this.eventContText.Text = str;
                }
            }
            //過去のイベントデータを保持
            this.eventCodeStock();
        }


        /// <summary>
        /// 対象情報をODインデックス情報で表示更新する。
        /// </summary>
        private void UpdateOnRequestData()
        {
            // A value of 0 pads hexadecimal data to four digits.
            int hexFormat = 0;
            String dString = "";
            //入力データ表示ではない場合
            if (mNowDevInfo == null || mNowDevInfo.devCh == -1)
            {
                //表示更新するため、空欄を設定する
                this.odListGrid.Rows.Clear();
            }
            else
            {
                String dIndex;
                String dSubIndex;
                String dData;

                //初期化する
                dIndex = "";
                dSubIndex = "";
                dData = "";
                dString = "";
                //空欄を設定する
                this.odListGrid.Rows.Clear();
                //つないだのIOーLink情報を確認し、インデックスオーダーを設定する。
                foreach (ODColumnInfo odColumn in mNowDevInfo.onRequestData.odList)
                {
                    // Two consecutive list entries with the same index and subindex get a blank
                    // row between them. GetOdListGrid merges consecutive rows whose index and
                    // subindex text match, and the blank row, whose index is "", stops that merge
                    // so the entries stay separate.
                    if (dIndex == odColumn.index.ToString() && dSubIndex == odColumn.subIndex.ToString())
                    {
                        this.odListGrid.Rows.Add("", "", "");
                    }
                    // Index and subindex are always shown in decimal, whatever the data mode.
                    dIndex = ConvertDisplayMethod(DisplayMethod.Decimal, (UInt16)odColumn.index);
                    dSubIndex = ConvertDisplayMethod(DisplayMethod.Decimal, (UInt16)odColumn.subIndex);
                    dData = "";


                    // An entry without data, such as one built for a Read request, shows as one
                    // row with an empty data cell.
                    if (odColumn.rwData.Count == 0)
                    {
                        this.odListGrid.Rows.Add(dIndex, dSubIndex, dData);
                    }
                    else
                    {
                        // Numeric modes give one row per 16-bit word. String mode joins all words
                        // into one row, high byte first; for example, words 0x4142 and 0x4300 give
                        // "AB" plus "C" and a NUL character.
                        foreach (UInt16 rwData in odColumn.rwData)
                        {
                            // hexFormat is always 0 here, so hex data is padded to
                            // four digits.
                            dData = ConvertDisplayMethod(this.mOdDisMethd[mDevCh], rwData, hexFormat);
                            if (this.mOdDisMethd[mDevCh] != DisplayMethod.String)
                            {
                                this.odListGrid.Rows.Add(dIndex, dSubIndex, dData);
                            }
                            else
                            {
                                dString = dString + dData;
                            }
                        }
                        if (this.mOdDisMethd[mDevCh] == DisplayMethod.String)
                        {
                            
                                this.odListGrid.Rows.Add(dIndex, dSubIndex, dString);
                            
                        }
                        // dString is reset so the next entry's string starts empty.
                        dString = "";
                    }
                }
            }
        }

        /// <summary>
        /// ODインデックス一覧の表示形式を変換して表示更新する。
        /// </summary>
        /// <param name="method">変換する表示モードを格納します。</param>
        private void UpdateOdListGrid(DisplayMethod method)
        {
            UInt16 usValue = 0;
            int Count;
            int hexFormat = 0;
            String joinedText = "";
            String[] KeyStrIndex = new String[0];
            String[] KeyStrSubIndex = new String[0];
            String OldStrIndex = "";
            String OldStrSubIndex1 = "";
            List<UInt16> ConvertStrData = new List<UInt16>();


            //現在の表示モードと同じ場合、処理をキャンセルする
            if (this.mOdDisMethd[mDevCh] == method)
            {
                // Returning here keeps a second click on the already checked radio from
                // reformatting values that are already in that mode.
                return;
            }
            //新しい列にぶんるぅ
            //空検査
            for (Count = 0; Count < this.odListGrid.Rows.Count - 1; Count++)
            {
                if (odListGrid.Rows[Count].Cells[ODGRID_COL_INDEX].Value != null
                            && odListGrid.Rows[Count].Cells[ODGRID_COL_SUBINDEX].Value != null)
                {

                    //インデックデータを保存する。
                    if (Count == 0 || Count > 0 && (OldStrIndex != odListGrid.Rows[Count].Cells[ODGRID_COL_INDEX].Value.ToString()
                        || OldStrSubIndex1 != odListGrid.Rows[Count].Cells[ODGRID_COL_SUBINDEX].Value.ToString()))
                    {
                        Array.Resize<String>(ref KeyStrIndex, Count + 1);
                        KeyStrIndex[Count] = odListGrid.Rows[Count].Cells[ODGRID_COL_INDEX].Value.ToString();
                        OldStrIndex = odListGrid.Rows[Count].Cells[ODGRID_COL_INDEX].Value.ToString();


                        //サブインデックデータを保存する。
                        Array.Resize<String>(ref KeyStrSubIndex, Count + 1);
                        KeyStrSubIndex[Count] = odListGrid.Rows[Count].Cells[ODGRID_COL_SUBINDEX].Value.ToString();
                        OldStrSubIndex1 = odListGrid.Rows[Count].Cells[ODGRID_COL_SUBINDEX].Value.ToString();
                    }
                }
            }

            //文字列の場合 
            if (this.mOdDisMethd[mDevCh] == DisplayMethod.String)
            {
                // When leaving String mode, each string cell is broken into bytes and regrouped
                // into 16-bit words, with one row per word.
                int splitRowCount = 0;
                //文字列セルを分割してから、纏まるので、弄れないリスト内容は変数に格納する
                for (Count = 0; Count < this.odListGrid.Rows.Count - 1; Count++)
                {
                    if(odListGrid.Rows[Count].Cells[ODGRID_COL_DATA].Value != null && odListGrid.Rows[Count].Cells[ODGRID_COL_DATA].Value.ToString() != null)
                    {
                        //ODのデータを２バイト間隔で切り取りする
                        UInt16[] dataArray =
                            ConvertDisplayMethodArray(this.mOdDisMethd[mDevCh],
                            (String)odListGrid.Rows[Count].Cells[ODGRID_COL_DATA].Value);
                        // Bytes are taken in pairs with the first byte high, so "ABC" gives 0x4142
                        // and then 0x0043. A lone last byte, or a pair whose second byte is 0,
                        // keeps the first byte unshifted.
                        for (int i = 0; i < dataArray.Length; i += 2)
                        {
                            UInt16 useData = dataArray[i];

                            if (1 < dataArray.Length)
                            {
                                if (dataArray.Length != (i + 1))
                                {
                                    if (0 != dataArray[i + 1])
                                    {
                                        useData = (UInt16)((useData << 8) + dataArray[i + 1]);
                                    }
                                }
                            }

                            // Index, subindex and data are stored as three consecutive entries per
                            // new row and read back in groups of three below.
                            ConvertStrData.Add(System.Convert.ToUInt16(odListGrid.Rows[Count].Cells[ODGRID_COL_INDEX].Value));
                            ConvertStrData.Add(System.Convert.ToUInt16(odListGrid.Rows[Count].Cells[ODGRID_COL_SUBINDEX].Value));
                            ConvertStrData.Add(useData);
                            // splitRowCount counts the words, which is also the number of rows the
                            // grid needs.
                            splitRowCount++;
                        }
                    }
                }

                //表示するために、新しいリスト内容によって、ラインを挿入する。
                int addRowCount = splitRowCount - (odListGrid.Rows.Count - 1);

                // Rows are added only when there are more words than data rows; Rows.Count - 1
                // leaves out the trailing new row.
                for (Count = 0; Count < addRowCount; Count++)
                {
                    odListGrid.Rows.Add();
                }


                //変数にある纏まりデータによって、表示する
                for (Count = 0; Count < splitRowCount; Count++)
                {
                    int c3 = Count * 3;
                    // These cells now hold UInt16 values rather than strings, so later code reads
                    // them through ToString or Convert.
                    odListGrid.Rows[Count].Cells[ODGRID_COL_INDEX].Value = ConvertStrData[c3 + 0];
                    odListGrid.Rows[Count].Cells[ODGRID_COL_SUBINDEX].Value = ConvertStrData[c3 + 1];
                    // Each word is formatted in the target mode, and padded to four digits if the
                    // target is hexadecimal.
                    odListGrid.Rows[Count].Cells[ODGRID_COL_DATA].Value = ConvertDisplayMethod(method, ConvertStrData[c3 + 2], hexFormat);

                }
            }
            //文字列に変換する場合
            else if (method == DisplayMethod.String)
            {
                //オブジェクトリストを現在の表示形式を通して数値に変換する
                int endPoint = this.odListGrid.Rows.Count - 1;
                // useEndCount counts the rows removed so far, so Count - useEndCount is the
                // current row's live index. For example, after one merge, loop step 3 works on
                // grid row 2.
                int useEndCount = 0;
                for (Count = 0; Count < endPoint; Count++)
                {
                    if(odListGrid.Rows[Count - useEndCount].Cells[ODGRID_COL_DATA].Value != null && odListGrid.Rows[Count - useEndCount].Cells[ODGRID_COL_DATA].Value.ToString() != null)
                    { 
                        //実際に数値で変換する
                        usValue = ConvertDisplayMethod(this.mOdDisMethd[mDevCh],
                            this.odListGrid.Rows[Count - useEndCount].Cells[ODGRID_COL_DATA].Value.ToString());

                        //先頭行の場合、文字列変換データを保持しておく
                        if (0 == Count - useEndCount)
                        {
                            // The first row starts a new joined string.
                            joinedText = ConvertDisplayMethod(method, usValue, hexFormat);

                            this.odListGrid.Rows[Count - useEndCount].Cells[ODGRID_COL_DATA].Value =
                                joinedText;
                        }
                        else
                        {
                            // Consecutive rows with the same index and subindex are joined into
                            // one string row, and the later row is removed. joinedText holds the text
                            // built up so far for the current pair.
                            if (System.Convert.ToUInt16(this.odListGrid.Rows[Count - useEndCount].Cells[ODGRID_COL_INDEX].Value) ==
                                System.Convert.ToUInt16(this.odListGrid.Rows[Count - 1 - useEndCount].Cells[ODGRID_COL_INDEX].Value))
                            {
                                //前の行と同じインデックス・サブインデックスの場合、文字列を前の行に連結して、そのラインを削除する。
                                if (System.Convert.ToUInt16(this.odListGrid.Rows[Count - useEndCount].Cells[ODGRID_COL_SUBINDEX].Value) ==
                                    System.Convert.ToUInt16(this.odListGrid.Rows[Count - 1 - useEndCount].Cells[ODGRID_COL_SUBINDEX].Value))
                                {
                                    //次のサブインデックスの場合
                                    joinedText = joinedText + ConvertDisplayMethod(method, usValue, hexFormat);
                                    // The word's two characters are appended to the previous row,
                                    // which keeps growing while the same pair repeats. For
                                    // example, Hex rows (100, 1, "4142") and (100, 1, "4300")
                                    // become one row holding "AB", "C" and a NUL character.
                                    this.odListGrid.Rows[Count - 1 - useEndCount].Cells[ODGRID_COL_DATA].Value =
                                        joinedText;
                                    // The merged row is removed, and useEndCount keeps later
                                    // indexes in line with the shrunken grid.
                                    this.odListGrid.Rows.RemoveAt(Count - useEndCount);
                                    useEndCount++;

                                }
                                else
                                {
                                    // The same index with a different subindex starts a new string
                                    // on this row.
                                    joinedText = ConvertDisplayMethod(method, usValue, hexFormat);
                                    this.odListGrid.Rows[Count - useEndCount].Cells[ODGRID_COL_DATA].Value =
                                        joinedText;
                                }
                            }
                            else
                            {
                                //インデックスが異なる場合、新たに文字列変換データを保持しておく
                                joinedText = ConvertDisplayMethod(method, usValue, hexFormat);

                                this.odListGrid.Rows[Count - useEndCount].Cells[ODGRID_COL_DATA].Value =
                                            joinedText;
                            }
                        }
                    }
                }
            }
            //１６進数・１０進数・２進数
            else
            {
                //オブジェクトリストを現在の表示形式を通して、数値に変換する
                for (Count = 0; Count < this.odListGrid.Rows.Count - 1; Count++)
                {
                    // Between numeric modes, each value is parsed in the old mode and formatted in
                    // the new one. For example, Hex "00ff" becomes "255" in Decimal and "11111111"
                    // in Binary; text that fails to parse is logged and becomes 0.
                    if(odListGrid.Rows[Count].Cells[ODGRID_COL_DATA].Value != null && odListGrid.Rows[Count].Cells[ODGRID_COL_DATA].Value.ToString() != null)
                    { 
                        //実際に数値で変換する
                        usValue = ConvertDisplayMethod(this.mOdDisMethd[mDevCh],
                            this.odListGrid.Rows[Count].Cells[ODGRID_COL_DATA].Value.ToString());
                        
                        this.odListGrid.Rows[Count].Cells[ODGRID_COL_DATA].Value =
                        ConvertDisplayMethod(method, usValue, hexFormat);
                    }
                }
            }
        }

        /// <summary>
        /// ODインデックス一覧の内容をODインデックス情報に取得する。
        /// </summary>
        /// <param name="odModeRW">読み出しで、書込みを識別する項目</param>
        /// <param name="odInfo">ＯＤインデックス情報</param>
        private void GetOdListGrid(DesignationDataMode odModeRW, OnRequestDataInfo odInfo)
        {
            // A null target is ignored.
            if (odInfo == null)
            {
                return;
            }

            String sDataIndex = "";
            String sDataSubIndex = "";
            String sDataString = "";

            String[] BreakString = new String[0];
            UInt16 break_n = 0;
            UInt16 rwDataSize = 0;

            // The list is cleared first so it reflects only what the grid holds now.
            odInfo.odList.Clear();

            //リストボックスの対象数で変換する
            for (int i = 0; i < odListGrid.Rows.Count - 1; i++)
            {
                //インデックの書込み対象の確認
                if (odListGrid.Rows[i].Cells[ODGRID_COL_INDEX].Value != null
                    && "" != odListGrid.Rows[i].Cells[ODGRID_COL_INDEX].Value.ToString())
                {
                    // Rows with a null or empty index, such as the blank rows UpdateOnRequestData
                    // inserts, never reach this point.
                    sDataIndex = odListGrid.Rows[i].Cells[ODGRID_COL_INDEX].Value.ToString();
                    //サブインデックの書込み対象の確認
                    sDataSubIndex = "";
                    if (odListGrid.Rows[i].Cells[ODGRID_COL_SUBINDEX].Value != null)
                    {
                        sDataSubIndex = odListGrid.Rows[i].Cells[ODGRID_COL_SUBINDEX].Value.ToString();
                    }

                    //データの書込み対象の確認
                    sDataString = "";
                    if (odListGrid.Rows[i].Cells[ODGRID_COL_DATA].Value != null)
                    {
                        sDataString = odListGrid.Rows[i].Cells[ODGRID_COL_DATA].Value.ToString();
                    }
                    // strLen decides below whether the value needs splitting into several 16-bit
                    // words.
                    int strLen = sDataString.Length;

                    //BreakStringを初期化
                    BreakString = new String[0]; 

                    //数値変換方式によって
                    switch (this.mOdDisMethd[mDevCh])
                    {
                        // Hex text of five characters or more is split into four-character chunks
                        // from the right, lowest word first. For example, "123456" becomes "3456"
                        // and "12".
                        case DisplayMethod.Hexadecimal:              //Hexadecimal→16進数
                                                     //分割すること
                            if (strLen >= 5)
                            {
                                BreakString = SplitDisplayMethod(this.mOdDisMethd[mDevCh], sDataString);
                            }
                            break;
                        case DisplayMethod.Decimal:          //Decimal→10進数
                                                     //分割すること
                            {
                                // Decimal text is split when its value reaches 65536; blank text
                                // skips the conversion.
                                if (sDataString != "" && System.Convert.ToInt32(sDataString) >= 65536)
                                {
                                    BreakString = SplitDisplayMethod(this.mOdDisMethd[mDevCh], sDataString);
                                }
                                break;
                            }
                        case DisplayMethod.Binary:           //Binary→2進数
                                                     //分割すること
                            if (strLen >= 17)
                            {
                                // Binary text longer than 16 digits is split into 16-digit chunks
                                // from the right.
                                BreakString = SplitDisplayMethod(this.mOdDisMethd[mDevCh], sDataString);
                            }
                            break;
                        case DisplayMethod.String:       //String→文字列
                                                   //分割すること
                            if (strLen >= 3)
                            {
                                // String text of three characters or more is split into
                                // two-character chunks from the left, because two characters fit
                                // one word.
                                BreakString = SplitDisplayMethod(this.mOdDisMethd[mDevCh], sDataString);
                            }
                            break;
                    }


                    // In Read mode only index and subindex are filled; rwData stays empty and
                    // rwDataSize stays 0.
                    ODColumnInfo col = new ODColumnInfo();
                    //インデックス・サブインデックスは10進数で変換する
                    col.index = (Int16)ConvertDisplayMethod(DisplayMethod.Decimal,
                        sDataIndex);
                    // Index and subindex are parsed as decimal whatever the data mode, and text
                    // that fails gives 0. The Int16 cast turns values above 32767 negative, so
                    // 40000 becomes -25536.
                    col.subIndex = (Int16)ConvertDisplayMethod(DisplayMethod.Decimal,
                        sDataSubIndex);

                    //読み書きの項目が書込みの場合
                    if (DesignationDataMode.Write == odModeRW)
                    {
                        //分割データがある場合
                        if (0 != BreakString.Length)
                        {
                            //分割
                            for (int i1 = 0; i1 < BreakString.Length; i1++)
                            {
                                // Each chunk becomes one word, and its byte size is added to the
                                // entry's total.
                                break_n = ConvertDisplayMethod(this.mOdDisMethd[mDevCh],
                                    BreakString[i1]);
                                col.rwData.Add(break_n);
                                //１つのSdoのsize計算
                                strLen = BreakString[i1].Length;
                                // OddEvenDistinction returns 1 or 2 bytes for the chunk.
                                rwDataSize =
                                    OddEvenDistinction(this.mOdDisMethd[mDevCh], break_n, strLen);


                                //１つのSdoのsize計算
                                col.rwDataSize += rwDataSize; //1つのsubIndexのSdoのサイズ
                            }
                        }
                        else
                        {
                            //分割データが存在なし
                            //オブジェクトリストを現在の表示形式を通して数値に変換する
                            break_n = ConvertDisplayMethod(this.mOdDisMethd[mDevCh], sDataString);

                            // Unsplit data gives a single word; an empty cell parses to 0 and
                            // counts as one byte.
                            col.rwData.Add(break_n);
                            //１つのSdoのsize計算
                            rwDataSize =
                                OddEvenDistinction(mOdDisMethd[mDevCh], break_n, strLen);

                            //１つのSdoのsize計算
                            col.rwDataSize += rwDataSize; //1つのsubIndexのSdoのサイズ

                        }
                    }

                    //後続の同じindex,subIndexの行のデータを設定する。
                    for (int j2 = i + 1; j2 < odListGrid.Rows.Count - 1; j2++)
                    {
                        // Following rows join this entry while their index and subindex text match
                        // exactly. Because the comparison is on text, "10" and "010" count as
                        // different. A null cell or a different pair ends the group.
                        if ((odListGrid.Rows[j2].Cells[ODGRID_COL_INDEX].Value == null ||
                            odListGrid.Rows[j2].Cells[ODGRID_COL_SUBINDEX].Value == null) ||
                            (sDataIndex != odListGrid.Rows[j2].Cells[ODGRID_COL_INDEX].Value.ToString() ||
                            sDataSubIndex != odListGrid.Rows[j2].Cells[ODGRID_COL_SUBINDEX].Value.ToString()))
                        {
                            //インデックスとサブインデックスの値が存在なし
                            //インデックスとサブインデックスの番地は、違うので、弄らない。
                            //上記の場合のどちらかの行の場合、ブレイクする
                            break;
                        }

                        //１つのindex、subIndexのサブ行の値設定できる
                        //次の行では、１つのindex、subIndexにオブジェクトリストがあるかの確認をチェックする
                        if (IollDeviceSettingForm.DesignationDataMode.Write == odModeRW &&
                            odListGrid.Rows[j2].Cells[ODGRID_COL_DATA].Value != null)
                        {
                            sDataString = odListGrid.Rows[j2].Cells[ODGRID_COL_DATA].Value.ToString();
                            //オブジェクトリストを現在の表示形式を通して数値に変換する
                            break_n = ConvertDisplayMethod(this.mOdDisMethd[mDevCh], sDataString);

                            // Continuation rows are parsed whole, without splitting, one word
                            // each.
                            col.rwData.Add(break_n);
                            //１つのオブジェクトのsize計算
                            strLen = sDataString.Length;
                            rwDataSize = OddEvenDistinction(this.mOdDisMethd[mDevCh], break_n, strLen);

                            col.rwDataSize += rwDataSize; //1つのsubIndexのSdoのサイズ
                        }
                        // Advancing i makes the outer loop skip the rows merged here, in Read mode
                        // as well.
                        i = i + 1;
                    }
                    //奇数バイトの最後の1バイトは、読込みと同じく上位バイトに置く
                    if (1 == col.rwDataSize % 2)
                    {
                        // The total is checked for the whole entry. For example, String "ABCDE"
                        // gives words 0x4142, 0x4344 and 0x0045 with 5 bytes, so the last word
                        // becomes 0x4500. In Read mode the total is 0 and nothing shifts.
                        col.rwData[col.rwData.Count - 1] = (UInt16)(col.rwData[col.rwData.Count - 1] << 8);
                    }
                    // Each index and subindex group adds exactly one entry.
                    odInfo.odList.Add(col);
                }
            }

        }


        /// <summary>
        /// 表示モードを切り替えて、その値を文字列値に変更する。
        /// </summary>
        /// <param name="method">変換する表示形式を格納します。</param>
        /// <param name="usValue">変換元となる値を格納します。</param>
        /// <returns>表示データです。</returns>
        private String ConvertDisplayMethod(DisplayMethod method, UInt16 usValue)
        {
            // Converts a 16-bit value to text without padding. Exceptions are swallowed, and the
            // method returns whatever text was built so far.
            String sValue = "";

            try
            {
                // Hexadecimal output is lowercase and unpadded, so 0x00ab gives "ab".
                if (method == DisplayMethod.Hexadecimal)
                {
                    //16進数を設定する
                    sValue = Convert.ToString(usValue, 16);
                }
                else if (DisplayMethod.Decimal == method)
                {
                    //10進数(Display DEC)
                    sValue = Convert.ToString(usValue, 10);
                }
                else if (DisplayMethod.Binary == method)
                {
                    //2進数(Display BIN)
                    sValue = Convert.ToString(usValue, 2);
                }
                else if (DisplayMethod.String == method)
                {
                    //文字列
                    //下位バイトから順に文字にする
                    for (int i = 0; i < 16; i += 8)
                    {
                        // String mode reads the low byte first, the reverse of the three-argument
                        // overload, so 0x4142 gives "BA".
                        char cValue = Convert.ToChar(usValue & 0xFF);
                        sValue += cValue.ToString();
                        usValue = (UInt16)(usValue >> 8);
                    }
                }
            }

            catch (Exception)
            {
            }

            return sValue;
        }
        /// <summary>
        /// 表示モードを切り替えて、その値を文字列値に変更する。
        /// </summary>
        /// <param name="method">変換する表示形式を格納します。</param>
        /// <param name="usValue">変換元となる値を格納します。</param>
        /// <param name="hexFormat">0の場合、16進数を4桁で表示します。</param>
        /// <returns>表示データです。</returns>
        private String ConvertDisplayMethod(DisplayMethod method, UInt16 usValue, int hexFormat)
        {
            // This overload differs from the two-argument one in two ways: hexadecimal padding and
            // the byte order for String.
            String sValue = "";

            try
            {
                if (method == DisplayMethod.Hexadecimal)
                {
                    //16進数を設定する
                    sValue = Convert.ToString(usValue, 16);
                    //4桁にそろえる場合
                    if (hexFormat == 0)
                    {
                        // Only hexFormat 0 pads to four digits. For example, 0x1f becomes "001f",
                        // while 0x1234 is left as it is.
                        if (sValue.Length == 1)
                        {
                            sValue = "000" + sValue;
                        }
                        else if (sValue.Length == 2)
                        {
                            sValue = "00" + sValue;
                        }
                        else if (sValue.Length == 3)
                        {
                            sValue = "0" + sValue;
                        }
                    }
                }
                else if (DisplayMethod.Decimal == method)
                {
                    //10進数(Display DEC)
                    sValue = Convert.ToString(usValue, 10);
                }
                else if (DisplayMethod.Binary == method)
                {
                    //2進数(Display BIN)
                    sValue = Convert.ToString(usValue, 2);
                }
                else if (DisplayMethod.String == method)
                {
                    //文字列
                    //上位バイトから順に文字にする
                    for (int i = 0; i < 16; i += 8)
                    {
                        // String mode takes the high byte first, so 0x4142 gives "AB"; a zero byte
                        // adds a NUL character to the text.
                        char cValue = Convert.ToChar(usValue & 0xFF00);
                        cValue = (char)(cValue >> 8);
                        sValue += cValue.ToString();
                        // Shifting left moves the low byte into the high position for the second
                        // pass.
                        usValue = (UInt16)(usValue << 8);
                    }
                }
            }

            catch (Exception)
            {
            }

            return sValue;
        }


        /// <summary>
        /// 表示モードを切り替えて、その値を文字列値に変更する。<br/>
        /// 感応値の場合、対象は切り替えできる。
        /// </summary>
        /// <param name="method">変換する表示モードを格納します。</param>
        /// <param name="ullValue">変換元となる値を格納します。</param>
        /// <param name="sensCheck">感応値かの確認</param>
        /// <returns>表示データです。</returns>
        private String ConvertDisplayMethod(DisplayMethod method, UInt64 ullValue, int sensCheck)
        {
            // Used for the packed 64-bit process data and for the sensing values; sensCheck
            // affects only Binary output.
            String sValue = "";

            try
            {
                if (method == DisplayMethod.Hexadecimal)
                {
                    //16進を設定する
                    sValue = ullValue.ToString("x");                    //16進数
                }
                else if (DisplayMethod.Decimal == method)
                {
                    //10進数(Display DEC)
                    sValue = ullValue.ToString("d");                    //10進数
                }
                else if (DisplayMethod.Binary == method)
                {
                    //2進数(Display BIN)

                    //感応値を判別する
                    if (sensCheck == 0)
                    {
                        //64ビット表示
                        for (int i = 0; i < 64; i++)
                        {
                            // sensCheck 0 always gives exactly 64 digits, with leading zeros.
                            sValue = (ullValue & 1).ToString() + sValue;
                            ullValue = ullValue >> 1;
                        }
                    }
                    else if (sensCheck == 1)
                    {
                        //10進数の桁数分のビットを表示
                        String tval = ullValue.ToString();

                        // sensCheck 1 prints as many low bits as the value has decimal digits. For
                        // example, 300 has three digits, so only its low three bits, "100", are
                        // shown; 5 gives "1".
                        for (int i = 0; i < tval.Length; i++)
                        {
                            sValue = (ullValue & 1).ToString() + sValue;
                            ullValue = ullValue >> 1;
                        }
                    }
                }
                else if (DisplayMethod.String == method)
                {
                    //文字列
                    //下位バイトから順に8バイト分を文字にする
                    for (int i = 0; i < 64; i += 8)
                    {
                        // String mode emits eight characters, low byte first, including a NUL
                        // character for every zero byte.
                        char cValue = Convert.ToChar(ullValue & 0xFF);
                        sValue += cValue.ToString();
                        ullValue = ullValue >> 8;
                    }
                }
            }

            catch (Exception)
            {
            }

            return sValue;
        }

        /// <summary>
        /// 表示モードに従って、文字列値を数値に変換する。
        /// </summary>
        /// <param name="method">変換する表示モードを格納します。</param>
        /// <param name="strValue">変換元となる値を格納します。</param>
        /// <returns>変換した結果の数値を返します。</returns>
        private UInt16 ConvertDisplayMethod(DisplayMethod method, String strValue)
        {
            // Returns 0 both for empty text and for text that fails to convert, so callers cannot
            // tell a real 0 from an error.
            UInt16 usValue = 0;

            try
            {
                if (strValue != "")
                {
                    if (method == DisplayMethod.Hexadecimal)
                    {
                        //16進を設定する
                        usValue = Convert.ToUInt16(strValue, 16);     //16進数
                    }
                    else if (DisplayMethod.Decimal == method)
                    {
                        // Text above 65535, such as "70000", throws OverflowException; the catch
                        // below logs it and the method returns 0.
                        usValue = Convert.ToUInt16(strValue, 10);     //10進数(Display DEC)
                    }
                    else if (DisplayMethod.Binary == method)
                    {
                        usValue = Convert.ToUInt16(strValue, 2);      //2進数(Display BIN)
                    }
                    else if (DisplayMethod.String == method)
                    {
                        //文字列の場合、先頭2バイトを変換する。
                        byte[] aValue = System.Text.Encoding.ASCII.GetBytes(strValue);

                        // A single character stays in the low byte without a swap. For example,
                        // "A" gives 0x0041; GetOdListGrid moves a lone last byte to the high byte.
                        usValue = aValue[0];
                        // With two or more characters, the first two bytes are combined low-first
                        // and then swapped, so the first character ends up in the high byte; "AB"
                        // gives 0x4241, then 0x4142. Characters after the second are ignored, and
                        // ASCII encoding turns non-ASCII characters into '?'.
                        if (1 < aValue.Length)
                        {
                            usValue = (UInt16)(usValue + (UInt16)(aValue[1] << 8));
                        }

                        //上位と下位のバイトを入れ替える。
                        if (1 < aValue.Length)
                        {
                            usValue = (UInt16)(((usValue & 255) << 8) + ((usValue & 65280) >> 8));
                        }

                    }
                }
            }

            catch (Exception ex)
            {
                Utiltiy.UtilityLogOut.Instance.errorLogOut("[ConvertDisplayMethod] Convert error, method={0}, strValue={1}, XmlException={2}", method, strValue, ex.Message);
            }

            return usValue;
        }

        /// <summary>
        /// 表示モードに従って、文字列値を数値の配列に変換する。
        /// </summary>
        /// <param name="method">変換する表示モードを格納します。</param>
        /// <param name="strValue">変換元となる値を格納します。</param>
        /// <returns>変換した結果の数値の配列を返します。</returns>
        private UInt16[] ConvertDisplayMethodArray(DisplayMethod method, String strValue)
        {
            UInt16[] usValue = new UInt16[0];

            try
            {
                if (method == DisplayMethod.Hexadecimal)
                {
                    //16進を設定する
                    usValue[0] = (Convert.ToUInt16(strValue, 16));     //16進数
                }
                else if (DisplayMethod.Decimal == method)
                {
                    usValue[0] = (Convert.ToUInt16(strValue, 10));     //10進数(Display DEC)
                }
                else if (DisplayMethod.Binary == method)
                {
                    usValue[0] = (Convert.ToUInt16(strValue, 2));      //2進数(Display BIN)
                }
                else if (DisplayMethod.String == method)
                {
                    //文字列の場合
                    byte[] aValue = System.Text.Encoding.ASCII.GetBytes(strValue);

                    // String mode yields one element per byte, each from 0 to 255; for example,
                    // "AB" gives 0x41 and 0x42. This is the branch UpdateOdListGrid uses when
                    // leaving String mode.
                    Array.Resize<UInt16>(ref usValue, aValue.Length);
                    for (int t = 0; t < aValue.Length; t++)
                    {
                        usValue[t] = aValue[t];
                    }
                }
            }

            catch (Exception ex)
            {
                Utiltiy.UtilityLogOut.Instance.errorLogOut("[ConvertDisplayMethod] Convert error, method={0}, strValue={1}, XmlException={2}", method, strValue, ex.Message);
            }

            return usValue;
        }
        /// <summary>
        /// 表示モードに従って、文字列値が数値に変換できるかを確認する。
        /// </summary>
        /// <param name="method">変換する表示モードを格納します。</param>
        /// <param name="strValue">変換元となる値を格納します。</param>
        /// <param name="usValue">変換した結果(OUT)</param>
        /// <returns>true = 認識可、false = 認識不可</returns>
        private bool ConvertDisplayMethod(DisplayMethod method, String strValue, out UInt16 usValue)
        {
            // The out value is set first, so it is 0 on every false return.
            usValue = 0;

            try
            {
                if (method == DisplayMethod.Hexadecimal)
                {
                    //16進数
                    if (strValue.Length > 4)
                    {
                        // Hexadecimal allows at most four digits, so "1ffff" is refused before
                        // parsing. Characters that are not hex digits throw FormatException, which
                        // the catch turns into false.
                        return false;
                    }
                    usValue = Convert.ToUInt16(strValue, 16);
                }
                else if (DisplayMethod.Decimal == method)
                {
                    //10進数
                    if (strValue.Length > 5)
                    {
                        return false;
                    }
                    //値が２バイトでつないだので、オーバーフローが発生する。
                    //転送設定確認値がオーバーフロー上限チェックを行う
                    if (Convert.ToUInt32(strValue, 10) > 0xFFFF)
                    {
                        return false;
                    }
                    usValue = Convert.ToUInt16(strValue, 10);
                }
                else if (DisplayMethod.Binary == method)
                {
                    //2進数
                    //値が２バイトでつないだので、オーバーフローが発生する。
                    //転送設定確認値がオーバーフロー上限チェックを行う
                    if (strValue.Length > 16)
                    {
                        // More than 16 binary digits would overflow 16 bits.
                        return false;
                    }
                    usValue = Convert.ToUInt16(strValue, 2);
                }
                else if (DisplayMethod.String == method)
                {
                    //文字列
                    //文字列の場合、先頭2バイトを変換する。
                    byte[] aValue = System.Text.Encoding.ASCII.GetBytes(strValue);
                    // String text of any length is accepted; empty text makes aValue[0] throw,
                    // which becomes false, though callers skip blank text first. Unlike the
                    // UInt16-returning overload, the bytes are not swapped, so "AB" gives 0x4241.
                    // Callers use only the true or false result.
                    usValue = aValue[0];
                    if (1 < aValue.Length)
                    {
                        usValue = (UInt16)(usValue + (UInt16)(aValue[1] << 8));
                    }
                }
            }
            catch (Exception ex)
            {
                Utiltiy.UtilityLogOut.Instance.errorLogOut("[ConvertDisplayMethod] Convert error, method={0}, strValue={1}, XmlException={2}", method, strValue, ex.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// 感応値を求める<br/>
        /// 入力データの指定位置のビットを取得して、感応値に格納する。
        /// </summary>
        /// <param name="pdContent">感応値対象の入力データを格納します。</param>
        /// <param name="startPos">感応値対象の開始位置を格納します。</param>
        /// <param name="endPos">感応値対象の終了位置を格納します。</param>
        /// <returns>
        /// 感応内容です。
        /// </returns>
        private UInt64 ConvertSensingLevel(UInt64 pdContent, UInt16 startPos, UInt16 endPos)
        {
            UInt64 ullValue = 0;

            //開始位置または終了位置が0、または終了位置が開始位置より前の場合、0を返却する。
            if (startPos == 0 || endPos == 0 || endPos < startPos)
            {
                return 0;
            }

            //設定位置は1始まりなので、0始まりにする。
            startPos--;
            endPos--;

            //ビット読み出し
            int Count;
            int pos = startPos;
            // The loop copies bits startPos through endPos of pdContent into the low bits of the
            // result. For example, positions 3 to 6 become 0-based 2 to 5, so pdContent 60 (binary
            // 111100) gives 15.
            for (Count = 0; Count <= (endPos - startPos); Count++)
            {
                //データ領域は、感応値開始位置の配列要素から開始される
                UInt16 bitValue = (UInt16)((pdContent >> (pos + Count)) & 0x1);

                //データ領域設定位置は、カウントオフセットになる。
                ullValue |= (UInt64)bitValue << Count;
            }

            return ullValue;
        }
        /// <summary>
        /// ビット感応値を求める<br/>
        /// バッファメモリからユニットIDに対応する位置のビット感応値を取得する。
        /// </summary>
        /// <param name="SetOffset">読み出したバッファメモリのオフセットを格納します。</param>
        /// <returns>
        /// ビット感応値です。
        /// </returns>
        private int ConvertBitSensingLevel(UInt16 SetOffset)
        {
            int result = 0;
            int ValueData = 0;

            // IP units have no bit sensing value, so 0 is returned without reading the buffer.
            if (IO_IP_MIN <= mUnitID)
            {
                return ValueData;
            }
            //感応値は、どのインデックスデータを取得する
            //感応値はどこから始める気
            int ioNo = (mUnitID - 512) / 16;
            // The unit ID is turned into a word number and a bit offset within that word. For
            // example, unit 545 gives (545 - 512) / 16 = 2, with a remainder of 1.
            int checkNo = (mUnitID - 512) % 16;

            int[] bitSensValue = new int[3];

            // Three consecutive words are read starting at word ioNo, so SetOffset + 1 stays
            // inside the array for offsets 0 and 1.
            result = Communication.EZSocketControl.ReadBufferMemory(this.mStartIoNum, ioNo, 3, out bitSensValue);
            if (0 != result)
            {
                // A failed read returns 0, the same as a real zero value.
                return ValueData;
            }

            if (checkNo == 0)
            {
                ValueData = (UInt16)bitSensValue[SetOffset];
            }
            else
            {
                // With a bit offset, the value straddles two words: word SetOffset shifted right
                // by checkNo gives the low bits, and word SetOffset + 1 shifted left by 16 -
                // checkNo gives the rest. For example, checkNo 1 takes bits 1 to 15 of the first
                // word and bit 0 of the next as bit 15. Callers cast the result to UInt16, which
                // drops anything higher.
                ValueData |= (((UInt16)bitSensValue[SetOffset]) >> (checkNo));
                ValueData |= (((UInt16)bitSensValue[SetOffset + 1]) << (16 - checkNo));
            }
            return ValueData;
        }
        /// <summary>
        /// ODデータデータ割当ての情報を格納する変数を初期化を設定する。
        /// </summary>
        public void UpdateOnRequestDataInfo()
        {
            // Runs with the current target, both before ChangeIolLinker switches it and when the
            // form is hidden, so it saves the grid of the channel being left.
            DeviceSettingInfo indexInfo = DataManagement.DataManager.SelectDeviceSettingInfo(this.mStartIoNum, this.mUnitID, this.mDevCh);

            if (indexInfo == null)
            {
                return;
            }

            // 復元する場合は復元処理を終了する
            if (indexInfo.state == DeviceSettingInfo.SettingState.Restore)
            {
                // A Restore state skips exactly one save and then clears itself, so restored data
                // is not overwritten by the grid shown before it.
                indexInfo.state = DeviceSettingInfo.SettingState.None;
                return;
            }

            // テンプレート情報は、常に保持する(切替の為)
            if (DeviceSettingInfo.SettingState.Template != indexInfo.state)
            {
                // Write mode is used so that the data column is parsed; Read mode would drop the
                // data. Template entries keep their stored list.
                OnRequestDataInfo odInfo = new OnRequestDataInfo();

                //テーブルからデータを取得
                GetOdListGrid(IollDeviceSettingForm.DesignationDataMode.Write, odInfo);

                indexInfo.onRequestData.SetOnRequestDataInfo(odInfo);
            }

            // 非ウィンドウ時の状態にする
            indexInfo.state = DeviceSettingInfo.SettingState.None;
            odListGrid.Enabled = true;
        }

        /// <summary>
        /// 値のバイトサイズ（1または2）を判断する<br/>
        /// 数値の場合
        /// </summary>
        /// <param name="method">数値の表示方式</param>
        /// <param name="usValue">SubIndexに格納さてる値</param>
        /// <param name="strLen">格納された項目の文字列のLength</param>
        /// <returns>値のバイトサイズを返す</returns>
        public UInt16 OddEvenDistinction(DisplayMethod method, UInt16 usValue, int strLen)
        {
            // 0 would be returned only for a method other than the four handled, and the enum has
            // no other member.
            UInt16 rwDataSize = 0;
            //16進数の場合
            if (DisplayMethod.Hexadecimal == method)
            {
                //Displayになる文字列のLengthが３以上　なの場合
                if (3 <= strLen)
                {
                    // For hex, the text length decides rather than the value, so "00ff" counts as
                    // two bytes and "ff" as one. Values drawn by UpdateOnRequestData are padded to
                    // four characters and so count as two bytes.
                    rwDataSize = 2;
                }
                else
                {
                    rwDataSize = 1;
                }
            }
            //10進数の場合
            else if (DisplayMethod.Decimal == method)
            {
                //数値が256以上　なの場合
                if (256 <= usValue)
                {
                    // Decimal uses the value, or a length that includes leading zeros: 300 is two
                    // bytes, 255 is one, and "0255" is two.
                    rwDataSize = 2;
                }
                //Displayになる文字列のLengthが4以上　なの場合
                else if (4 <= strLen)
                {
                    rwDataSize = 2;
                }
                else
                {
                    rwDataSize = 1;
                }
            }
            //2進数の場合
            else if (DisplayMethod.Binary == method)
            {
                //Displayになる文字列のLengthが9以上なの場合
                if (9 <= strLen)
                {
                    // Nine binary digits or more need two bytes.
                    rwDataSize = 2;
                }
                else
                {
                    rwDataSize = 1;
                }
            }
            //文字列の場合
            else if (DisplayMethod.String == method)
            {
                //Displayになる文字列のLengthが2文字以上
                if (2 <= strLen)
                {
                    // Two characters fill two bytes; one character fills one.
                    rwDataSize = 2;
                }
                else
                {
                    rwDataSize = 1;
                }
            }

            return rwDataSize;
        }
        /// <summary>
        /// 取得したイベントコードを過去のイベントコードの配列に格納する<br/>
        /// 既存のコードを後ろへずらして、新しいコードを先頭に格納する。
        /// </summary>
        public void eventCodeStock()
        {
            int Count = 0;
            // max starts at the last index of the channel 0 stock and walks down as codes shift.
            int max = EventDetlDlg.mDeviceCh0EventCodeStock.Length - 1;
            int StockCount = 0;
            //新しいイベントコードの数を数える
            for (Count = 0; Count < mNowDevInfo.eventData.eventCode.Length; Count++)
            {
                if (mNowDevInfo.eventData.eventCode[Count] != 0)
                {
                    // Only nonzero codes count as new. eventCode is cleared at the end, so the
                    // same codes are not stocked twice.
                    StockCount++;
                }
            }

            //中のデータが存在しない場合
            if (StockCount == 0)
            {
                // With no new code, the stock is left as it is and eventCode is not cleared.
                return;
            }

            //Ch0の場合
            if (mNowDevInfo.eventData.devCh == 0)
            {
                //既存のコードを後ろへずらす
                for (Count = EventDetlDlg.mDeviceCh0EventCodeStock.Length - (StockCount + 1); Count >= 0; Count--)
                {
                    // Old codes move down by StockCount places, and the oldest fall off the end.
                    // For example, with ten slots and two new codes, slots 7 to 0 move to 9 to 2,
                    // freeing slots 0 and 1.
                    EventDetlDlg.mDeviceCh0EventCodeStock[max] = EventDetlDlg.mDeviceCh0EventCodeStock[Count];
                    max = max - 1;
                }
                //新しいコードを格納する
                for (Count = 0; Count < mNowDevInfo.eventData.eventCode.Length; Count++)
                {
                    if (mNowDevInfo.eventData.eventCode[Count] != 0)
                    {
                        // New codes are placed in reverse, so the last nonzero code in eventCode
                        // lands at index 0. For example, eventCode [a, b, 0, ...] puts b at 0 and
                        // a at 1, and [0, a, b, ...] does the same.
                        EventDetlDlg.mDeviceCh0EventCodeStock[--StockCount] =
                            mNowDevInfo.eventData.eventCode[Count];
                    }
                }
            }

            //Ch1の場合
            else if (mNowDevInfo.eventData.devCh == 1)
            {
                //既存のコードを後ろへずらす
                for (Count = EventDetlDlg.mDeviceCh1EventCodeStock.Length - (StockCount + 1); Count >= 0; Count--)
                {
                    EventDetlDlg.mDeviceCh1EventCodeStock[max] = EventDetlDlg.mDeviceCh1EventCodeStock[Count];
                    max = max - 1;
                }

                //新しいコードを格納する
                for (Count = 0; Count < mNowDevInfo.eventData.eventCode.Length; Count++)
                {
                    if (mNowDevInfo.eventData.eventCode[Count] != 0)
                    {
                        // The ordering is the same as for channel 0: the last nonzero code lands
                        // in slot 0.
                        EventDetlDlg.mDeviceCh1EventCodeStock[--StockCount] =
                            mNowDevInfo.eventData.eventCode[Count];
                    }
                }
            }

            //Eventデータをクリア
            Array.Clear(mNowDevInfo.eventData.eventCode, 0, mNowDevInfo.eventData.eventCode.Length);
        }
        /// <summary>
        /// 表示モードに合わせて、テキスト内容を2バイト単位に分割する。<br/>
        /// 16進数は、4文字単位で下位から分割する。<br/>
        /// 10進数は、16進数に変換して4文字単位で分割し、10進数に戻す。<br/>
        /// 2進数は、16文字単位で下位から分割する。<br/>
        /// 文字列は、2文字単位で先頭から分割する。
        /// </summary>
        /// <param name="method">変換する表示形式を格納します。</param>
        /// <param name="strValue">変換元となる値を格納します。</param>
        /// <returns>処理結果</returns>
        private String[] SplitDisplayMethod(DisplayMethod method, String strValue)
        {
            //リターン変数を初期化
            String[] Value = new String[0];
            int iSplitBit = 0;

            //各表示形式の情報によって、分割方式を判断し分割して、新しい配列に再セット
            switch (method)
            {
                //Hexadecimal→16進数
                case DisplayMethod.Hexadecimal:
                    //１６ビットで取る
                    iSplitBit = 4;             //16 bit / 4 => 4

                    //値を16ビット単位で分割して、再セットしていく
                    for (int i1 = 0; i1 * iSplitBit < strValue.Length; i1++)
                    {
                        // The array grows by one element per chunk.
                        Array.Resize<String>(ref Value, i1 + 1);
                        if ((strValue.Length - i1 * iSplitBit) < 4)
                        {
                            // The leftover leftmost characters form the last, highest chunk.
                            Value[i1] = strValue.Substring(0, (strValue.Length - i1 * iSplitBit));
                            break;
                        }
                        else
                        {
                            // Chunks are cut from the right, so element 0 holds the lowest four
                            // digits.
                            Value[i1] = strValue.Substring(strValue.Length - (i1 + 1) * (iSplitBit), iSplitBit);
                        }
                    }
                    break;
                //Decimal→10進数
                case DisplayMethod.Decimal:
                    // GetOdListGrid calls this only after the same Convert.ToInt32 has succeeded
                    // on the text.
                    int iStrTemp = System.Convert.ToInt32(strValue);
                    // The value is split on its hexadecimal form, and each chunk is turned back
                    // into decimal. For example, 70000 is 0x11170, which gives "1170" and "1", and
                    // these become "4464" and "1".
                    string strTemp = iStrTemp.ToString("X");

                    iSplitBit = 4;             //16 bit / 4 => 4

                    //値を16ビット単位で分割して、再セットしていく
                    for (int i1 = 0; i1 * iSplitBit < strTemp.Length; i1++)
                    {
                        Array.Resize<String>(ref Value, i1 + 1);
                        if ((strTemp.Length - i1 * iSplitBit) < 4)
                        {
                            Value[i1] = strTemp.Substring(0, (strTemp.Length - i1 * iSplitBit));
                            iStrTemp = System.Convert.ToInt32(Value[i1], 16);
                            Value[i1] = iStrTemp.ToString("D");
                            break;
                        }
                        else
                        {
                            Value[i1] = strTemp.Substring(strTemp.Length - (i1 + 1) * (iSplitBit), iSplitBit);
                            iStrTemp = System.Convert.ToInt32(Value[i1], 16);
                            Value[i1] = iStrTemp.ToString("D");
                        }
                    }

                    break;
                //Binary→2進数
                case DisplayMethod.Binary:
                    //１６ビットで取る
                    iSplitBit = 16;

                    //値を16ビット単位で分割して、再セットしていく
                    for (int i1 = 0; i1 * iSplitBit < strValue.Length; i1++)
                    {
                        Array.Resize<String>(ref Value, i1 + 1);
                        // This works as for hex, but in 16-digit chunks.
                        if ((strValue.Length - i1 * iSplitBit) < 16)
                        {
                            Value[i1] = strValue.Substring(0, (strValue.Length - i1 * iSplitBit));

                            break;
                        }
                        else
                        {
                            Value[i1] = strValue.Substring(strValue.Length - (i1 + 1) * (iSplitBit), iSplitBit);
                        }
                    }
                    break;

                //String→文字列
                case DisplayMethod.String:
                    // String text is split from the left into two-character chunks, with
                    // StringCount moving along with i1. For example, "ABCDE" gives "AB", "CD" and
                    // "E".
                    iSplitBit = 2;             //2文字 => 16bit
                    int StringCount = 0;
                    //値を2文字単位で分割して、再セットしていく
                    for (int i1 = 0; i1 * iSplitBit < strValue.Length; i1++)
                    {
                        Array.Resize<String>(ref Value, i1 + 1);
                        //残りが1文字の場合
                        if ((strValue.Length - StringCount * iSplitBit) == 1)
                        {
                            //文字列の最後にきたの場合
                            Value[i1] = strValue.Substring((StringCount * iSplitBit));
                            break;
                        }
                        else
                        {
                            //文字列の途中のデータ
                            Value[i1] = strValue.Substring((StringCount * iSplitBit), iSplitBit);
                        }
                        //文字列配列番地を追加する
                        StringCount++;
                    }
                    break;
            }

            // For empty text, the hex, binary and string cases return an empty array, since no
            // loop runs.
            return Value;
        }

    }
}
