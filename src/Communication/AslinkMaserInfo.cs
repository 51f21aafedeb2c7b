/*
 * Holds what is read for one unit: its start I/O number, an extension word value, and a list of
 * per-linker records. Each record has a parameter array plus per-channel sensor state, names,
 * serial numbers and inquiry-error flags. The list is created once in the constructor and handed
 * out by reference.
 */
using System;
using System.Collections.Generic;

namespace IOLCfgTool.Communication
{
    /// <summary>
    /// Aslinkマスタ情報クラス
    /// </summary>
    public class AslinkMaserInfo
    {
        #region 構造体
        /// <summary>
        /// As a struct, an element read from iollList is a copy, so changing a field means writing
        /// the whole element back.
        /// </summary>
        public struct ST_IOLLINKERINFO
        {
            public Int32[] parameter;
            public UInt16 ch0SensState;
            public UInt16 ch1SensState;
            public string modelName;
            public string ch0ProductName;
            public string ch1ProductName;
            public string ch0SerialNumber;
            public string ch1SerialNumber;
            public bool ch0SensInquireErr;
            public bool ch1SensInquireErr;
        }
        #endregion

        #region フィールド
        /// <summary>
        /// IO-Linker情報リスト
        /// </summary>
        private List<ST_IOLLINKERINFO> mIolLinkerList;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AslinkMaserInfo()
        {
            // IO-Linker情報リスト作成
            this.mIolLinkerList = new List<ST_IOLLINKERINFO>();
        }
        #endregion

       #region プロパティ
        /// <summary>
        /// IO-Link使用ユニット先頭I/O番号設定
        /// </summary>
        public string startIoNumber { get; set; }

        /// <summary>
        /// 変更データチェック用拡張ワードデバイス番号
        /// 先方のローダーチェック用
        /// </summary>
        public UInt16 paramExt { get; set; }

        /// <summary>
        /// IO-Linker情報リスト取得
        /// </summary>
        public List<ST_IOLLINKERINFO> iollList
        {
            // Callers get the stored list itself, so additions made through it are kept.
            get { return this.mIolLinkerList; }
            private set { this.mIolLinkerList = value; }
        }

        #endregion



    }
}
