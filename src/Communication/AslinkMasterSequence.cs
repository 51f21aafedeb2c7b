using IOLCfgTool.FileControl;
using System;

namespace IOLCfgTool.Communication
{
    /// <summary>
    /// Aslinkマスタシーケンスクラス
    /// </summary>
    public class AslinkMasterSequence
    {
        #region 列挙型
        /// <summary>
        /// 状態
        /// </summary>
        public enum EnumResult
        {
            /// <summary>成功</summary>
            SUCCESS = 0x00,
            /// <summary>失敗</summary>
            FAILED = 0x01,
            /// <summary>パラメータ不正エラー　送信文字列数が0.</summary>
            PARAMETER_ERR = 0x0A,
            /// <summary>タイムアウトエラー　レスポンス受信タイムアウト.</summary>
            TIMEOUT_ERR = 0x0B,
            /// <summary>ユニットID不一致エラー　初期化時に読み込んだユニットIDと異なる.</summary>
            UNITID_MISMATCH_ERR = 0x0C,
            /// <summary>データ異常エラー　データ取得異常.</summary>
            DATA_INVALID_ERR = 0x0D
        }

        #endregion

        #region privateプロパティ
        /// <summary>読み込んだ結果を保持する先頭I/O番号</summary>
        private string mStartIoNum { get; set; }

        #endregion

        #region publicメソッド
        /// <summary>
        /// ユニット選択
        /// </summary>
        /// <param name="startIoNumber">IO-Link使用ユニット先頭I/O番号</param>
        /// <returns>成功/失敗</returns>
        public int SelectAslinkMaster(string startIoNumber)
        {
            int iRet = 0;

            // A rejected I/O number is reported as PARAMETER_ERR, and the previously selected unit
            // is kept.
            iRet = SequencerManager.CheckStartIoNumber(startIoNumber);
            if (0 != iRet)
            {
                return (int)EnumResult.PARAMETER_ERR;
            }
            // The later reads all use this stored I/O number, so this call has to come first.
            this.mStartIoNum = startIoNumber;

            return iRet;
        }

        /// <summary>
        /// 入力XEデータ取得
        /// </summary>
        /// <param name="inputXE">入力XE値</param>
        /// <returns></returns>
        public int GetInputXE(out UInt16 inputXE)
        {
            // The read result is returned as is, and this method always reports success.
            inputXE = EZSocketControl.ReadXE(this.mStartIoNum);

            return 0;
        }

        /// <summary>
        /// ConnectionID番号取得（xF00無しver）
        /// </summary>
        /// <param name="connectNumber">ConnectionID番号（リザーブ含む）</param>
        /// <returns>成功/失敗</returns>
        public int GetConnectionIDNumber(out int connectNumber)
        {
            connectNumber = 0;
            // The value read from buffer address 0x2400 is passed back through connectNumber. A
            // nonzero read result is returned unchanged.
            int iRet = EZSocketControl.ReadBufferMemory(this.mStartIoNum, 0x2400, out connectNumber);
            if (0 != iRet) { return iRet; }

            return 0;
        }

        /// <summary>
        /// パラメータ格納領域取得
        /// </summary>
        /// <param name="number">ConnectionID</param>
        /// <param name="parameter">パラメータ格納領域</param>
        /// <returns>成功/失敗</returns>
        public int GetParameterStrageArea(UInt16 number, out Int32[] parameter)
        {
            int iRet = 0;
            int addrBase = 0x3000;
            int areaNumber = number;
            parameter = null;

            // ConnectionID_Number=1～256
            if (0 == number || 256 < number)
            {
                return (int)EnumResult.PARAMETER_ERR;
            }

            // 引数「number」が129以降であれば
            if (128 < number)
            {
                // Numbers 129 and above use the 0x5000 block, counted again from its start: number
                // 129 is the block's first area.
                addrBase = 0x5000;
                areaNumber = number - 128;
            }
            int uiIolLinkerAddress = Convert.ToInt32(mStartIoNum, 16);
            // LE_D2/LE_D200以降ならアドレスを-10にする
            if (161 == EZSocketControl.CpuSeries)
            {
                uiIolLinkerAddress -= 10;
            }


            // The connection number is read from word 0 of the same area as the parameters. For
            // example, number 130 gives 0x5000 + 1 * 0x30 = 0x5030.
            int addrConnectNo = addrBase + 0x30 * (areaNumber -1);
            // connectionID_Numberの読み込み
            int iConnNo;
            iRet = EZSocketControl.ReadBufferMemory(mStartIoNum, addrConnectNo, out iConnNo);
            if (0 != iRet)
            {
                return iRet;
            }
            UInt16 usConnNo = (UInt16)iConnNo;

            #region パラメータ
            // The parameter access for this connection runs before the area is read. A failure
            // here ends the call with parameter still null.
            iRet = InstructionSequence.ParameterAccess(this.mStartIoNum, usConnNo, 0);
            if (0 != iRet)
            {
                return iRet;
            }
            // パラメータ格納領域読み込み
            int addrDeviceInfo = addrBase + (areaNumber - 1) * 0x30;
            iRet = EZSocketControl.ReadBufferMemory(this.mStartIoNum, addrDeviceInfo, 48, out parameter);
            if (0 != iRet)
            {
                return iRet;
            }
            // デバイス情報の数値を配列の数が48
            if (48 > parameter.Length)
            {
                return (int)EnumResult.DATA_INVALID_ERR;
            }

            #endregion

            return 0;
        }

        #endregion
    }
}
