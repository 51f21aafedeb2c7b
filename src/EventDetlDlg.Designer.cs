namespace IOLCfgTool
{
    partial class EventDetlDlg
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventDetlDlg));
            this.exitButton = new System.Windows.Forms.Button();
            this.eventGrid = new System.Windows.Forms.DataGridView();
            this.eventNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventContents = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.eventGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // exitButton
            // 
            this.exitButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.exitButton, "exitButton");
            this.exitButton.Name = "exitButton";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // eventGrid
            // 
            this.eventGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.eventGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.eventNo,
            this.eventCode,
            this.eventContents});
            this.eventGrid.EnableHeadersVisualStyles = false;
            resources.ApplyResources(this.eventGrid, "eventGrid");
            this.eventGrid.MultiSelect = false;
            this.eventGrid.Name = "eventGrid";
            this.eventGrid.RowHeadersVisible = false;
            this.eventGrid.RowTemplate.Height = 21;
            // 
            // eventNo
            // 
            this.eventNo.Frozen = true;
            resources.ApplyResources(this.eventNo, "eventNo");
            this.eventNo.Name = "eventNo";
            this.eventNo.ReadOnly = true;
            this.eventNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // eventCode
            // 
            this.eventCode.Frozen = true;
            resources.ApplyResources(this.eventCode, "eventCode");
            this.eventCode.Name = "eventCode";
            this.eventCode.ReadOnly = true;
            this.eventCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // eventContents
            // 
            this.eventContents.Frozen = true;
            resources.ApplyResources(this.eventContents, "eventContents");
            this.eventContents.Name = "eventContents";
            this.eventContents.ReadOnly = true;
            this.eventContents.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EventDetlDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.exitButton;
            this.ControlBox = false;
            this.Controls.Add(this.eventGrid);
            this.Controls.Add(this.exitButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "EventDetlDlg";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.eventGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.DataGridView eventGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventContents;
    }
}
