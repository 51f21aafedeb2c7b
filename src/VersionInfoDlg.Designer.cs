namespace IOLCfgTool
{
    partial class VersionInfoDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionInfoDlg));
            this.okButton = new System.Windows.Forms.Button();
            this.versionInfoTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // versionInfoTextBox
            // 
            this.versionInfoTextBox.AcceptsReturn = true;
            this.versionInfoTextBox.AcceptsTab = true;
            resources.ApplyResources(this.versionInfoTextBox, "versionInfoTextBox");
            this.versionInfoTextBox.Name = "versionInfoTextBox";
            this.versionInfoTextBox.ReadOnly = true;
            this.versionInfoTextBox.TabStop = false;
            // 
            // VersionInfoDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.Controls.Add(this.versionInfoTextBox);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionInfoDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.VersionInfoForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TextBox versionInfoTextBox;
    }
}
