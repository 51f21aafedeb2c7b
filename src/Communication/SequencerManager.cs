/*
 * Static entry points drive a sequencer connection and the IO-Link units and devices behind it.
 * Each returns integer result codes where 0 means success and other values come up unchanged from
 * the lower sequence layer. Most operations follow one order: select a linker or device channel by
 * start I/O number and unit ID, refresh the parameter area with ParamAllRead where linker settings
 * are needed, then read or write through transfer-data calls on a sequence object made for that
 * call. Write methods read a device error response from the shared ParameterAreaControl instance
 * after each write. Backup methods turn device data into hex text, and restore methods parse that
 * text back.
 */
using System;
using System.Collections.Generic;
using IOLCfgTool.DataManagement;
using IOLCfgTool.FileControl;
using IOLCfgTool.Utiltiy;

namespace IOLCfgTool.Communication
{
    /// <summary>
    /// シーケンサ通信管理クラス
    /// </summary>
    internal class SequencerManager
    {
        /// <summary>
        /// 戻り値：処理結果
        /// </summary>
        public enum EnumResult
        {
            /// <summary>
            /// 正常終了
            /// </summary>
            SUCCESS = 0,

            /// <summary>
            /// 異常：一般
            /// </summary>
            FAILED = 1,

            /// <summary>
            /// 異常：引数エラー
            /// </summary>
            PARAMETER_ERR = 10,

            /// <summary>
            /// 異常：タイムアウト
            /// </summary>
            TIMEOUT_ERR = 11,

            /// <summary>
            /// 異常：UnitID不一致
            /// </summary>
            UNITID_MISMATCH_ERR = 12,

            /// <summary>
            /// 正常終了：認識デバイス問合せ相手不明
            /// </summary>
            DEVICE_INQUIRY_ERR = 15
        }

        /// <summary>
        /// シーケンサオープン
        /// </summary>
        /// <param name="usCpuSeries">CPU番号</param>
        /// <param name="usMultiCpuTargetModel">Multi CPUターゲットモデル</param>
        /// <param name="usConnectMethod">コネクト方式</param>
        /// <param name="stIpAddress">IPアドレス</param>
        /// <returns></returns>
        public static int SequencerOpen(ushort usCpuSeries, ushort usMultiCpuTargetModel, ushort usConnectMethod, string stIpAddress)
        {
            // Passes the four connection values straight through and returns the socket layer's
            // code as is. No method in this class checks whether the connection is open, so
            // callers open it before any other call here.
            return EZSocketControl.Open(usCpuSeries, usMultiCpuTargetModel, usConnectMethod, stIpAddress);
        }

        /// <summary>
        /// シーケンサクローズ
        /// </summary>
        public static void SequencerClose()
        {
            // Closes the connection through the same socket layer that Open used. It returns
            // nothing, so a failure to close cannot be seen by the caller.
            EZSocketControl.Close();
        }

        /// <summary>
        /// 先頭入出力信号番号チェック
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <returns></returns>
        public static int CheckStartIoNumber(string startIoNumber)
        {
            // Only a null, empty or whitespace-only string is rejected, with PARAMETER_ERR (10).
            // Any other text passes with SUCCESS (0), even if it is not a number: "  " gives 10,
            // while "X" gives 0.
            return (string.IsNullOrWhiteSpace(startIoNumber)) ? (int)EnumResult.PARAMETER_ERR : (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// UnitIDチェック
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <param name="unitID">UnitID</param>
        /// <returns></returns>
        public static int CheckUnitID(string startIoNumber, ushort unitID)
        {
            // The start I/O number is checked before the unit ID, so a blank start number gives
            // PARAMETER_ERR even when the unit ID is in range.
            if (string.IsNullOrWhiteSpace(startIoNumber))
            {
                return (int)EnumResult.PARAMETER_ERR;
            }

            // 0～255、512～767、1024～2046以外はエラー
            if (0 <= unitID && unitID <= 255)
            {
                // OK
            }
            else if (512 <= unitID && unitID <= 767)
            {
                // OK
            }
            else if (1024 <= unitID && unitID <= 2046)
            {
                // OK
            }
            else
            {
                // Any unit ID outside the three accepted bands ends here. For example, 255 and 512
                // pass, 256 and 511 fail, 767 passes and 768 fails, 1023 fails, 1024 passes, 2046
                // passes and 2047 fails.
                return (int)EnumResult.PARAMETER_ERR;
            }

            // Both checks passed, so SUCCESS (0) is returned as an int, like every other result in
            // this class.
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// 配下IOLマスタ認識
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <param name="masterInfo">配下IOLマスタ情報</param>
        /// <returns></returns>
        public static int InquireUnderAslinkMaster(string startIoNumber, out AslinkMaserInfo masterInfo)
        {
            // iResult is overwritten by each step. The value finally returned is whatever the last
            // assignment in the last loop pass left, not a summary of all units.
            int iResult = 0;
            // Counts lock polls. It is reset to 0 only after a pass in which the channel queries
            // ran, so its value carries into the next unit otherwise.
            int iCommLockCounter = 0;
            bool bMasterErrFlg = false;
            // The out parameter is set to null first, so a caller whose master selection fails
            // gets null rather than an object.
            masterInfo = null;
            // A new sequence object is created for each call. It holds the selected master used by
            // the GetConnectionIDNumber and GetParameterStrageArea calls below.
            AslinkMasterSequence aslinkMasterSequence = new AslinkMasterSequence();
            // The master is chosen by start I/O number alone, with no unit ID, because this walk
            // covers every unit under that master.
            iResult = aslinkMasterSequence.SelectAslinkMaster(startIoNumber);
            if (iResult != 0)
            {
                UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster SelectAslinkMaster error, startIoNum={0}, result={1}", startIoNumber, iResult);
                // Returns before masterInfo is created, so a caller can tell a selection failure
                // from a later failure by masterInfo being null.
                return iResult;
            }
            // From here on, masterInfo is non-null even if a later step fails. A failure before
            // the loop returns an object with no start I/O number and an empty unit list.
            masterInfo = new AslinkMaserInfo();

            // パラメータ読み込み
            iResult = InstructionSequence.ParamAllRead(startIoNumber);
            // ParamAllRead runs before the connection count and the per-unit parameter areas are
            // read below, so those reads see the parameter area after this refresh.
            if (iResult != 0)
            {
                UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster ParamAllRead error, startIoNum={0}, result={1}", startIoNumber, iResult);
                // A refresh failure ends the call with the code from ParamAllRead, logged together
                // with the start I/O number.
                return iResult;
            }

            // 接続台数取得
            int iConnectionIDNumber = 0;
            // The count gives how many unit positions the loop walks. A count of 0 skips the loop
            // and returns 0 with an empty unit list.
            iResult = aslinkMasterSequence.GetConnectionIDNumber(out iConnectionIDNumber);
            if (iResult != 0)
            {
                UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster GetConnectionIDNumber error, startIoNum={0}, result={1}", startIoNumber, iResult);
                // A failure to read the count returns its code, and masterInfo keeps no units.
                return iResult;
            }

            // ASLINKマスタ情報
            masterInfo.startIoNumber = startIoNumber;

            // 認識IO-Link情報
            AslinkMaserInfo.ST_IOLLINKERINFO iollInfo = new AslinkMaserInfo.ST_IOLLINKERINFO();
            // Unit positions are 1-based, hence iCnt + 1 below. A count of 3 reads positions 1, 2
            // and 3.
            for (ushort iCnt = 0; iCnt < iConnectionIDNumber; iCnt++)
            {
                // A new instance for each pass keeps the SENS states, names and error flags of the
                // previous unit out of this unit's entry.
                iollInfo = new AslinkMaserInfo.ST_IOLLINKERINFO();
                // Reads this unit's parameter words into iollInfo.parameter. The model word, ID
                // word, version word and word 2 below are all taken from this array.
                iResult = aslinkMasterSequence.GetParameterStrageArea((ushort)(iCnt + 1), out iollInfo.parameter);
                if (iResult != 0)
                {
                    UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster GetParameterStrageArea error, startIoNum={0}, result={1}", startIoNumber, iResult);
                    // A read failure ends the whole inquiry. Units already added to
                    // masterInfo.iollList stay there, and later positions are not visited.
                    return iResult;
                }

                // IOLリンクならば機種名称、SENS状態、チャンネル情報表示部更新
                if (333 == iollInfo.parameter[RuleManager.ConstDefine.LinkModelIndex2Ch] || 334 == iollInfo.parameter[RuleManager.ConstDefine.LinkModelIndex2Ch])
                {
                    // SENS：Closeはベース側IOLマスタの状態は参照しない
                    iollInfo.ch0SensState = (ushort)((iollInfo.parameter[2] & 0x0400) >> 10);
                    // Word 2 bits 10 and 11 give the CH0 and CH1 SENS states as 0 or 1. For
                    // example, 0x0C00 gives 1 and 1, and 0x0400 gives 1 and 0. Units whose model
                    // word is neither 333 nor 334 skip this whole block and are never added to the
                    // list.
                    iollInfo.ch1SensState = (ushort)((iollInfo.parameter[2] & 0x0800) >> 11);

                    // 機種名抽出
                    if (333 == iollInfo.parameter[RuleManager.ConstDefine.LinkModelIndex2Ch])
                    {
                        // Each of the two accepted model codes maps to a fixed name string. The
                        // branch covers exactly the two codes that the outer check lets in, so
                        // modelName is always set within this block.
                        iollInfo.modelName = "BL2N87SW-J2IL-2D220"; // IO-Link統合ユニット(ダブル)
                    }
                    else if (334 == iollInfo.parameter[RuleManager.ConstDefine.LinkModelIndex2Ch])
                    {
                        iollInfo.modelName = "BL2N87SW-J2IL-CC20"; // IO-Link統合ユニット(デュアルコンパチ)
                    }

                    // 先頭IO番号とUnitID紐付け格納
                    IolLinkerInfo linkerInfo = new IolLinkerInfo();
                    // The model and version words are copied as ushort, truncating the stored int
                    // values to 16 bits.
                    linkerInfo.unitModel = (ushort)iollInfo.parameter[RuleManager.ConstDefine.LinkModelIndex2Ch];
                    linkerInfo.version = (ushort)iollInfo.parameter[RuleManager.ConstDefine.LinkVersionIndex2Dh];
                    // The linker info is registered under both the start I/O number and the unit's
                    // own ID word. This happens before any channel query, so a unit is registered
                    // even when its channels later fail.
                    DataManager.AddIolLinkerInfo(startIoNumber, iollInfo.parameter[RuleManager.ConstDefine.LinkUnitIdIndex00h], linkerInfo);

                    // IO-Link装置
                    IollDeviceSequence iollDeviceSeq = new IollDeviceSequence();

                    // CH0/CH1の装置選択
                    int iResultDeviceSel0 = iollDeviceSeq.SelectDevice(startIoNumber, (ushort)iollInfo.parameter[RuleManager.ConstDefine.LinkUnitIdIndex00h], (ushort)IollDeviceSequence.EnumCh.CH0);
                    // The CH0 selection result is kept apart in iResultDeviceSel0 and later
                    // decides whether either channel is queried. CH1 is reached afterwards by
                    // switching with SelectDeviceCH rather than by a second SelectDevice. usDummy
                    // soaks up the outputs of GetParameter2 that this method does not use.
                    ushort usDummy = 0xFFFF;
                    ushort usUseCHSetting = 0x0000;
                    ushort usLockEnableBit = 0x0000;
                    // One variable receives several outputs that are not needed here. Only the
                    // channel-use setting and the lock-enable flag are used afterwards.
                    iResult = ParameterAreaControl.Instance.GetParameter2(out usDummy, out usDummy, out usDummy, out usUseCHSetting, out usLockEnableBit, out usDummy, out usDummy);

                    // A set lock bit counts as the first attempt. The thread then sleeps and polls
                    // until the bit clears or the counter reaches the retry setting.
                    if (1 == usLockEnableBit)
                    {
                        // The first locked read counts toward the limit. With a retry setting of
                        // 3, the bit is read 3 times in total and the thread sleeps after each
                        // locked read.
                        iCommLockCounter++;

                        // リトライ有はビットが[0]になる(LOCK解除を確認する為リトライだけ追加)
                        Sleep();
                        // Each pass re-reads the same parameter words, so usUseCHSetting also
                        // takes the value from the last poll.
                        while (iCommLockCounter < IniAppSetting.Instance.GetCommRetry())
                        {
                            iResult = ParameterAreaControl.Instance.GetParameter2(out usDummy, out usDummy, out usDummy, out usUseCHSetting, out usLockEnableBit, out usDummy, out usDummy);
                            // LOCKビットがオフならば次の処理へ
                            if (0 == usLockEnableBit)
                            {
                                // Breaking leaves the counter below the limit, which lets the
                                // query gate further down pass.
                                break;
                            }
                            // Still locked: the counter is raised and the thread sleeps again
                            // before the loop test. If this reaches the limit, the loop exits with
                            // the bit still 1.
                            iCommLockCounter++;
                            Sleep();
                        }
                    }

                    // Channel use 1 forces CH1 to be treated as not sensing, and 2 does the
                    // same for CH0. This happens even when the SENS bits are set, so that channel
                    // is not queried.
                    if (1 == usUseCHSetting)
                    {
                        iollInfo.ch1SensState = 0;
                    }
                    else if (2 == usUseCHSetting)
                    {
                        iollInfo.ch0SensState = 0;
                    }

                    // Channels are queried only when the lock bit is clear and the retry limit was
                    // not reached. With a retry setting of 0 or less this never holds, so no
                    // channel is queried and each model-matched unit gets 255 below.
                    if (0 == usLockEnableBit && iCommLockCounter < IniAppSetting.Instance.GetCommRetry())
                    {
                        // CH0
                        if (0 != iollInfo.ch0SensState)
                        {
                            // The error flag is reset only for a sensing channel. A non-sensing
                            // channel keeps the value the new instance starts with.
                            iollInfo.ch0SensInquireErr = false;
                            // A selection timeout is only logged. It does not set the error flag
                            // or change iResult, so a timed-out channel is not counted as an
                            // inquiry error.
                            if ((int)SequencerManager.EnumResult.TIMEOUT_ERR == iResultDeviceSel0)
                            {
                                UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster CH0 Device Timeout error, startIoNum={0}, result={1}", startIoNumber, iResult);
                            }
                            else if (0 != iResultDeviceSel0)
                            {
                                UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster CH0 Device error, startIoNum={0}, result={1}", startIoNumber, iResult);
                                // A selection failure other than a timeout marks CH0 as an inquiry
                                // error and carries the selection code into the value this method
                                // may return.
                                iollInfo.ch0SensInquireErr = true;
                                iResult = iResultDeviceSel0;
                            }
                            else
                            {
                                // 製品名称表示
                                List<ushort> usTbuff = new List<ushort>();
                                // usSetSize is filled by the read and gives how many characters of
                                // the returned words are valid.
                                ushort usSetSize = 0;
                                // Reads the device product name through command 1, the CH0 read,
                                // at index 18, sub index 0, into the word list usTbuff.
                                iResult = iollDeviceSeq.GetTransferData(1, 18, RuleManager.ConstDefine.SubIndex00h, usTbuff, out usSetSize);
                                // A timeout on the name read is only logged, and the serial number
                                // is still read after it.
                                if ((int)SequencerManager.EnumResult.TIMEOUT_ERR == iResult)
                                {
                                    UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster CH0 Device Timeout error, startIoNum={0}, result={1}", startIoNumber, iResult);
                                }
                                else if (0 != iResult)
                                {
                                    UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster CH0 Device Product Name error, startIoNum={0}, result={1}", startIoNumber, iResult);
                                    // A name read failure marks CH0 as an inquiry error, but the
                                    // serial number read below still runs.
                                    iollInfo.ch0SensInquireErr = true;
                                    // In this branch iResultDeviceSel0 is known to be 0, so
                                    // iResult goes back to 0. The name failure shows only through
                                    // ch0SensInquireErr.
                                    iResult = iResultDeviceSel0;
                                }
                                else
                                {
                                    // Each word holds two characters, high byte first. With size 5
                                    // and words 0x4142, 0x4344, 0x4500, the name becomes "ABCDE",
                                    // because the fifth character uses up the size before the low
                                    // byte of the third word.
                                    iollInfo.ch0ProductName = "";
                                    ushort usCnt = 0;
                                    foreach (ushort usData in usTbuff)
                                    {
                                        // A zero word ends the name early. A nonzero word whose
                                        // high byte is 0 still appends a NUL character.
                                        if (0 == usData)
                                        {
                                            break;
                                        }

                                        var strBuff = Convert.ToChar((usData & 0xFF00) >> RuleManager.ConstDefine.Sift08);
                                        iollInfo.ch0ProductName += strBuff.ToString();
                                        ++usCnt;
                                        // The character count stops an odd-length name from taking
                                        // the padding low byte of its last word.
                                        if (usCnt < usSetSize)
                                        {
                                            strBuff = Convert.ToChar(usData & 0x00FF);
                                            iollInfo.ch0ProductName += strBuff.ToString();
                                            ++usCnt;
                                        }

                                    }
                                }

                                // シリアル番号表示
                                usTbuff = new List<ushort>();
                                // The size is cleared before the serial read, so it does not keep
                                // the name length.
                                usSetSize = 0;
                                // Reads the serial number from index 15h on the same CH0 command
                                // into a fresh word list.
                                iResult = iollDeviceSeq.GetTransferData(1, RuleManager.ConstDefine.Index15h, RuleManager.ConstDefine.SubIndex00h, usTbuff, out usSetSize);
                                if ((int)SequencerManager.EnumResult.TIMEOUT_ERR == iResult)
                                {
                                    UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster CH0 Device Timeout error, startIoNum={0}, result={1}", startIoNumber, iResult);
                                }
                                else if (0 != iResult)
                                {
                                    // シリアル番号がない場合エラーとなり、そのまま終了するとコメントが出ないのでリセット
                                    UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster CH0 Device Serial Number error, startIoNum={0}, result={1}", startIoNumber, iResult);
                                    // Unlike a name failure, a missing serial number leaves
                                    // ch0SensInquireErr as it is, so the unit is not flagged for
                                    // it.
                                    iResult = (int)SequencerManager.EnumResult.SUCCESS;
                                }
                                else
                                {
                                    // Serial words are read low byte first, the opposite of the
                                    // name. For example, the word 0x3231 gives "12", with the byte
                                    // count limiting an odd final word in the same way.
                                    iollInfo.ch0SerialNumber = "";
                                    ushort usCnt = 0;
                                    foreach (ushort usData in usTbuff)
                                    {
                                        if (0 == usData)
                                        {
                                            break;
                                        }
                                        var strBuff = Convert.ToChar(usData & 0x00FF);
                                        iollInfo.ch0SerialNumber += strBuff.ToString();
                                        ++usCnt;
                                        if (usCnt < usSetSize)
                                        {
                                            // The high byte is shifted down and masked to 8 bits
                                            // before it is turned into a character.
                                            strBuff = Convert.ToChar((usData >> RuleManager.ConstDefine.Sift08) & 0x00FF);
                                            iollInfo.ch0SerialNumber += strBuff.ToString();
                                            ++usCnt;
                                        }
                                    }
                                }
                            }
                        }

                        // CH1
                        if (0 != iollInfo.ch1SensState)
                        {
                            // CH1 is also gated on the CH0 selection result, because the device
                            // was selected on CH0 and is only switched to CH1 below.
                            iollInfo.ch1SensInquireErr = false;
                            // As on CH0, a selection timeout is only logged and is not counted as
                            // an inquiry error.
                            if ((int)SequencerManager.EnumResult.TIMEOUT_ERR == iResultDeviceSel0)
                            {
                                UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster CH1 Device Timeout error, startIoNum={0}, result={1}", startIoNumber, iResult);
                            }
                            else if (0 != iResultDeviceSel0)
                            {
                                UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster CH1 Device error, startIoNum={0}, result={1}", startIoNumber, iResult);
                                iollInfo.ch1SensInquireErr = true;
                                // Passes the CH0 selection failure code on as the result, because
                                // CH1 depends on that same selection.
                                iResult = iResultDeviceSel0;
                            }
                            else
                            {
                                // CH1に切り替え
                                iResult = iollDeviceSeq.SelectDeviceCH(1);
                                // Switching to CH1 happens only after the CH0 reads above, so the
                                // device stays on CH1 after this pass.
                                if ((int)SequencerManager.EnumResult.TIMEOUT_ERR == iResult)
                                {
                                    UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster CH1 Device Timeout error, startIoNum={0}, result={1}", startIoNumber, iResult);
                                }
                                else if (0 != iResult)
                                {
                                    UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster CH1 Device error, startIoNum={0}, result={1}", startIoNumber, iResult);
                                    iollInfo.ch1SensInquireErr = true;
                                    // Here iResultDeviceSel0 is known to be 0, so the switch
                                    // failure shows only through ch1SensInquireErr and iResult is
                                    // reset to 0.
                                    iResult = iResultDeviceSel0;
                                }
                                else
                                {
                                    // 製品名称表示
                                    List<ushort> usTbuff = new List<ushort>();
                                    // The size is filled by the CH1 name read, with the same
                                    // meaning as on CH0.
                                    ushort usSetSize = 0;
                                    // Command 49 is the CH1 read, and 1 is the CH0 read used
                                    // above.
                                    iResult = iollDeviceSeq.GetTransferData(49, 18, RuleManager.ConstDefine.SubIndex00h, usTbuff, out usSetSize);
                                    if ((int)SequencerManager.EnumResult.TIMEOUT_ERR == iResult)
                                    {
                                        UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster CH1 Device Timeout error, startIoNum={0}, result={1}", startIoNumber, iResult);
                                    }
                                    else if (0 != iResult)
                                    {
                                        UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster CH1 Device Product Name error, startIoNum={0}, result={1}", startIoNumber, iResult);
                                        iollInfo.ch1SensInquireErr = true;
                                        // As on CH0, a name failure flags the channel but returns
                                        // iResult to 0, since the selection result here is 0.
                                        iResult = iResultDeviceSel0;
                                    }
                                    else
                                    {
                                        // The CH1 name is built high byte first, the same way as
                                        // the CH0 name.
                                        iollInfo.ch1ProductName = "";
                                        ushort usCnt = 0;
                                        foreach (ushort usData in usTbuff)
                                        {
                                            if (0 == usData)
                                            {
                                                break;
                                            }

                                            var strBuff = Convert.ToChar((usData & 0xFF00) >> RuleManager.ConstDefine.Sift08);
                                            iollInfo.ch1ProductName += strBuff.ToString();
                                            ++usCnt;
                                            if (usCnt < usSetSize)
                                            {
                                                strBuff = Convert.ToChar(usData & 0x00FF);
                                                iollInfo.ch1ProductName += strBuff.ToString();
                                                ++usCnt;
                                            }
                                        }
                                    }

                                    // シリアル番号表示
                                    iResult = iollDeviceSeq.GetTransferData(49, RuleManager.ConstDefine.Index15h, RuleManager.ConstDefine.SubIndex00h, usTbuff, out usSetSize);
                                    if ((int)SequencerManager.EnumResult.TIMEOUT_ERR == iResult)
                                    {
                                        UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster CH1 Device Timeout error, startIoNum={0}, result={1}", startIoNumber, iResult);
                                    }
                                    else if (0 != iResult)
                                    {
                                        // シリアル番号がない場合エラーとなり、そのまま終了するとコメントが出ないのでリセット
                                        UtilityLogOut.Instance.errorLogOut("[SequencerManager] InquireUnderAslinkMaster CH1 Device Serial Number error, startIoNum={0}, result={1}", startIoNumber, iResult);
                                        // A missing CH1 serial number is logged and treated as
                                        // success, without flagging the channel.
                                        iResult = (int)SequencerManager.EnumResult.SUCCESS;
                                    }
                                    else
                                    {
                                        // The CH1 serial number is built low byte first, the same
                                        // way as the CH0 serial number.
                                        iollInfo.ch1SerialNumber = "";
                                        ushort usCnt = 0;
                                        foreach (ushort usData in usTbuff)
                                        {
                                            if (0 == usData)
                                            {
                                                break;
                                            }
                                            var strBuff = Convert.ToChar(usData & 0x00FF);
                                            iollInfo.ch1SerialNumber += strBuff.ToString();
                                            ++usCnt;
                                            if (usCnt < usSetSize)
                                            {
                                                strBuff = Convert.ToChar((usData >> RuleManager.ConstDefine.Sift08) & 0x00FF);
                                                iollInfo.ch1SerialNumber += strBuff.ToString();
                                                ++usCnt;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The counter is reset only after a pass whose lock cleared in time, so
                        // the next unit starts its retries from 0.
                        iCommLockCounter = 0;
                    }

                    // The retry limit was reached, so the unit is marked with the code 255, which
                    // is not one of the EnumResult values. A later unit's steps may overwrite this
                    // code before the method returns.
                    if (iCommLockCounter >= IniAppSetting.Instance.GetCommRetry())
                    {
                        iResult = 255;
                    }

                    if (iollInfo.ch0SensInquireErr || iollInfo.ch1SensInquireErr)
                    {
                        bMasterErrFlg = true;
                    }
                    // 認識IO一覧に追加
                    masterInfo.iollList.Add(iollInfo);
                }
            }
            // Returns the last code left by the loop. A unit that failed early in the list can be
            // hidden by later successful reads, while units flagged with channel errors show that
            // only in their own entries.
            return iResult;
        }

        /// <summary>
        /// ASLINKマスタ読み込み1
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <param name="unitID">Unit ID</param>
        /// <param name="readInfo">IO-Link設定情報1格納先</param>
        /// <returns></returns>
        public static int ReadLinkerSeting1(string startIoNumber, ushort unitID, LinkerSetting1Info readInfo)
        {
            // The order is select the linker, refresh the parameters, then read setting block 1.
            // readInfo is left untouched if any step fails, and it must be a caller-supplied
            // object.
            int iResult;

            // IO-Linkマスタ購読クラス
            IolLinkerSequence iollLinkerSeq = new IolLinkerSequence();

            // UnitID不一致の場合はエラー
            iResult = iollLinkerSeq.SelectLinker(startIoNumber, unitID);

            // エラー時は処理終了
            if (0 != iResult)
            {
                // A unit ID mismatch or selection failure returns that code before the parameter
                // area is refreshed.
                return iResult;
            }

            // パラメータ読み込み
            iResult = InstructionSequence.ParamAllRead(startIoNumber);

            // エラー時は処理終了
            if (0 != iResult)
            {
                // Fails before any setting is decoded, so readInfo keeps the caller's values.
                return iResult;
            }

            // The setting block is decoded from the parameter area that ParamAllRead just
            // refreshed.
            IolLinkerSequence.ST_LINKERSETTING1 setInfo;
            // IO-Linkマスタ設定情報1を取得
            iResult = iollLinkerSeq.GetSetting1Info(out setInfo);

            // エラー時は処理終了
            if (0 != iResult)
            {
                // A decode failure returns its code, and no field of readInfo is copied.
                return iResult;
            }

            // 返す値を格納
            readInfo.ch0CommMode = setInfo.ch0CommMode;
            readInfo.ch0DigTime = setInfo.ch0DigTime;
            readInfo.ch0IoDelay = setInfo.ch0IoDelay;
            readInfo.ch0DevMode = setInfo.ch0DevMode;
            readInfo.ch1CommMode = setInfo.ch1CommMode;
            readInfo.ch1DigTime = setInfo.ch1DigTime;
            readInfo.ch1IoDelay = setInfo.ch1IoDelay;
            readInfo.ch1DevMode = setInfo.ch1DevMode;

            readInfo.sensLvCH = setInfo.sensLvCH;
            readInfo.ch0ChangeByte = setInfo.ch0ChangeByte;
            readInfo.ch1ChangeByte = setInfo.ch1ChangeByte;
            readInfo.useCHSetting = setInfo.useCHSetting;
            // The two per-channel device-change flags are packed into one value, with CH0 as 1 and
            // CH1 as 2. Flags 1 and 1 give 3, flags 0 and 1 give 2, and WriteLinkerSeting1 unpacks
            // the same layout.
            readInfo.deviceChange = (ushort)(setInfo.ch0DeviceChange + 2 * setInfo.ch1DeviceChange);

            readInfo.sensBitComm = setInfo.sensBitComm;

            // iResult is 0 at this point, since every failure returned earlier.
            return iResult;
        }

        /// <summary>
        /// ASLINKマスタ書き込み1
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <param name="unitID">Unit ID</param>
        /// <param name="writeInfo">IO-Link設定情報1格納先</param>
        /// <returns></returns>
        public static int WriteLinkerSeting1(string startIoNumber, ushort unitID, LinkerSetting1Info writeInfo)
        {
            int iResult;
            // The write block is built before the linker is selected, so nothing is sent when
            // selection fails. The packed value is split as follows: 3 gives 1 and 1, 2 gives 0
            // and 1, and 1 gives 1 and 0. Any value above 1 sets the CH1 flag, so 4 gives 0 and 1.
            IolLinkerSequence.ST_LINKERSETTING1 setInfo = new IolLinkerSequence.ST_LINKERSETTING1()
            {
                ch0CommMode = writeInfo.ch0CommMode,
                ch0DigTime = writeInfo.ch0DigTime,
                ch0IoDelay = writeInfo.ch0IoDelay,
                ch0DevMode = writeInfo.ch0DevMode,
                ch1CommMode = writeInfo.ch1CommMode,
                ch1DigTime = writeInfo.ch1DigTime,
                ch1IoDelay = writeInfo.ch1IoDelay,
                ch1DevMode = writeInfo.ch1DevMode,

                sensLvCH = writeInfo.sensLvCH,
                ch0ChangeByte = writeInfo.ch0ChangeByte,
                ch1ChangeByte = writeInfo.ch1ChangeByte,
                useCHSetting = writeInfo.useCHSetting,
                ch0DeviceChange = (ushort)(writeInfo.deviceChange & 0x01),
                ch1DeviceChange = (1 < writeInfo.deviceChange) ? (ushort)1 : (ushort)0,

                sensBitComm = writeInfo.sensBitComm
            };

            // IO-Linkマスタ購読クラス
            IolLinkerSequence iollLinkerSeq = new IolLinkerSequence();

            // UnitID不一致の場合はエラー
            iResult = iollLinkerSeq.SelectLinker(startIoNumber, unitID);
            // エラー時は処理終了
            if (0 != iResult)
            {
                // Unlike the read, no ParamAllRead runs before the write. The block goes out as
                // built from writeInfo.
                return iResult;
            }

            // IO-Linkマスタ設定情報1を書き込む
            iResult = iollLinkerSeq.SetSetting1Info(setInfo);

            // Returns the result of the setting write itself.
            return iResult;
        }

        /// <summary>
        /// ASLINKマスタ読み込み2
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <param name="unitID">Unit ID</param>
        /// <param name="readInfo">IO-Link設定情報2格納先</param>
        /// <returns></returns>
        public static int ReadLinkerSeting2(string startIoNumber, ushort unitID, LinkerSetting2Info readInfo)
        {
            // usIndex and usSubIndex stay 0 throughout. Which item is read is carried only by
            // usCommand.
            int iResult;
            ushort usIndex = 0;
            ushort usSubIndex = 0;
            ushort usCommand;

            // IO-Linkマスタ購読クラス
            IolLinkerSequence iollLinkerSeq = new IolLinkerSequence();

            // UnitID不一致の場合はエラー
            iResult = iollLinkerSeq.SelectLinker(startIoNumber, unitID);

            // エラー時は処理終了
            if (0 != iResult)
            {
                return iResult;
            }

            // パラメータ読み込み
            iResult = InstructionSequence.ParamAllRead(startIoNumber);

            // エラー時は処理終了
            if (0 != iResult)
            {
                // The refresh is needed before GetSetting1Info, whose useCHSetting below decides
                // which channels are read.
                return iResult;
            }

            // Only useCHSetting from this block is used. A value of 2 skips CH0, 1 skips CH1, and
            // any other value reads both channels, matching the way InquireUnderAslinkMaster
            // treats the same setting.
            IolLinkerSequence.ST_LINKERSETTING1 setInfo;
            // IO-Linkマスタ設定情報1を取得
            iResult = iollLinkerSeq.GetSetting1Info(out setInfo);

            // エラー時は処理終了
            if (0 != iResult)
            {
                return iResult;
            }

            // IO-Link装置購読クラス
            IollDeviceSequence iollDeviceSeq = new IollDeviceSequence();

            // ChDは使用しない指定が無ければCh0を読み取り
            if (2 != setInfo.useCHSetting)
            {
                // Ch0の装置と通信
                iResult = iollDeviceSeq.SelectDevice(startIoNumber, unitID, (ushort)IollDeviceSequence.EnumCh.CH0);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    // A CH0 selection failure ends the call before CH1 is tried. CH0 fields
                    // already in readInfo are not reset.
                    return iResult;
                }

                // 設定済みポートI/O番号数を数える
                readInfo.ch0DevIoNum = 0;

                // ポートI/O番号1を取得(2byteデータ)
                usCommand = RuleManager.ConstDefine.Index13h;
                ushort usGetValue;
                // Each port I/O number is one 2-byte value. Nonzero values are counted, so the
                // values 5, 0, 7, 0 leave ch0DevIoNum at 2.
                iResult = iollDeviceSeq.GetTransferData(usCommand, usIndex, usSubIndex, out usGetValue);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    // Any failed item read returns at once. Items read before it are already
                    // stored in readInfo.
                    return iResult;
                }
                readInfo.ch0PdIoPos1 = usGetValue;
                if (0 != usGetValue)
                {
                    readInfo.ch0DevIoNum += 1;
                }

                // ポートI/O番号2を取得(2byteデータ)
                usCommand = RuleManager.ConstDefine.Index14h;
                iResult = iollDeviceSeq.GetTransferData(usCommand, usIndex, usSubIndex, out usGetValue);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }
                readInfo.ch0PdIoPos2 = usGetValue;
                if (0 != usGetValue)
                {
                    readInfo.ch0DevIoNum += 1;
                }

                // ポートI/O番号3を取得(2byteデータ)
                usCommand = RuleManager.ConstDefine.Index15h;
                iResult = iollDeviceSeq.GetTransferData(usCommand, usIndex, usSubIndex, out usGetValue);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }
                readInfo.ch0PdIoPos3 = usGetValue;
                if (0 != usGetValue)
                {
                    readInfo.ch0DevIoNum += 1;
                }

                // ポートI/O番号4を取得(2byteデータ)
                usCommand = RuleManager.ConstDefine.Index16h;
                iResult = iollDeviceSeq.GetTransferData(usCommand, usIndex, usSubIndex, out usGetValue);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }
                readInfo.ch0PdIoPos4 = usGetValue;
                if (0 != usGetValue)
                {
                    readInfo.ch0DevIoNum += 1;
                }

                // PDデバイスポジション1を取得(2byteデータ*2)
                usCommand = RuleManager.ConstDefine.Index18h;
                ushort[] usGetSet;
                // The PD position comes back as a two-value array, with the start at index 0 and
                // the end at index 1.
                iResult = iollDeviceSeq.GetTransferData(usCommand, out usGetSet);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }
                readInfo.ch0Pd1StartPos = (usGetSet)[0];
                readInfo.ch0Pd1EndPos = (usGetSet)[1];
                // A position counts as set only when both ends are nonzero, so start 3 with end 0
                // is not set. The check box flag below is only ever set to true here and is never
                // cleared.
                readInfo.ch0Pd1Setting = (0 != readInfo.ch0Pd1StartPos) && (0 != readInfo.ch0Pd1EndPos);

                // 設定されている場合はチェック
                if ((0 != readInfo.ch0Pd1StartPos) && (0 != readInfo.ch0Pd1EndPos))
                {
                    readInfo.ch0Pd1ChackBox = true;
                }

                // PDデバイスポジション2を取得(2byteデータ*2)
                // リリース予定の4ポート対応マスタの場合は、CH0の47byte目からはチャンネルデバイスポジション2しか配置されていない
                if (unitID < 1536)
                {
                    // Position 2 is read only for unit IDs below 1536. For example, 1024 reads it
                    // and 1600 does not, and the Pd2 fields then keep the caller's values.
                    usCommand = RuleManager.ConstDefine.Index19h;
                    iResult = iollDeviceSeq.GetTransferData(usCommand, out usGetSet);
                    // エラー時は処理終了
                    if (0 != iResult)
                    {
                        return iResult;
                    }
                    readInfo.ch0Pd2StartPos = usGetSet[0];
                    readInfo.ch0Pd2EndPos = usGetSet[1];
                    readInfo.ch0Pd2Setting = (0 != readInfo.ch0Pd2StartPos) && (0 != readInfo.ch0Pd2EndPos);

                    // 設定されている場合はチェック
                    if ((0 != readInfo.ch0Pd2StartPos) && (0 != readInfo.ch0Pd2EndPos))
                    {
                        readInfo.ch0Pd2ChackBox = true;
                    }
                }

                // 入力データ配置LEDを取得(2byteデータ)
                usCommand = RuleManager.ConstDefine.Index11h;
                // The LED setting is read last, as a single 2-byte value.
                iResult = iollDeviceSeq.GetTransferData(usCommand, usIndex, usSubIndex, out usGetValue);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }
                readInfo.ch0InLed = usGetValue;
            }

            // ChDは使用しない指定が無ければCh1を読み取り
            if (1 != setInfo.useCHSetting)
            {
                // Ch1の装置と通信
                iResult = iollDeviceSeq.SelectDevice(startIoNumber, unitID, (ushort)IollDeviceSequence.EnumCh.CH1);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    // CH1 is selected anew with SelectDevice. Its reads use a separate set of
                    // command constants in the same order as CH0.
                    return iResult;
                }

                // 設定済みポートI/O番号数を数える
                readInfo.ch1DevIoNum = 0;

                // ポートI/O番号1を取得(2byteデータ)
                usCommand = RuleManager.ConstDefine.Index43h;
                ushort usGetValue;
                // As on CH0, nonzero port I/O numbers are counted into ch1DevIoNum.
                iResult = iollDeviceSeq.GetTransferData(usCommand, usIndex, usSubIndex, out usGetValue);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }
                readInfo.ch1PdIoPos1 = usGetValue;
                if (0 != usGetValue)
                {
                    readInfo.ch1DevIoNum += 1;
                }

                // ポートI/O番号2を取得(2byteデータ)
                usCommand = RuleManager.ConstDefine.Index44h;
                iResult = iollDeviceSeq.GetTransferData(usCommand, usIndex, usSubIndex, out usGetValue);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }
                readInfo.ch1PdIoPos2 = usGetValue;
                if (0 != usGetValue)
                {
                    readInfo.ch1DevIoNum += 1;
                }

                // ポートI/O番号3を取得(2byteデータ)
                usCommand = RuleManager.ConstDefine.Index45h;
                iResult = iollDeviceSeq.GetTransferData(usCommand, usIndex, usSubIndex, out usGetValue);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }
                readInfo.ch1PdIoPos3 = usGetValue;
                if (0 != usGetValue)
                {
                    readInfo.ch1DevIoNum += 1;
                }

                // ポートI/O番号4を取得(2byteデータ)
                usCommand = RuleManager.ConstDefine.Index46h;
                iResult = iollDeviceSeq.GetTransferData(usCommand, usIndex, usSubIndex, out usGetValue);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }
                readInfo.ch1PdIoPos4 = usGetValue;
                if (0 != usGetValue)
                {
                    readInfo.ch1DevIoNum += 1;
                }

                // PDデバイスポジション1を取得(2byteデータ*2)
                usCommand = RuleManager.ConstDefine.Index48h;
                ushort[] usGetSet;
                iResult = iollDeviceSeq.GetTransferData(usCommand, out usGetSet);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }
                readInfo.ch1Pd1StartPos = usGetSet[0];
                readInfo.ch1Pd1EndPos = usGetSet[1];
                // The CH1 set flag follows the same rule as CH0: both ends must be nonzero.
                readInfo.ch1Pd1Setting = (0 != readInfo.ch1Pd1StartPos) && (0 != readInfo.ch1Pd1EndPos);

                // 設定されている場合はチェック
                if ((0 != readInfo.ch1Pd1StartPos) && (0 != readInfo.ch1Pd1EndPos))
                {
                    readInfo.ch1Pd1ChackBox = true;
                }

                // PDデバイスポジション2を取得(2byteデータ*2)
                // リリース予定の4ポート対応マスタの場合は取得しない
                if (unitID < 1536)
                {
                    // The same unit ID limit of below 1536 as on CH0 decides whether CH1 position
                    // 2 is read.
                    usCommand = RuleManager.ConstDefine.Index49h;
                    iResult = iollDeviceSeq.GetTransferData(usCommand, out usGetSet);
                    // エラー時は処理終了
                    if (0 != iResult)
                    {
                        return iResult;
                    }
                    readInfo.ch1Pd2StartPos = (usGetSet)[0];
                    readInfo.ch1Pd2EndPos = (usGetSet)[1];
                    readInfo.ch1Pd2Setting = (0 != readInfo.ch1Pd2StartPos) && (0 != readInfo.ch1Pd2EndPos);

                    // 設定されている場合はチェック
                    if ((0 != readInfo.ch1Pd2StartPos) && (0 != readInfo.ch1Pd2EndPos))
                    {
                        readInfo.ch1Pd2ChackBox = true;
                    }
                }

                // 入力データ配置LEDを取得(2byteデータ)
                usCommand = RuleManager.ConstDefine.Index41h;
                iResult = iollDeviceSeq.GetTransferData(usCommand, usIndex, usSubIndex, out usGetValue);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }
                // The CH1 LED setting is read last, as on CH0.
                readInfo.ch1InLed = usGetValue;
            }

            // Returns 0 with only the channels allowed by useCHSetting filled. Skipped channels
            // keep the caller's values.
            return 0;
        }

        /// <summary>
        /// ASLINKマスタ書き込み2
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <param name="unitID">Unit ID</param>
        /// <param name="writeInfo">IO-Link設定情報2格納先</param>
        /// <returns></returns>
        public static int WriteLinkerSeting2(string startIoNumber, ushort unitID, LinkerSetting2Info writeInfo)
        {
            // Channel skipping here follows the useCHSetting that is stored on the unit now, read
            // through ParamAllRead and GetSetting1Info, and not any value the caller is about to
            // write.
            int iResult;
            // The index and sub index stay 0, and usCommand alone picks each item written.
            ushort usIndex = 0;
            ushort usSubIndex = 0;
            ushort usCommand;

            // IO-Linkマスタ購読クラス
            IolLinkerSequence iollLinkerSeq = new IolLinkerSequence();

            // UnitID不一致の場合はエラー
            iResult = iollLinkerSeq.SelectLinker(startIoNumber, unitID);

            // エラー時は処理終了
            if (0 != iResult)
            {
                return iResult;
            }

            // パラメータ読み込み
            iResult = InstructionSequence.ParamAllRead(startIoNumber);

            // エラー時は処理終了
            if (0 != iResult)
            {
                return iResult;
            }

            IolLinkerSequence.ST_LINKERSETTING1 setInfo;
            // IO-Linkマスタ設定情報1を取得
            iResult = iollLinkerSeq.GetSetting1Info(out setInfo);

            // エラー時は処理終了
            if (0 != iResult)
            {
                return iResult;
            }

            // IO-Link装置購読クラス
            IollDeviceSequence iollDeviceSeq = new IollDeviceSequence();

            // ChDは使用しない指定が無ければCh0書き込み
            if (2 != setInfo.useCHSetting)
            {
                // Ch0の装置と通信
                iResult = iollDeviceSeq.SelectDevice(startIoNumber, unitID, (ushort)IollDeviceSequence.EnumCh.CH0);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    // A selection failure ends the call before anything is written.
                    return iResult;
                }

                // ポートI/O番号1を設定
                usCommand = RuleManager.ConstDefine.Index09h;
                // Items are written one at a time in a fixed order. A failure midway returns the
                // code, and items written before it stay written.
                iResult = iollDeviceSeq.SetTransferData(usCommand, usIndex, usSubIndex, writeInfo.ch0PdIoPos1);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }

                // ポートI/O番号2を設定
                usCommand = RuleManager.ConstDefine.Index0Ah;
                iResult = iollDeviceSeq.SetTransferData(usCommand, usIndex, usSubIndex, writeInfo.ch0PdIoPos2);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }

                // ポートI/O番号3を設定
                usCommand = RuleManager.ConstDefine.Index0Bh;
                iResult = iollDeviceSeq.SetTransferData(usCommand, usIndex, usSubIndex, writeInfo.ch0PdIoPos3);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }

                // ポートI/O番号4を設定
                usCommand = RuleManager.ConstDefine.Index0Ch;
                iResult = iollDeviceSeq.SetTransferData(usCommand, usIndex, usSubIndex, writeInfo.ch0PdIoPos4);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }

                // PDデバイスポジション1を設定(2byteデータ*2)
                usCommand = RuleManager.ConstDefine.Index0Eh;
                // The two values of the position go out as one array, start first and end second,
                // matching the read order.
                ushort[] usSetPdPos = { writeInfo.ch0Pd1StartPos, writeInfo.ch0Pd1EndPos };
                iResult = iollDeviceSeq.SetTransferData(usCommand, usIndex, usSubIndex, usSetPdPos);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }

                // リリース予定の4ポート対応マスタの場合は、CH0の47byte目からはチャンネルデバイスポジション2しか配置されていない
                if (unitID < 1536)
                {
                    // PDデバイスポジション2を設定
                    usCommand = RuleManager.ConstDefine.Index0Fh;
                    // Position 2 is written only below unit ID 1536, which mirrors
                    // ReadLinkerSeting2.
                    ushort[] usSetPdPos2 = { writeInfo.ch0Pd2StartPos, writeInfo.ch0Pd2EndPos };
                    iResult = iollDeviceSeq.SetTransferData(usCommand, usIndex, usSubIndex, usSetPdPos2);
                    // エラー時は処理終了
                    if (0 != iResult)
                    {
                        return iResult;
                    }
                }

                // 入力データ配置LEDを設定
                usCommand = RuleManager.ConstDefine.Index07h;
                // The CH0 LED setting is written last.
                iResult = iollDeviceSeq.SetTransferData(usCommand, usIndex, usSubIndex, writeInfo.ch0InLed);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }
            }

            // ChDは使用しない指定が無ければCh1書き込み
            if (1 != setInfo.useCHSetting)
            {
                // Ch1の装置と通信
                iResult = iollDeviceSeq.SelectDevice(startIoNumber, unitID, (ushort)IollDeviceSequence.EnumCh.CH1);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    // CH1 is selected after CH0 has been fully written, so a CH1 failure leaves
                    // the CH0 writes applied.
                    return iResult;
                }

                // ポートI/O番号1を設定
                usCommand = RuleManager.ConstDefine.Index39h;
                iResult = iollDeviceSeq.SetTransferData(usCommand, usIndex, usSubIndex, writeInfo.ch1PdIoPos1);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }

                // ポートI/O番号2を設定
                usCommand = RuleManager.ConstDefine.Index3Ah;
                iResult = iollDeviceSeq.SetTransferData(usCommand, usIndex, usSubIndex, writeInfo.ch1PdIoPos2);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }

                // ポートI/O番号3を設定
                usCommand = RuleManager.ConstDefine.Index3Bh;
                iResult = iollDeviceSeq.SetTransferData(usCommand, usIndex, usSubIndex, writeInfo.ch1PdIoPos3);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }

                // ポートI/O番号4を設定
                usCommand = RuleManager.ConstDefine.Index3Ch;
                iResult = iollDeviceSeq.SetTransferData(usCommand, usIndex, usSubIndex, writeInfo.ch1PdIoPos4);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }

                // PDデバイスポジション1を設定(2byteデータ*2)
                usCommand = RuleManager.ConstDefine.Index3Eh;
                // The CH1 position pair is written start first, end second, as on CH0.
                ushort[] usSetPdPos = { writeInfo.ch1Pd1StartPos, writeInfo.ch1Pd1EndPos };
                iResult = iollDeviceSeq.SetTransferData(usCommand, usIndex, usSubIndex, usSetPdPos);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }

                // リリース予定の4ポート対応マスタの場合は書き込まない
                if (unitID < 1536)
                {
                    // PDデバイスポジション2を設定
                    usCommand = RuleManager.ConstDefine.Index3Fh;
                    // The unit ID limit of below 1536 applies to CH1 position 2 as well.
                    ushort[] usSetPdPos2 = { writeInfo.ch1Pd2StartPos, writeInfo.ch1Pd2EndPos };
                    iResult = iollDeviceSeq.SetTransferData(usCommand, usIndex, usSubIndex, usSetPdPos2);
                    // エラー時は処理終了
                    if (0 != iResult)
                    {
                        return iResult;
                    }
                }

                // 入力データ配置LEDを設定
                usCommand = RuleManager.ConstDefine.Index37h;
                iResult = iollDeviceSeq.SetTransferData(usCommand, usIndex, usSubIndex, writeInfo.ch1InLed);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    return iResult;
                }
            }
            // Returns 0 after the channels allowed by the stored setting have been written.
            return 0;
        }

        /// <summary>
        /// ASLINKオンリクエストデータ読み込み
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <param name="unitID">Unit ID</param>
        /// <param name="devCh">Device CH0/CH1： 0：Ch0、1：Ch1</param>
        /// <param name="odInfo">オンリクエストデータ格納先</param>
        /// <returns></returns>
        public static int[] ReadOnRequestData(string startIoNumber, ushort unitID, ushort devCh, OnRequestDataInfo odInfo)
        {
            int iResult;
            // The result array holds the failing index at 0, the failing sub index at 1 and the
            // result code at 2. The code is set on every path.
            int[] retVal = new int[3];
            retVal[0] = 0;
            retVal[1] = 0;

            // IO-Link装置購読クラス
            IollDeviceSequence iollDeviceSeq = new IollDeviceSequence();

            // Chデバイス選択
            iResult = iollDeviceSeq.SelectDevice(startIoNumber, unitID, devCh);
            // エラー時は読込終了
            if (0 != iResult)
            {
                // A selection failure reports index and sub index as 0, with the selection code at
                // position 2.
                retVal[2] = iResult;
                return retVal;
            }

            // インデックスとサブインデックスを反映し、オンリクエストデータを一括読込
            foreach (var column in odInfo.odList)
            {
                // 指定インデックス・サブインデックスから読み込む
                ushort index = (ushort)column.index;
                // Each entry's index and sub index are cast to ushort for the device read.
                ushort subIndex = (ushort)column.subIndex;

                // The returned size is not stored in the entry. Only the words placed in
                // column.rwData are kept.
                ushort usGetSize;
                // The read command is 1 for CH0 and 49 for CH1. Any devCh other than 1 reads from
                // CH0.
                iResult = iollDeviceSeq.GetTransferData((ushort)((1 != devCh) ? 1 : 49), index, subIndex, column.rwData, out usGetSize);
                // エラー時は終了情報を返して読込終了
                if (0 != iResult)
                {
                    // The first failing entry reports its index and sub index. Entries before it
                    // are already filled, and entries after it are not read.
                    retVal[0] = index;
                    retVal[1] = subIndex;
                    retVal[2] = iResult;
                    return retVal;
                }
            }

            // An empty list returns success right after selection, without reading anything.
            retVal[2] = (int)SequencerManager.EnumResult.SUCCESS;
            return retVal;
       }

        /// <summary>
        /// ASLINKオンリクエストデータ書き込み
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <param name="unitID">Unit ID</param>
        /// <param name="devCh">Device CH0/CH1： 0：Ch0、1：Ch1</param>
        /// <param name="odInfo">オンリクエストデータ格納先</param>
        /// <returns></returns>
        public static int[] WriteOnRequestData(string startIoNumber, ushort unitID, ushort devCh, OnRequestDataInfo odInfo, out ushort[] ErrorCode)
        {
            int iResult;
            // The result array has the same layout as in ReadOnRequestData. Position 2 starts at
            // 0, so success needs no explicit assignment.
            int[] retVal = new int[3];
            // 処理用に追加
            ErrorCode = new ushort[11];
            // ErrorCode is allocated with 11 words before selection, so the caller gets a non-null
            // array even on an early return.
            retVal[0] = 0;
            retVal[1] = 0;

            // IO-Link装置購読クラス
            IollDeviceSequence iollDeviceSeq = new IollDeviceSequence();

            // Chデバイス選択
            iResult = iollDeviceSeq.SelectDevice(startIoNumber, unitID, devCh);
            // エラー時は書込終了
            if (0 != iResult)
            {
                // Selection failed: only the code is reported, and ErrorCode holds zeros.
                retVal[2] = iResult;
                return retVal;
            }

            // インデックスとサブインデックスを反映し、オンリクエストデータを一括書込
            foreach (var column in odInfo.odList)
            {
                // 指定インデックス・サブインデックスに対して書き込む
                ushort index = (ushort)column.index;
                ushort subIndex = (ushort)column.subIndex;

                // The write command is 2 for CH0 and 50 for CH1, one above the matching read command.
                iResult = iollDeviceSeq.SetTransferData((ushort)((1 != devCh) ? 2 : 50), index, subIndex, column.rwData, column.rwDataSize);
                // エラー時は終了情報を返して書込終了
                if (0 != iResult)
                {
                    // A transfer failure reports only the code. Positions 0 and 1 stay 0, and only
                    // the error-response branch below names the failing entry.
                    retVal[2] = iResult;
                    return retVal;
                }

                // 書き込み誤り応答を読み込む
                iResult = ParameterAreaControl.Instance.GetParameterTransData(ErrorCode);
                // After each write, the device error response is read into ErrorCode through the
                // shared parameter area.
                if (0 != iResult)
                {
                    retVal[2] = iResult;
                    return retVal;
                }
                // A nonzero main error code stops the loop with FAILED (1) and the entry's index
                // and sub index. Later entries are not written.
                if (ErrorCode[0] != 0)
                {
                    retVal[0] = index;
                    retVal[1] = subIndex;
                    retVal[2] = (int)SequencerManager.EnumResult.FAILED;
                    return retVal;
                }
                // エラーコードが無い場合はサブコードをクリア
                if (0 == ErrorCode[0])
                {
                    // Reaching this point means the main code is 0, so the sub code is always
                    // cleared. A sub code on its own never stops these writes, unlike in
                    // WriteIolDeviceRestore.
                    ErrorCode[1] = 0;
                }
            }
                        

            // On success the array is {0, 0, 0}, and ErrorCode holds the last response with its
            // sub code cleared.
            retVal[1] = 0;

            return retVal;
        }

        /// <summary>
        /// ASLINKオンリクエストデータ一括読み込み
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <param name="unitID">Unit ID</param>
        /// <param name="devCh">Device CH0/CH1： 0：Ch0、1：Ch1</param>
        /// <param name="odInfo">オンリクエストデータ格納先</param>
        /// <returns></returns>
        public static int ReadOnRequestDataAll(string startIoNumber, ushort unitID, ushort devCh, OnRequestDataInfo odInfo)
        {
            // The entry list comes from the device sequence. Each entry is read and appended to
            // odInfo.odList, which is never cleared here, so calling this twice appends the
            // entries twice.
            int iResult;
            ushort index;
            ushort subIndex;
            ushort usGetSize;

            // IO-Link装置購読クラス
            IollDeviceSequence iollDeviceSeq = new IollDeviceSequence();
            
            // Chデバイス選択
            iResult = iollDeviceSeq.SelectDevice(startIoNumber, unitID, devCh);
            // エラー時は読込終了
            if (0 != iResult)
            {
                // A selection failure returns before any entry is appended.
                return iResult;
            }
            
            

            // オンリクエストデータ一括読み込みコマンド蓄積
            ushort devChset = (ushort)((1 != devCh) ? 1 : 49);
            List<IollDeviceSequence.ST_ODREQUESTCOMMAND> odCommandDic;
            // Builds the list of index and sub index pairs to read. A failure to build it returns
            // before any read.
            iResult = iollDeviceSeq.MakeOdAllReadCommandDictionary(out odCommandDic);
            // エラー時は読込終了
            if (0 != iResult)
            {
                return iResult;
            }

            // オンリクエストデータ一括読み込み
            foreach (var column in odCommandDic)
            {
                // Each command entry supplies the index and sub index for one new column.
                index = column.usIndex;
                subIndex = column.usSubIndex;
                // The read command is chosen again for each entry: 1 for CH0 and 49 for CH1, where
                // any devCh other than 1 means CH0.
                devChset = (ushort)((1 != devCh) ? 1 : 49);
                ODColumnInfo odCol = new ODColumnInfo();
                // Index and sub index are stored as short. An index of 0x8000 becomes -32768 and
                // turns back into 0x8000 when ReadOnRequestData casts it to ushort.
                odCol.index = (short)index;
                odCol.subIndex = (short)subIndex;

                // Fills the new column's data words and returns the byte count in usGetSize.
                iResult = iollDeviceSeq.GetTransferData(devChset, index, subIndex, odCol.rwData, out usGetSize);
                // Two specific codes are turned into a zero size, so those entries are skipped
                // instead of ending the read. Any other nonzero code returns at once, and entries
                // already appended stay in the list.
                switch (iResult)
                {
                    case 0:
                        break;
                    // エラーの場合はデータサイズ0
                    case 32785:// Index 0x11 subIndex = 04自動で読んでしまう(32785)様なので抑制
                    case 32786:// Index 0x11 subIndex = 04自動で読んでしまう(32786)様なので抑制
                        usGetSize = 0;
                        break;
                    default:
                        return iResult;
                }

                // バイトサイズ未取得の場合は登録見送り
                if (0 == usGetSize)
                {
                    // Entries with no bytes, whether from the two suppressed codes or a read of 0
                    // bytes, are not added.
                    continue;
                }

                // The byte count is kept with the column so a later write can send the same length
                // back.
                odCol.rwDataSize = usGetSize;
                odInfo.odList.Add(odCol);
            }

            // Returns 0 after every command has been read or skipped.
            return 0;
        }

        /// <summary>
        /// ASLINKプロセスデータ読み込み
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <param name="unitID">Unit ID</param>
        /// <param name="devCh">Device CH0/CH1： 0：Ch0、1：Ch1</param>
        /// <param name="pdInfo">プロセスデータ格納先</param>
        /// <param name="setInfo">IO-Linkマスタ情報</param>
        /// <returns></returns>
        public static int ReadProcessData(string startIoNumber, ushort unitID, ushort devCh, ProcessDataInfo pdInfo, IolLinkerInfo setInfo)
        {
            // Reads the bit input data first and the word input data second, each into the
            // caller's fixed-length array.
            int iResult;
            // IO-Link装置購読クラス
            IollDeviceSequence iollDeviceSeq = new IollDeviceSequence();

            // Chデバイス選択
            iResult = iollDeviceSeq.SelectDevice(startIoNumber, unitID, devCh);
            // エラー時は読込終了
            if (0 != iResult)
            {
                return iResult;
            }

            // IN:BIT読み込み
            byte[] readInBit;
            // A read failure returns before any array is changed.
            iResult = iollDeviceSeq.GetProcessDataInfo(out readInBit);
            // エラー時は読込終了
            if (0 != iResult)
            {
                return iResult;
            }
            // The caller's array length sets how many entries are written, and extra bytes from
            // the device are ignored. An array of length 4 with the bytes {0x12, 0x34} becomes
            // {0x12, 0x34, 0, 0}. countByte always equals cnt.
            int countByte = 0;
            for (int cnt = 0; cnt < pdInfo.pdInBit.Length; ++cnt)
            {
                // A null result clears the whole array rather than leaving old values in it.
                if (null == readInBit)
                {
                    // nullならば取得データ情報量に関係なくゼロ埋め
                    pdInfo.pdInBit[cnt] = 0;
                }
                else if (countByte < readInBit.Length)
                {
                    pdInfo.pdInBit[cnt] = readInBit[countByte];
                }
                else
                {
                    // 取得した情報量を超えていた場合はゼロ埋め
                    pdInfo.pdInBit[cnt] = 0;
                }
                ++countByte;
            }
                        

            // IN:word読み込み
            ushort[] readInWord;
            // The word overload also takes the linker info and the channel, which the device
            // sequence uses for this read.
            iResult = iollDeviceSeq.GetProcessDataInfo(out readInWord, setInfo, devCh);
            // エラー時は読込終了
            if (0 != iResult)
            {
                return iResult;
            }
            countByte = 0;
            // Filled by the same rule as the bit array: copy while source words remain, then fill
            // with zeros.
            for (int cnt = 0; cnt < pdInfo.pdInWord.Length; ++cnt)
            {
                if (null == readInWord)
                {
                    // nullならば取得データ情報量に関係なくゼロ埋め
                    pdInfo.pdInWord[cnt] = 0;
                }
                else if (countByte < readInWord.Length)
                {
                    pdInfo.pdInWord[cnt] = readInWord[countByte];
                }
                else
                {
                    // 取得した情報量を超えていた場合はゼロ埋め
                    pdInfo.pdInWord[cnt] = 0;
                }
                ++countByte;
            }
                        
            // Returns 0 once both arrays are fully written.
            return 0;
        }

        /// <summary>
        /// ASLINKイベントデータ読み込み
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <param name="unitID">Unit ID</param>
        /// <param name="devCh">Device CH0/CH1： 0：Ch0、1：Ch1</param>
        /// <param name="eventInfo">イベントデータ格納先</param>
        /// <returns></returns>
        public static int ReadEventData(string startIoNumber, ushort unitID, ushort devCh, EventDataInfo eventInfo)
        {
            // Selects the channel, then reads the status code, the event code words and the
            // reporting channel in one call.
            int iResult;
            // IO-Link装置購読クラス
            IollDeviceSequence iollDeviceSeq = new IollDeviceSequence();

            // Chデバイス選択
            iResult = iollDeviceSeq.SelectDevice(startIoNumber, unitID, devCh);
            // エラー時は読込終了
            if (0 != iResult)
            {
                return iResult;
            }

            // イベントデータ読み込み
            ushort usStatusCode;
            ushort[] usEventCode;
            ushort usDevCh;
            // A failure returns before eventInfo is changed.
            iResult = iollDeviceSeq.GetEventData(out usStatusCode, out usEventCode, out usDevCh);
            // エラー時は読込終了
            if (0 != iResult)
            {
                return iResult;
            }
            eventInfo.statusCode = usStatusCode;
            // The event codes are copied into the caller's fixed-length array and filled with
            // zeros past the returned count. A null array gives all zeros.
            for (int cnt = 0; cnt < eventInfo.eventCode.Length; ++cnt)
            {
                if (null == usEventCode)
                {
                    // nullならば取得データ情報量に関係なくゼロ埋め
                    eventInfo.eventCode[cnt] = 0;
                }
                else if (cnt < usEventCode.Length)
                {
                    eventInfo.eventCode[cnt] = usEventCode[cnt];
                }
                else
                {
                    // 取得した情報量を超えていた場合はゼロ埋め
                    eventInfo.eventCode[cnt] = 0;
                }
            }
            // devCh is taken from the device reply, not from the argument.
            eventInfo.devCh = usDevCh;

            return 0;
        }

        /// <summary>
        /// ASLINKマスタ設定保存：シーケンサ読込み
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <param name="unitID">Unit ID</param>
        /// <param name="linkerNode">保存用デバイス設定格納先</param>
        /// <returns></returns>
        public static int ReadIolLinkerBackup(string startIoNumber, ushort unitID, IOLCfgTool.FileControl.IolLinkerNode linkerNode)
        {
            // Converts the linker's stored parameter words into 4-digit uppercase hex text for a
            // backup node. The order is select, refresh, then read the storage area.
            int iResult;
            // IO-Linkマスタ購読クラス
            IolLinkerSequence iollLinkerSeq = new IolLinkerSequence();

            // UnitID不一致の場合はエラー
            iResult = iollLinkerSeq.SelectLinker(startIoNumber, unitID);

            // エラー時は処理終了
            if (0 != iResult)
            {
                return iResult;
            }

            // パラメータ読み込み
            iResult = InstructionSequence.ParamAllRead(startIoNumber);

            // エラー時は処理終了
            if (0 != iResult)
            {
                return iResult;
            }

            // 配下IO-Linkマスタ設定のパラメータ格納先情報を取得
            int[] parameterInfo;
            // Reads the linker's parameter storage area as ints. Every field below is taken from
            // it by fixed index constants.
            iResult = iollLinkerSeq.GetParameterStrageArea(out parameterInfo);
            if (0 != iResult)
            {
                return iResult;
            }

            linkerNode.StartIoNumber = startIoNumber;
            // "X4" pads to four digits, so 1024 becomes "0400" and 255 becomes "00FF". A negative
            // int would give eight digits, such as "FFFFFFFF".
            linkerNode.unit_id = parameterInfo[RuleManager.ConstDefine.LinkUnitIdIndex00h].ToString("X4");
            // Copies 38 words starting at LinkParameterIndex01h. linkerNode.parameter needs at
            // least 38 slots, and WriteIolLinkerRestore reads back only the first 19.
            for (int cnt = 0; cnt < 38; ++cnt)
            {
                linkerNode.parameter[cnt] = parameterInfo[RuleManager.ConstDefine.LinkParameterIndex01h + cnt].ToString("X4");
            }
            linkerNode.status = parameterInfo[RuleManager.ConstDefine.LinkStatusIndex27h].ToString("X4");
            linkerNode.sensing_lv = parameterInfo[RuleManager.ConstDefine.LinkSensingIndex28h].ToString("X4");
            linkerNode.io_word = parameterInfo[RuleManager.ConstDefine.LinChWordIndex2Ah].ToString("X4");
            linkerNode.io_bit = parameterInfo[RuleManager.ConstDefine.LinkChBitIndex2Bh].ToString("X4");
            linkerNode.model = parameterInfo[RuleManager.ConstDefine.LinkModelIndex2Ch].ToString("X4");
            linkerNode.version = parameterInfo[RuleManager.ConstDefine.LinkVersionIndex2Dh].ToString("X4");

            // Returns 0 once every backup field has been filled.
            return 0;
        }

        /// <summary>
        /// ASLINKマスタ設定保存：シーケンサ読込み
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <param name="unitID">Unit ID</param>
        /// <param name="devCh">Device CH0/CH1： 0：Ch0、1：Ch1</param>
        /// <param name="deviceNode">保存用デバイス設定格納先</param>
        /// <returns></returns>
        public static int ReadIolDeviceBackup(string startIoNumber, ushort unitID, ushort devCh, IOLCfgTool.FileControl.IolDeviceNode deviceNode)
        {
            // Builds a backup node for one device channel: hex texts for the product name and
            // serial number, then one entry per index read from the device.
            int iResult;
            ushort usIndex;
            ushort usSubIndex;

            // IO-Link装置購読クラス
            IollDeviceSequence iollDeviceSeq = new IollDeviceSequence();

            // Chデバイス選択
            iResult = iollDeviceSeq.SelectDevice(startIoNumber, unitID, devCh);
            // エラー時は処理終了
            if (0 != iResult)
            {
                return iResult;
            }

            // One word list is reused for every read in this method.
            List<ushort> usGetSet = new List<ushort>();

            // 本INDEXは0x01 or 0x31を参照するので分岐
            ushort devChset = (ushort)((1 != devCh) ? 1 : 49);

            // 装置製品名称取得
            usIndex = 18;
            // The product name is read from index 18, sub index 0, with the read command for the
            // channel.
            usSubIndex = RuleManager.ConstDefine.SubIndex00h;
            ushort usGetSize;
            iResult = iollDeviceSeq.GetTransferData(devChset, usIndex, usSubIndex, usGetSet, out usGetSize);
            // エラー時は処理終了
            if (0 != iResult)
            {
                return iResult;
            }
            // The name is written as hex bytes, high byte first, separated by spaces. With size 3,
            // the words 0x4142 and 0x4300 give "41 42 43". A zero word ends it.
            deviceNode.product_name = "";
            int cntMax = 0;
            foreach (ushort usData in usGetSet)
            {
                if (0 == usData)
                {
                    break;
                }
                deviceNode.product_name += ((usData & 0xFF00) >> RuleManager.ConstDefine.Sift08).ToString("X2");
                deviceNode.product_name += " ";
                ++cntMax;
                if (cntMax < usGetSize)
                {
                    deviceNode.product_name += ((usData & 0x00FF)).ToString("X2");
                    deviceNode.product_name += " ";
                    ++cntMax;
                }
            }
            // Trim removes the space left after the last byte.
            deviceNode.product_name = deviceNode.product_name.Trim();

            // 装置シリアル番号取得
            usIndex = RuleManager.ConstDefine.Index15h;
            usSubIndex = RuleManager.ConstDefine.SubIndex00h;
            // This read's result is not checked directly. The outcome is judged by whether any
            // words came back.
            iResult = iollDeviceSeq.GetTransferData(devChset, usIndex, usSubIndex, usGetSet, out usGetSize);

            // シリアル番号がない場合エラーとなり、そのまま終了せずにFF FF FF FF FF FF FF FF FFを表示させる
            deviceNode.serial_number = "";
            // With no words, a fixed serial number of nine "FF" bytes is stored and the result is
            // set to success, so the backup continues.
            if (0 == usGetSet.Count)
            {
                deviceNode.serial_number = "FF FF FF FF FF FF FF FF FF";
                iResult = (int)SequencerManager.EnumResult.SUCCESS;
            }
            else
            {
                cntMax = 0;
                foreach (ushort usData in usGetSet)
                {
                    if (0 == usData)
                    {
                        break;
                    }
                    // Serial bytes are written low byte first, then high, the reverse of the name
                    // text. An odd count drops the high byte of the final word.
                    deviceNode.serial_number += (((usData & 0x00FF) >> RuleManager.ConstDefine.Sift00)).ToString("X2");
                    deviceNode.serial_number += " ";
                    ++cntMax;
                    if (cntMax < usGetSize)
                    {
                        deviceNode.serial_number += (((usData & 0xFF00) >> RuleManager.ConstDefine.Sift08)).ToString("X2");
                        deviceNode.serial_number += " ";
                        ++cntMax;
                    }
                }
            }
            // The trailing space is trimmed, and an empty serial number stays an empty string.
            deviceNode.serial_number = deviceNode.serial_number.Trim();

            // インデックス情報取得
            List<IollDeviceSequence.ST_ODREQUESTCOMMAND> listOdReadDit;
            // Gets the list of index and sub index pairs to save. A failure returns with the name
            // and serial number already set.
            iResult = iollDeviceSeq.GetIndexListInfo(out listOdReadDit);
            if (0 != iResult)
            {
                return iResult;
            }

            // オンリクエストデータ読み込み
            deviceNode.indexList.Clear();
            // indexList was cleared just above, so a reused node holds only this read's entries.
            for (int cntMaxIndex = 0; cntMaxIndex < listOdReadDit.Count; cntMaxIndex++ )
            {
                // インデックス情報ごとにデータを読み込む
                IollDeviceSequence.ST_ODREQUESTCOMMAND odReadData = listOdReadDit[cntMaxIndex];
                usIndex = odReadData.usIndex;
                usSubIndex = odReadData.usSubIndex;
                iResult = iollDeviceSeq.GetTransferData(devChset, usIndex, usSubIndex, usGetSet, out usGetSize);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    // Any read failure ends the backup, leaving indexList partly filled.
                    return iResult;
                }
                
                // データを取得できた場合のみ格納する
                if (null != usGetSet)
                {
                    FileControl.DeviceParameterNode parameter = new FileControl.DeviceParameterNode();
                    // The index is written as four hex digits and the sub index as two, so index
                    // 0x18 with sub index 0 gives "0018" and "00".
                    parameter.index = usIndex.ToString("X4");
                    parameter.subIndex = usSubIndex.ToString("X2");

                    // Unlike the name and serial number, zero words are kept here, so every
                    // returned byte up to the size is saved.
                    cntMax = 0;
                    foreach (ushort usData in usGetSet)
                    {
                        string strGetLowTemp = "";
                        strGetLowTemp = ((usData & 0xFF00) >> RuleManager.ConstDefine.Sift08).ToString("X2");
                        strGetLowTemp += " ";
                        ++cntMax;
                        if (cntMax < usGetSize)
                        {
                            // The high byte is placed in front of the low byte in the text, so the
                            // word 0x1234 with two bytes gives "12 34". An odd final byte is
                            // written alone from the high byte, where the device data puts it.
                            strGetLowTemp += ((usData & 0x00FF) >> RuleManager.ConstDefine.Sift00).ToString("X2") + " ";
                            ++cntMax;
                        }
                        parameter.data += strGetLowTemp;
                    }
                    // Trimming leaves the data as space-separated byte pairs, which
                    // WriteIolDeviceRestore splits on single spaces.
                    parameter.data = parameter.data.Trim();
                    deviceNode.indexList.Add(parameter);
                }
            }
            return 0;
        }

        /// <summary>
        /// ASLINKマスタ設定保存：シーケンサ書込み
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <param name="unitID">Unit ID</param>
        /// <param name="linkerNode">保存用デバイス設定情報</param>
        /// <returns></returns>
        public static int WriteIolLinkerRestore(string startIoNumber, ushort unitID, IOLCfgTool.FileControl.IolLinkerNode linkerNode)
        {
            // Parses the saved parameter words, decodes setting block 1 from them and writes it
            // through WriteLinkerSeting1.
            int iResult;
            // IO-Linkマスタ購読クラス
            IolLinkerSequence iollLinkerSeq = new IolLinkerSequence();

            // UnitID不一致の場合はエラー
            iResult = iollLinkerSeq.SelectLinker(startIoNumber, unitID);

            // エラー時は処理終了
            if (0 != iResult)
            {
                return iResult;
            }

            // 配下IO-Linkマスタ設定のパラメータ格納先情報を取得
            int[] parameterInfo;
            // A failure reading the storage area stops the restore before anything is written.
            iResult = iollLinkerSeq.GetParameterStrageArea(out parameterInfo);
            if (0 != iResult)
            {
                return iResult;
            }

            // 設定値を反映し、保存ファイル情報から入力可能な項目を反映
            ushort[] usParameter = new ushort[19];
            // CH0/1のパラメータを一つずつ読取
            for (int cnt = 0; cnt < 19; ++cnt)
            {
                // Only the first 19 saved words are used. Missing or blank ones stay 0, so a short
                // file writes zero fields.
                if ((cnt < linkerNode.parameter.Length) && (false == string.IsNullOrWhiteSpace(linkerNode.parameter[cnt])))
                {
                    try
                    {
                        // Parses base-16 text into a ushort. "0400" gives 1024, while "G1" or a
                        // value above FFFF such as "10000" throws and returns RET_CFG_FILE_INVALID
                        // before any write.
                        usParameter[cnt] = System.Convert.ToUInt16(linkerNode.parameter[cnt], 16);
                    }
                    catch (Exception exc)
                    {
                        UtilityLogOut.Instance.errorLogOut("[LoadCfgFileIolDevice] product_name error, System.UnauthorizedAccessException:{0}", exc.Message);
                        iResult = (int)ERR_RET.RET_CFG_FILE_INVALID;
                        return iResult;
                    }
                }
            }


            // CH0/1設定情報#1の値を設定
            LinkerSetting1Info sendData1 = new LinkerSetting1Info();
            // Marked as a write so the setting object states its purpose to the layers that use
            // it.
            sendData1.state = LinkerSetting1Info.SettingState.Write;
            // Word 0 packs five fields: bits 0–2 and 3–5 are the channel comm modes, 6–9 and 10–13
            // the diagnosis times, and bit 14 the sensing level. For example, 0x0409 gives CH0
            // mode 1, CH1 mode 1, CH0 time 0 and CH1 time 1.
            sendData1.ch0CommMode = (ushort)(usParameter[0] & 0x0007);
            sendData1.ch1CommMode = (ushort)((usParameter[0] & 0x0038) >> 3);
            sendData1.ch0DigTime = (ushort)((usParameter[0] & 0x03C0) >> 6);
            sendData1.ch1DigTime = (ushort)((usParameter[0] & 0x3C00) >> 10);
            sendData1.sensLvCH = (ushort)((usParameter[0] & 0x4000) >> 14);
            // Word 1 bits 8–9 give the channel-use setting. 0x0200 gives 2, which channel-aware
            // reads and writes treat as "skip CH0".
            sendData1.useCHSetting = (ushort)((usParameter[1] & 0x0300) >> 8);
            // The sensing bit is restored only for unit IDs below 1536. Otherwise it keeps the
            // value the new object holds.
            if (unitID < 1536)
            {
                sendData1.sensBitComm = (ushort)((usParameter[1] & 0x8000) >> 15);
            }
            // Word 3 bits 8–10 and 11–13 give the CH0 and CH1 device modes.
            sendData1.ch0DevMode = (ushort)((usParameter[3] & 0x0700) >> 8);
            sendData1.ch1DevMode = (ushort)((usParameter[3] & 0x3800) >> 11);
            // Word 16 bits 14 and 15 are the change-byte flags for CH0 and CH1, each 0 or 1.
            sendData1.ch0ChangeByte = (ushort)((usParameter[16] & 0x4000) >> 14);
            sendData1.ch1ChangeByte = (ushort)((usParameter[16] & 0x8000) >> 15);
            // Word 17 bits 0–5 and 6–11 give the two I/O delays. 0x0105 gives CH0 delay 5 and CH1
            // delay 4.
            sendData1.ch0IoDelay = (ushort)(usParameter[17] & 0x003F);
            sendData1.ch1IoDelay = (ushort)((usParameter[17] & 0x0FC0) >> 6);
            // Bits 14 and 15 of the same word become the packed device-change value: bit 14
            // adds 1 and bit 15 adds 2. For example, 0xC000 gives 1 + 2 = 3 and 0x8000 gives 2.
            // This matches the encoding that WriteLinkerSeting1 unpacks.
            sendData1.deviceChange = (ushort)((((usParameter[17] & 0x4000) >> 14) + (((usParameter[17] & 0x8000) >> 15) * 2)));

            // WriteLinkerSeting1 selects the linker again before writing, so the selection made
            // above is repeated.
            iResult = WriteLinkerSeting1(startIoNumber, unitID, sendData1);
            // エラー時は処理終了
            if (0 != iResult)
            {
                return iResult;
            }

            // Returns 0 once the setting block has been written.
            return 0;
        }

        /// <summary>
        /// ASLINKマスタ設定保存：シーケンサ書込み
        /// </summary>
        /// <param name="startIoNumber">先頭入出力信号番号</param>
        /// <param name="unitID">Unit ID</param>
        /// <param name="devCh">Device CH0/CH1： 0：Ch0、1：Ch1</param>
        /// <param name="deviceNode">保存用デバイス設定情報</param>
        /// <returns></returns>
        public static int WriteIolDeviceRestore(string startIoNumber, ushort unitID, ushort devCh, IOLCfgTool.FileControl.IolDeviceNode deviceNode)
        {
            // Writes each saved index entry back to the device channel. It parses the hex text
            // into words and checks the device error response after every write.
            int iResult;
            ushort usIndex;
            ushort usSubIndex;

            // The word list is reused across entries and cleared after each successful write.
            List<ushort> usWriteSet = new List<ushort>();
            // The error response buffer has 11 words. Word 0 is the main code and word 1 the sub
            // code.
            ushort[] usErrorSet = new ushort[11];
            
            // IO-Link装置購読クラス
            IollDeviceSequence iollDeviceSeq = new IollDeviceSequence();

            // Chデバイス選択
            iResult = iollDeviceSeq.SelectDevice(startIoNumber, unitID, devCh);
            // エラー時は処理終了
            if (0 != iResult)
            {
                // A selection failure returns before any entry is parsed.
                return iResult;
            }

            // 本INDEXは0x02 or 0x32を参照するので分岐
            ushort devChset = (ushort)((1 != devCh) ? 2 : 50);

            // ボタン更新で枠数分実施
            foreach(var column in deviceNode.indexList)
            {
                // INDEXまたはSUBINDEXまたはデータが空の場合は次のINDEXからを読み込む
                if ((true == string.IsNullOrWhiteSpace(column.index)) || (true == string.IsNullOrWhiteSpace(column.subIndex)) || (true == string.IsNullOrWhiteSpace(column.data)))
                {
                    // Entries with a blank index, sub index or data are skipped silently rather
                    // than treated as errors.
                    continue;
                }

                // 暫定値
                ushort usTrialTemp;
                usTrialTemp = 0;

                // INDEX抜け取り
                try
                {
                    // The index text is parsed as hex, so "0018" gives 24. A bad value stops the
                    // whole restore with RET_CFG_FILE_INVALID.
                    usTrialTemp = System.Convert.ToUInt16(column.index, 16);
                }
                catch (Exception exc)
                {
                    UtilityLogOut.Instance.errorLogOut("[LoadCfgFileIolDevice] product_name error, System.UnauthorizedAccessException:{0}", exc.Message);
                    iResult = (int)ERR_RET.RET_CFG_FILE_INVALID;
                    return iResult;
                }
                usIndex = usTrialTemp;
                // SUBINDEX抜け取り
                try
                {
                    // The sub index is parsed the same way, and a bad value likewise stops the
                    // restore.
                    usTrialTemp = System.Convert.ToUInt16(column.subIndex, 16);
                }
                catch (Exception exc)
                {
                    UtilityLogOut.Instance.errorLogOut("[LoadCfgFileIolDevice] product_name error, System.UnauthorizedAccessException:{0}", exc.Message);
                    iResult = (int)ERR_RET.RET_CFG_FILE_INVALID;
                    return iResult;
                }
                usSubIndex = usTrialTemp;
                // DATA抜け取り
                string[] strSet = column.data.Split(' ');
                // Tokens are taken in pairs, since cnt also advances inside the loop. "12 34 56"
                // gives 0x1234, then "56" padded to 0x5600, which rebuilds the high-first layout
                // that the backup wrote.
                for (int cnt = 0; cnt < strSet.Length; ++cnt)
                {
                    string strGetTemp = strSet[cnt];
                    ++cnt;
                    // 次の要素があれば連結して2バイト分とする
                    if (cnt < strSet.Length)
                    {
                        strGetTemp = strGetTemp + strSet[cnt];
                    }
                    // 奇数個目の最後の1バイトは上位バイトとする
                    else
                    {
                        strGetTemp = strGetTemp + "00";
                    }

                    // 16進数として変換
                    try
                    {
                        // A token that is not hex stops the restore. Words already parsed for this
                        // entry are not sent.
                        usWriteSet.Add(System.Convert.ToUInt16(strGetTemp, 16));

                    }
                    catch (Exception exc)
                    {
                        UtilityLogOut.Instance.errorLogOut("[LoadCfgFileIolDevice] product_name error, System.UnauthorizedAccessException:{0}", exc.Message);
                        iResult = (int)ERR_RET.RET_CFG_FILE_INVALID;
                        return iResult;
                    }
                }

                // オンリクエストをシーケンサにリクエストを投げて設定値を書き込む
                iResult = iollDeviceSeq.SetTransferData(devChset, usIndex, usSubIndex, usWriteSet, (ushort)strSet.Length);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    // The byte count sent is the number of tokens, so "12 34 56" sends 3 bytes
                    // from two words.
                    return iResult;
                }

                // 書き込み誤り応答を読み込む→書込完了チェックとは別
                iResult = ParameterAreaControl.Instance.GetParameterTransData(usErrorSet);
                // エラー時は処理終了
                if (0 != iResult)
                {
                    // A failure reading the error response ends the restore after the data was
                    // already written.
                    return iResult;
                }
                // エラーコードが有る場合は異常終了
                if (0 != usErrorSet[0])
                {
                    // A nonzero main code ends the restore with FAILED (1). Entries written before
                    // it stay written.
                    return (int)EnumResult.FAILED;
                }
                // エラーサブコードのみ有る場合は書込を打ち切る
                else if (0 != usErrorSet[1])
                {
                    // A sub code on its own also ends the restore with FAILED, which is stricter
                    // than WriteOnRequestData.
                    return (int)EnumResult.FAILED;
                }
                // Clearing the list keeps the next entry's words from being appended after this
                // entry's words.
                usWriteSet.Clear();
            }
            
            // Returns 0 after every non-blank entry has been written with a clean response.
            return 0;
        }

        /// <summary>
        /// 処理終了が頻発するのでWaitを追加
        /// </summary>
        /// waitはasyncを使わないlock処理専用
        private static void Sleep()
        {
            // Blocks the calling thread for the configured timeout in seconds, so a setting of 2
            // waits 2000 ms. Only the lock polling in InquireUnderAslinkMaster calls it.
            System.Threading.Thread.Sleep(IniAppSetting.Instance.GetCommTimeout() * 1000);
        }
    }
}
