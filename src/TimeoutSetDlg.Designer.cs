namespace IOLCfgTool
{
    partial class TimeoutSetDlg
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeoutSetDlg));
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cycleDataGroup = new System.Windows.Forms.GroupBox();
            this.cycleDataLabel3 = new System.Windows.Forms.Label();
            this.cycleDataLabel2 = new System.Windows.Forms.Label();
            this.cycleDataNumeric = new System.Windows.Forms.NumericUpDown();
            this.cycleDataLabel1 = new System.Windows.Forms.Label();
            this.timeOutGroup = new System.Windows.Forms.GroupBox();
            this.retryLabel3 = new System.Windows.Forms.Label();
            this.retryLabel2 = new System.Windows.Forms.Label();
            this.retryNumeric = new System.Windows.Forms.NumericUpDown();
            this.retryLabel1 = new System.Windows.Forms.Label();
            this.timeOutLabel3 = new System.Windows.Forms.Label();
            this.timeOutLabel2 = new System.Windows.Forms.Label();
            this.timeOutNumeric = new System.Windows.Forms.NumericUpDown();
            this.timeOutLabel1 = new System.Windows.Forms.Label();
            this.cycleDataGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cycleDataNumeric)).BeginInit();
            this.timeOutGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.retryNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeOutNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cycleDataGroup
            // 
            this.cycleDataGroup.Controls.Add(this.cycleDataLabel3);
            this.cycleDataGroup.Controls.Add(this.cycleDataLabel2);
            this.cycleDataGroup.Controls.Add(this.cycleDataNumeric);
            this.cycleDataGroup.Controls.Add(this.cycleDataLabel1);
            resources.ApplyResources(this.cycleDataGroup, "cycleDataGroup");
            this.cycleDataGroup.Name = "cycleDataGroup";
            this.cycleDataGroup.TabStop = false;
            // 
            // cycleDataLabel3
            // 
            resources.ApplyResources(this.cycleDataLabel3, "cycleDataLabel3");
            this.cycleDataLabel3.Name = "cycleDataLabel3";
            // 
            // cycleDataLabel2
            // 
            resources.ApplyResources(this.cycleDataLabel2, "cycleDataLabel2");
            this.cycleDataLabel2.Name = "cycleDataLabel2";
            // 
            // cycleDataNumeric
            // 
            resources.ApplyResources(this.cycleDataNumeric, "cycleDataNumeric");
            this.cycleDataNumeric.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.cycleDataNumeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.cycleDataNumeric.Name = "cycleDataNumeric";
            this.cycleDataNumeric.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cycleDataLabel1
            // 
            resources.ApplyResources(this.cycleDataLabel1, "cycleDataLabel1");
            this.cycleDataLabel1.Name = "cycleDataLabel1";
            // 
            // timeOutGroup
            // 
            this.timeOutGroup.Controls.Add(this.retryLabel3);
            this.timeOutGroup.Controls.Add(this.retryLabel2);
            this.timeOutGroup.Controls.Add(this.retryNumeric);
            this.timeOutGroup.Controls.Add(this.retryLabel1);
            this.timeOutGroup.Controls.Add(this.timeOutLabel3);
            this.timeOutGroup.Controls.Add(this.timeOutLabel2);
            this.timeOutGroup.Controls.Add(this.timeOutNumeric);
            this.timeOutGroup.Controls.Add(this.timeOutLabel1);
            resources.ApplyResources(this.timeOutGroup, "timeOutGroup");
            this.timeOutGroup.Name = "timeOutGroup";
            this.timeOutGroup.TabStop = false;
            // 
            // retryLabel3
            // 
            resources.ApplyResources(this.retryLabel3, "retryLabel3");
            this.retryLabel3.Name = "retryLabel3";
            // 
            // retryLabel2
            // 
            resources.ApplyResources(this.retryLabel2, "retryLabel2");
            this.retryLabel2.Name = "retryLabel2";
            // 
            // retryNumeric
            // 
            resources.ApplyResources(this.retryNumeric, "retryNumeric");
            this.retryNumeric.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.retryNumeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.retryNumeric.Name = "retryNumeric";
            this.retryNumeric.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // retryLabel1
            // 
            resources.ApplyResources(this.retryLabel1, "retryLabel1");
            this.retryLabel1.Name = "retryLabel1";
            // 
            // timeOutLabel3
            // 
            resources.ApplyResources(this.timeOutLabel3, "timeOutLabel3");
            this.timeOutLabel3.Name = "timeOutLabel3";
            // 
            // timeOutLabel2
            // 
            resources.ApplyResources(this.timeOutLabel2, "timeOutLabel2");
            this.timeOutLabel2.Name = "timeOutLabel2";
            // 
            // timeOutNumeric
            // 
            resources.ApplyResources(this.timeOutNumeric, "timeOutNumeric");
            this.timeOutNumeric.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.timeOutNumeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.timeOutNumeric.Name = "timeOutNumeric";
            this.timeOutNumeric.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // timeOutLabel1
            // 
            resources.ApplyResources(this.timeOutLabel1, "timeOutLabel1");
            this.timeOutLabel1.Name = "timeOutLabel1";
            // 
            // TimeoutSetDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.timeOutGroup);
            this.Controls.Add(this.cycleDataGroup);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimeoutSetDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.TimeoutSetDlg_Load);
            this.cycleDataGroup.ResumeLayout(false);
            this.cycleDataGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cycleDataNumeric)).EndInit();
            this.timeOutGroup.ResumeLayout(false);
            this.timeOutGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.retryNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeOutNumeric)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.GroupBox cycleDataGroup;
        private System.Windows.Forms.NumericUpDown cycleDataNumeric;
        private System.Windows.Forms.Label cycleDataLabel1;
        private System.Windows.Forms.Label cycleDataLabel2;
        private System.Windows.Forms.Label cycleDataLabel3;
        private System.Windows.Forms.GroupBox timeOutGroup;
        private System.Windows.Forms.Label timeOutLabel3;
        private System.Windows.Forms.Label timeOutLabel2;
        private System.Windows.Forms.NumericUpDown timeOutNumeric;
        private System.Windows.Forms.Label timeOutLabel1;
        private System.Windows.Forms.Label retryLabel3;
        private System.Windows.Forms.Label retryLabel2;
        private System.Windows.Forms.NumericUpDown retryNumeric;
        private System.Windows.Forms.Label retryLabel1;

    }
}
