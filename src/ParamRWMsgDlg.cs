/*
 * Builds a fixed-size OK/Cancel prompt in code. Callers set titleText and messageText, show it
 * modally and read the DialogResult the pressed button sets.
 */
using System.Windows.Forms;

namespace IOLCfgTool
{
    /// <summary>
    /// パラメータ読込/書込などの開始確認ダイアログ(OK/キャンセル)
    /// </summary>
    public class ParamRWMsgDlg : Form
    {
        private Label messageLabel;
        private Button okButton;
        private Button cancelButton;

        public ParamRWMsgDlg()
        {
            InitializeComponent();
        }

        /// <summary>タイトル</summary>
        public string titleText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>メッセージ</summary>
        public string messageText
        {
            get { return this.messageLabel.Text; }
            set { this.messageLabel.Text = value; }
        }

        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.messageLabel.Location = new System.Drawing.Point(16, 16);
            this.messageLabel.Size = new System.Drawing.Size(368, 72);
            this.messageLabel.Name = "messageLabel";
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(208, 96);
            this.okButton.Size = new System.Drawing.Size(84, 26);
            this.okButton.Name = "okButton";
            this.okButton.Text = "OK";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(300, 96);
            this.cancelButton.Size = new System.Drawing.Size(84, 26);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Text = "キャンセル";
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(400, 134);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParamRWMsgDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
