/*
 * Shows the event codes of one device channel (0 or 1) in a read-only grid, one row per code with
 * its position, four-digit hex value and a description. ChangeIolLinker is the entry point: it
 * records the selected unit and channel, loads that unit's event data from DataManager and decides
 * whether UpdatePage must redraw. UpdatePage draws from per-channel static stocks of 50 codes,
 * first merging in codes parked by EventCodeStock through deviceCh0EventCodeStock or
 * deviceCh1EventCodeStock. The stocks and unit-change flags are static and shared by every
 * instance, while ch0EventFlag and ch1EventFlag record which channel's list is already on screen.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using IOLCfgTool.DataManagement;
using IOLCfgTool.FileControl;

namespace IOLCfgTool
{
    /// <summary>
    /// イベント詳細情報ダイアログ
    /// </summary>
    public partial class EventDetlDlg : Form
    {
        /// <summary>
        /// Stocks of 50 codes per channel that UpdatePage draws from index 0 up to the first zero
        /// entry; the insert methods below push older codes toward the end, so the last entries
        /// fall off.
        /// </summary>
        public static ushort[] mCh0EventCodeStock = new ushort[50];             //Ch1のイベント情報格納
        public static ushort[] mCh1EventCodeStock = new ushort[50];             //Ch2のイベント情報格納
        /// <summary>
        /// Reused holder that is loaded through SetEventDataInfo on each successful lookup;
        /// mNowEventInfo then points at it.
        /// </summary>
        EventDataInfo mEventInfo;                                               //イベントデータ構造体
        /// <summary>
        /// Null until ChangeIolLinker runs; UpdatePage, ch0EventCodeStock and ch1EventCodeStock
        /// dereference it, so they must only be called after a selection has been made.
        /// </summary>
        EventDataInfo mNowEventInfo;                                            //現在のイベントデータ構造体
        string mStartIoNum;                                                     //IO-Link番号
        /// <summary>
        /// Public static unit-change flags; this class only ever sets them to false. When both are
        /// true, ChangeIolLinker clears the grid and always calls UpdatePage.
        /// </summary>
        public static bool mch0UnitChgFlag = false;                             //unit情報が持ち替え設定かの確認(device0)
        public static bool mch1UnitChgFlag = false;                             //unit情報が持ち替え設定かの確認(device1)
        int mUnitID;                                                            //UnitID
        short mDevCh;                                                           //DeviceCh
        /// <summary>
        /// Channel last passed through UpdatePage; starting at -1 makes a first selection of
        /// channel 0 or 1 count as a channel change.
        /// </summary>
        short mDisDevCh;
        /// <summary>
        /// True once that channel's stock has been drawn up to its first zero; UpdatePage then
        /// skips that channel's draw loop until the flag is cleared, either by drawing the other
        /// channel or by new codes being merged into this channel's stock.
        /// </summary>
        bool ch0EventFlag;
        bool ch1EventFlag;
        /// <summary>
        /// Codes parked by EventCodeStock, merged into the matching display stock by
        /// deviceCh0EventCodeStock or deviceCh1EventCodeStock and then zeroed.
        /// </summary>
        public static ushort[] mDeviceCh0EventCodeStock = new ushort[50];       //Ch1のイベント情報格納
        public static ushort[] mDeviceCh1EventCodeStock = new ushort[50];       //Ch2のイベント情報格納

        //コンストラクタ
        public EventDetlDlg()
        {
            InitializeComponent();

            mEventInfo = new EventDataInfo();
            mNowEventInfo = null;
            mStartIoNum = "";
            // -1 marks that no unit or channel has been selected yet.
            mUnitID = -1;
            mDevCh = -1;
            mDisDevCh = -1;
        }

        //Okボタンクリック
        private void exitButton_Click(object sender, EventArgs e)
        {
            // exitButton also carries DialogResult.OK and is the form's CancelButton, so Esc
            // closes the dialog by the same path.
            Close();                //フォームを閉じる
        }

        //IOL情報欄で選択が変更されたことを通知する
        public void ChangeIolLinker(string strStartIoNum, int lUnitID, ushort usCh)
        {
            mStartIoNum = strStartIoNum;
            mUnitID = lUnitID;
            // The channel is cast to short; only 0 and 1 reach a drawing branch in UpdatePage, and
            // any other value is merely recorded as the last channel.
            mDevCh = (short)usCh;
            mNowEventInfo = null;

            ushort codeSum = 0;

            //IOLが違うときは、gridを削除
            if (( mch0UnitChgFlag )&&( mch1UnitChgFlag ))
            {
                // Old rows are removed before the lookup; this same both-flags case always reaches
                // UpdatePage in the final branch below.
                this.eventGrid.Rows.Clear();
            }

            //イベントコード情報取得
            EventDataInfo info = DataManager.SelectEventDataInfo(mStartIoNum, mUnitID, mDevCh);
            if (info != null)
            {
                // A successful lookup is loaded into the reused mEventInfo rather than kept
                // directly.
                mEventInfo.SetEventDataInfo(info);      //イベントコード情報を設定
                mNowEventInfo = mEventInfo;
            }
            else
            {
                // No master info for this unit: an empty code list, which UpdatePage draws from
                // the channel's stock alone.
                mNowEventInfo = new EventDataInfo() { eventCode = new ushort[0] };
            }

            // Adds codes only until the first non-zero one, so codeSum is non-zero exactly when
            // that array holds any non-zero code; the cast back to ushort cannot wrap here.
            for (int i = 0; i < mNowEventInfo.eventCode.Length; i++)
            {
                codeSum = (ushort)(codeSum + mNowEventInfo.eventCode[i]);
                if (mNowEventInfo.eventCode[i] != 0)
                {
                    break;
                }
            }
            // Also adds the first non-zero code of the selected channel's pending device stock, so
            // codes parked by EventCodeStock trigger a redraw too. Example: event codes {0, 0} and
            // a device stock starting with 0x1234 give codeSum 0x1234.
            if ( mDevCh == 0 )
            {
                for (int i = 0; i < mDeviceCh0EventCodeStock.Length; i++)
                {
                    codeSum = (ushort)(codeSum + mDeviceCh0EventCodeStock[i]);
                    if (mDeviceCh0EventCodeStock[i] != 0)
                    {
                        break;
                    }
                }
            }
            else if ( mDevCh == 1 )
            {
                for (int i = 0; i < mDeviceCh1EventCodeStock.Length; i++)
                {
                    codeSum = (ushort)(codeSum + mDeviceCh1EventCodeStock[i]);
                    if (mDeviceCh1EventCodeStock[i] != 0)
                    {
                        break;
                    }
                }
            }
            // Redraws when there are codes, when the channel differs from the one last drawn, or
            // when both unit-change flags are set; in every other case the grid keeps its rows.
            if (codeSum != 0)
            {
                UpdatePage();
            }
            else if( mDevCh != mDisDevCh )
            {
                UpdatePage();
            }
            else
            {
                if (( mch0UnitChgFlag )&&( mch1UnitChgFlag ))
                {
                    UpdatePage();
                }
                else
                {
                    //イベント表示の更新が不要な場合は何もしない
                }
            }
            
        }

        //ページの更新を行う
        public void UpdatePage()
        {
            // With no event data and the channel's unit-change flag clear, only the stored stock
            // is listed; otherwise any pending device codes are merged into the stock first. Rows
            // are numbered k+1 by stock index, so index 0 shows as row 1, and listing stops at the
            // first zero entry. A channel other than 0 or 1 draws nothing but is still recorded in
            // mDisDevCh.
            int rowNo;

            if ( mDevCh == 0 )
            {
                //いずれのUnitもマスタ情報が無い場合
                if (( mNowEventInfo.eventCode.Count() == 0 )&&( mch0UnitChgFlag == false ))
                {
                    for (int k = 0; k < mCh0EventCodeStock.Length; k++)
                    {
                        // Channel 0's list is already on screen, so it is not drawn again.
                        if (ch0EventFlag == true)
                        {
                            break;
                        }
                        if (mCh0EventCodeStock[k] != 0)
                        {
                            if (k == 0)
                            {
                                // Old rows are removed only when index 0 holds a code, that is,
                                // once at the start of each full redraw.
                                this.eventGrid.Rows.Clear();
                            }
                            // X4 gives four upper-case hex digits, for example code 10 shows as
                            // 000A.
                            string sEventCode = mCh0EventCodeStock[k].ToString("X4");            //イベントコード(文字列)

                            // The description comes from the ini file first; an empty string there
                            // falls back to the built-in table.
                            string sEventContent = IniEventContent.Instance.GetEventContent(mCh0EventCodeStock[k]);
                            if ("" == sEventContent)
                            {
                                sEventContent = EventContentTable.GetContentString(mCh0EventCodeStock[k]);
                            }
                            rowNo = k + 1;
                            this.eventGrid.Rows.Add(new object[] { rowNo, sEventCode, sEventContent });      //イベント表示欄に内容反映
                        }
                        else if (mCh0EventCodeStock[k] == 0)
                        {
                            // An empty stock clears the rows of the channel shown before.
                            if (k == 0)
                            {
                                this.eventGrid.Rows.Clear();
                            }
                            // Marks channel 0 as drawn and channel 1 as not drawn, so a later
                            // switch back to channel 1 repaints its list.
                            ch0EventFlag = true;
                            ch1EventFlag = false;
                            break;
                        }
                    }
                }
                else        //マスタ情報が有りの場合
                {
                    //持ち替え設定(1→2)時 （mDeviceCh0EventCodeStock格納済み）
                    if (( mDeviceCh0EventCodeStock[0] != 0 )&&( mDeviceCh0EventCodeStock != mNowEventInfo.eventCode ))
                    {
                        // The != compares array references, so the merge is skipped when the
                        // device stock is the very array held as event data. The merge zeroes the
                        // device stock, so its [0] check prevents a second merge.
                        deviceCh0EventCodeStock();
                    }

                    // Clearing channel 0's flag means a later ChangeIolLinker no longer sees both
                    // unit-change flags set.
                    mch0UnitChgFlag = false;

                    //マスタ情報がある場合、先に設定したイベント情報のクリアを実施
                    if (( mCh0EventCodeStock[0] == 0 ))
                    {
                        // For an empty stock the grid is cleared here and the flags are set, which
                        // makes the loop below break at once.
                        this.eventGrid.Rows.Clear();
                        ch0EventFlag = true;
                        ch1EventFlag = false;
                    }

                    // Count() of a 50-element array is 50, so this test passes whenever the array
                    // is non-empty.
                    if (mCh0EventCodeStock.Count() != 0)
                    {
                        for (int k = 0; k < mCh0EventCodeStock.Length; k++)
                        {
                            if (ch0EventFlag == true)
                            {
                                break;
                            }
                            if (mCh0EventCodeStock[k] != 0)
                            {
                                if (k == 0)
                                {
                                    this.eventGrid.Rows.Clear();
                                }
                                string sEventCode = mCh0EventCodeStock[k].ToString("X4");            //イベントコード(文字列)

                                string sEventContent = IniEventContent.Instance.GetEventContent(mCh0EventCodeStock[k]);
                                if ("" == sEventContent)
                                {
                                    sEventContent = EventContentTable.GetContentString(mCh0EventCodeStock[k]);
                                }
                                rowNo = k + 1;
                                this.eventGrid.Rows.Add(new object[] { rowNo, sEventCode, sEventContent });      //イベント表示欄に内容反映
                            }
                            else if (mCh0EventCodeStock[k] == 0)
                            {
                                // Unlike the no-master branch, reaching a zero entry does not
                                // clear the grid here; the clear for an empty stock is done above.
                                ch0EventFlag = true;
                                ch1EventFlag = false;
                                break;
                            }
                        }
                    }
                }
            }
            else if ( mDevCh == 1 )
            {
                //いずれのUnitもマスタ情報が無い場合
                if (( mNowEventInfo.eventCode.Count() == 0 )&&( mch1UnitChgFlag == false ))
                {
                    // Channel 1 follows the channel 0 path exactly, with the stock arrays and the
                    // two drawn flags swapped.
                    for (int k = 0; k < mCh1EventCodeStock.Length; k++)
                    {
                        if (ch1EventFlag == true)
                        {
                            break;
                        }
                        if (mCh1EventCodeStock[k] != 0)
                        {
                            if (k == 0)
                            {
                                this.eventGrid.Rows.Clear();
                            }
                            string sEventCode = mCh1EventCodeStock[k].ToString("X4");            //イベントコード(文字列)

                            string sEventContent = IniEventContent.Instance.GetEventContent(mCh1EventCodeStock[k]);
                            if ("" == sEventContent)
                            {
                                sEventContent = EventContentTable.GetContentString(mCh1EventCodeStock[k]);
                            }
                            rowNo = k + 1;
                            this.eventGrid.Rows.Add(new object[] { rowNo, sEventCode, sEventContent });      //イベント表示欄に内容反映
                        }
                        else if (mCh1EventCodeStock[k] == 0)
                        {
                            // An empty stock clears the rows of the channel shown before.
                            if (k == 0)
                            {
                                this.eventGrid.Rows.Clear();
                            }
                            // Marks channel 1 as drawn and channel 0 as not drawn, so switching
                            // back to channel 0 repaints it.
                            ch0EventFlag = false;
                            ch1EventFlag = true;
                            break;
                        }
                    }
                }
                else        //マスタ情報が有りの場合
                {
                    //持ち替え設定(1→2)時 （mDeviceCh1EventCodeStock格納済み）
                    if (( mDeviceCh1EventCodeStock[0] != 0 )&&( mDeviceCh1EventCodeStock != mNowEventInfo.eventCode ))
                    {
                        // Same reference comparison and one-time merge as for channel 0, using the
                        // channel 1 device stock.
                        deviceCh1EventCodeStock();
                    }

                    mch1UnitChgFlag = false;

                    //マスタ情報がある場合、先に設定したイベント情報のクリアを実施
                    if (( mCh1EventCodeStock[0] == 0 ))
                    {
                        this.eventGrid.Rows.Clear();
                        ch0EventFlag = false;
                        ch1EventFlag = true;
                    }

                    if (mCh1EventCodeStock.Count() != 0)
                    {
                        for (int k = 0; k < mCh1EventCodeStock.Length; k++)
                        {
                            if (ch1EventFlag == true)
                            {
                                break;
                            }
                            if (mCh1EventCodeStock[k] != 0)
                            {
                                if (k == 0)
                                {
                                    this.eventGrid.Rows.Clear();
                                }
                                string sEventCode = mCh1EventCodeStock[k].ToString("X4");            //イベントコード(文字列)

                                string sEventContent = IniEventContent.Instance.GetEventContent(mCh1EventCodeStock[k]);
                                if ("" == sEventContent)
                                {
                                    sEventContent = EventContentTable.GetContentString(mCh1EventCodeStock[k]);
                                }
                                rowNo = k + 1;
                                this.eventGrid.Rows.Add(new object[] { rowNo, sEventCode, sEventContent });      //イベント表示欄に内容反映
                            }
                            else if (mCh1EventCodeStock[k] == 0)
                            {
                                ch0EventFlag = false;
                                ch1EventFlag = true;
                                break;
                            }
                        }
                    }
                }
            }

            // Recorded last, after any drawing, so ChangeIolLinker compares the next channel
            // against the one now shown.
            mDisDevCh = mDevCh;
        }

        //unit切り替え情報を格納
        public static void EventCodeStock( short DevCh, ushort[] eventcode )
        {
            // The caller's array itself is kept, not a copy, so the later Array.Clear in the
            // device merge also zeroes the caller's array. An array whose first entry is zero is
            // ignored, eventcode needs at least one element, and a DevCh other than 0 or 1 stores
            // nothing.
            if (( DevCh == 0 )&&( eventcode[0] != 0 ))
            {
                mDeviceCh0EventCodeStock = eventcode;
            }
            if (( DevCh == 1 )&&( eventcode[0] != 0 ))
            {
                mDeviceCh1EventCodeStock = eventcode;
            }
        }

        //unit2で持ち替え設定を実施した場合、unit1側でイベントコード成形
        public void ch0EventCodeStock()
        {
            // Inserts every non-zero code of the current event data at the front of the channel 0
            // stock, pushing the existing entries back by the same count.
            int i = 0;
            int p = mCh0EventCodeStock.Length - 1;
            int j = 0;

            for (i = 0; i < mNowEventInfo.eventCode.Length; i++)
            {
                if (mNowEventInfo.eventCode[i] != 0)
                {
                    j++;
                }
            }
            // With no new codes, both the stock and the drawn flag are left untouched.
            if (j == 0)
            {
                return;
            }

            // Cleared so the next UpdatePage redraws channel 0 with the inserted codes.
            ch0EventFlag = false;

            // The right shift by j runs from the end backwards so no entry is overwritten before
            // it moves. Example with j = 2: i starts at 47 and p at 49, so entries 0..47 move to
            // 2..49 and the old entries 48 and 49 are lost.
            i = mCh0EventCodeStock.Length - (j + 1);

            for (; i >= 0; i--)
            {
                mCh0EventCodeStock[p] = mCh0EventCodeStock[i];
                p--;
            }

            i = 0;

            // New codes are written in reverse order into indexes j-1 down to 0, wherever they sit
            // in the event data.
            for (; i < mNowEventInfo.eventCode.Length; i++)
            {
                if (mNowEventInfo.eventCode[i] != 0)
                {
                    // Example: event data {0x10, 0, 0x20} gives j = 2, then stock[1] = 0x10 and
                    // stock[0] = 0x20.
                    mCh0EventCodeStock[--j] = mNowEventInfo.eventCode[i];
                }
            }
        }

        //unit1で持ち替え設定を実施した場合、unit2側でイベントコード成形
        public void ch1EventCodeStock()
        {
            // Same insertion as ch0EventCodeStock, applied to the channel 1 stock and its drawn
            // flag.
            int i = 0;
            int p = mCh1EventCodeStock.Length - 1;
            int j = 0;

            for (i = 0; i < mNowEventInfo.eventCode.Length; i++)
            {
                if (mNowEventInfo.eventCode[i] != 0)
                {
                    j++;
                }
            }
            if (j == 0)
            {
                return;
            }

            ch1EventFlag = false;

            i = mCh1EventCodeStock.Length - (j + 1);

            for (; i >= 0; i--)
            {
                mCh1EventCodeStock[p] = mCh1EventCodeStock[i];
                p--;
            }

            i = 0;

            for (; i < mNowEventInfo.eventCode.Length; i++)
            {
                if (mNowEventInfo.eventCode[i] != 0)
                {
                    mCh1EventCodeStock[--j] = mNowEventInfo.eventCode[i];
                }
            }
        }

        //持ち替え設定を実施した場合、unit1側でデバイス情報からイベントコード成形
        public void deviceCh0EventCodeStock()
        {
            // Merges the pending device codes into the front of the channel 0 stock in their own
            // order, then zeroes the device stock.
            int i = 0;
            int p = mCh0EventCodeStock.Length - 1;
            int j = 0;

            // j counts only the leading run of non-zero entries; the first zero ends the count.
            for (i = 0; i < mDeviceCh0EventCodeStock.Length; i++)
            {
                if (mDeviceCh0EventCodeStock[i] != 0)
                {
                    j++;
                }
                else if (mDeviceCh0EventCodeStock[i] == 0)
                {
                    break;
                }
            }
            if (j == 0)
            {
                return;
            }

            ch0EventFlag = false;

            // Same backward right shift by j as in ch0EventCodeStock.
            i = mCh0EventCodeStock.Length - (j + 1);

            for (; i >= 0; i--)
            {
                mCh0EventCodeStock[p] = mCh0EventCodeStock[i];
                p--;
            }

            i = 0;

            for (; i < mDeviceCh0EventCodeStock.Length; i++)
            {
                if (mDeviceCh0EventCodeStock[i] != 0)
                {
                    // Each code is copied to the same index, keeping device order. Example: device
                    // stock {0x11, 0x22, 0, ...} gives j = 2, old entries 0..47 move to 2..49,
                    // then stock[0] = 0x11 and stock[1] = 0x22.
                    mCh0EventCodeStock[i] = mDeviceCh0EventCodeStock[i];
                }
            }
            // Zeroing makes UpdatePage's [0] != 0 check fail next time, and through the shared
            // reference it also clears the array that was passed to EventCodeStock.
            Array.Clear(mDeviceCh0EventCodeStock, 0, mDeviceCh0EventCodeStock.Length);
        }

        //持ち替え設定を実施した場合、unit2側でデバイス情報からイベントコード成形
        public void deviceCh1EventCodeStock()
        {
            // Same merge as deviceCh0EventCodeStock, applied to the channel 1 stocks and flag.
            int i = 0;
            int p = mCh1EventCodeStock.Length - 1;
            int j = 0;

            for (i = 0; i < mDeviceCh1EventCodeStock.Length; i++)
            {
                if (mDeviceCh1EventCodeStock[i] != 0)
                {
                    j++;
                }
                else if (mDeviceCh1EventCodeStock[i] == 0)
                {
                    break;
                }
            }
            if (j == 0)
            {
                return;
            }

            ch1EventFlag = false;

            i = mCh1EventCodeStock.Length - (j + 1);

            for (; i >= 0; i--)
            {
                mCh1EventCodeStock[p] = mCh1EventCodeStock[i];
                p--;
            }

            i = 0;

            for (; i < mDeviceCh1EventCodeStock.Length; i++)
            {
                if (mDeviceCh1EventCodeStock[i] != 0)
                {
                    mCh1EventCodeStock[i] = mDeviceCh1EventCodeStock[i];
                }
            }
            Array.Clear(mDeviceCh1EventCodeStock, 0, mDeviceCh1EventCodeStock.Length);
        }
    }
}
