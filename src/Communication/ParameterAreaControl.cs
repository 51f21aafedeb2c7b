/*
 * Reads and writes a per-unit parameter block held in the module's buffer memory, one word at a
 * time, and records each written value so it can be checked later. SelectParamMemoryNumber must
 * run first: it looks up the block's start address for a unit ID, checks that word 0 of that block
 * holds the same ID, and stores the I/O number, unit ID and address in the shared instance. Each
 * Get method then reads one word at a fixed offset from that address and splits it into bit
 * fields. Most Set methods read the word, replace the fields not passed as 0xFFFF, write it back
 * and note the result in verifyParam. InitVerifyParameter clears those notes, and
 * VerifyWriteParameter compares them with a block read back by GetParameterStrageArea.
 */
using System;
using IOLCfgTool.Utiltiy;

namespace IOLCfgTool.Communication
{
    /// <summary>
    /// One shared instance holds the current selection. verifyParam is static as well, so there is
    /// one set of verify records no matter which unit was selected when they were written.
    /// </summary>
    public class ParameterAreaControl
    {
        /// <summary>
        /// Start I/O number passed to every EZSocketControl call; SelectParamMemoryNumber sets it
        /// before its lookup and checks.
        /// </summary>
        private string mStartIoNum { get; set; }
        /// <summary>
        /// Unit ID of the current selection; when it is below 0x0600, GetParameter2 and
        /// SetParameter2 also handle bit 15.
        /// </summary>
        private int mUnitID { get; set; }
        /// <summary>
        /// Buffer address of word 0 of the selected block, to which every offset in this class is
        /// added; it changes only after a looked-up address passes the range check.
        /// </summary>
        private int mSelMemoryNum { get; set; }

        private static ParameterAreaControl mInstance;

        /// <summary>
        /// 書込みベリファイ結果
        /// </summary>
        public enum EnumResult : int
        {
            SUCCESS             = 0,
            FAILED              = 1,
            PARAMETER_ERR       = 10,
            TIMEOUT_ERR         = 11,
            UNITID_MISMATCH_ERR = 12,
        }

        /// <summary>
        /// One verify record per block word, from offset 1 upward: the value last written, whether
        /// it was written since InitVerifyParameter, and a mask whose set bits are left out of the
        /// comparison.
        /// </summary>
        private struct ST_VERIFY_PARAMETER
        {
            // 格納データ
            public Int64 parameter;
            // 書込み有無
            public bool checkFlag;
            // マスク判定
            public ushort uncheckMask;
        }

        // ベリファイチェック対象判定
        private static ParameterAreaControl.ST_VERIFY_PARAMETER[] verifyParam;

        /* パラメータベリファイチェック除外判断用マスク */
        // 所望データ(+2)比較判定
        private const ushort VERIFY_PARAMETER_P2_WITHOUT_STATUS = 0xFC00;
        // +4 比較判定
        private const ushort VERIFY_PARAMETER_P4_WITHOUT_VEIRYRESULT = 0xC000;
        // 個別コマンド設定(+17)比較判定
        private const ushort VERIFY_PARAMETER_P17_WITHOUT_COMMOND_DIV = 0xC000;
        // +18 比較判定
        private const ushort VERIFY_PARAMETER_P18_WITHOUT_EXECFLAG = 0xF000;

        /// <summary>
        /// Creates the instance and 48 verify records, all zero with checkFlag false; entry i
        /// stands for block offset i + 1.
        /// </summary>
        static ParameterAreaControl()
        {
            mInstance = new ParameterAreaControl();
            // ベリファイチェック対象判定(48件）
            verifyParam = new ParameterAreaControl.ST_VERIFY_PARAMETER[48];
        }

        private ParameterAreaControl()
        {
        }

        public static ParameterAreaControl Instance
        {
            get
            {
                return mInstance;
            }
        }

        /// <summary>
        /// Selects the parameter block of unitID on the given start I/O number and returns 0 once
        /// the block is found and its ID matches.
        /// </summary>
        public int SelectParamMemoryNumber(string startIoNumber, UInt16 unitID)
        {
            int ret = 0;
            int memoryNo = 0;
            // This is the default table start, for IDs of 0x0600 and above; lower IDs switch to
            // 0x2B00 after subtracting 0x0200. For example, 0x0603 reads its address word at
            // 0x4E03 and 0x0205 reads it at 0x2B05.
            int bufStartNo = 0x4E00;
            int unitIndex = 0;
            ushort checkUnitID;

            // A rejected ID returns PARAMETER_ERR before any field is changed, so the previous
            // selection stays in place.
            ret = SequencerManager.CheckUnitID(startIoNumber, unitID);
            if (ret != 0)
            {
                return (int)ParameterAreaControl.EnumResult.PARAMETER_ERR;
            }

            // These are stored before the lookup because the read below and GetUnitID both use
            // mStartIoNum.
            mStartIoNum = startIoNumber;
            mUnitID = unitID;

            // unit type to unit index
            if (unitID >= 0x0600)
            {
                unitIndex = unitID - 0x0600;
            }
            if (unitID < 0x0600)
            {
                bufStartNo = 0x2B00;
                unitIndex = unitID - 0x0200;
            }

            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, bufStartNo + unitIndex, out memoryNo);
            if (ret != 0)
            {
                // The four input-signal errors X1 to X4 are passed through unchanged, and every
                // other read failure is turned into TIMEOUT_ERR.
                if (ret == (int)EZSocketControl.InputSignalError.INPUTSIGNAL_X1_ERROR)
                {
                    return ret;
                }
                if (ret == (int)EZSocketControl.InputSignalError.INPUTSIGNAL_X2_ERROR)
                {
                    return ret;
                }
                if (ret == (int)EZSocketControl.InputSignalError.INPUTSIGNAL_X3_ERROR)
                {
                    return ret;
                }
                if (ret == (int)EZSocketControl.InputSignalError.INPUTSIGNAL_X4_ERROR)
                {
                    return ret;
                }
                ret = (int)ParameterAreaControl.EnumResult.TIMEOUT_ERR;
                return ret; // ParameterAreaControl.EnumResult.TIMEOUT_ERR=11
            }
            // The address read from the table must lie in 0x3000–0x47FF or 0x5000–0x67FF. An
            // address such as 0x4800 or 0x4FFF falls in the gap between them and gives
            // PARAMETER_ERR.
            if (memoryNo < 0x3000 || 0x47FF < memoryNo)
            {
                if (memoryNo < 0x5000 || 0x67FF < memoryNo)
                {
                    return (int)ParameterAreaControl.EnumResult.PARAMETER_ERR;
                }
            }
            // The address is committed only at this point, so that GetUnitID reads word 0 of the
            // new block.
            mSelMemoryNum = memoryNo;

            ret = this.GetUnitID(out checkUnitID);
            if (ret != 0)
            {
                return ret;
            }
            // Word 0 of the block must equal the requested ID, or UNITID_MISMATCH_ERR is returned;
            // mSelMemoryNum already points at the new block either way.
            if (checkUnitID != unitID)
            {
                return (int)ParameterAreaControl.EnumResult.UNITID_MISMATCH_ERR;
            }
            return ret; // 0
        }

        /// <summary>
        /// ユニットID
        /// </summary>
        /// <param name="unitID">[OUT]</param>
        /// <returns></returns>
        public int GetUnitID(out ushort unitID)
        {
            int ret = 0;
            int memory = 0;
            // unitID is zeroed first, so it stays 0 when the read fails; the word read is word 0
            // at mSelMemoryNum.
            unitID = 0;

            // Offset 0000h ユニットID
            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum, out memory);
            if (ret != 0)
            {
                return ret;
            }

            // The int from the read is cut down to its low 16 bits.
            unitID = (ushort)memory;
            return ret;
        }

        /// <summary>
        /// 通信モード設定
        /// ビット位置		意味
        /// b:2～0	IO-Link通信指示ポート0
        /// b:5～3	IO-Link通信指示ポート1
        /// b:9～6	デジタル入力時間指示ポート0
        /// b:13～10	デジタル入力時間指示ポート1
        /// b:14	センサ入力設定
        /// 
        /// Offset　0001h
        /// </summary>
        /// <returns></returns>
        public int GetParameter1(out ushort ch0CommMode, out ushort ch1CommMode, out ushort ch0DigTime, out ushort ch1DigTime, out ushort sensLvCH)
        {
            int ret = 0;
            int memory = 0;

            // All outputs are zeroed before the read so that they hold 0, and not earlier values,
            // if the read fails.
            ch0CommMode    = 0;
            ch1CommMode    = 0;
            ch0DigTime     = 0;
            ch1DigTime     = 0;
            sensLvCH       = 0;

            // Offset　0001h
            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + 1, out memory);
            if (ret != 0)
            {
                return ret;
            }

            // b:2～0	IO-Link通信指示ポート0
            //  0x0007	111b
            ch0CommMode    = (ushort)((memory & 0x0007));
            // b:5～3	IO-Link通信指示ポート1
            //  0x0038	111b
            ch1CommMode    = (ushort)((memory & 0x0038) >> 3);
            // b:9～6	デジタル入力時間指示ポート0
            //  0x03C0	1111b
            ch0DigTime     = (ushort)((memory & 0x03C0) >> 6);
            // b:13～10	デジタル入力時間指示ポート1
            //  0x3C00	1111b
            ch1DigTime     = (ushort)((memory & 0x3C00) >> 10);
            // b:14	センサ入力設定
            //  0x4000
            sensLvCH       = (ushort)((memory & 0x4000) >> 14);

            // As a worked example, a word of 0x4A53 gives ch0CommMode 3, ch1CommMode 2, ch0DigTime
            // 9, ch1DigTime 2 and sensLvCH 1.
            return ret;
        }

        /// <summary>
        /// ベース・オプション設定状態
        /// ビット位置		意味
        /// b:7～b:0	所望データ
        /// b:9、8	使用チャンネル設定
        /// b:10	センサ制御指示CH0
        /// b:11	センサ制御指示CH1
        /// b:12	パラメータ変更状態
        /// b:14、13	コマンド状態
        /// b:15	センサビット通信（基本ユニットのみ）
        /// 
        /// Offset　0002h
        /// </summary>
        /// <param name="transSize"></param>
        /// <param name="ch0SensState"></param>
        /// <param name="ch1SensState"></param>
        /// <param name="useCHSetting"></param>
        /// <param name="parametChangeStatus"></param>
        /// <param name="commandStatus"></param>
        /// <param name="sensBitComm"></param>
        /// <returns></returns>
        public int GetParameter2(out ushort transSize, out ushort ch0SensState, out ushort ch1SensState, out ushort useCHSetting, out ushort parametChangeStatus, out ushort commandStatus, out ushort sensBitComm)
        {
            int ret = 0;
            int memory = 0;

            transSize           = 0;
            ch0SensState        = 0;
            ch1SensState        = 0;
            useCHSetting        = 0;
            parametChangeStatus = 0;
            commandStatus       = 0;
            sensBitComm         = 0;

            // Offset　0002h
            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + 2, out memory);
            if (ret != 0)
            {
                return ret;
            }

            // b:7～b:0	所望データ
            transSize           = (ushort)((memory & 0x00FF));
            // b:9、8	使用チャンネル設定
            //  0x0300
            useCHSetting        = (ushort)((memory & 0x0300) >> 8);
            // b:10	センサ制御指示CH0
            //  0x0400
            ch0SensState        = (ushort)((memory & 0x0400) >> 10);
            // b:11	センサ制御指示CH1
            //  0x0800
            ch1SensState        = (ushort)((memory & 0x0800) >> 11);
            // b:12	パラメータ変更状態
            //  0x1000
            parametChangeStatus = (ushort)((memory & 0x1000) >> 12);
            // b:14、13	コマンド状態
            //  0x6000
            commandStatus       = (ushort)((memory & 0x6000) >> 13);
            // b:15	センサビット通信（基本ユニットのみ）
            //  0x8000
            if (mUnitID < 0x0600)
            {
                // Bit 15 is decoded only when the selected unit ID is below 0x0600; for other
                // units sensBitComm stays 0 even when the bit is set.
                sensBitComm = (ushort)((memory & 0x8000) >> 15);
            }

            // As a worked example, 0xB3A4 gives transSize 0xA4, useCHSetting 3, both sensor states
            // 0, parametChangeStatus 1 and commandStatus 1. It also gives sensBitComm 1 when the
            // unit ID is below 0x0600.
            return ret;
        }

        /// <summary>
        /// 送受信データ格納先先頭（上位1ワード）
        /// Offset　0003h
        /// </summary>
        /// <param name="dataNumber1"></param>
        /// <returns></returns>
        public int GetParameter3(out ushort dataNumber1)
        {
            int ret = 0;
            int memory = 0;

            dataNumber1 = 0;

            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + 3, out memory);
            if (ret != 0)
            {
                return ret;
            }

            dataNumber1 = (ushort)memory;
            return ret;
        }

        /// <summary>
        /// ベース／オプション個別設定状態
        /// ビット位置		意味
        /// b:7～b:0	送受信データ格納先先頭（下位1バイト）
        /// b:10～8	CH0デバイス変更指示
        /// b:13～11	CH1デバイス変更指示
        /// b:14	CH0デバイスチェック結果
        /// b:15	CH1デバイスチェック結果
        /// 
        /// Offset　0004h
        /// </summary>
        /// <param name="dataNumber2"></param>
        /// <returns></returns>
        public int GetParameter4(out ushort dataNumber2, out ushort ch0DevChange, out ushort ch1DevChange, out ushort ch0DevCheckResult, out ushort ch1DevCheckResult)
        {
            int ret = 0;
            int memory = 0;

            dataNumber2        = 0;
            ch0DevChange       = 0;
            ch1DevChange       = 0;
            ch0DevCheckResult  = 0;
            ch1DevCheckResult  = 0;

            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + 4, out memory);
            if (ret != 0)
            {
                return ret;
            }

            // b:7～b:0	送受信データ格納先先頭（下位1バイト）
            dataNumber2        = (ushort)((memory & 0x00FF));
            // b:10～8	CH0デバイス変更指示
            //  0x0700
            ch0DevChange       = (ushort)((memory & 0x0700) >> 8);
            // b:13～11	CH1デバイス変更指示
            //  0x3800
            ch1DevChange       = (ushort)((memory & 0x3800) >> 11);
            // b:14	CH0デバイスチェック結果
            //  0x4000
            ch0DevCheckResult  = (ushort)((memory & 0x4000) >> 14);
            // b:15	CH1デバイスチェック結果
            //  0x8000
            ch1DevCheckResult  = (ushort)((memory & 0x8000) >> 15);

            // As a worked example, 0x9A34 gives dataNumber2 0x34, ch0DevChange 2, ch1DevChange 3,
            // ch0DevCheckResult 0 and ch1DevCheckResult 1.
            return ret;
        }

        /// <summary>
        /// 送受信データ
        /// Offset　0005h～0010h
        /// </summary>
        /// <param name="transData"></param>
        /// <returns></returns>
        public int GetParameterTransData(UInt16[] transData)
        {
            int ret = 0;
            int memory = 0;
            // Reading starts at offset 5 and stops after offset 16, so at most 12 elements are
            // filled. An array of 20 gets elements 0 to 11 from offsets 5 to 16 and keeps the rest
            // as they were. An empty array returns 0 without any read.
            int index = 5;
            int i = 0;

            for (i = 0; i < transData.Length ; i++)
            {
                ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + index, out memory);
                if (ret != 0)
                {
                    return ret;
                }
                transData[i] = (ushort)memory;

                // Offset 0010h まで
                if (16 <= index)
                {
                    break;
                }
        
                index++;
            }

            return ret;
        }

        /// <summary>
        /// エラーコード
        /// Offset　0010h
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public int GetParameter16(out ushort errorCode)
        {
            int ret = 0;
            int memory = 0;

            errorCode = 0;

            // Offset 16 is also the last word that GetParameterTransData and SetParameterTransData
            // reach.
            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + 16, out memory);
            if (ret != 0)
            {
                return ret;
            }

            errorCode = (ushort)memory;
            return ret;
        }

        /// <summary>
        /// 個別コマンド設定
        /// ビット位置		意味
        /// b:7～0　コマンド
        /// b:8　分割コマンド開始
        /// b:13～9　分割コマンドサイズ
        /// b:14　CH0変更バイト
        /// b:15　CH1変更バイト
        /// 
        /// Offset　0011h
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public int GetParameter17(
            out ushort command, 
            out ushort splitCommandStartFlg, 
            out ushort splitCommandSize, 
            out ushort ch0ChangeByte,
            out ushort ch1ChangeByte)
        {
            int ret = 0;
            int memory = 0;

            command             = 0;
            splitCommandStartFlg = 0;
            splitCommandSize    = 0;
            ch0ChangeByte       = 0;
            ch1ChangeByte       = 0;

            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + 17, out memory);
            if (ret != 0)
            {
                return ret;
            }

            // b:7～0　コマンド
            command              = (ushort)((memory & 0x00FF));
            // b:8　分割コマンド開始
            //  0x0100
            splitCommandStartFlg = (ushort)((memory & 0x0100) >> 8);
            // b:13～9	分割コマンドサイズ
            //  0x3E00
            splitCommandSize     = (ushort)((memory & 0x3E00) >> 9);
            ch0ChangeByte        = (ushort)((memory & 0x4000) >> 14);
            ch1ChangeByte        = (ushort)((memory & 0x8000) >> 15);

            // As a worked example, 0x4B12 gives command 0x12, splitCommandStartFlg 1,
            // splitCommandSize 5, ch0ChangeByte 1 and ch1ChangeByte 0.
            return ret;
        }

        /// <summary>
        /// ビット位置		意味
        /// b:5～0　CH0 IO遅延
        /// b:11～6　CH1 IO遅延
        /// b:12　コマンドトリガ
        /// b:13　パラメータ変更トリガ
        /// b:14　CH0デバイス変更トリガ
        /// b:15　CH1デバイス変更トリガ
        ///
        /// Offset　0012h
        /// </summary>
        /// <returns></returns>
        public int GetParameter18(out ushort ch0IoDelay, out ushort ch1IoDelay, out ushort cmdTrigger, out ushort parametChangeTrigger, out ushort ch0DeviceChangeTrigger, out ushort ch1DeviceChangeTrigger)
        {
            int ret = 0;
            int memory = 0;

            ch0IoDelay                = 0;
            ch1IoDelay                = 0;
            cmdTrigger                = 0;
            parametChangeTrigger       = 0;
            ch0DeviceChangeTrigger     = 0;
            ch1DeviceChangeTrigger     = 0;

            // Offset　0012h
            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + 18, out memory);
            if (ret != 0)
            {
                return ret;
            }

            // b:5～0	CH0 IO遅延
            ch0IoDelay            = (ushort)((memory & 0x003F));
            // b:11～6	CH1 IO遅延
            ch1IoDelay            = (ushort)((memory & 0x0FC0) >> 6);
            // b:12	コマンドトリガ
            //[0]    0x1000
            cmdTrigger            = (ushort)((memory & 0x1000) >> 12);
            // b:13	パラメータ変更トリガ
            //[0]    0x2000
            parametChangeTrigger   = (ushort)((memory & 0x2000) >> 13);
            // b:14	CH0デバイス変更トリガ
            //[0]    0x4000
            ch0DeviceChangeTrigger = (ushort)((memory & 0x4000) >> 14);
            // b:15	CH1デバイス変更トリガ
            //[0]    0x8000
            ch1DeviceChangeTrigger = (ushort)((memory & 0x8000) >> 15);

            // As a worked example, 0x3285 gives ch0IoDelay 5, ch1IoDelay 10, cmdTrigger 1,
            // parametChangeTrigger 1 and both device change triggers 0.
            return ret;
        }

        /// <summary>
        /// 状態
        /// Offset　0027h	状態コード格納
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public int GetStatusDetel(out ushort status)
        {
            int ret = 0;
            int memory = 0;

            status = 0;

            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + RuleManager.ConstDefine.LinkStatusIndex27h, out memory);
            if (ret != 0)
            {
                return ret;
            }

            status = (ushort)memory;
            return ret;
        }

        #region パターン照合

        /// <summary>
        /// 照合ワード
        /// Offset　002Ah
        /// ビット位置		意味
        /// bit5-bit0     照合ワード（+1 した値を返す）
        /// bit7-bit6     データ種別
        /// bit9-bit8     一致比較条件
        /// </summary>
        /// <param name="ioNum"></param>
        /// <param name="kind"></param>
        /// <param name="collation"></param>
        /// <returns></returns>
        public int GetIoNumPatternWord(out ushort ioNum, out ushort kind, out ushort collation)
        {
            int ret = 0;
            int memory = 0;

            ioNum     = 0;
            kind      = 0;
            collation = 0;

            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + RuleManager.ConstDefine.LinChWordIndex2Ah, out memory);
            if (ret != 0)
            {
                return ret;
            }

            // bit0-bit5	照合ワード 
            ioNum     = (ushort)((memory & 0x003F));
            // The stored field is zero-based and is returned one-based: raw 0 becomes 1, and the
            // largest raw value, 0x3F, becomes 64.
            ioNum     = (ushort)(ioNum + 1);
            // bit6-bit7	データ種別
            kind      = (ushort)((memory & 0x00C0) >> 6);
            // bit8-bit9	一致比較条件
            collation = (ushort)((memory & 0x0300) >> 8);

            return ret;
        }

        /// <summary>
        /// パターンビットワード
        /// Offset　002Bh
        /// ビット位置		意味
        /// bit5-bit0     照合ビット位置（+1 した値を返す）
        /// bit7-bit6     データ種別
        /// bit13-bit8    照合比較条件
        /// bit15-bit14   照合ビット状態
        /// </summary>
        /// <param name="ioNum"></param>
        /// <param name="kind"></param>
        /// <param name="collation"></param>
        /// <param name="bitword"></param>
        /// <returns></returns>
        public int GetIoNumPatternBit(out ushort ioNum, out ushort kind, out ushort collation, out ushort bitword)
        {
            int ret = 0;
            int memory = 0;

            ioNum     = 0;
            kind      = 0;
            collation = 0;
            bitword   = 0;

            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + RuleManager.ConstDefine.LinkChBitIndex2Bh, out memory);
            if (ret != 0)
            {
                return ret;
            }

            // bit5-bit0	ビット位置 
            ioNum     = (ushort)((memory & 0x003F));
            // As with the pattern word, the 6-bit field is returned plus one, which gives a range
            // of 1 to 64.
            ioNum     = (ushort)(ioNum + 1);
            // bit7-bit6	データ種別
            kind      = (ushort)((memory & 0x00C0) >> 6);
            // bit13-bit8	照合比較条件
            collation = (ushort)((memory & 0x3F00) >> 8);
            // bit15-bit14	照合ビット状態
            bitword   = (ushort)((memory & 0xC000) >> 14);

            return ret;
        }

        #endregion

        /// <summary>
        /// set_param memory
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public int GetParameterStrageArea(out int[] parameter)
        {
            int ret = 0;
            parameter = null;

            // The read takes 48 words starting at word 0 of the block, so parameter[0] is the unit
            // ID and parameter[n] is offset n; VerifyWriteParameter relies on this layout.
            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum, 48, out parameter);
            if (ret != 0)
            {
                return ret;
            }
            // 48 未満の場合
            if (48 > parameter.Length)
            {
                // A short read is reported as FAILED, but parameter still holds the shorter array
                // that the read returned.
                return (int)ParameterAreaControl.EnumResult.FAILED;
            }

            return ret;
        }

        #region パラメータ変更誘引時の設定

        /// <summary>
        /// 
        /// 通信モード設定
        /// ビット位置		意味
        /// b:2～0	IO-Link通信指示ポート0
        /// b:5～3	IO-Link通信指示ポート1
        /// b:9～6	デジタル入力時間指示ポート0
        /// b:13～10	デジタル入力時間指示ポート1
        /// b:14	センサ入力設定
        /// 値が 0xFFFF の項目は変更しない。
        /// 
        /// </summary>
        /// <param name="ch0CommMode"></param>
        /// <param name="ch1CommMode"></param>
        /// <param name="ch0DigTime"></param>
        /// <param name="ch1DigTime"></param>
        /// <param name="sensLvCH"></param>
        /// <returns></returns>
        public int SetParameter1(ushort ch0CommMode, ushort ch1CommMode, ushort ch0DigTime, ushort ch1DigTime, ushort sensLvCH)
        {
            int ret = 0;
            int memory = 0;

            // This is a read-modify-write, so fields passed as 0xFFFF keep their current bits.
            // Casting 0xFFFF to Int16 gives -1, which is the value each test below checks for.
            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + 1, out memory);
            if (ret != 0)
            {
                return ret;
            }

            // b:2～0	IO-Link通信指示ポート0
            if (-1 != (Int16)ch0CommMode)
            {
                //  0x0007	111b
                memory = (memory & ~0x0007) | (ch0CommMode & 0x0007);
            }
            // b:5～3	IO-Link通信指示ポート1
            if (-1 != (Int16)ch1CommMode)
            {
                //  0x0038	111b
                memory = (memory & ~0x0038) | ((ch1CommMode << 3) & 0x0038);
            }
            // b:9～6	デジタル入力時間指示ポート0
            if (-1 != (Int16)ch0DigTime)
            {
                //  0x03C0	1111b
                memory = (memory & ~0x03C0) | ((ch0DigTime << 6) & 0x03C0);
            }
            // b:13～10	デジタル入力時間指示ポート1
            if (-1 != (Int16)ch1DigTime)
            {
                //  0x3C00	1111b
                memory = (memory & ~0x3C00) | ((ch1DigTime << 10) & 0x3C00);
            }

            // b:14	センサ入力設定
            if (-1 != (Int16)sensLvCH)
            {
                memory = (memory & ~0x4000) | ((sensLvCH << 14) & 0x4000);
            }

            // As a worked example, a current word of 0x0000 with ch0CommMode 2, ch1DigTime 5 and
            // the other arguments 0xFFFF is written as 0x1402. Values wider than their field are
            // masked, so a ch0CommMode of 9 stores 1.
            ret = EZSocketControl.WriteBufferMemory(mStartIoNum, mSelMemoryNum + 1, memory);
            if (ret != 0)
            {
                return ret;
            }

            // パラメータベリファイチェック対象判定
            ParameterAreaControl.verifyParam[0].checkFlag = true;
            // Entry 0 stands for offset 1. Its mask is never set anywhere in this class, so all 16
            // bits are compared at verify time.
            ParameterAreaControl.verifyParam[0].parameter = memory;
            return ret;
        }

        /// <summary>
        /// 
        /// ベース・オプション設定状態
        ///   b:7～b:0	所望データ
        ///   b:9、8	使用チャンネル設定
        ///   b:10	センサ制御指示CH0
        ///   b:11	センサ制御指示CH1
        ///   b:15	センサビット通信（基本ユニットのみ）
        /// </summary>
        /// <param name="transSize">所望データ</param>
        /// <param name="ch0SensState">センサ制御指示CH0</param>
        /// <param name="ch1SensState">センサ制御指示CH1</param>
        /// <param name="useCHSetting">使用チャンネル設定</param>
        /// <param name="sensBitComm">センサビット通信</param>
        /// <returns></returns>
        public int SetParameter2(ushort transSize, ushort ch0SensState, ushort ch1SensState, ushort useCHSetting, ushort sensBitComm)
        {
            int ret = 0;
            int memory = 0;

            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + 2, out memory);
            if (ret != 0)
            {
                return ret;
            }

            // b:7～b:0	所望データ
            if (-1 != (Int16)transSize)
            {
                //  0x00FF	
                memory = (memory & ~0x00FF) | (transSize & 0x00FF);
            } else if (-1 == (Int16)transSize)
            {
                // Unlike the other fields, a transSize of 0xFFFF does not keep the old value; it
                // clears bits 7–0 to zero.
                memory = (memory & ~0x00FF) | (0x00 & 0x00FF);
            }
            // b:9、8	使用チャンネル設定
            if (-1 != (Int16)useCHSetting)
            {
                //  0x0300
                memory = (memory & ~0x0300) | ((useCHSetting << 8) & 0x0300);
            }
            // b:10	センサ制御指示CH0
            if (-1 != (Int16)ch0SensState)
            {
                //  0x0400	
                memory = (memory & ~0x0400) | ((ch0SensState << 10) & 0x0400);
            }
            // b:11	センサ制御指示CH1
            if (-1 != (Int16)ch1SensState)
            {
                //  0x0800	
                memory = (memory & ~0x0800) | ((ch1SensState << 11) & 0x0800);
            }
            // b:15	センサビット通信（基本ユニットのみ）
            if (mUnitID < 0x0600 && -1 != (Int16)sensBitComm)
            {
                // Bit 15 changes only for unit IDs below 0x0600; for other units it keeps the
                // value that was read, whatever sensBitComm is.
                memory = (memory & ~0x8000) | ((sensBitComm << 15) &  0x8000);
            }

            ret = EZSocketControl.WriteBufferMemory(mStartIoNum, mSelMemoryNum + 2, memory);
            if (ret != 0)
            {
                return ret;
            }

            // パラメータベリファイチェック対象判定
            ParameterAreaControl.verifyParam[1].checkFlag = true;
            ParameterAreaControl.verifyParam[1].parameter = memory; // ここの一部はベリファイチェック対象外
            // Mask 0xFC00 leaves bits 10–15 out of the check, so only bits 0–9 must match. For
            // example, a written 0x0A05 and a read-back 0x1605 both mask to 0x0205 and so verify
            // as equal.
            ParameterAreaControl.verifyParam[1].uncheckMask = VERIFY_PARAMETER_P2_WITHOUT_STATUS;
            return ret;
        }

        /// <summary>
        /// ベース設定状態
        ///   送受信データ格納先先頭（上位1ワード）
        /// </summary>
        /// <param name="dataNumber1"></param>
        /// <returns></returns>
        public int SetParameter3(ushort dataNumber1)
        {
            int ret = 0;
            // There is no read first: the whole word is replaced, and 0xFFFF is written as it is
            // rather than meaning unchanged.
            int memory = dataNumber1;

            ret = EZSocketControl.WriteBufferMemory(mStartIoNum, mSelMemoryNum + 3, memory);
            if (ret != 0)
            {
                return ret;
            }

            // パラメータベリファイチェック対象判定
            ParameterAreaControl.verifyParam[2].checkFlag = true;
            ParameterAreaControl.verifyParam[2].parameter = memory;
            return ret;
        }

        /// <summary>
        /// ベース・オプション個別設定状態
        ///   b:7～b:0	送受信データ格納先先頭（下位1バイト）
        ///   b:10～8	CH0デバイス変更指示
        ///   b:13～11	CH1デバイス変更指示 
        /// </summary>
        /// <param name="dataNumber2"></param>
        /// <param name="ch0DevChange"></param>
        /// <param name="ch1DevChange"></param>
        /// <returns></returns>
        public int SetParameter4(ushort dataNumber2, ushort ch0DevChange, ushort ch1DevChange)
        {
            int ret = 0;
            int memory = 0;

            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + 4, out memory);
            if (ret != 0)
            {
                return ret;
            }
            // b:7～b:0	送受信データ格納先先頭（下位1バイト）
            if (-1 != (Int16)dataNumber2)
            {
                //  1111 1111 :0xFF	
                memory = (memory & ~0x00FF) | (dataNumber2 & 0x00FF);
            }
            // b:10～8	CH0デバイス変更指示
            if (-1 != (Int16)ch0DevChange)
            {
                //  0x0700	
                memory = (memory & ~0x0700) | ((ch0DevChange << 8) & 0x0700);
            }
            // b:13～11	CH1デバイス変更指示
            if (-1 != (Int16)ch1DevChange)
            {
                //  0x3800	
                memory = (memory & ~0x3800) | ((ch1DevChange << 11) & 0x3800);
            }

            ret = EZSocketControl.WriteBufferMemory(mStartIoNum, mSelMemoryNum + 4, memory);
            if (ret != 0)
            {
                return ret;
            }

            // パラメータベリファイチェック対象判定
            ParameterAreaControl.verifyParam[3].checkFlag = true;
            ParameterAreaControl.verifyParam[3].parameter = memory;// 一部はベリファイチェック対象外
            // Mask 0xC000 leaves bits 14 and 15 out of the verify comparison for offset 4.
            ParameterAreaControl.verifyParam[3].uncheckMask = VERIFY_PARAMETER_P4_WITHOUT_VEIRYRESULT;
            return ret;
        }

        /// <summary>
        /// 
        /// 送受信データ
        ///   Offset　0005h～0010h
        /// 
        /// </summary>
        /// <param name="transData"></param>
        /// <returns></returns>
        public int SetParameterTransData(UInt16[] transData)
        {
            int ret = 0;
            int memory = 0;
            // Values go to offset 5 upward, one per element, and the loop stops after offset 16,
            // so at most 12 words are written. An empty array writes nothing and returns 0.
            int index = 5;

            foreach (UInt16 value in transData)
            {
                memory = value;
                ret = EZSocketControl.WriteBufferMemory(mStartIoNum, mSelMemoryNum + index, memory);
                if (ret != 0)
                {
                    return ret;
                }

                // Offset 0010h まで
                if (16 <= index)
                {
                    break;
                }

                // パラメータベリファイチェック対象判定
                ParameterAreaControl.verifyParam[index - 1].checkFlag = true;
                // Offset index is recorded in entry index − 1, the same offset-minus-one scheme
                // that VerifyWriteParameter uses; for example, offset 5 goes to entry 4.
                ParameterAreaControl.verifyParam[index - 1].parameter = memory;
                index++;
            }
            return ret;
        }

        /// <summary>
        /// 個別コマンド設定
        ///   b:7～0	コマンド
        ///   b:8	分割コマンド開始
        ///   b:13～9	分割コマンドサイズ
        ///   b:14	CH0変更バイト
        ///   b:15	CH1変更バイト
        /// </summary>
        /// <param name="command"></param>
        /// <param name="splitCommandStartFlg"></param>
        /// <param name="splitCommandSize"></param>
        /// <returns></returns>
        public int SetParameter17(
            ushort command, 
            ushort splitCommandStartFlg, 
            ushort splitCommandSize, 
            ushort ch0ChangeByte,
            ushort ch1ChangeByte)
        {
            int ret = 0;
            int memory = 0;

            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + 17, out memory);
            if (ret != 0)
            {
                return ret;
            }

            // コマンド
            if (-1 != (Int16)command)
            {
                memory = (memory & ~0x00FF) | (command & 0x00FF);
            }
            else if (-1 == (Int16)command)
            {
                // For the command byte, 0xFFFF clears bits 7–0 instead of keeping them.
                memory = (memory & ~0x00FF) | (0x0000 & 0x00FF);
            }
            // 分割コマンド
            if (-1 != (Int16)splitCommandStartFlg)
            {
                memory = (memory & ~0x0100) | ((splitCommandStartFlg << 8) & 0x0100);
            }
            else
            { 
                // Split start and split size are cleared when passed 0xFFFF, while the two
                // change-byte flags below keep the values that were read.
                memory = (memory & ~0x0100);
            }

            // 分割コマンドサイズ
            if (-1 != (Int16)splitCommandSize)
            {
                memory = (memory & ~0x3E00) | ((splitCommandSize << 9) & 0x3E00);
            }
            else
            {
                memory = (memory & ~0x3E00);
            }

            if (-1 != (Int16)ch0ChangeByte)
            {
                memory = (memory & ~0x4000) | ((ch0ChangeByte << 14) & 0x4000);
            }
            if (-1 != (Int16)ch1ChangeByte)
            {
                memory = (memory & ~0x8000) | ((ch1ChangeByte << 15) & 0x8000);
            }

            ret = EZSocketControl.WriteBufferMemory(mStartIoNum, mSelMemoryNum + 17, memory);
            if (ret != 0)
            {
                return ret;
            }

            // パラメータベリファイチェック対象判定
            ParameterAreaControl.verifyParam[16].checkFlag = true;
            ParameterAreaControl.verifyParam[16].parameter = memory;
            // Mask 0xC000 leaves bits 14 and 15 of offset 17 out of the verify comparison.
            ParameterAreaControl.verifyParam[16].uncheckMask = VERIFY_PARAMETER_P17_WITHOUT_COMMOND_DIV;
            return ret;
        }

        /// <summary>
        /// Offset　0012h
        ///   b:5～0	CH0 IO遅延
        ///   b:11～6	CH1 IO遅延
        ///   b:12	コマンドトリガ
        ///   b:13	パラメータ変更トリガ
        ///   b:14	CH0デバイス変更トリガ
        ///   b:15	CH1デバイス変更トリガ
        /// </summary>
        /// <param name="ch0IoDelay"></param>
        /// <param name="ch1IoDelay"></param>
        /// <param name="cmdTrigger"></param>
        /// <param name="parametChangeTrigger"></param>
        /// <param name="ch0DeviceChangeTrigger"></param>
        /// <param name="ch1DeviceChangeTrigger"></param>
        /// <returns></returns>
        public int SetParameter18(
            ushort ch0IoDelay,
            ushort ch1IoDelay, 
            ushort cmdTrigger, 
            ushort parametChangeTrigger, 
            ushort ch0DeviceChangeTrigger, 
            ushort ch1DeviceChangeTrigger)
        {
            int ret = 0;
            int memory = 0;

            ret = EZSocketControl.ReadBufferMemory(mStartIoNum, mSelMemoryNum + 18, out memory);
            if (ret != 0)
            {
                return ret;
            }

            // b:5～0	CH0 IO遅延
            if (-1 != (Int16)ch0IoDelay)
            {
                memory = (memory & ~0x003F) | (ch0IoDelay & 0x003F);
            }
            // b:11～6	CH1 IO遅延
            if (-1 != (Int16)ch1IoDelay)
            {
                // For example, a ch1IoDelay of 10 is placed as 10 << 6 = 0x0280; values above 63
                // lose their upper bits to the mask.
                memory = (memory & ~0x0FC0) | ((ch1IoDelay << 6) & 0x0FC0);
            }
            // b:12	コマンドトリガ
            if (-1 != (Int16)cmdTrigger)
            {
                memory = (memory & ~0x1000) | ((cmdTrigger << 12) & 0x1000);
            }
            // b:13	パラメータ変更トリガ
            if (-1 != (Int16)parametChangeTrigger)
            {
                memory = (memory & ~0x2000) | ((parametChangeTrigger << 13) & 0x2000);
            }
            // b:14	CH0デバイス変更トリガ
            if (-1 != (Int16)ch0DeviceChangeTrigger)
            {
                memory = (memory & ~0x4000) | ((ch0DeviceChangeTrigger << 14) & 0x4000);
            }
            // b:15	CH1デバイス変更トリガ
            if (-1 != (Int16)ch1DeviceChangeTrigger)
            {
                memory = (memory & ~0x8000) | ((ch1DeviceChangeTrigger << 15) & 0x8000);
            }

            ret = EZSocketControl.WriteBufferMemory(mStartIoNum, mSelMemoryNum + 18, memory);
            if (ret != 0)
            {
                return ret;
            }

            // パラメータベリファイチェック対象判定
            ParameterAreaControl.verifyParam[17].checkFlag = true;
            ParameterAreaControl.verifyParam[17].parameter = memory;
            // Mask 0xF000 leaves bits 12–15 out of the check, so only the two 6-bit delays in bits
            // 0–11 are compared.
            ParameterAreaControl.verifyParam[17].uncheckMask = VERIFY_PARAMETER_P18_WITHOUT_EXECFLAG;
            return ret;
        }

        /// <summary>
        /// ベース・オプション設定値に無変換ブロック書込みする。
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public int SetParameterStrageArea(int[] parameter)
        {
            int ret = 0;

            // 19 未満の場合
            if (19 > parameter.Length)
            {
                // Fewer than 19 values returns FAILED before anything is written; 19 values cover
                // offsets 1 to 19.
                return (int)ParameterAreaControl.EnumResult.FAILED;
            }

            // The whole array is written starting at offset 1. A short array is refused above
            // before anything is written.
            ret = EZSocketControl.WriteBufferMemory(mStartIoNum, mSelMemoryNum + RuleManager.ConstDefine.LinkParameterIndex01h, parameter);
            if (ret != 0)
            {
                return ret;
            }

            // Each value is recorded in entry i for offset i + 1, matching the block write.
            // uncheckMask is left untouched, so masks set by earlier SetParameter2, 4, 17 or 18
            // calls still apply to those entries.
            for (int i = 0; i < parameter.Length; i++)
            {
                // パラメータベリファイチェック対象判定
                ParameterAreaControl.verifyParam[i].checkFlag = true;
                ParameterAreaControl.verifyParam[i].parameter = parameter[i];
            }

            return ret;
        }

        #endregion

        /// <summary>
        /// ベリファイチェック用変数の初期化
        /// </summary>
        public void InitVerifyParameter()
        {
            // Clears the flags and values of all 48 records but not uncheckMask. Until a Set
            // method runs after this, VerifyWriteParameter has nothing to compare and returns
            // false.
            for (int i = 0; i < ParameterAreaControl.verifyParam.Length; i++)
            {
                ParameterAreaControl.verifyParam[i].checkFlag = false;
                ParameterAreaControl.verifyParam[i].parameter = 0;
            }
        }

        /// <summary>
        /// 書込みしたパラメータとメモリの値を比較して、不一致だった場合はtrueを戻す
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool VerifyWriteParameter(int[] parameter)
        {
            // Returns true at the first mismatch, after logging the entry index and both raw
            // values. An array of length 0 or 1 checks nothing and returns false.
            for (int i = 0; i + 1 < parameter.Length; i++)
            {
                // Entries not written since InitVerifyParameter are skipped. For the others, the
                // mask bits are cleared on both sides before comparing, so an entry with mask 0
                // must match in every bit.
                if (ParameterAreaControl.verifyParam[i].checkFlag)
                {
                    // Entry i describes offset i+1, because slot 0 of the read-back block is the
                    // unit ID word at offset 0. This is why the read array is indexed with i + 1,
                    // and why i stops one short of the read's length: a full 48-word read checks
                    // entries 0 to 46.
                    if ((parameter[i + 1] & ~verifyParam[i].uncheckMask) != (verifyParam[i].parameter & ~verifyParam[i].uncheckMask))
                    {
                        UtilityLogOut.Instance.errorLogOut("[VerifyWriteParameter] parameter({0}):{1} != verifyParam:{2}", i, parameter[i + 1], verifyParam[i].parameter);
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
