/*
 * Shows a single label whose text and layout come from the form's resources. The form has no
 * control box, maximize or minimize button, or taskbar entry, so it only closes through code
 * outside this class, and it holds no logic beyond construction and disposal.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace IOLCfgTool
{
	/// <summary>
	/// AslinkMasterForm の概要の説明です。
	/// </summary>
	public class AslinkMasterForm : System.Windows.Forms.Form
	{

		// デザイン作成
		private System.Windows.Forms.Label messageLabel;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AslinkMasterForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用しているリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only on an explicit Dispose are the designer components released; the base form's
			// own cleanup runs in both cases.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AslinkMasterForm));
			this.messageLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			resources.ApplyResources(this.messageLabel, "messageLabel");
			this.messageLabel.Name = "messageLabel";
			// 
			// AslinkMasterForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.messageLabel);
			this.Name = "AslinkMasterForm";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
			this.MaximizeBox = false;
			this.MinimizeBox = false;

		}
		#endregion
	}
}
