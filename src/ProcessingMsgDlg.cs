/*
 * Shows one centred status text in a small fixed dialog that has no control box. Callers change
 * messageText while their work goes on.
 */
using System.Windows.Forms;

namespace IOLCfgTool
{
    /// <summary>
    /// 処理中メッセージダイアログ(モードレス)
    /// </summary>
    public class ProcessingMsgDlg : Form
    {
        private Label messageLabel;

        public ProcessingMsgDlg()
        {
            InitializeComponent();
        }

        /// <summary>メッセージ</summary>
        public string messageText
        {
            get { return this.messageLabel.Text; }
            set
            {
                this.messageLabel.Text = value;
                // Refresh repaints the label at once, so the new text shows even while the UI
                // thread is busy and not pumping paint messages.
                this.messageLabel.Refresh();
            }
        }

        private void InitializeComponent()
        {
            this.messageLabel = new Label();
            this.SuspendLayout();
            this.messageLabel.Dock = DockStyle.Fill;
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.messageLabel.Name = "messageLabel";
            this.ClientSize = new System.Drawing.Size(320, 80);
            this.ControlBox = false;
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ProcessingMsgDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.ResumeLayout(false);
        }
    }
}
