/*
 * Drives IO-Link device access through the linker's parameter area. A request is staged by writing
 * the command, index, subindex and sizes into parameter groups 17, 3, 4 and 2. A trigger in group
 * 18 plus an InstructionSequence.ParameterAccess write/read pair starts it, and
 * CompletParameterStatus polls groups 2 and 18 until both status bits clear, after which the
 * result words come from the transfer area. SelectDevice must run first to store the start I/O
 * number, unit ID and channel; the channel chooses between two command numbers. Process input is
 * read as bits or words from buffer memory, event flags are static and shared across instances,
 * and long transfers are split into 20-byte pieces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using IOLCfgTool.FileControl;
using IOLCfgTool.DataManagement;

namespace IOLCfgTool.Communication
{
    /// <summary>
    /// デバイスパラメータにアクセスし、情報を転送する
    /// </summary>
    public class IollDeviceSequence
    {
        #region enum
        /// <summary>
        /// チャンネル
        /// </summary>
        public enum EnumCh
        {
            CH0 = 0,
            CH1 = 1
        }
        /// <summary>
        /// 処理結果
        /// </summary>
        public enum EnumResult
        {
            /// <summary>
            /// 成功
            /// </summary>
            SUCCESS = 0,
            /// <summary>
            /// 失敗
            /// </summary>
            FAILED,
            /// <summary>
            /// パラメータエラー
            /// </summary>
            PARAMETER_ERR = 10,
            /// <summary>
            /// タイムアウトエラー
            /// </summary>
            TIMEOUT_ERR,
            /// <summary>
            /// UnitIDname不一致エラー
            /// </summary>
            UNITID_MISMATCH_ERR,
            /// <summary>
            /// Data不正エラー
            /// </summary>
            DATA_INVALID_ERR,
        }
        #endregion

        #region 構造体

        /// <summary>
        ///Odリードリクエストコマンド
        /// </summary>
        public struct ST_ODREQUESTCOMMAND
        {
            /// <summary>
            /// リクエストコマンドインデックス
            /// </summary>
            public UInt16 usIndex;
            /// <summary>
            /// リクエストコマンドサブインデックス
            /// </summary>
            public UInt16 usSubIndex;
        }
        #endregion

        #region 変数
        /// <summary>
        /// イベントコードフラグ
        /// </summary>
        private static bool ch0EventFlag;
        /// <summary>
        /// イベントコードフラグ
        /// </summary>
        private static bool ch1EventFlag;
        /// <summary>
        /// イベントコードフラグを設定したユニット
        /// </summary>
        private static string eventFlagUnit;
        /// <summary>
        /// スタートI/O番号
        /// </summary>
        private string mStartIoNum { get; set; }
        /// <summary>
        /// UnitID
        /// </summary>
        private UInt16 mUnitID { get; set; }
        /// <summary>
        /// CH
        /// </summary>
        private UInt16 mDevCh { get; set; }


        #endregion
        #region 対象を選択する

        /// <summary>
        /// 対象となるデバイスを選択
        /// </summary>
        /// <param name="startIoNumber">スタートI/O番号</param>
        /// <param name="unitID">UnitID</param>
        /// <param name="devCh">デバイスCH</param>
        /// <returns>処理結果</returns>
        public int SelectDevice(string startIoNumber, UInt16 unitID, UInt16 devCh)
        {
            int ret = 0;

            //1chしか存在しない
            if (1 < devCh)
            {
                // Only channels 0 and 1 are accepted; a larger value is rejected before the
                // parameter memory is touched, and the stored target stays unchanged.
                return (int)EnumResult.PARAMETER_ERR;
            }

            //対象のパラメータメモリの指定
            ret = ParameterAreaControl.Instance.SelectParamMemoryNumber(startIoNumber, unitID);
            if (0 != ret)
            {
                //リンカパラメータメモリ指定失敗
                return ret;
            }

            //スタートI/O番号・UnitIDを保存
            mStartIoNum = startIoNumber;
            mUnitID = unitID;
            // mDevCh chooses the command numbers in GetEventData and GetIndexListInfo: 1 picks the
            // second set (51, 49), any other value the first (3, 1).
            mDevCh = devCh;
            return ret;
        }

        /// <summary>
        /// 対象となるデバイスを選択
        /// </summary>
        /// <param name="devCh">デバイスCH</param>
        /// <returns>処理結果</returns>
        public int SelectDeviceCH(UInt16 devCh)
        {
            //1chしか存在しない
            if (1 < devCh)
            {
                return (int)EnumResult.PARAMETER_ERR;
            }
            // Changes only the channel; the start I/O number and unit ID from SelectDevice stay in
            // use, and no parameter memory is reselected.
            mDevCh = devCh;
            return 0;
        }

        #endregion

        #region プロセスデータ入力情報取得

        /// <summary>
        /// プロセスデータ入力情報取得(ビットデータ用)
        /// </summary>
        /// <param name="bitInput">プロセスデータ入力情報</param>
        /// <returns>処理結果</returns>
        public int GetProcessDataInfo(out Byte[] bitInput)
        {
            //プロセスデータ入力情報
            bitInput = null;
            //処理結果
            int ret = (int)EnumResult.SUCCESS;


            UInt16 TotalBit;            //総ビット数
            UInt16 dummy;               //ダミー
            //デバイス情報
            IolLinkerInfo setInfo = DataManager.SelectIolLinkerInfo(mStartIoNum, mUnitID);
            // With bit communication set to 1, the count comes from stored settings: both
            // channels' device I/O counts plus one for each channel whose mode is 3 or 4. For
            // example, counts 4 and 2 with ch0 mode 3 give 7.
            if (1 == setInfo.setting1Info.sensBitComm)
            {
                TotalBit = (UInt16)(setInfo.setting2Info.ch0DevIoNum + setInfo.setting2Info.ch1DevIoNum);
                if ((3 == setInfo.setting1Info.ch0CommMode) || (4 == setInfo.setting1Info.ch0CommMode))
                {
                    TotalBit += 1;
                }
                if ((3 == setInfo.setting1Info.ch1CommMode) || (4 == setInfo.setting1Info.ch1CommMode))
                {
                    TotalBit += 1;
                }
            }
            else
            {
                // Without bit communication the linker reports the total bit count; the other
                // three outputs are discarded.
                ret = ParameterAreaControl.Instance.GetIoNumPatternBit(out TotalBit, out dummy, out dummy, out dummy);
                if (0 != ret)
                {
                    return ret;
                }
            }
            //データチェック
            if ((10 < TotalBit) && (mUnitID >= 0x600))
            {
                // For unit IDs of 0x600 and above, more than 10 bits is rejected and bitInput
                // stays null.
                return (int)EnumResult.DATA_INVALID_ERR;
            }
            if (0 == TotalBit)
            {
                // Zero bits counts as success with bitInput still null, so callers must handle a
                // null array.
                return (int)EnumResult.SUCCESS;
            }

            //出力情報を作成
            bitInput = new Byte[TotalBit];

            UInt16 addr;                //EzLibリトルエンディアンバッファメモリアドレス
            int data;                   //取得データ
            int bitCnt;                 //ビットカウンタ
            int j;                      //ループカウンタ

            //ビットデータ変数向けに調整
            if (mUnitID >= 0x600)
            {
                // Units at 0x600 and above are addressed relative to 0x600: the word is offset /
                // 16 and the first bit is offset % 16. For example, 0x623 gives word 2, bit 3.
                addr = (UInt16)(((mUnitID - 0x600) / 16));
                bitCnt = (mUnitID - 0x600) % 16;
            }
            else if (1 == setInfo.setting1Info.sensBitComm)
            {
                // With bit communication the word is 0x8 plus (unit - 0x200) / 16. For example,
                // 0x212 gives word 9, bit 2.
                addr = (UInt16)(0x8 + ((mUnitID - 0x200) / 16));
                bitCnt = (mUnitID - 0x200) % 16;
            }
            else if (0 != setInfo.setting1Info.useCHSetting)
            {
                // The remaining cases also count from 0x200 and add a word offset: 1 when
                // useCHSetting is nonzero, 2 for 32 or more bits, 1 for 16 to 31 bits, and 0 below
                // 16.
                addr = (UInt16)(((mUnitID - 0x200) / 16) + 1);
                bitCnt = (mUnitID - 0x200) % 16;
            }
            else if (TotalBit >= 32)
            {
                addr = (UInt16)(((mUnitID - 0x200) / 16) + 2);
                bitCnt = (mUnitID - 0x200) % 16;
            }
            else if (TotalBit >= 16)
            {
                addr = (UInt16)(((mUnitID - 0x200) / 16) + 1);
                bitCnt = (mUnitID - 0x200) % 16;
            }
            else
            {
                addr = (UInt16)((mUnitID - 0x200) / 16);
                bitCnt = (mUnitID - 0x200) % 16;
            }

            //設定したデータ数分取得する
            for (int i = 0; i < TotalBit; )
            {
                //データ取得
                ret = EZSocketControl.ReadBufferMemory(mStartIoNum, addr, out data);
                // A failed read returns at once; bitInput then keeps the bits filled so far and
                // zeros after them.
                if(0 != ret)
                {
                    return ret;
                }
                // Only the first word starts partway in, at bitCnt; after it bitCnt is reset to 0,
                // so each following word is read from bit 0.
                data >>= bitCnt;
                for (j = bitCnt; j < 16; j++)
                {
                    // Stops partway through a word once TotalBit values are stored, which also
                    // ends the outer loop. For example, 7 bits starting at bit 12 take bits 12 to
                    // 15 of the first word and bits 0 to 2 of the next.
                    if (i >= TotalBit)
                    {
                        break;
                    }
                    //入力データに設定する
                    bitInput[i] = (Byte)(data & 0x01);
                    // Each stored element is 0 or 1, in order from the lowest bit upward.
                    data >>= 1;
                    i++;
                }
                //次のアドレスを指示する
                addr++;
                bitCnt = 0;
            }

            // Always 0 at this point, because every failed read has already returned.
            return ret;
        }

        /// <summary>
        /// プロセスデータ入力情報取得(WORDデータ用)
        /// </summary>
        /// <param name="wordInput">プロセスデータ入力情報</param>
        /// <param name="setInfo">デバイス情報</param>
        /// <param name="devCh">CH</param>
        /// <returns>処理結果</returns>
        public int GetProcessDataInfo(out UInt16[] wordInput, IolLinkerInfo setInfo, UInt16 devCh)
        {
            int ret = 0;                //処理結果
            // Channel 1's words go 4 slots after channel 0's; a stride of 0 puts them in the same
            // slots as channel 0.
            UInt16 chStride = 4;           //CH間隔
            wordInput = null;
            // Only channel 1 reads group 2. The new IolLinkerSequence reselects the parameter
            // memory using the stored start I/O number and unit ID.
            if (1 == devCh)
            {
                UInt16 dummy = 0xFFFF;          //ダミー
                UInt16 useCHSetting;            //使用チャンネル設定
                //インスタンスを生成
                IolLinkerSequence linker = new IolLinkerSequence();
                //対象を選択する
                ret = linker.SelectLinker(mStartIoNum, mUnitID);
                if (0 != ret)
                {
                    return ret;
                }
                // The fourth group 2 output is the same channel setting selection that
                // GetSetting1Info stores as useCHSetting; a value of 2 selects the zero stride.
                ret = ParameterAreaControl.Instance.GetParameter2(out dummy, out dummy, out dummy, out useCHSetting, out dummy, out dummy, out dummy);
                if (0 != ret)
                {
                    return ret;
                }
                //synchronized communication
                if (2 == useCHSetting)
                {
                    chStride = 0;
                }
            }

            UInt16 addr;                //EzLibリトルエンディアンバッファメモリアドレス
            int data;                   //取得データ
            // wordInput gets 4 elements per deviceInfo entry; each value goes to slot devChCnt +
            // devCh * chStride, so channel 1 with stride 4 writes slots 4 to 7.
            UInt16 devChCnt;            //チャネル数                
            //入力情報を作成
            wordInput = new UInt16[4 * setInfo.deviceInfo.Length];
            //チャネル全てをループ
            for (devChCnt = 0; devChCnt < 4; devChCnt++)
            {
                //通信モード条件
                if (mUnitID >= 0x600)
                {
                    //EzLibリトルエンディアン対象アドレス
                    addr = (UInt16)((mUnitID - 0x600) + devChCnt + devCh * chStride);
                    //プロセスデータ入力情報(8-11)
                    ret = EZSocketControl.ReadBufferMemory(mStartIoNum, (UInt16)(0x200 + addr), out data);
                    if (0 != ret)
                    {
                        return ret;
                    }
                    // Four consecutive buffer words are read from 0x200 plus the offset. For
                    // example, unit 0x602 on channel 1 with stride 4 reads 0x206 to 0x209 into
                    // slots 4 to 7.
                    wordInput[devChCnt + devCh * chStride] = (UInt16)data;
                }
                //NON連続通信モード条件
                else
                if (mUnitID < 0x600)
                {
                    //プロセスデータ入力情報(ch0:8-11,ch1:12-15)
                    int[] area;
                    ret = ParameterAreaControl.Instance.GetParameterStrageArea(out area);
                    if (0 != ret)
                    {
                        return ret;
                    }
                    // Below 0x600 only one word is taken, from the storage area element at
                    // LinkSensingIndex28h, and the break leaves the other slots at zero.
                    wordInput[devChCnt + devCh * chStride] = (UInt16)area[RuleManager.ConstDefine.LinkSensingIndex28h];
                    break;
                }
            }
            return ret;
        }

        #endregion

        #region イベントコードを取得する

        /// <summary>
        /// イベント情報の取得
        /// </summary>
        /// <param name="statusCode">イベントコード</param>
        /// <param name="eventCode">追加情報</param>
        /// <param name="devCh">デバイスCH</param>
        /// <returns>処理結果</returns>
        public int GetEventData(out UInt16 statusCode, out UInt16[] eventCode, out UInt16 devCh)
        {
            int ret;
            UInt16 detailStatus;            //コンドロールパラメータ状態詳細
            UInt16 index = 0;               //インデックス
            UInt16 subIndex = 0;            //サブインデックス
            UInt16[] transData = new UInt16[5];//転送データ
            eventCode = null;
            statusCode = 0;
            // All outputs are set first, so every early return gives null event codes, status 0
            // and channel 0 unless set later.
            devCh = 0;
            //ステータス詳細取得
            ret = ParameterAreaControl.Instance.GetStatusDetel(out detailStatus);
            if (0 != ret)
            {
                //ステータス詳細取得失敗
                return ret;
            }
            // Bit 0x0100 of the detailed status means an event is pending; when it is clear, or
            // another unit is polled, both channel flags are reset so the next event is read again.
            if (eventFlagUnit != mStartIoNum + ":" + mUnitID)
            {
                ch0EventFlag = false;
                ch1EventFlag = false;
                // The key joins the start I/O number and the decimal unit ID (0x600 appears as
                // 1536), so flags set for one unit are never read for another.
                eventFlagUnit = mStartIoNum + ":" + mUnitID;
            }
            if ((detailStatus & 0x0100) == 0)
            {
                //事象なし
                if (ch0EventFlag)
                {
                    ch0EventFlag = false;
                }
                if (ch1EventFlag)
                {
                    ch1EventFlag = false;
                }
                return (int)EnumResult.SUCCESS;
            }
            // Channel 1 uses command 51 (0x33); every other channel value uses command 3.
            UInt16 command = (ushort)(mDevCh != 1 ? 3 : 51);
            //ch0フラグありかつ読み込み要求CH0(0x03)
            if (ch0EventFlag && (command == 3))
            {
                devCh = 0;
                // Once a read on this channel returns a first word of 0, later calls made while
                // the event bit stays set return at once with null codes and send no new request.
                return (int)EnumResult.SUCCESS;
            }
            //ch1フラグありかつ読み込み要求CH1(0x33)
            else if (ch1EventFlag && (command == 51))
            {
                devCh = 1;
                return (int)EnumResult.SUCCESS;
            }
            // Six elements are allocated but only the first five are filled from transData, so
            // eventCode[5] is always 0.
            eventCode = new ushort[6];
            index = 0;
            //引数ＤＰＭ書込み
            ret = GetTransferData(command, index, subIndex, out transData);
            // On a failed exchange the channel is still reported, and eventCode stays a
            // six-element array of zeros.
            if (0 != ret)
            {
                if (command == 3)
                {
                    devCh = 0;
                }
                else if (command == 51)
                {
                    devCh = 1;
                }
                return ret;
            }
            for (int i = 0; i < transData.Length; i++)
            {
                eventCode[i] = transData[i];
            }
            //転送データが“0”の場合
            if (0 == transData[0])
            {
                // A first word of 0 sets only the flag of the channel just read and clears the
                // other one.
                if (command == 3)
                {
                    ch0EventFlag = true;
                    ch1EventFlag = false;
                }
                else if (command == 51)
                {
                    ch0EventFlag = false;
                    ch1EventFlag = true;
                }
            }
            if (command == 3)
            {
                devCh = 0;
            }
            else if (command == 51)
            {
                devCh = 1;
            }
            return (int)EnumResult.SUCCESS;
        }

        #endregion

        #region エラーコードを取得する

        /// <summary>
        /// エラーコードの取得
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <returns>処理結果</returns>
        public int GetErrorCode(out UInt16 errorCode)
        {
            errorCode = 0;
            //エラーコードの取得
            int ret = ParameterAreaControl.Instance.GetParameter16(out errorCode);
            if (0 != ret)
            {
                //エラーコード要求失敗
                return ret;
            }
            // Success only means the group 16 read worked; errorCode itself may be nonzero.
            return (int)EnumResult.SUCCESS;
        }

        #endregion

        #region パラメータデータのアクセス機能

        /// <summary>
        /// パラメータデータの送付(引数データ送信・結果データ受信)
        /// </summary>
        /// <param name="command">コマンド</param>
        /// <param name="index">インデックス</param>
        /// <param name="subIndex">サブインデックス</param>
        /// <param name="transData">転送データ</param>
        /// <returns>処理結果</returns>
        public int GetTransferData(UInt16 command, UInt16 index, UInt16 subIndex, out UInt16 transData)
        {
            // All four GetTransferData overloads share one exchange order: stage the request; set
            // trigger 1, which also runs the ParameterAccess pair; wait in CompletParameterStatus;
            // read 11 transfer words; check word 0; then call SetResponseTrigger(0).
            transData = 0;
            //リクエストコマンド設定保存
            int ret = SetRequestCommand(command, index, subIndex);
            if (0 != ret)
            {
                //リクエストコマンド設定失敗
                return ret;
            }

            //応答トリガを設定
            ret = SetResponseTrigger(1);
            if (0 != ret)
            {
                //応答トリガ設定失敗
                return ret;
            }
            //完了判定処理
            ret = CompletParameterStatus();
            if (0 != ret)
            {
                return ret;
            }

            //転送データを確認する
            UInt16[] inputData = new UInt16[11];
            ret = ParameterAreaControl.Instance.GetParameterTransData(inputData);
            if (0 != ret)
            {
                return ret;
            }
            //応答コードNG時パラメータ結果確認
            if (0 != inputData[0])
            {
                // A nonzero response code in word 0 gives FAILED; the code itself is not returned,
                // unlike the list overload.
                return (int)EnumResult.FAILED;
            }
            //転送データ取得
            transData = inputData[1];
            //応答トリガを設定
            ret = SetResponseTrigger(0);
            // SetResponseTrigger(0) returns success without writing anything, so this closing step
            // cannot fail.
            if (0 != ret)
            {
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// パラメータデータの操作(結果データ受信のみ)
        /// </summary>
        /// <param name="command">コマンド</param>
        /// <param name="transData">転送データ</param>
        /// <returns>処理結果</returns>
        public int GetTransferData(UInt16 command, out UInt16[] transData)
        {
            UInt16 indexDmy = 0;             //インデックスダミー
            UInt16 subIndexDmy = 0;          //サブインデックスダミー
            //リクエストコマンドを設定
            int ret = SetRequestCommand(command, indexDmy, subIndexDmy);
            // transData is allocated before the first check, so callers get a zeroed two-element
            // array even when staging fails.
            transData = new UInt16[2];
            if (EnumResult.SUCCESS != (EnumResult)ret)
            {
                return ret;
            }
            ret = SetResponseTrigger(1);
            if (EnumResult.SUCCESS != (EnumResult)ret)
            {
                return ret;
            }

            ret = CompletParameterStatus();
            if (EnumResult.SUCCESS != (EnumResult)ret)
            {
                return ret;
            }
            //アプリケーションパラメータエリア転送データを取得する
            UInt16[] inputData = new UInt16[11];
            ret = ParameterAreaControl.Instance.GetParameterTransData(inputData);
            if (EnumResult.SUCCESS != (EnumResult)ret)
            {
                //アプリケーションパラメータ転送データ取得失敗
                return ret;
            }
            //パラメータ結果確認
            if (0 != inputData[0])
            {
                //応答コードエラー
                return (int)EnumResult.FAILED;
            }

            //TRANS_DATA_STが"2"の場合 : 識別情報
            int i;
            for (i = 0; i < inputData.Length; i++)
            {
                if (inputData[i] != 0)
                {
                    break;
                }
            }
            // Returns transfer words 1 and 2 in order; word 0 is the response code already
            // checked.
            transData[0] = inputData[1];
            transData[1] = inputData[2];
            ret = SetResponseTrigger(0);
            if (EnumResult.SUCCESS != (EnumResult)ret)
            {
                return ret;
            }
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// パラメータデータの操作(結果データ受信のみ)
        /// </summary>
        /// <param name="command">コマンド</param>
        /// <param name="index">インデックス</param>
        /// <param name="subIndex">サブインデックス</param>
        /// <param name="transData">転送データ配列（5要素）</param>
        /// <returns>処理結果</returns>
        public int GetTransferData(UInt16 command, UInt16 index, UInt16 subIndex, out UInt16[] transData)
        {
            transData = new ushort[5];
            //コマンドを設定
            int ret = SetRequestCommand(command, index, subIndex);
            if (0 != ret)
            {
                return ret;
            }
            ret = SetResponseTrigger(1);
            if (0 != ret)
            {
                return ret;
            }
            ret = CompletParameterStatus();
            if (0 != ret)
            {
                return ret;
            }
            //転送データ情報を取得する
            UInt16[] inputData = new UInt16[11];
            ret = ParameterAreaControl.Instance.GetParameterTransData(inputData);
            if (0 != ret)
            {
                return ret;
            }
            //応答コード確認
            if (0 != inputData[0])
            {
                return (int)EnumResult.FAILED;
            }
            // Only the even transfer words 2, 4, 6, 8 and 10 are copied into the five outputs; the
            // odd words 1 to 9 are skipped.
            transData[0] = inputData[2];
            transData[1] = inputData[4];
            transData[2] = inputData[6];
            transData[3] = inputData[8];
            transData[4] = inputData[10];
            //シングルコマンド向けレスポンストリガを設定
            ret = SetResponseTrigger(0);
            if (0 != ret)
            {
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// パラメータデータの操作(結果データ受信のみ)
        /// </summary>
        /// <param name="command">コマンド</param>
        /// <param name="index">インデックス</param>
        /// <param name="subIndex">サブインデックス</param>
        /// <param name="transData">転送データリスト</param>
        /// <param name="transDataSize">転送データサイズ</param>
        /// <returns>処理結果</returns>
        public int GetTransferData(UInt16 command, UInt16 index, UInt16 subIndex, List<UInt16> transData, out UInt16 transDataSize)
        {
            int ret = 0;                //処理結果
            UInt16 totalSize = 0;       //転送サイズ合計
            UInt16 transSize = 0;       //転送データ数
            //転送情報クリア
            transData.Clear();
            transDataSize = 0;
            //データ長取得
            ret = InquiryTransferDataSize(command, index, subIndex, out totalSize);
            if (0 != ret)
            {
                //データ長取得失敗
                return ret;
            }
            // totalSize is a byte count: pieces are at most 20 bytes, and each piece adds (size +
            // 1) / 2 words.
            transDataSize = totalSize;
            if (0 == totalSize)
            {
                //リストを空ける(GUIで対処)
                transData.Add(0);
                // A zero size still returns one element of 0, so the list is never empty on
                // success.
                return (int)EnumResult.SUCCESS;
            }

            //指定サイズごとに
            for (int i = 0; i < totalSize; i += 20)
            {
                // Example with 45 bytes: i = 0 requests 20 with start flag 1, i = 20 requests 20
                // with flag 0, and i = 40 requests the last 5 with flag 0; the list gets 10 + 10 +
                // 3 words. Sizes up to 20 use one request with piece size 0 and flag 0.
                if (0 == i)
                {
                    if (20 >= totalSize)
                    {
                        //分割なしリクエスト
                        ret = SetRequestCommand(command, index, subIndex, 0, totalSize, 0);
                        transSize = totalSize;
                    }
                    else
                    {
                        //転送データ数
                        transSize = 20;
                        //分割ありリクエスト
                        ret = SetRequestCommand(command, index, subIndex, transSize, totalSize, 1);
                    }
                }
                else
                {
                    if ((totalSize - i) < 20)
                    {
                        //転送データ数
                        transSize = (UInt16)(totalSize - i);
                        //分割ありリクエスト
                        ret = SetRequestCommand(command, index, subIndex, transSize, totalSize, 0);
                    }
                    else
                    {
                        //転送データ数
                        transSize = 20;
                        //分割ありリクエスト
                        ret = SetRequestCommand(command, index, subIndex, transSize, totalSize, 0);
                    }
                }
                if (0 != ret)
                {
                    return ret;
                }

                //応答トリガを設定
                ret = SetResponseTrigger(1);
                if (0 != ret)
                {
                    return ret;
                }
                //完了判定処理
                ret = CompletParameterStatus();
                if (0 != ret)
                {
                    return ret;
                }
                int j;
                UInt16[] inputData = new UInt16[11];
                //転送データ取得
                ret = ParameterAreaControl.Instance.GetParameterTransData(inputData);
                if (0 != ret)
                {
                    return ret;
                }
                //パラメータ結果確認
                if (0 != inputData[0])
                {
                    // Response code 10252 returns word 1 as the result; any other nonzero code is
                    // returned as is, so callers can get device codes rather than EnumResult
                    // values.
                    if (10252 == inputData[0])
                    {
                        ret = inputData[1];
                        return ret;
                    }
                    ret = inputData[0];
                    return ret;
                }
                //応答トリガを設定
                ret = SetResponseTrigger(0);
                if (0 != ret)
                {
                    return ret;
                }

                //転送データを確認する
                for (j = 1; j <= ((ushort)(transSize + 1) >> 1); j++)
                {
                    // Words are appended from transfer word 1 onward, since word 0 holds the
                    // response code; a 20-byte piece fills words 1 to 10.
                    transData.Add(inputData[j]);
                }
            }

            // On an error return, the list keeps the words of pieces already read and
            // transDataSize already holds the total size.
            return ret;
        }
        #endregion

        #region パラメータデータビットアクセス(書き込みのみ)

        /// <summary>
        /// パラメータデータビットアクセス(書き込みのみ)
        /// </summary>
        /// <param name="command">コマンド</param>
        /// <param name="index">インデックス</param>
        /// <param name="subIndex">サブインデックス</param>
        /// <param name="transData">転送データ</param>
        /// <returns>処理結果</returns>
        public int SetTransferData(UInt16 command, UInt16 index, UInt16 subIndex, UInt16 transData)
        {
            UInt16[] outputData;
            int ret = SetRequestCommand(command, index, subIndex);
            if (0 != ret)
            {
                //リクエストコマンド設定失敗
                return ret;
            }
            //アプリケーションパラメータエリア転送データ設定の出力情報を作成する
            outputData = new UInt16[1];
            outputData[0] = transData;
            //アプリケーションパラメータエリア転送データを設定
            ret = ParameterAreaControl.Instance.SetParameterTransData(outputData);
            if (0 != ret)
            {
                //アプリケーションパラメータ転送データ設定失敗
                return ret;
            }
            //応答トリガを設定
            ret = SetResponseTrigger(1);
            if (0 != ret)
            {
                //応答トリガ設定失敗
                return ret;
            }
            //完了判定処理
            ret = CompletParameterStatus();
            if (0 != ret)
            {
                //完了判定処理失敗
                return ret;
            }
            //応答トリガを設定
            ret = SetResponseTrigger(0);
            if (0 != ret)
            {
                //応答トリガ設定失敗
                return ret;
            }
            //転送データを確認する
            UInt16[] inputData = new UInt16[2];
            // Unlike the reads, the trigger step runs before the response is fetched; only two
            // words are read, and word 1 is the one checked.
            ret = ParameterAreaControl.Instance.GetParameterTransData(inputData);
            if (0 != ret)
            {
                //アプリケーションパラメータ転送データ取得失敗
                return ret;
            }
            //アプリケーションパラメータエリア転送データ確認
            if (0 != inputData[1])
            {
                //応答コードエラー
                return (int)EnumResult.FAILED;
            }
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// パラメータデータビットアクセス(書き込みのみ)
        /// </summary>
        /// <param name="command">コマンド</param>
        /// <param name="index">インデックス</param>
        /// <param name="subIndex">サブインデックス</param>
        /// <param name="transData">転送データ配列（2要素）</param>
        /// <returns>処理結果</returns>
        public int SetTransferData(UInt16 command, UInt16 index, UInt16 subIndex, UInt16[] transData)
        {
            UInt16[] outputData;
            //リクエストコマンドを設定
            int ret = SetRequestCommand(command, index, subIndex);
            if (0 != ret)
            {
                //リクエストコマンド設定失敗
                return ret;
            }
            //アプリケーションパラメータエリア転送データ設定の出力情報を作成する
            outputData = new UInt16[2];
            // Exactly two words are copied, so transData must hold at least two elements.
            outputData[0] = transData[0];
            outputData[1] = transData[1];
            //アプリケーションパラメータエリア転送データを設定
            ret = ParameterAreaControl.Instance.SetParameterTransData(outputData);
            if (0 != ret)
            {
                //アプリケーションパラメータ転送データ設定失敗
                return ret;
            }
            //応答トリガを設定
            ret = SetResponseTrigger(1);
            if (0 != ret)
            {
                //応答トリガ設定失敗
                return ret;
            }
            //完了判定処理
            ret = CompletParameterStatus();
            if (0 != ret)
            {
                //完了判定処理失敗
                return ret;
            }
            ret = SetResponseTrigger(0);
            if (0 != ret)
            {
                //応答トリガ設定失敗
                return ret;
            }
            //アプリケーションパラメータエリア転送データの取得を行う配列を準備
            UInt16[] inputData = new UInt16[2];
            ret = ParameterAreaControl.Instance.GetParameterTransData(inputData);
            if (0 != ret)
            {
                //アプリケーションパラメータ転送データ取得失敗
                return ret;
            }
            //アプリケーションパラメータ確認
            if (0 != inputData[1])
            {
                //応答コードエラー
                return (int)EnumResult.FAILED;
            }
            //正常終了
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// パラメータデータビットアクセス(書き込みのみ)
        /// </summary>
        /// <param name="command">コマンド</param>
        /// <param name="index">インデックス</param>
        /// <param name="subIndex">サブインデックス</param>
        /// <param name="transData">転送データリスト</param>
        /// <param name="transSize">転送データサイズ</param>
        /// <returns>処理結果</returns>
        public int SetTransferData(UInt16 command, UInt16 index, UInt16 subIndex, List<UInt16> transData, UInt16 transSize)
        {
            UInt16 sendCnt = 0;        //送信カウント
            int ret = 0;                //処理結果

            // Sends the list in pieces of up to 10 words. The word count comes from
            // transData.Count, while transSize is used only for the size fields of each request.
            for (sendCnt = 0; sendCnt < transData.Count; )
            {
                //10[word]ｻｲｽﾞ分転送
                UInt16 iCnt = (ushort)(transData.Count - sendCnt);
                if (10 < iCnt)
                {
                    iCnt = 10;
                }

                //1回目はコマンドを送る
                if (0 == sendCnt)
                {
                    // Example with 25 bytes in 13 words: the first piece sends 10 words with size
                    // 20 and start flag 1; the second sends 3 words with size 25 - 20 = 5 and flag
                    // 0.
                    if (20 >= transSize)
                    {
                        //分割なしリクエスト
                        ret = SetRequestCommand(command, index, subIndex, 0, transSize, 0);
                    }
                    else
                    {
                        //分割ありリクエスト
                        ret = SetRequestCommand(command, index, subIndex, 20, transSize, 1);
                    }
                }
                else
                {
                    if ((transSize - (sendCnt * 2)) < 20) //20[byte]以下
                    {
                        ret = SetRequestCommand(command, index, subIndex, (ushort)(transSize - (sendCnt * 2)), transSize, 0);
                    }
                    else
                    {
                        //分割ありリクエスト
                        ret = SetRequestCommand(command, index, subIndex, 20, transSize, 0);
                    }
                }
                if (0 != ret)
                {
                    //リクエストコマンド設定失敗
                    return ret;
                }
                UInt16 j;
                // Always a 10-word buffer, so a short last piece is padded with zeros.
                UInt16[] dataTemp = new UInt16[10];

                for (j = 0; j < iCnt; j++)
                {
                    dataTemp[j] = transData[sendCnt + j];
                }
                sendCnt += iCnt;

                //アプリケーションパラメータエリア転送データ設定
                ret = ParameterAreaControl.Instance.SetParameterTransData(dataTemp);
                if (0 != ret)
                {
                    //アプリケーションパラメータ転送データ設定失敗
                    return ret;
                }
                //応答トリガを設定
                ret = SetResponseTrigger(1);
                if (0 != ret)
                {
                    //応答トリガ設定失敗
                    return ret;
                }
                //完了判定処理
                ret = CompletParameterStatus();
                if (0 != ret)
                {
                    //完了判定処理失敗
                    return ret;
                }
                //応答トリガを設定
                ret = SetResponseTrigger(0);
                if (0 != ret)
                {
                    //応答トリガ設定失敗
                    return ret;
                }
            }
            // An empty list skips the loop and returns success without sending any request; no
            // response code is checked on any path.
            return (int)EnumResult.SUCCESS;
        }
        #endregion


        #region その他の

        /// <summary>
        /// Odアクセス用のリクエストコマンド辞書を作成
        /// </summary>
        /// <param name="odAllCmdList">出力：コマンドリスト</param>
        /// <returns>処理結果[0：成功][0以外：異常]</returns>
        public int MakeOdAllReadCommandDictionary(out List<ST_ODREQUESTCOMMAND> odAllCmdList)
        {
            int ret;
            List<ST_ODREQUESTCOMMAND> addList;

            // Starts with fixed indexes, all with subindex 0; the device's vendor list is
            // appended, then the combined list is sorted and duplicates are dropped.
            odAllCmdList = new List<ST_ODREQUESTCOMMAND>
            {
                //基本追加リクエストコマンド
                //ベンダID ボディ 
                new ST_ODREQUESTCOMMAND { usIndex = 0x0000, usSubIndex = 0x00 },
                // デバイスID ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0001, usSubIndex = 0x00 },
                //製品名 ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x000D, usSubIndex = 0x00 },
                //製品ファミリ名 ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x000E, usSubIndex = 0x00 },
                //セーフティ準拠バージョン ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x000F, usSubIndex = 0x00 },
                //ベンダテキスト ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0010, usSubIndex = 0x00 },
                //製品テキスト ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0011, usSubIndex = 0x00 },
                //シリアル番号 ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0012, usSubIndex = 0x00 },
                //ハードウェアリビジョン ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0013, usSubIndex = 0x00 },
                //ファームウェアリビジョン ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0014, usSubIndex = 0x00 },
                //アプリケーションソフトウェアリビジョン ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0015, usSubIndex = 0x00 },
                //ユーザインターフェースプロファイルの名称 ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0016, usSubIndex = 0x00 },
                //ユーザインターフェースプロファイルのURL ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0017, usSubIndex = 0x00 },
                //ユーザインターフェースプロファイルのリビジョン ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0018, usSubIndex = 0x00 },
                //ユーザインターフェースプロファイルのラベルID ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0019, usSubIndex = 0x00 },
                //アイコン ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0020, usSubIndex = 0x00 },
                //オートコーディングサポート ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0025, usSubIndex = 0x00 },
                //ライセンス認証情報 ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0028, usSubIndex = 0x00 },
                //DefaultUI対応情報 ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0029, usSubIndex = 0x00 },
                //プロセスデータ期待可能サイズ ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0024, usSubIndex = 0x00 },
                //プロセスデータ入力トータルサイズ ボディ
                new ST_ODREQUESTCOMMAND { usIndex = 0x0030, usSubIndex = 0x00 }
            };

            //ベンダ特化情報Indexリスト取得
            ret = GetIndexListInfo(out addList);
            // If the vendor list cannot be read, the call fails and odAllCmdList holds only the
            // fixed entries, unsorted.
            if (0 != ret)
            {
                //リスト取得失敗
                return ret;
            }
            odAllCmdList.AddRange(addList);

            //インデックス順に並び替え
            // Sorted by subindex within an index as well, so equal entries always end up next to
            // each other for the check below.
            odAllCmdList.Sort((a, b) => a.usIndex != b.usIndex ? a.usIndex.CompareTo(b.usIndex) : a.usSubIndex.CompareTo(b.usSubIndex));

            //重複排除
            for (int i = 0; i < odAllCmdList.Count; i++)
            {
                // Stepping i back after RemoveAt rechecks the element that moved into slot i, so a
                // run of three equal entries shrinks to one.
                if ((0 != i) && (odAllCmdList[i].usIndex == odAllCmdList[i - 1].usIndex) && (odAllCmdList[i].usSubIndex == odAllCmdList[i - 1].usSubIndex))
                {
                    //前と一致したら削除
                    odAllCmdList.RemoveAt(i);
                    i--;		//リストが詰めた分下げる
                }
            }

            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// ベンダ特化情報Indexリストを取得する
        /// </summary>
        /// <param name="indexList">ベンダ特化情報Indexリスト</param>
        /// <returns>処理結果[0：成功][0以外：異常]</returns>
        public int GetIndexListInfo(out List<ST_ODREQUESTCOMMAND> indexList)
        {
            int ret = (int)EnumResult.SUCCESS;          //処理結果
            UInt16 command = 0;                         //コマンド
            UInt16 index = 0;                           //インデックス
            UInt16 subIndex = 0;                        //サブインデックス
            UInt16 transDataSize = 0;                   //転送データサイズ
            List<UInt16> transData = new List<UInt16>();//転送データリスト
            ST_ODREQUESTCOMMAND cmdData;                //リクエストコマンド
            indexList = new List<ST_ODREQUESTCOMMAND>();
            // ベンダ特化情報Index
            command = (ushort)(1 != mDevCh ? 1 : 49);
            // Index 3, subindex 5 is read through the list overload, so long vendor lists arrive
            // in 20-byte pieces.
            index = 0x0003;
            subIndex = 0x05;

            ret = GetTransferData(command, index, subIndex, transData, out transDataSize);
            if (0 != ret)
            {
                return ret;
            }

            UInt16 tempIndex;
            UInt16 tempSubIndex;
            int cnt = 0;

            // Entries are packed as 3 bytes, so two entries span three 16-bit words; the entry
            // count is Count * 2 / 3. For example, 6 words give 4 entries.
            int saveInfoCap = (ushort)((transData.Count * 2) / 3);
            for (int i = 0; i < saveInfoCap; i++)
            {
                cnt++;
                if (transData.Count < cnt)
                {
                    break;
                }
                // Example words 0x1234, 0x5678, 0x9ABC: the even entry takes the whole first word
                // and the next high byte, giving (0x1234, 0x56). The odd entry takes low byte,
                // next high byte and next low byte, giving (0x789A, 0xBC), and cnt then moves past
                // that word.
                if ((i % 2) == 0)
                {
                    //上位byte : 下位byte、上位byte
                    tempIndex = (ushort)((transData[cnt - 1] & 0xFF00) + (transData[cnt - 1] & 0x00FF));
                    tempSubIndex = (ushort)((transData[cnt] & 0xFF00) >> 8);
                }
                else
                {
                    //上位byte : 下位byte、上位byte
                    tempIndex = (ushort)(((transData[cnt - 1] & 0x00FF) << 8) + ((transData[cnt] & 0xFF00) >> 8));
                    tempSubIndex = (ushort)((transData[cnt] & 0x00FF));
                    cnt++;
                }
                // An index and subindex that are both zero end the list early, so trailing zero
                // words add no entries.
                if ((tempIndex == 0) && (tempSubIndex == 0))
                {
                    //コードが設定されていない場合、終了
                    break;
                }

                cmdData = new ST_ODREQUESTCOMMAND();
                cmdData.usIndex = tempIndex;
                cmdData.usSubIndex = tempSubIndex;
                indexList.Add(cmdData);
            }

            return ret;
        }
        #endregion
        #region プライベート関数

        /// <summary>
        /// リクエストコマンドを送信し、パラメータ準備要求を行う
        /// </summary>
        /// <param name="command">リクエストコマンド</param>
        /// <param name="index">リクエストコマンドインデックス</param>
        /// <param name="subIndex">リクエストコマンドサブインデックス</param>
        /// <returns>処理結果</returns>
        private int SetRequestCommand(UInt16 command, UInt16 index, UInt16 subIndex)
        {
            // A plain, unsplit request: piece size 0, total size 0 and start flag 0.
            return SetRequestCommand(command, index, subIndex, 0, 0, 0);
        }

        /// <summary>
        /// リクエストコマンドを送信し、パラメータ準備要求を行う
        /// </summary>
        /// <param name="command">リクエストコマンド</param>
        /// <param name="index">リクエストコマンドインデックス</param>
        /// <param name="subIndex">リクエストコマンドサブインデックス</param>
        /// <param name="splitDataSize">分割時データサイズ</param>
        /// <param name="transDataSize">転送データサイズ</param>
        /// <param name="splitCommandStart">分割開始コマンドか確認</param>
        /// <returns>処理結果</returns>
        private int SetRequestCommand(UInt16 command, UInt16 index, UInt16 subIndex, UInt16 splitDataSize, UInt16 transDataSize, UInt16 splitCommandStart)
        {
            // Group 17 gets the command, start flag and piece size; group 3 the index; group 4 the
            // subindex; group 2 the total size. 0xFFFF fills the other fields.
            int ret;
            //Parameter変更検査用クリア
            ParameterAreaControl.Instance.InitVerifyParameter();

            //Parameter17を設定
            ret = ParameterAreaControl.Instance.SetParameter17(command, splitCommandStart, splitDataSize, 0xFFFF, 0xFFFF);
            if (0 != ret)
            {
                //パラメ１７設定失敗
                return ret;
            }

            //Parameter3を設定
            ret = ParameterAreaControl.Instance.SetParameter3(index);
            if (0 != ret)
            {
                //パラメ３設定失敗
                return ret;
            }

            //Parameter4を設定
            ret = ParameterAreaControl.Instance.SetParameter4(subIndex, 0xFFFF, 0xFFFF);
            if (0 != ret)
            {
                //パラメ４設定失敗
                return ret;
            }
            //Parameter2を設定
            ret = ParameterAreaControl.Instance.SetParameter2(transDataSize, 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF);
            if (0 != ret)
            {
                //パラメ２設定失敗
                return ret;
            }
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// 応答トリガを設定し、パラメータ書込み要求を行う
        /// </summary>
        /// <param name="trigger">トリガ(0：読込OFF、1：読込ON)</param>
        /// <returns>処理結果</returns>
        private int SetResponseTrigger(UInt16 trigger)
        {
            int ret;

            //トリガ0の場合は何もしない
            if (0 == trigger)
            {
                // Trigger 0 writes nothing and returns success, so every SetResponseTrigger(0)
                // call here returns at once.
                return (int)EnumResult.SUCCESS;
            }
            //Parameter18
            ret = ParameterAreaControl.Instance.SetParameter18(0xFFFF, 0xFFFF, trigger, 0xFFFF, 0xFFFF, 0xFFFF);
            if (0 != ret)
            {
                //パラメ１８設定失敗
                return ret;
            }

            //パラメータ書込み要求
            ret = InstructionSequence.ParameterAccess(mStartIoNum, mUnitID, 1);
            if (0 != ret)
            {
                //インストラクションシーケンス失敗
                return ret;
            }

            // The 0 call follows the 1 call before any group is read back, the same order used in
            // CompletParameterStatus and IolLinkerSequence.SetSetting1Info.
            ret = InstructionSequence.ParameterAccess(mStartIoNum, mUnitID, 0);
            if (0 != ret)
            {
                //インストラクションシーケンス失敗
                return ret;
            }

            //(デバッグ解析用)
            int[] parameterArea;
            ret = ParameterAreaControl.Instance.GetParameterStrageArea(out parameterArea);
            if (0 != ret)
            {
                return ret;
            }
            return (int)EnumResult.SUCCESS;
        }
        /// <summary>
        /// 転送データサイズを問い合わせる(チャンネル一体/GP共通)
        /// </summary>
        /// <param name="command">リクエストコマンド</param>
        /// <param name="index">リクエストコマンドインデックス</param>
        /// <param name="subIndex">リクエストコマンドサブインデックス</param>
        /// <param name="dataSize">転送データサイズ</param>
        /// <returns>処理結果[0：成功][0以外：異常]</returns>
        private int InquiryTransferDataSize(UInt16 command, UInt16 index, UInt16 subIndex, out UInt16 dataSize)
        {
            //処理結果
            int ret = (int)EnumResult.SUCCESS;
            //転送データ
            UInt16[] transData = new UInt16[11];
            dataSize = 0;
            //サイズ情報取得のコマンド0x1c/0x4cを設定
            UInt16 dpCommand = (49 > command) ? (ushort)28:(ushort)76;
            // Commands below 49 ask for the size with 28 (0x1C) and all others with 76 (0x4C), so
            // 1 maps to 28 and 49 maps to 76.
            ret = SetRequestCommand(dpCommand, index, subIndex);
            if (0 != ret)
            {
                //設定失敗
                return ret;
            }
            ret = SetResponseTrigger(1);
            if (0 != ret)
            {
                return ret;
            }

            //実行判定
            ret = CompletParameterStatus();
            if (0 != ret)
            {
                return ret;
            }

            //転送ステータスを取得
            ret = ParameterAreaControl.Instance.GetParameterTransData(transData);
            if (0 != ret)
            {
                //転送データ取得失敗
                return ret;
            }
            //応答コードLSB判定
            if (0 != transData[0])
            {
                // Same response-code handling as the list read: 10252 returns word 1, and any
                // other code is returned as is, with dataSize left at 0.
                if (10252 == transData[0])
                {
                    ret = transData[1];
                    return ret;
                }
                ret = transData[0];
                return ret;
            }
            //データ長のセット
            dataSize = transData[1];
            // dataSize is transfer word 1; the list read treats it as a byte count.
            ret = SetResponseTrigger(0);

            return ret;
        }

        /// <summary>
        /// アプリケーションパラメータエリアの操作が完了したか確認する
        /// </summary>
        /// <returns>処理結果</returns>
        private int CompletParameterStatus()
        {
            int ret = 0;            //処理結果
            UInt16 convertRsp = 0;  //変換応答ステータス
            UInt16 reqRsp = 0;      //要求応答ステータス
            UInt16 dummy = 0;       //ダミーデータ
            int i;                  //ループカウンタ
            // Starts with 10 rounds. When the group 2 status bit is first seen set, the limit
            // becomes the configured retry count. i is reset to 0 and then incremented, so a retry
            // count of 5 continues with i = 1 to 4.
            int sleepCount = 10;    //スリープカウンタ
            bool sleepFlag = false; //スリープフラグ
            // Each round sleeps for the configured timeout in seconds, so 10 rounds with a value
            // of 2 wait about 20 seconds before TIMEOUT_ERR.
            for (i = 0; i < sleepCount; i++)
            {

                //データ取得前にパラメータエリアのアクセス指定
                ret = InstructionSequence.ParameterAccess(mStartIoNum, mUnitID, 0);
                if (0 != ret)
                {
                    //インストラクションシーケンス失敗
                    return ret;
                }

                //Parameter2取得
                ret = ParameterAreaControl.Instance.GetParameter2(out dummy, out dummy, out dummy, out dummy, out dummy, out convertRsp, out dummy);
                if (0 != ret)
                {
                    //パラメータ取得失敗
                    return ret;
                }

                //Parameter18取得
                ret = ParameterAreaControl.Instance.GetParameter18(out dummy, out dummy, out reqRsp, out dummy, out dummy, out dummy);
                if (0 != ret)
                {
                    //パラメータ取得失敗
                    return ret;
                }

                

                //リンカからの「応答ステータス」=1を初めて検出した場合、リトライ回数を設定し直す
                if ((1 == (convertRsp & 0x0001)) && (sleepFlag == false))
                {
                    sleepFlag = true;
                    // The limit is replaced at most once per call, because sleepFlag stays true
                    // afterwards.
                    sleepCount = FileControl.IniAppSetting.Instance.GetCommRetry();
                    i = 0;
                }

                //応答ステータス==0
                if (0 == (convertRsp & 0x0001))
                {
                    // Completion needs bit 0 clear in both the group 2 status and the group 18
                    // request status read in the same round.
                    if (0 == (reqRsp & 0x0001))
                    {
                        //パラメータ処理完了
                        break;
                    }
                }

                //wait秒間スリープ
                Sleep();
            }
            //転送ステータスエラー/無応答
            if ((1 == (convertRsp & 0x0001)) || (1 == (reqRsp & 0x0001))) //応答ステータス==1
            {
                // If the rounds run out with either bit 0 still set, the result is TIMEOUT_ERR and
                // group 16 is not read.
                return (int)EnumResult.TIMEOUT_ERR;
            }
            //応答コードを確認
            ret = ParameterAreaControl.Instance.GetParameter16(out convertRsp);
            if (0 != ret)
            {
                //パラメータ取得失敗
                return ret;
            }

            // Group 16 holds the response code; any nonzero value becomes FAILED, and the code
            // itself can be read with GetErrorCode.
            if (0 != convertRsp)
            {
                return (int)EnumResult.FAILED;
            }
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// スリープ実施
        /// </summary>
        private static void Sleep()
        {
            // This blocks the calling thread; the configured timeout is in
            // seconds, so a value of 2 waits 2000 ms per poll.
            Thread.Sleep(FileControl.IniAppSetting.Instance.GetCommTimeout() * 1000);
           
        }
        #endregion
    }
}
