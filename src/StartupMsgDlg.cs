/*
 * Shows a startup message with a checkbox for hiding it on later starts. The checkbox is bound to
 * IniAppSetting: Load copies the stored flag into it, and every change writes the new state back
 * at once, so closing needs no save step. The OK button is also the form's cancel button, so Esc
 * closes the form as well.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using IOLCfgTool.FileControl;

namespace IOLCfgTool
{
	/// <summary>
	/// StartupMsgDlg の概要の説明です。
	/// </summary>
	public class StartupMsgDlg : System.Windows.Forms.Form
	{
		// デザイン作成
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.CheckBox nextStartupCheck;
		private System.Windows.Forms.Button okButton;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public StartupMsgDlg()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// The designer starts the box checked. If the stored flag is false, assigning it here
		/// fires CheckedChanged, which writes the same value back.
		/// </summary>
		private void StartupMsgDlg_Load(object sender, System.EventArgs e)
		{
			// 起動時メッセージ表示設定を反映
			nextStartupCheck.Checked = IniAppSetting.Instance.GetStartupHide();
		}

		/// <summary>
		/// 起動時メッセージ表示設定を設定ファイルに反映する
		/// </summary>
		private void nextStartupCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			// 「次回起動時からこのメッセージを表示しない」を設定ファイルに反映
			IniAppSetting.Instance.PutStartupHide(((CheckBox)sender).Checked);
		}

		/// <summary>
		/// ウィンドウを閉じる
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			//StartupMsgDlgを閉じる
			Close();
		}

		/// <summary>
		/// 使用しているリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupMsgDlg));
			this.messageLabel = new System.Windows.Forms.Label();
			this.nextStartupCheck = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			resources.ApplyResources(this.messageLabel, "messageLabel");
			this.messageLabel.Name = "messageLabel";
			// 
			// nextStartupCheck
			// 
			resources.ApplyResources(this.nextStartupCheck, "nextStartupCheck");
			this.nextStartupCheck.Checked = true;
			this.nextStartupCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			this.nextStartupCheck.Name = "nextStartupCheck";
			this.nextStartupCheck.UseVisualStyleBackColor = true;
			this.nextStartupCheck.CheckedChanged += new System.EventHandler(this.nextStartupCheck_CheckedChanged);
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// StartupMsgDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.okButton;
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.nextStartupCheck);
			this.Controls.Add(this.messageLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StartupMsgDlg";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.StartupMsgDlg_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
