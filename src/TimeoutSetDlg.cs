/*
 * Edits the communication timeout, the retry count and the cycle data interval: Load copies the
 * stored settings into the spin boxes, OK writes them back to the ini settings, and Cancel closes
 * without writing.
 */
using System;
using System.Windows.Forms;
using IOLCfgTool.FileControl;

namespace IOLCfgTool
{
    /// <summary>
    /// 設定ダイアログ
    /// </summary>
    public partial class TimeoutSetDlg : Form
    {
        //コンストラクタ
        public TimeoutSetDlg()
        {
            InitializeComponent();

            //設定値の範囲設定
            this.timeOutNumeric.Minimum = 1;
            // The designer's 1–60 ranges are widened here, before Load assigns Value, because
            // NumericUpDown throws when Value is set outside Minimum..Maximum; a stored value
            // beyond these bounds would therefore fail on load.
            this.timeOutNumeric.Maximum = 300;
            this.retryNumeric.Minimum = 1;
            this.retryNumeric.Maximum = 100;
            this.cycleDataNumeric.Minimum = 1;
            this.cycleDataNumeric.Maximum = 60;
        }

        //フォームロード時
        private void TimeoutSetDlg_Load(object sender, EventArgs e)
        {
            //メンバ変数情報から設定
            this.timeOutNumeric.Value = IniAppSetting.Instance.GetCommTimeout();
            this.retryNumeric.Value = IniAppSetting.Instance.GetCommRetry();
            this.cycleDataNumeric.Value = IniAppSetting.Instance.GetCycleDataInterval();
        }

        //OKボタンクリック
        private void okButton_Click(object sender, EventArgs e)
        {
            //iniファイルへ登録
            IniAppSetting.Instance.PutCommTimeOut((ushort)this.timeOutNumeric.Value);
            IniAppSetting.Instance.PutCommRetry((ushort)this.retryNumeric.Value);
            IniAppSetting.Instance.PutCycleDataInterval((ushort)this.cycleDataNumeric.Value);
        }

        //Cancelボタンクリック
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
