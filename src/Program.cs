/*
 * Starts the tool as a single instance: a named mutex detects an already running copy, which gets
 * a warning box and an immediate exit. Otherwise the startup message dialog runs first unless the
 * settings hide it, then the main form runs until it is closed.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using IOLCfgTool.FileControl;

namespace IOLCfgTool
{
    /// <summary>
    /// IOL情報設定ツール
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The Global\ prefix places the name in the machine-wide kernel namespace, so a copy
        /// running in another session is detected too.
        /// </summary>
        static readonly string mutexName = @"Global\IOLCfgTool";

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool createdNew;
            //新しく作られたミューテックスかどうかを取得する
            Mutex mu = new Mutex(true, mutexName, out createdNew);

            //ミューテックスがすでに存在していた時
            if (createdNew == false)
            {
                //メッセージボックスを表示して終了する
                System.Windows.Forms.MessageBox.Show(
                    IOLCfgTool.Resource.IDS_ERR_TOOL_MULTIPLE_ACIVATION,                //メッセージ
                    IOLCfgTool.Resource.IDS_TITLE_IOL_LINKER_MESSAGE,                   //タイトル
                    System.Windows.Forms.MessageBoxButtons.OK,                          //ボタン
                    System.Windows.Forms.MessageBoxIcon.Warning);                       //アイコン
                //ミューテックスを破棄する
                mu.Close();
                return;
            }
            // The mutex was owned from creation, so finally releases and closes it even if a form
            // throws.
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                
                //スタートアップ画面設定情報を参照し、起動時にダイアログ表示する場合実施
                if(IniAppSetting.Instance.GetStartupHide() == false)
                {
                    Application.Run(new StartupMsgDlg());
                }

                Application.Run(new mainForm());
            }
            finally
            {
                //ミューテックスを解放する
                mu.ReleaseMutex();
                //ミューテックスを破棄する
                mu.Close();
            }
        }
    }
}
