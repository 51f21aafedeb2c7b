/*
 * Turns event codes into message text. An exact match in the fixed table wins. Otherwise the code
 * is tested against four ranges in turn: two reuse the text of a listed code and two use their own
 * resource strings, and anything else gives an empty string. The static constructor fills the
 * table before creating the one instance, and GetContentString is static, so it works without
 * Instance.
 */
using IOLCfgTool.DataManagement;
using IOLCfgTool.FileControl;
using System;
using System.Collections.Generic;

using Resource = IOLCfgTool.Resource;

namespace IOLCfgTool.DataManagement
{
    /// <summary>
    /// IO-Linker装着ユニットのイベントコード内容一時退避テーブル
    /// </summary>
    public class EventContentTable
    {
        #region privateフィールド
        /// <summary>
        /// IO-Linker装着ユニットのイベントコード内容一時退避テーブル（唯一のインスタンス）
        /// </summary>
        private static EventContentTable mInstance;
        /// <summary>
        /// イベントコードテーブル
        /// </summary>
        private static Dictionary<Int32, string> mEventContentTable;
        #endregion

        #region staticコンストラクタ
        /// <summary>
        /// staticコンストラクタ
        /// </summary>
        static EventContentTable()
        {
            // Exact codes only; ranges are handled in GetContentString. 0x7701 and 0xFF00 must
            // stay in this table, because the range checks read their entries directly through the
            // indexer, which throws for a missing key.
            mEventContentTable = new Dictionary<int, string>()
            {
                { 0x1000, Resource.IDS_MST_EVENT_H1000 },       // 1000H:汎用エラー
                { 0x4000, Resource.IDS_MST_EVENT_H4000 },       // 4000H:データ格納部，環境関連エラー
                { 0x4210, Resource.IDS_MST_EVENT_H4210 },       // 4210H:メモリオーバー（秒）
                { 0x4220, Resource.IDS_MST_EVENT_H4220 },       // 4220H:メモリオーバー（分）
                { 0x5000, Resource.IDS_MST_EVENT_H5000 },       // 5000H:デバイス・コンフィギュレーション関連エラー
                { 0x5010, Resource.IDS_MST_EVENT_H5010 },       // 5010H:デバイスミスマッチエラー
                { 0x5011, Resource.IDS_MST_EVENT_H5011 },       // 5011H:Actual稼働準備未
                { 0x5012, Resource.IDS_MST_EVENT_H5012 },       // 5012H:デバイスミスマッチ
                { 0x5100, Resource.IDS_MST_EVENT_H5100 },       // 5100H:PD/OD通信関連エラー
                { 0x5101, Resource.IDS_MST_EVENT_H5101 },       // 5101H:OD通信待ち失敗，デバイス応答なし
                { 0x5110, Resource.IDS_MST_EVENT_H5110 },       // 5110H:OD通信デバイス動作異常
                { 0x5111, Resource.IDS_MST_EVENT_H5111 },       // 5111H:デバイス異常でPDA出力停止？
                { 0x5112, Resource.IDS_MST_EVENT_H5112 },       // 5112H:IO-Link通信異常
                { 0x6000, Resource.IDS_MST_EVENT_H6000 },       // 6000H:データ混入，トランジション遅延関連エラー
                { 0x6320, Resource.IDS_MST_EVENT_H6320 },       // 6320H:プロセスデータ不整合異常
                { 0x6321, Resource.IDS_MST_EVENT_H6321 },       // 6321H:イベントデータ不整合異常
                { 0x6350, Resource.IDS_MST_EVENT_H6350 },       // 6350H:トランジション異常
                { 0x7700, Resource.IDS_MST_EVENT_H7700 },       // 7700H:ユニット異常
                { 0x7701, Resource.IDS_MST_EVENT_H7701 },       // 7701H:エラー発生?
                { 0x7710, Resource.IDS_MST_EVENT_H7710 },       // 7710H:IO-Link通信正常判定時間異常
                { 0x7711, Resource.IDS_MST_EVENT_H7711 },       // 7711H:IO-Link通信不良断定時間異常
                { 0x8C00, Resource.IDS_MST_EVENT_H8C00 },       // 8C00H:
                { 0x8C01, Resource.IDS_MST_EVENT_H8C01 },       // 8C01H:
                { 0x8C10, Resource.IDS_MST_EVENT_H8C10 },       // 8C10H:
                { 0x8C20, Resource.IDS_MST_EVENT_H8C20 },       // 8C20H:
                { 0x8C30, Resource.IDS_MST_EVENT_H8C30 },       // 8C30H:
                { 0x8C40, Resource.IDS_MST_EVENT_H8C40 },       // 8C40H:
                { 0x8C41, Resource.IDS_MST_EVENT_H8C41 },       // 8C41H:
                { 0x8C42, Resource.IDS_MST_EVENT_H8C42 },       // 8C42H:
                { 0xB000, Resource.IDS_MST_EVENT_HB000 },       // B000H:ユーザーパラメータ処理エラー
                { 0xFF00, Resource.IDS_MST_EVENT_HFF00 },       // FF00H:
            };
            mInstance = new EventContentTable();
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private EventContentTable()
        {
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// IO-Linker装着ユニットのイベントコード内容一時退避テーブル取得
        /// </summary>
        public static EventContentTable Instance
        {
            get { return mInstance; }
        }
        #endregion

        #region publicメソッド
        /// <summary>
        /// イベントコード値からエラー内容取得
        /// </summary>
        /// <param name="usEventCode">エラーコード値</param>
        /// <returns>エラー内容文字列</returns>
        public static string GetContentString(UInt16 usEventCode)
        {
            // 定義済み
            if (mEventContentTable.ContainsKey(usEventCode))
            {
                // No listed code lies inside the ranges tested below, so this exact lookup and the
                // range tests never compete for the same code.
                return mEventContentTable[usEventCode];
            }
            // H0x1800台
            if (6144 <= usEventCode && 6399 >= usEventCode)
            {
                // This covers 6144 (0x1800) to 6399 (0x18FF) inclusive.
                return Resource.IDS_MST_EVENT_H1800;
            }
            // H0x7701台
            if (30465 < usEventCode && 30479 >= usEventCode)
            {
                // 30465 is 0x7701, so the test above takes 0x7702 to 0x770F (30466 to 30479), and
                // those reuse the 0x7701 text. Example: 0x7705 gives that text, while 0x7710
                // (30480) and 0x7711 are listed on their own.
                return mEventContentTable[30465];
            }
            // H0x8CA0台
            if (36000 <= usEventCode && 36351 >= usEventCode)
            {
                // This covers 36000 (0x8CA0) to 36351 (0x8DFF) inclusive.
                return Resource.IDS_MST_EVENT_H8CA0;
            }
            // 0xFFxx台
            if (65280 < usEventCode && 65535 >= usEventCode)
            {
                // 65280 is 0xFF00, and 65535 is the largest UInt16, so the test above takes every
                // code from 0xFF01 up, all sharing the 0xFF00 text.
                return mEventContentTable[65280];
            }

            // Example: 0x2000 is neither listed nor in any range, so an empty string comes back.
            return "";
        }



        #endregion

    }
}
