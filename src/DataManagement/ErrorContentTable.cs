/*
 * Turns unit error codes into message text. The static constructor fills a fixed table from code
 * to resource string and then creates the one instance. Both lookups are static and read that
 * table directly, so neither needs Instance. GetContentString gives the message or an empty
 * string, and CheckContentString gives 0 for a listed code and 1 otherwise.
 */
using IOLCfgTool.DataManagement;
using IOLCfgTool.FileControl;
using System;
using System.Collections.Generic;

using Resource = IOLCfgTool.Resource;

namespace IOLCfgTool.DataManagement
{
    /// <summary>
    /// IO-Linker装着ユニットのエラーコード内容一時退避テーブル
    /// </summary>
    public class ErrorContentTable
    {
        #region privateフィールド
        /// <summary>
        /// IO-Linker装着ユニットのエラーコード内容一時退避テーブル（唯一のインスタンス）
        /// </summary>
        private static ErrorContentTable mInstance;
        /// <summary>
        /// エラーコードテーブル
        /// </summary>
        private static Dictionary<Int32, string> mErrorContentTable;
        #endregion

        #region staticコンストラクタ
        /// <summary>
        /// staticコンストラクタ
        /// </summary>
        static ErrorContentTable()
        {
            // Keys are int while callers pass UInt16, which widens to int without loss, so a
            // caller's 0x8011 matches the 0x8011 key. Only these exact codes are known; 0x8013,
            // for example, is not listed.
            mErrorContentTable = new Dictionary<int, string>()
            {
                { 0x1000, Resource.IDS_MST_ERROR_H1000 },       // 1000H:RAMエラー
                { 0x1100, Resource.IDS_MST_ERROR_H1100 },       // 1100H:ROMエラー
                { 0x5600, Resource.IDS_MST_ERROR_H5600 },       // 5600H:内部通信ERR
                { 0x5700, Resource.IDS_MST_ERROR_H5700 },       // 5700H:ハードウェアエラー
                { 0x8000, Resource.IDS_MST_ERROR_H8000 },       // 8000H:第2イベント
                { 0x8011, Resource.IDS_MST_ERROR_H8011 },       // 8011H:規定外周期設定
                { 0x8012, Resource.IDS_MST_ERROR_H8012 },       // 8012H:我作周期設定
                { 0x8020, Resource.IDS_MST_ERROR_H8020 },       // 8020H:CRC解析エラー
                { 0x8021, Resource.IDS_MST_ERROR_H8021 },       // 8021H:CRC解析エラー
                { 0x8022, Resource.IDS_MST_ERROR_H8022 },       // 8022H:CRC解析エラー
                { 0x8023, Resource.IDS_MST_ERROR_H8023 },       // 8023H:CRC解析エラー
                { 0x8030, Resource.IDS_MST_ERROR_H8030 },       // 8030H:ストレージ処理エラー
                { 0x8031, Resource.IDS_MST_ERROR_H8031 },       // 8031H:ストレージ通信中キャンセル
                { 0x8032, Resource.IDS_MST_ERROR_H8032 },       // 8032H:ストレージパラメータなし
                { 0x8033, Resource.IDS_MST_ERROR_H8033 },       // 8033H:ストレージブロック長異常
                { 0x8034, Resource.IDS_MST_ERROR_H8034 },       // 8034H:ストレージ比較不良
                { 0x8035, Resource.IDS_MST_ERROR_H8035 },       // 8035H:ストレージ確認エラー
                { 0x8036, Resource.IDS_MST_ERROR_H8036 },       // 8036H:ストレージ参照ブロック長異常
                { 0x8040, Resource.IDS_MST_ERROR_H8040 },       // 8040H:データ処理エラー
                { 0x8041, Resource.IDS_MST_ERROR_H8041 },       // 8041H:データ処理エラー
                { 0x8082, Resource.IDS_MST_ERROR_H8082 }        // 8082H:OD値データ範囲外
            };
            // Created after the table; the instance holds no fields, so the lookups depend only on
            // the table.
            mInstance = new ErrorContentTable();
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ErrorContentTable()
        {
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// IO-Linker装着ユニットのエラーコード内容一時退避テーブル取得
        /// </summary>
        public static ErrorContentTable Instance
        {
            get { return mInstance; }
        }
        #endregion

        #region publicメソッド
        /// <summary>
        /// エラーコード値からエラー内容取得
        /// </summary>
        /// <param name="usErrorCode">エラーコード値</param>
        /// <returns>エラー内容文字列</returns>
        public static string GetContentString(UInt16 usErrorCode)
        {
            // Checking first keeps an unknown code away from the indexer, which throws
            // KeyNotFoundException for a missing key.
            if (mErrorContentTable.ContainsKey(usErrorCode))
            {
                return mErrorContentTable[usErrorCode];
            }
            // Example: 0x8030 gives the IDS_MST_ERROR_H8030 text, while 0x9000 gives an empty
            // string.
            return "";
        }
        /// <summary>
        /// エラーコード値からエラー内容取得
        /// </summary>
        /// <param name="usErrorCode">エラーコード値</param>
        /// <returns>成功/失敗</returns>
        public static int CheckContentString(UInt16 usErrorCode)
        {
            if (mErrorContentTable.ContainsKey(usErrorCode))
            {
                // 0 means the code is listed and 1 that it is not, the same 0-for-success pattern
                // as the int results in the communication classes.
                return 0;
            }
            return 1;
        }
        #endregion

    }
}
