/*
 * A two-tab form that hosts one LinkerSettingPage1 and one LinkerSettingPage2 and forwards the
 * current start I/O number and unit ID to them. mSelectTab records which page is active, and
 * IsSettingup and ReadLinkerSettingPage act on that page alone. When the user leaves a page that
 * has pending settings, they are asked to confirm. Cancel keeps the tab and sets the main form's
 * list-editing flag; OK clears that page and resets the flag. Each page is reached as Controls[0]
 * of its tab.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IOLCfgTool
{
	/// <summary>
	/// LinkerSettingForm の概要の説明です。
	/// </summary>
	public class LinkerSettingForm : System.Windows.Forms.Form
	{

		// デザイン作成
		private System.Windows.Forms.TabControl linkerSettingTab;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;

		/// <summary>
		/// The values "" and -1 mean no linker is selected; ClearIolLinker restores them.
		/// </summary>
		private string mStartIoNum;
		private int mUnitID;

		/// <summary>
		/// 0 or 1 names the active page and -1 any other tab. Selecting reads it before
		/// SelectedIndexChanged updates it, so there it still names the page being left.
		/// </summary>
		private int mSelectTab;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LinkerSettingForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			mStartIoNum = "";
			mUnitID = -1;
			mSelectTab = 0;

			// Each page must stay the first child of its tab, because every cast below reads
			// Controls[0].
			LinkerSettingPage1 linkerSettingPage1 = new LinkerSettingPage1();
			LinkerSettingPage2 linkerSettingPage2 = new LinkerSettingPage2();

			// LinkerSettingPage1 user pages add tab
			tabPage1.Controls.Add(linkerSettingPage1);

			// LinkerSettingPage2 user pages add tab
			tabPage2.Controls.Add(linkerSettingPage2);
		}

		/// <summary>
		/// タブのページ選択が完了した時に発生するイベント
		/// </summary>
		private void linkerSettingTab_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Linker設定タブ
			if (linkerSettingTab.SelectedIndex == 0)
			{
				// IO-Link-Master_Parameter_Setting
				((LinkerSettingPage1)tabPage1.Controls[0]).ChangeIolLinker(mStartIoNum,mUnitID);

				((LinkerSettingPage1)tabPage1.Controls[0]).UpdatePage();
				// The newly shown page receives the current linker and is refreshed before it
				// becomes the active page.
				mSelectTab = linkerSettingTab.SelectedIndex;
			}

			// iQSS設定タブ
			else if (linkerSettingTab.SelectedIndex == 1)
			{
				// IO-Link-Master_IQSS_Setting
				((LinkerSettingPage2)tabPage2.Controls[0]).ChangeIolLinker(mStartIoNum,mUnitID);

				((LinkerSettingPage2)tabPage2.Controls[0]).UpdatePage();
				mSelectTab = linkerSettingTab.SelectedIndex;
			}

			// 上記以外のタブの場合
			else
			{
				// With -1, IsSettingup returns false and ReadLinkerSettingPage does nothing.
				mSelectTab = -1;
			}
		}

		/// <summary>
		/// Linkerタブの切り替えを行う場合に発生する
		/// </summary>
		private void linkerSettingTab_Selecting(object sender, TabControlCancelEventArgs e)
		{
			// Only the page being left is checked. A tab other than the two pages never triggers
			// the confirmation.
			bool bSettingup = false;
			
			// Linker設定メニュー選択時
			if (mSelectTab == 0)
			{
				// 設定用リストオブジェクトの値に空白ではない場合,確認メッセージを出力する
				if (((LinkerSettingPage1)tabPage1.Controls[0]).IsSettingup())
				{
					bSettingup = true;
				}
			}
			// iQSS設定メニュー選択時
			else if (mSelectTab == 1)
			{
				// 設定用リストオブジェクトの値に空白ではない場合,確認メッセージを出力する
				if (((LinkerSettingPage2)tabPage2.Controls[0]).IsSettingup())
				{
					bSettingup = true;
				}
			}

			// Setting e.Cancel keeps the current tab and suppresses SelectedIndexChanged, so
			// mSelectTab is unchanged.
			if (bSettingup)
			{
				// 情報メッセージ表示
				DialogResult retResult = MessageBox.Show(this, Resource.IDS_MSG_SETTING_CHANGE , Resource.IDS_TITLE_IOL_LINKER_MESSAGE, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

				// メッセージ表示で「Cancel」押下の場合
				if (DialogResult.OK != retResult)
				{
					// 元の画面を表示する
					e.Cancel=true;

					// 一覧画面編集中に設定
					mainForm.listEditCheck = true;
				}
				else
				{
					// 他のメニューを選択した場合
					if (mSelectTab == 0)
					{
						// Linker設定リストオブジェクトの削除
						((LinkerSettingPage1)tabPage1.Controls[0]).ClearIolLinker();

						// 一覧画面編集中を解除
						mainForm.listEditCheck = false;
					}
					else if (mSelectTab == 1)
					{
						// iQSS設定リストオブジェクトの削除
						((LinkerSettingPage2)tabPage2.Controls[0]).ClearIolLinker();

						// 一覧画面編集中を解除
						mainForm.listEditCheck = false;
					}
				}
			}
		}

		/// <summary>
		/// Linkerデータを設定
		/// </summary>
		public void ChangeIolLinker(string strStartIoNum, int lUnitID)
		{
			// Both pages are updated, not only the visible one, so switching tabs later shows the
			// same linker.
			mStartIoNum = strStartIoNum;
			mUnitID = lUnitID;

			// Page 2's tab may not have been shown yet. Its handle is made here, so the read it
			// starts hands its result to the UI thread (Mono runs Invoke inline without a handle).
			IntPtr page2Handle = tabPage2.Controls[0].Handle;
			((LinkerSettingPage1)tabPage1.Controls[0]).ChangeIolLinker(mStartIoNum,mUnitID);
			((LinkerSettingPage2)tabPage2.Controls[0]).ChangeIolLinker(mStartIoNum,mUnitID);

			((LinkerSettingPage1)tabPage1.Controls[0]).UpdatePage();
			((LinkerSettingPage2)tabPage2.Controls[0]).UpdatePage();
		}

		/// <summary>
		/// Linkerクリア
		/// </summary>
		public void ClearIolLinker()
		{
			// Clears the forwarded linker so a later tab switch sends the "no linker" values to
			// the pages.
			mStartIoNum = "";
			mUnitID = -1;

			((LinkerSettingPage1)tabPage1.Controls[0]).ClearIolLinker();
			((LinkerSettingPage2)tabPage2.Controls[0]).ClearIolLinker();
		}

		/// <summary>
		/// 設定用リストオブジェクトの中に項目が設定されているかどうか
		/// </summary>
		public bool IsSettingup()
		{
			// Linker設定メニュー選択時
			if (mSelectTab == 0)
			{
				// Delegates to the active page only. Pending settings on the other page are not
				// reported.
				return ((LinkerSettingPage1)tabPage1.Controls[0]).IsSettingup();
			}
			// iQSS設定メニュー選択時
			else if (mSelectTab == 1)
			{
				return ((LinkerSettingPage2)tabPage2.Controls[0]).IsSettingup();
			}
			
			// Reached when mSelectTab is -1.
			return false;
		}

		/// <summary>
		/// Linker設定メニュー再読込
		/// </summary>
		public void ReadLinkerSettingPage(string strStartIoNum, int lUnitID)
		{
			// Linker設定メニュー選択時
			if (mSelectTab == 0)
			{
				// IO-Link-Master_Parameter_Setting
				((LinkerSettingPage1)tabPage1.Controls[0]).ReadLinkerSettingPage1(strStartIoNum,lUnitID);
			}
			// iQSS設定メニュー選択時
			else if (mSelectTab == 1)
			{
				// IO-Link-Master_IQSS_Setting
				((LinkerSettingPage2)tabPage2.Controls[0]).ReadLinkerSettingPage2(strStartIoNum,lUnitID);
			}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinkerSettingForm));
			this.linkerSettingTab = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.linkerSettingTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// linkerSettingTab
			// 
			this.linkerSettingTab.Controls.Add(this.tabPage1);
			this.linkerSettingTab.Controls.Add(this.tabPage2);
			resources.ApplyResources(this.linkerSettingTab, "linkerSettingTab");
			this.linkerSettingTab.Name = "linkerSettingTab";
			this.linkerSettingTab.SelectedIndex = 0;
			this.linkerSettingTab.SelectedIndexChanged += new System.EventHandler(this.linkerSettingTab_SelectedIndexChanged);
			this.linkerSettingTab.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.linkerSettingTab_Selecting);
			// 
			// tabPage1
			// 
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// LinkerSettingForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.linkerSettingTab);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "LinkerSettingForm";
			this.ShowInTaskbar = false;
			this.linkerSettingTab.ResumeLayout(false);
			this.ResumeLayout(false);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}
		#endregion
	}
}
