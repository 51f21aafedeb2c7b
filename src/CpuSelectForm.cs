/*
 * A dialog for choosing a CPU series, a connection route and, for any route other than 1, a
 * four-part IPv4 address, and then opening the sequencer path with them. Load binds both combo
 * boxes to master tables from DataManager and leaves them unselected. The caller can preset the
 * selections and the address through the Change methods before showing the dialog, and reads the
 * committed values back through the Get methods afterwards. okButton_Click validates the input and
 * opens the path through SequencerManager. It stores the new values and closes with
 * DialogResult.OK only when the open returns 0. The four address boxes accept only digits and
 * backspace, and each part is limited to 0–255.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using IOLCfgTool.Communication;
using IOLCfgTool.DataManagement;


namespace IOLCfgTool
{
	public class CpuSelectForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox cpuSerriesGroup;
		private System.Windows.Forms.ComboBox cpuSeriesCombo;
		private System.Windows.Forms.GroupBox connectMethodGroup;
		private System.Windows.Forms.ComboBox connectMethodCombo;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.GroupBox networkSettingGroup;
		private System.Windows.Forms.Label ipAddressLabel;
		private System.Windows.Forms.Label ipAddressNameLabel;
		private System.Windows.Forms.TextBox ipAddressBox1;
		private System.Windows.Forms.TextBox ipAddressBox4;
		private System.Windows.Forms.TextBox ipAddressBox3;
		private System.Windows.Forms.TextBox ipAddressBox2;

		/// <summary>
		/// Committed selections. The value 0 or null means nothing is committed yet; these are what
		/// the Get methods return.
		/// </summary>
		private ushort mSelectCpuSeries;
		private ushort mSelectConnectMethod;
		private string mIpAddress;
		/// <summary>
		/// okButton_Click always commits 0 here.
		/// </summary>
		private ushort mMultiCpuTargetModel;

		public CpuSelectForm()
		{
			InitializeComponent();

			// 選択情報はリセット
			mSelectCpuSeries = 0;
			mSelectConnectMethod = 0;
			mIpAddress = null;
			mMultiCpuTargetModel = 0;

			// コピー & ペーストを使用不可
			this.ipAddressBox1.ContextMenu = new ContextMenu();
			this.ipAddressBox2.ContextMenu = new ContextMenu();
			this.ipAddressBox3.ContextMenu = new ContextMenu();
			this.ipAddressBox4.ContextMenu = new ContextMenu();
		}

		private void CpuSelectForm_Load(object sender, System.EventArgs e)
		{
		    // Column 0 of each master table is shown to the user and column 1 is the value.
		    // SelectedIndex -1 leaves nothing chosen, which the "not selected" checks in
		    // okButton_Click depend on.
		    DataTable SelectCpuSeriesTable = DataManager.MakeCpuSeriesMst();

			this.cpuSeriesCombo.DataSource = SelectCpuSeriesTable;
			this.cpuSeriesCombo.DisplayMember = SelectCpuSeriesTable.Columns[0].ColumnName;
			this.cpuSeriesCombo.ValueMember = SelectCpuSeriesTable.Columns[1].ColumnName;
			this.cpuSeriesCombo.SelectedIndex = -1;

		    DataTable SelectConnectMethodTable = DataManager.MakeConnectMethodMst();

			this.connectMethodCombo.DataSource = SelectConnectMethodTable;
			this.connectMethodCombo.DisplayMember = SelectConnectMethodTable.Columns[0].ColumnName;
			this.connectMethodCombo.ValueMember = SelectConnectMethodTable.Columns[1].ColumnName;
			this.connectMethodCombo.SelectedIndex = -1;


		}

		/// <summary>
		/// CPUシリーズの選択値を設定する.
		/// </summary>
		/// <param name="CpuSeries">接続するCPUシリーズの値</param>
		public void ChangeCpuSeries( ushort CpuSeries )
		{
			// The value is matched as a string, so the value column must hold text equal to
			// ushort.ToString(), for example "3". If no row matches, SelectedValue reads back null
			// and the stored series stays 0.
			this.cpuSeriesCombo.SelectedValue = CpuSeries.ToString();
			mSelectCpuSeries = 0;
			if (this.cpuSeriesCombo.SelectedValue != null)
			{
				string strCpuSeries = this.cpuSeriesCombo.SelectedValue.ToString();
				// An empty value maps to 0. Any other text is parsed, so a non-numeric value in
				// the table would throw.
				mSelectCpuSeries = ("" == strCpuSeries ? (ushort)0 : ushort.Parse(strCpuSeries));
			}
		}

		public void ChangeMultiCpuTargetModel(ushort MultiCpuTargetModel)
		{
		}

		/// <summary>
		/// 疎通ルートの選択値を設定する.
		/// </summary>
		/// <param name="ConnectMethod">疎通ルートの値</param>
		public void ChangeConnectMethod( ushort ConnectMethod )
		{
			this.connectMethodCombo.SelectedValue = ConnectMethod.ToString();
			mSelectConnectMethod = 0;
			if (this.connectMethodCombo.SelectedValue != null)
			{
				string strConnectMethod = this.connectMethodCombo.SelectedValue.ToString();
				mSelectConnectMethod = ("" == strConnectMethod ? (ushort)0 : ushort.Parse(strConnectMethod));
			}
		}

 		/// <summary>
		/// IPアドレスの文字列が変更された場合は呼び出される.
		/// </summary>
		/// <param name="IpAddress">IPアドレスの文字列</param>
		public void ChangeIpAddress( string IpAddress )
		{
			if (null != IpAddress && "" != IpAddress)
			{
				string[] szSp = IpAddress.Split('.');

				this.ipAddressBox1.Text = szSp[0];
				this.ipAddressBox2.Text = szSp[1];
				this.ipAddressBox3.Text = szSp[2];
				this.ipAddressBox4.Text = szSp[3];

				// The address is stored only when all four boxes are filled and connectIpAddress
				// accepts them; otherwise it is null.
				mIpAddress = null;
				if ("" != this.ipAddressBox1.Text && "" != this.ipAddressBox2.Text &&
					"" != this.ipAddressBox3.Text && "" != this.ipAddressBox4.Text)
				{
					string szIpAddress = this.connectIpAddress();
					mIpAddress = ("" == szIpAddress || "ERROR" == szIpAddress ? null : szIpAddress);
				}
			}
			else
            {
				// With no address given, this branch only sets whether the boxes can be edited,
				// based on the route. Route 2 unlocks them; any other route clears and locks them.
				if (this.connectMethodCombo.SelectedValue != null)
				{
					ushort selConnectMethod = ushort.Parse(this.connectMethodCombo.SelectedValue.ToString());
					if (2 != selConnectMethod)
					{
						// IPアドレスを入力不可に設定
						this.ipAddressBox1.ReadOnly = true;
						this.ipAddressBox1.ResetText();
						this.ipAddressBox2.ReadOnly = true;
						this.ipAddressBox2.ResetText();
						this.ipAddressBox3.ReadOnly = true;
						this.ipAddressBox3.ResetText();
						this.ipAddressBox4.ReadOnly = true;
						this.ipAddressBox4.ResetText();
						// A grey background on the frame label makes the locked boxes look
						// disabled; white restores the editable look.
						this.ipAddressLabel.BackColor = Color.FromArgb(240, 240,240);
					}
					else
					{
						// IPアドレスを入力可に設定
						this.ipAddressBox1.ReadOnly = false;
						this.ipAddressBox2.ReadOnly = false;
						this.ipAddressBox3.ReadOnly = false;
						this.ipAddressBox4.ReadOnly = false;
						this.ipAddressLabel.BackColor = Color.White;
					}
				}
			}
		}

		/// <summary>
		/// 選択したCPUシリーズ値を取得する.
		/// </summary>
		public ushort GetCpuSeries()
		{
			return mSelectCpuSeries;
		}

		/// <summary>
		/// 選択したMulti CPUのターゲットCPU兼対象のDeviceシミュ号機配置を取得する.
		/// </summary>
		public ushort GetMultiCpuTargetModel()
		{
			return mMultiCpuTargetModel;
		}

		/// <summary>
		/// 選択疎通ルート値を取得する.
		/// </summary>
		public ushort GetConnectMethod()
		{
			return mSelectConnectMethod;
		}

		/// <summary>
		/// 入力したIPアドレスを取得する.
		/// </summary>
		public string GetIpAddress()
		{
			return mIpAddress;
		}

		/// <summary>
		/// CPUシリーズの選択が確定した場合は呼び出される.
		/// </summary>
		private void cpuSeriesCombo_SelectionChangeComitted(object sender, System.EventArgs e)
		{
			// 比較用選択値を取得
		    ushort.Parse(this.cpuSeriesCombo.SelectedValue.ToString());
		}

		/// <summary>
		/// 疎通ルートの選択が確定した場合は呼び出される.
		/// </summary>
		private void connectMethodCombo_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// 比較用選択値を取得
		    ushort selConnectMethod = ushort.Parse(this.connectMethodCombo.SelectedValue.ToString());
			// Same lock/unlock rule as the empty-address branch of ChangeIpAddress. Keep the two
			// in step.
			if (2 != selConnectMethod)
			{
				// IPアドレスを入力不可に設定
				this.ipAddressBox1.ReadOnly = true;
				this.ipAddressBox1.ResetText();
				this.ipAddressBox2.ReadOnly = true;
				this.ipAddressBox2.ResetText();
				this.ipAddressBox3.ReadOnly = true;
				this.ipAddressBox3.ResetText();
				this.ipAddressBox4.ReadOnly = true;
				this.ipAddressBox4.ResetText();
				this.ipAddressLabel.BackColor = Color.FromArgb(240, 240,240);
			}
			else
			{
				// IPアドレスを入力可に設定
				this.ipAddressBox1.ReadOnly = false;
				this.ipAddressBox2.ReadOnly = false;
				this.ipAddressBox3.ReadOnly = false;
				this.ipAddressBox4.ReadOnly = false;
				this.ipAddressLabel.BackColor = Color.White;
			}
		}

		/// <summary>
		/// Okボタンを選択したら値を更新する.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Starts at 0, so when the parsed series is 0 the open is skipped and the values are
			// still committed as success.
			int result = 0;
			
			// CPUシリーズが未選択の場合
			if (!(null != this.cpuSeriesCombo.SelectedValue && 0 < this.cpuSeriesCombo.SelectedValue.ToString().Length))
			{
				MessageBox.Show(this, Resource.IDS_ERR_CPUSERIES, Resource.IDS_TITLE_CPUSELECT_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// 疎通ルートが未選択の場合
			if (!(null != this.connectMethodCombo.SelectedValue && 0 < this.connectMethodCombo.SelectedValue.ToString().Length))
            {
				MessageBox.Show(this, Resource.IDS_ERR_CONNECTMETHOD, Resource.IDS_TITLE_CPUSELECT_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// 値チェックを行う
		    ushort selCpuSeries = ushort.Parse(this.cpuSeriesCombo.SelectedValue.ToString());
		    ushort selMultiCpuTargetModel = 0;
		    ushort selConnectMethod = ushort.Parse(this.connectMethodCombo.SelectedValue.ToString());
		    string selIpAddress = "";
		    // Route 1 needs no address and commits "". Every other route must pass
		    // connectIpAddress. For example, a box holding "01" fails the check and shows the
		    // address error.
		    if (1 != selConnectMethod)
		    {
				selIpAddress = this.connectIpAddress();
				if ("ERROR" == selIpAddress)
				{
					MessageBox.Show(this, Resource.IDS_ERR_IPADDRESS, Resource.IDS_TITLE_CPUSELECT_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
			}

			if (0 < selCpuSeries)
			{
				// CPUシリーズが選択されている場合
				if (0 < mSelectCpuSeries)
				{
					// 疎通確認が開始済みの場合、開始したパスをクローズする
					SequencerManager.SequencerClose();
				}

				// 以下の値でパスをオープンを試みる
				result = SequencerManager.SequencerOpen(selCpuSeries, selMultiCpuTargetModel, selConnectMethod, selIpAddress);
			}

			// OKの場合はメインウィンドウでCPUシリーズ情報を
			// 更新するよう閉じる直前に値をセットする
			if (0 == result)
			{
				// Values are committed only here. The caller should read them after
				// DialogResult.OK.
				mSelectCpuSeries = selCpuSeries;
				mMultiCpuTargetModel = selMultiCpuTargetModel;
				mSelectConnectMethod = selConnectMethod;
				mIpAddress = selIpAddress;

				// このフォームのダイアログボックスの値が OK であることを示します
				this.DialogResult = DialogResult.OK;
				this.Close();
				return;
			}

			// On failure the result code is logged and the dialog stays open so the user can
			// change the input and retry.
			IOLCfgTool.Utiltiy.UtilityLogOut.Instance.errorLogOut("[cpuSeriesCombo_SelectionChangeCommitted] SequencerManager.SequencerOpen error, result={0}", result);
			MessageBox.Show(this, Resource.IDS_ERR_OPEN_SEQUENCER, Resource.IDS_TITLE_CPUSELECT_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// 各Addressの値をチェックする.数値や0～255までの値かチェックを行う.
		/// </summary>
		private void addressBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// 数字以外の入力を削除
			if (!(0x30 <= e.KeyChar && 0x39 >= e.KeyChar))
			{
				// バックスペース以外の場合
				if (0x08 != e.KeyChar)
				{
					// 入力された値を削除
					e.Handled = true;
				}
			}

			if ((char)Keys.Return == e.KeyChar)
			{
				// 入力を0～255回まで制限
				if ("" != ((TextBox)sender).Text)
				{
					int iAddress = int.Parse(((TextBox)sender).Text);
					// A part such as "256" shows the range error and clears the box. Empty boxes
					// are not checked here but are rejected later by connectIpAddress.
					if (iAddress < 0 || iAddress > 255)
					{
						MessageBox.Show(this, Resource.IDS_ERR_ADDRESS_OUT_OF_RANGE, Resource.IDS_TITLE_CPUSELECT_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						((TextBox)sender).ResetText();
					}
				}
			}
		}

		/// <summary>
		/// Addressフォーカスが離れた場合の値のチェック.入力中にマウスやタブ操作によりフォーカスが移
		/// 動した場合も0～255までの値に制限するため.
		/// </summary>
		private void addressBox_Leave(object sender, System.EventArgs e)
		{
			// 入力を0～255回まで制限
			if ("" != ((TextBox)sender).Text)
			{
				// Covers focus moving away by mouse or Tab without Enter, so "300" typed and then
				// tabbed away from is also cleared.
				int iAddress = int.Parse(((TextBox)sender).Text);
				if (iAddress < 0 || iAddress > 255)
				{
					MessageBox.Show(this, Resource.IDS_ERR_ADDRESS_OUT_OF_RANGE, Resource.IDS_TITLE_CPUSELECT_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					((TextBox)sender).ResetText();
				}
			}
		}

		/// <summary>
		/// 入力されたIPアドレスを連結し、書式をチェックする.
		/// </summary>
		private string connectIpAddress()
		{
			// Returns the joined address, or the marker "ERROR" when any box is empty or the
			// pattern fails. Callers compare against that exact text.
			string szIpAddress;
			
			if ("" != this.ipAddressBox1.Text &&
				"" != this.ipAddressBox2.Text &&
				"" != this.ipAddressBox3.Text &&
				"" != this.ipAddressBox4.Text)
			{
				szIpAddress = 
					this.ipAddressBox1.Text + "." +
					this.ipAddressBox2.Text + "." +
					this.ipAddressBox3.Text + "." +
					this.ipAddressBox4.Text;

				// 値のチェック
				string regStr = @"^(([1-9]?\d|[1]\d{2}|[2][0-4]\d|[2][5][0-5])\.){3}([1-9]?\d|[1]\d{2}|[2][0-4]\d|[2][5][0-5])$";
				bool chkBool = System.Text.RegularExpressions.Regex.IsMatch(szIpAddress, regStr);
				if (false == chkBool)
				{
					szIpAddress = "ERROR";
				}
			}
			else
                {
				szIpAddress = "ERROR";
			}
			return szIpAddress;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CpuSelectForm));
			this.cpuSerriesGroup = new System.Windows.Forms.GroupBox();
			this.cpuSeriesCombo = new System.Windows.Forms.ComboBox();
			this.okButton = new System.Windows.Forms.Button();
			this.connectMethodGroup = new System.Windows.Forms.GroupBox();
			this.connectMethodCombo = new System.Windows.Forms.ComboBox();
			this.networkSettingGroup = new System.Windows.Forms.GroupBox();
			this.ipAddressBox4 = new System.Windows.Forms.TextBox();
			this.ipAddressBox3 = new System.Windows.Forms.TextBox();
			this.ipAddressBox2 = new System.Windows.Forms.TextBox();
			this.ipAddressBox1 = new System.Windows.Forms.TextBox();
			this.ipAddressLabel = new System.Windows.Forms.Label();
			this.ipAddressNameLabel = new System.Windows.Forms.Label();
			this.cpuSerriesGroup.SuspendLayout();
			this.connectMethodGroup.SuspendLayout();
			this.networkSettingGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// cpuSerriesGroup
			// 
			this.cpuSerriesGroup.Controls.Add(this.cpuSeriesCombo);
			resources.ApplyResources(this.cpuSerriesGroup, "cpuSerriesGroup");
			this.cpuSerriesGroup.Name = "cpuSerriesGroup";
			this.cpuSerriesGroup.TabStop = false;
			// 
			// cpuSeriesCombo
			// 
			this.cpuSeriesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cpuSeriesCombo.FormattingEnabled = true;
			this.cpuSeriesCombo.Items.AddRange(new object[] {
            resources.GetString("cpuSeriesCombo.Items")});
			resources.ApplyResources(this.cpuSeriesCombo, "cpuSeriesCombo");
			this.cpuSeriesCombo.Name = "cpuSeriesCombo";
			this.cpuSeriesCombo.SelectionChangeCommitted += new System.EventHandler(this.cpuSeriesCombo_SelectionChangeComitted);
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// connectMethodGroup
			// 
			this.connectMethodGroup.Controls.Add(this.connectMethodCombo);
			resources.ApplyResources(this.connectMethodGroup, "connectMethodGroup");
			this.connectMethodGroup.Name = "connectMethodGroup";
			this.connectMethodGroup.TabStop = false;
			// 
			// connectMethodCombo
			// 
			this.connectMethodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.connectMethodCombo.FormattingEnabled = true;
			this.connectMethodCombo.Items.AddRange(new object[] {
            resources.GetString("connectMethodCombo.Items")});
			resources.ApplyResources(this.connectMethodCombo, "connectMethodCombo");
			this.connectMethodCombo.Name = "connectMethodCombo";
			this.connectMethodCombo.SelectionChangeCommitted += new System.EventHandler(this.connectMethodCombo_SelectionChangeCommitted);
			// 
			// networkSettingGroup
			// 
			this.networkSettingGroup.Controls.Add(this.ipAddressBox4);
			this.networkSettingGroup.Controls.Add(this.ipAddressBox3);
			this.networkSettingGroup.Controls.Add(this.ipAddressBox2);
			this.networkSettingGroup.Controls.Add(this.ipAddressBox1);
			this.networkSettingGroup.Controls.Add(this.ipAddressLabel);
			this.networkSettingGroup.Controls.Add(this.ipAddressNameLabel);
			resources.ApplyResources(this.networkSettingGroup, "networkSettingGroup");
			this.networkSettingGroup.Name = "networkSettingGroup";
			this.networkSettingGroup.TabStop = false;
			// 
			// ipAddressBox4
			// 
			this.ipAddressBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.ipAddressBox4, "ipAddressBox4");
			this.ipAddressBox4.Name = "ipAddressBox4";
			this.ipAddressBox4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.addressBox_KeyPress);
			this.ipAddressBox4.Leave += new System.EventHandler(this.addressBox_Leave);
			// 
			// ipAddressBox3
			// 
			this.ipAddressBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.ipAddressBox3, "ipAddressBox3");
			this.ipAddressBox3.Name = "ipAddressBox3";
			this.ipAddressBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.addressBox_KeyPress);
			this.ipAddressBox3.Leave += new System.EventHandler(this.addressBox_Leave);
			// 
			// ipAddressBox2
			// 
			this.ipAddressBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.ipAddressBox2, "ipAddressBox2");
			this.ipAddressBox2.Name = "ipAddressBox2";
			this.ipAddressBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.addressBox_KeyPress);
			this.ipAddressBox2.Leave += new System.EventHandler(this.addressBox_Leave);
			// 
			// ipAddressBox1
			// 
			this.ipAddressBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.ipAddressBox1, "ipAddressBox1");
			this.ipAddressBox1.Name = "ipAddressBox1";
			this.ipAddressBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.addressBox_KeyPress);
			this.ipAddressBox1.Leave += new System.EventHandler(this.addressBox_Leave);
			// 
			// ipAddressLabel
			// 
			resources.ApplyResources(this.ipAddressLabel, "ipAddressLabel");
			this.ipAddressLabel.BackColor = System.Drawing.Color.White;
			this.ipAddressLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ipAddressLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ipAddressLabel.Name = "ipAddressLabel";
			// 
			// ipAddressNameLabel
			// 
			resources.ApplyResources(this.ipAddressNameLabel, "ipAddressNameLabel");
			this.ipAddressNameLabel.Name = "ipAddressNameLabel";
			// 
			// CpuSelectForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.networkSettingGroup);
			this.Controls.Add(this.connectMethodGroup);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cpuSerriesGroup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CpuSelectForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.CpuSelectForm_Load);
			this.cpuSerriesGroup.ResumeLayout(false);
			this.connectMethodGroup.ResumeLayout(false);
			this.networkSettingGroup.ResumeLayout(false);
			this.networkSettingGroup.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
