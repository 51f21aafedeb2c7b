/*
 * Keeps one process-wide processing-message dialog, created hidden by the static constructor and
 * reached through Instance, and exposes its owner, text and visibility. Setting Visible to true
 * centers the dialog over Owner, so Owner must be set before the dialog is shown. Controls
 * registered with AddEnabledControl are enabled or disabled together whenever EnabledControl is
 * set.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace IOLCfgTool.Communication
{
    class ProcessingMessage
    {
        #region 変数
        private static ProcessingMessage mInstance; //!< インスタンス
        private ProcessingMsgDlg mProcesMsg;        //!< 処理中メッセージダイアログ
        private List<Control> mControlList;         //!< 操作を制限するコントロールのリスト
        private bool mEnabledControl;               //!< 操作を制限するコントロール
        #endregion

        #region クラス作成関係
        ///////////////////////////////////////////
        /// <summary>
        /// static構築子
        /// </summary>
        static ProcessingMessage()
        {
            mInstance = new ProcessingMessage();
        }

        /// <summary>
        /// 構築子
        /// </summary>
        private ProcessingMessage()
        {
            mProcesMsg = new ProcessingMsgDlg();
            mProcesMsg.Visible = false;
            mControlList = new List<Control>();
        }
        /// <summary>
        /// インスタンスの取得
        /// </summary>
        /// <returns>インスタンス</returns>
        public static ProcessingMessage Instance
        {
            get { return mInstance; }
        }
        /// <summary>
        /// 親フォーム
        /// </summary>
        public Form Owner
        {
            get { return mProcesMsg.Owner; }
            set { mProcesMsg.Owner = value; }
        }
        /// <summary>
        /// 表示状態
        /// </summary>
        public bool Visible
        {
            get { return mProcesMsg.Visible; }
            set
            {
                mProcesMsg.Visible = value;
                // Centering example: an owner at X 100 with width 800 and a dialog of width 300
                // gives X = 100 + (800 - 300) / 2 = 350.
                if (true == value)
                {
                    //親フォームの中央に配置
                    mProcesMsg.Location = new System.Drawing.Point(
                                            mProcesMsg.Owner.Location.X + (mProcesMsg.Owner.Width - mProcesMsg.Width) / 2,
                                            mProcesMsg.Owner.Location.Y + (mProcesMsg.Owner.Height - mProcesMsg.Height) / 2);
                }
            }
        }
        /// <summary>
        /// メッセージテキスト
        /// </summary>
        public string messageText
        {
            get { return mProcesMsg.messageText; }
            set { mProcesMsg.messageText = value; }
        }
        /// <summary>
        /// 操作許可状態にするかを取得/設定
        /// </summary>
        public bool EnabledControl
        {
            get { return mEnabledControl; }
            set
            {
                foreach(var i in mControlList)
                {
                    // Null entries are skipped; the value is applied to each remaining control and
                    // is recorded even when the list is empty.
                    if( null != i)
                    {
                        i.Enabled = value;
                    }
                }
                mEnabledControl = value;
            }
        }
        ///////////////////////////////////////////
        /// <summary>
        /// 操作を制限するコントロールをリストに追加
        /// </summary>
        /// <param name="enabledControl">制限対象</param>
        public void AddEnabledControl(Control enabledControl)
        {
            // The same control can be added more than once, and the class offers no way to remove
            // a control from the list.
            mControlList.Add(enabledControl);
        }
        #endregion
    }
}
