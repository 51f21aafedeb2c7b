/*
 * Reads and writes a linker's configuration through the shared ParameterAreaControl singleton and
 * starts each transfer with InstructionSequence.ParameterAccess. SelectLinker must succeed first:
 * it selects the parameter memory and stores the start I/O number and unit ID that the write
 * methods pass to ParameterAccess. GetSetting1Info gathers one struct from fields spread over
 * parameter groups 1, 2, 4, 17 and 18. SetSetting1Info writes the same fields back to those groups
 * and requests the write. It then polls the storage area every 100 ms, for at most 100 rounds,
 * until a status bit clears and the written values can be checked.
 */
using System;
using System.Threading;

namespace IOLCfgTool.Communication
{
    /// <summary>
    /// リンクパラメータにアクセスを行う
    /// </summary>
    public class IolLinkerSequence
    {
        #region enum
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
            /// UnitName不一致エラー
            /// </summary>
            UNITID_MISMATCH_ERR,
            /// <summary>
            /// Data不正エラー
            /// </summary>
            DATA_INVALID_ERR,
        }
        #endregion

        #region 変数

        /// <summary>
        /// スタートI/O番号
        /// </summary>
        private string mStartIoNum { get; set; }
        /// <summary>
        /// UnitID
        /// </summary>
        private UInt16 mUnitID { get; set; }
        #endregion

        #region メソッド

        /// <summary>
        /// リンカパラメータにアクセスを行う対象を選択する
        /// </summary>
        /// <param name="startIoNumber">スタートI/O番号</param>
        /// <param name="unitID">UnitID</param>
        /// <returns>処理結果[0：成功][0以外：異常]</returns>
        public int SelectLinker(string startIoNumber, UInt16 unitID)
        {
            int ret = 0;

            //パラメータメモリの対象デバイスの指定
            ret = ParameterAreaControl.Instance.SelectParamMemoryNumber(startIoNumber, unitID);
            // On failure the stored start I/O number and unit ID keep their previous values, so
            // later writes still go to the earlier linker, or to null and 0 if none was ever
            // selected.
            if (0 != ret)
            {
                //リンカパラメータメモリ指定失敗
                return ret;
            }

            //スタートI/O番号・UnitIDを保存
            mStartIoNum = startIoNumber;
            mUnitID = unitID;
            return ret;
        }
        #endregion

        #region リンカストレージ領域を取得/設定する
        #region 公開メソッド

        /// <summary>
        /// リンカストレージ領域情報を取得する
        /// </summary>
        /// <param name="parameter">設定情報</param>
        /// <returns>処理結果[0：成功][0以外：異常]</returns>
        public int GetParameterStrageArea(out int[] parameter)
        {
            // An out parameter must be assigned on every path, so it is cleared here before the
            // call; the callee's value then replaces it.
            parameter = null;
            int ret = ParameterAreaControl.Instance.GetParameterStrageArea(out parameter);
            if (0 != ret)
            {
                // Any nonzero code from ParameterAreaControl is passed through unchanged, so
                // callers can receive values that are not members of EnumResult.
                return ret;
            }
            return (int)EnumResult.SUCCESS;
        }
        #endregion

        #region コンフィグレーション設定の取得と設定
        #region 構造体

        /// <summary>
        /// リンカ設定情報1
        /// </summary>
        public struct ST_LINKERSETTING1
        {
            /// <summary>
            /// チャンネル0通信モード
            /// </summary>
            public UInt16 ch0CommMode;
            /// <summary>
            /// チャンネル0デジタル入力CQ判定頻度（m秒）
            /// </summary>
            public UInt16 ch0DigTime;
            /// <summary>
            /// チャンネル0IOデバイス最大応答遅延時間（m秒）
            /// </summary>
            public UInt16 ch0IoDelay;
            /// <summary>
            /// チャンネル0 デバイス接続モード0
            /// </summary>
            public UInt16 ch0DevMode;
            /// <summary>
            /// チャンネル1通信モード
            /// </summary>
            public UInt16 ch1CommMode;
            /// <summary>
            /// チャンネル1デジタル入力CQ判定頻度（m秒）
            /// </summary>
            public UInt16 ch1DigTime;
            /// <summary>
            /// チャンネル1IOデバイス最大応答遅延時間（m秒）
            /// </summary>
            public UInt16 ch1IoDelay;
            /// <summary>
            /// チャンネル1 デバイス接続モード0
            /// </summary>
            public UInt16 ch1DevMode;
            /// <summary>
            /// 入力チャンネル切			
            /// </summary>
            public UInt16 sensLvCH;
            /// <summary>
            /// 入力電力 SIO切替
            /// </summary>
            public UInt16 ch0ChangeByte;
            /// <summary>
            /// 入力電力 SIO切替(3～4)
            /// </summary>
            public UInt16 ch1ChangeByte;
            /// <summary>
            /// CH独立設定・CH共通設定選択
            /// </summary>
            public UInt16 useCHSetting;
            /// <summary>
            /// デバイスチェンジ(CH0)
            /// </summary>
            public UInt16 ch0DeviceChange;
            /// <summary>
            /// デバイスチェンジ(CH1)
            /// </summary>
            public UInt16 ch1DeviceChange;
            /// <summary>
            /// センサIO用ビットコミュニケーション
            /// </summary>
            public UInt16 sensBitComm;
        }
        #endregion

        /// <summary>
        /// リンカ設定情報1を取得する
        /// </summary>
        /// <param name="set1linker">リンカ設定情報</param>
        /// <returns>処理結果[0：成功][0以外：異常]</returns>
        public int GetSetting1Info(out ST_LINKERSETTING1 set1linker)
        {
            int ret;
            // Receives every getter output that the struct does not keep; each call overwrites it,
            // so its final value carries no meaning.
            UInt16 dmy = 0;         //ダミーデータ
            //情報設定情報
            set1linker = new ST_LINKERSETTING1();

            // The getter takes the channel fields interleaved (ch0 mode, ch1 mode, ch0 time, ch1
            // time), which differs from the struct's field order; a failure here returns with
            // every field still zero.
            ret = ParameterAreaControl.Instance.GetParameter1(out set1linker.ch0CommMode, out set1linker.ch1CommMode, out set1linker.ch0DigTime, out set1linker.ch1DigTime, out set1linker.sensLvCH);
            if (0 != ret)
            {
                return ret;
            }
            // Of the seven group 2 outputs, only the fourth (channel setting selection) and the
            // seventh (bit communication) are kept.
            ret = ParameterAreaControl.Instance.GetParameter2(out dmy, out dmy, out dmy, out set1linker.useCHSetting, out dmy, out dmy, out set1linker.sensBitComm);
            if (0 != ret)
            {
                return ret;
            }
            // Of the five group 4 outputs, only the second and third (the two device connection
            // modes) are kept.
            ret = ParameterAreaControl.Instance.GetParameter4(out dmy, out set1linker.ch0DevMode, out set1linker.ch1DevMode, out dmy, out dmy);
            if (0 != ret)
            {
                return ret;
            }
            // Of the five group 17 outputs, only the fourth and fifth (the two SIO change values)
            // are kept.
            ret = ParameterAreaControl.Instance.GetParameter17(out dmy, out dmy, out dmy, out set1linker.ch0ChangeByte, out set1linker.ch1ChangeByte);
            if (0 != ret)
            {
                return ret;
            }
            // Group 18 supplies both response delays and both device change values; its third and
            // fourth outputs are discarded.
            ret = ParameterAreaControl.Instance.GetParameter18(out set1linker.ch0IoDelay, out set1linker.ch1IoDelay, out dmy, out dmy,out set1linker.ch0DeviceChange,out set1linker.ch1DeviceChange);
            if (0 != ret)
            {
                return ret;
            }
            // An earlier failing read returns before the later groups are read, so those fields
            // keep the zero from the new struct.
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// リンカストレージ領域情報を設定する
        /// </summary>
        /// <param name="parameter">設定情報</param>
        /// <returns>処理結果[0：成功][0以外：異常]</returns>
        public int SetParameterStrageArea(int[] parameter)
        {
            int ret;
            //リンカ設定を設定
            ret = ParameterAreaControl.Instance.SetParameterStrageArea(parameter);
            if (0 != ret)
            {
                //リンカ設定失敗
                return ret;
            }

            //応答ステータスを設定
            ret = ParameterAreaControl.Instance.SetParameter18(0xFFFF, 0xFFFF, 0xFFFF, 0x0001, 0xFFFF, 0xFFFF);
            // The SetParameter18 call above passes 0xFFFF for five fields and 1 for the fourth,
            // the same value SetSetting1Info writes to that field.
            if (0 != ret)
            {
                //応答ステータス更新失敗
                return ret;
            }
            //インストラクションシーケンス
            ret = InstructionSequence.ParameterAccess(mStartIoNum, mUnitID, 1);
            // Uses the start I/O number and unit ID stored by SelectLinker; without a prior
            // successful SelectLinker these are null and 0.
            if (0 != ret)
            {
                //インストラクションシーケンス失敗
                return ret;
            }
            return (int)EnumResult.SUCCESS;
        }

        /// <summary>
        /// リンカ設定情報1を設定する
        /// </summary>
        /// <param name="set1linker">リンカ設定情報</param>
        /// <returns>処理結果[0：成功][0以外：異常]</returns>
        public int SetSetting1Info(ST_LINKERSETTING1 set1linker)
        {
            int ret;
            // 0xFFFF is passed for the fields of groups 2 and 4 that the struct does not carry.
            UInt16 dummy = 0xFFFF;      //ダミーデータ
            int[] parameterArea;        //パラメータ領域情報（書込み用）
            int cnt;                    //カウンタ             
            //パラメータ書込み検査用クリア
            ParameterAreaControl.Instance.InitVerifyParameter();
            //IO-rink(Ver1.0 6.4.2 パラメータ情報1：0x01)Configuration設定
            ret = ParameterAreaControl.Instance.SetParameter1(set1linker.ch0CommMode, set1linker.ch1CommMode, set1linker.ch0DigTime, set1linker.ch1DigTime, set1linker.sensLvCH);
            // InitVerifyParameter runs first so that VerifyWriteParameter later compares against
            // only the groups written in this call.
            if (0 != ret)
            {
                //リンカ設定(1)設定失敗
                return ret;
            }
            //IO-rink(Ver1.0 6.4.3 パラメータ情報2：0x02)Configuration設定
            ret = ParameterAreaControl.Instance.SetParameter2(dummy, dummy, dummy, set1linker.useCHSetting, set1linker.sensBitComm);
            if (0 != ret)
            {
                //リンカ設定(2)設定失敗
                return ret;
            }

            //IO-rink(Ver1.0 6.4.5 パラメータ情報4：0x04)Configuration設定
            ret = ParameterAreaControl.Instance.SetParameter4(dummy,set1linker.ch0DevMode, set1linker.ch1DevMode);
            if (0 != ret)
            {
                //リンカ設定(4)設定失敗
                return ret;
            }
            //IO-rink(Ver1.0 6.4.18 パラメータ情報17：0x11)Configuration設定
            //1wordのみ変更するが、sub index 3,4各バイトに意味があり下位byteは変更しない
            ret = ParameterAreaControl.Instance.SetParameter17(0xFFFF, 0xFFFF, 0xFFFF, set1linker.ch0ChangeByte, set1linker.ch1ChangeByte);
            if (0 != ret)
            {
                //リンカ設定(17)設定失敗
                return ret;
            }
            //IO-rink(Ver1.0 6.4.18 パラメータ情報18：0x12)Configuration設定
            ret = ParameterAreaControl.Instance.SetParameter18(set1linker.ch0IoDelay, set1linker.ch1IoDelay, 0xFFFF, 0x0001, set1linker.ch0DeviceChange, set1linker.ch1DeviceChange);
            if (0 != ret)
            {
                //リンカ設定(18)設定失敗
                return ret;
            }
            //インストラクションシーケンス
            ret = InstructionSequence.ParameterAccess(mStartIoNum, mUnitID, 1);
            if (0 != ret)
            {
                //インストラクションシーケンス失敗
                return ret;
            }
            // Up to 100 polls spaced 100 ms apart, about 10 seconds in total; each poll runs
            // ParameterAccess with 0 and then reads the storage area back.
            for (cnt = 0; cnt < 100; cnt++)
            {
                ret = InstructionSequence.ParameterAccess(mStartIoNum, mUnitID, 0);
                if (0 != ret)
                {
                    //インストラクションシーケンス失敗
                    return ret;
                }
                //パラメータ領域情報を取得
                ret = ParameterAreaControl.Instance.GetParameterStrageArea(out parameterArea);
                if (0 != ret)
                {
                    //パラメータ領域情報取得失敗
                    return ret;
                }
                //応答ステータスを確認
                if (0x1000 != (parameterArea[2] & 0x1000))
                {
                    //パラメータ領域情報を取得
                    ret = ParameterAreaControl.Instance.GetParameterStrageArea(out parameterArea);
                    // The area is read a second time for verification instead of reusing the copy
                    // that just passed the status check.
                    if (0 != ret)
                    {
                        //パラメータ領域情報取得失敗
                        return ret;
                    }
                    // Success is returned when VerifyWriteParameter returns false, and FAILED when
                    // it returns true.
                    if (!ParameterAreaControl.Instance.VerifyWriteParameter(parameterArea))
                    {
                        return (int)EnumResult.SUCCESS;
                    }
                    //リンカ設定失敗
                    return (int)EnumResult.FAILED;
                }

                //最終回だったらタイムアウト
                if ((100 - 1) == cnt)
                {
                    // Reached when cnt is 99 and bit 0x1000 is still set, so no sleep follows the
                    // last poll.
                    return (int)EnumResult.TIMEOUT_ERR;
                }
                //100ミリ秒間スリープ
                Sleep();
            }
            return (int)EnumResult.SUCCESS;
        }
        #endregion
        #region プライベート関数

        /// <summary>
        /// スリープ実施
        /// </summary>
        private static void Sleep()
        {
            // Blocks the calling thread for a fixed 100 ms between status polls.
            Thread.Sleep(100);
        }
        #endregion
        #endregion
    }
}
