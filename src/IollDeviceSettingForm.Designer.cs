namespace IOLCfgTool
{
    partial class IollDeviceSettingForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IollDeviceSettingForm));
            this.pdGroup = new System.Windows.Forms.GroupBox();
            this.pdPin2Text = new System.Windows.Forms.TextBox();
            this.pdPin2Label = new System.Windows.Forms.Label();
            this.pdSensBitText = new System.Windows.Forms.TextBox();
            this.pdIo4Text = new System.Windows.Forms.TextBox();
            this.pdIo3Text = new System.Windows.Forms.TextBox();
            this.pdSensBitLabel = new System.Windows.Forms.Label();
            this.pdIo4Label = new System.Windows.Forms.Label();
            this.pdDispGroup = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pdDispLabel = new System.Windows.Forms.Label();
            this.pdHexRadio = new System.Windows.Forms.RadioButton();
            this.pdStrRadio = new System.Windows.Forms.RadioButton();
            this.pdDecRadio = new System.Windows.Forms.RadioButton();
            this.pdBinRadio = new System.Windows.Forms.RadioButton();
            this.pdContLabel = new System.Windows.Forms.Label();
            this.pdContText = new System.Windows.Forms.TextBox();
            this.pdIo3Label = new System.Windows.Forms.Label();
            this.pdSens1Text = new System.Windows.Forms.TextBox();
            this.pdIo2Text = new System.Windows.Forms.TextBox();
            this.pdSens1Label = new System.Windows.Forms.Label();
            this.pdIo2Label = new System.Windows.Forms.Label();
            this.pdIo1Label = new System.Windows.Forms.Label();
            this.pdIo1Text = new System.Windows.Forms.TextBox();
            this.eventGroup = new System.Windows.Forms.GroupBox();
            this.eventButton = new System.Windows.Forms.Button();
            this.eventContText = new System.Windows.Forms.TextBox();
            this.eventCodeText = new System.Windows.Forms.TextBox();
            this.eventCodeLabel = new System.Windows.Forms.Label();
            this.odGroup = new System.Windows.Forms.GroupBox();
            this.odAllGroup = new System.Windows.Forms.GroupBox();
            this.odExecAllButton = new System.Windows.Forms.Button();
            this.odAllLabel = new System.Windows.Forms.Label();
            this.odRWGroup = new System.Windows.Forms.GroupBox();
            this.onExecRWButton = new System.Windows.Forms.Button();
            this.odWriteRadio = new System.Windows.Forms.RadioButton();
            this.odRWLabel = new System.Windows.Forms.Label();
            this.odReadRadio = new System.Windows.Forms.RadioButton();
            this.odListGrid = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.odDispGroup = new System.Windows.Forms.GroupBox();
            this.odStrRadio = new System.Windows.Forms.RadioButton();
            this.odBinRadio = new System.Windows.Forms.RadioButton();
            this.odDecRadio = new System.Windows.Forms.RadioButton();
            this.odHexRadio = new System.Windows.Forms.RadioButton();
            this.odDispLabel = new System.Windows.Forms.Label();
            this.odContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cycleReadTimer = new System.Windows.Forms.Timer(this.components);
            this.pdGroup.SuspendLayout();
            this.pdDispGroup.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.eventGroup.SuspendLayout();
            this.odGroup.SuspendLayout();
            this.odAllGroup.SuspendLayout();
            this.odRWGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.odListGrid)).BeginInit();
            this.odDispGroup.SuspendLayout();
            this.odContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pdGroup
            // 
            this.pdGroup.Controls.Add(this.pdPin2Text);
            this.pdGroup.Controls.Add(this.pdPin2Label);
            this.pdGroup.Controls.Add(this.pdSensBitText);
            this.pdGroup.Controls.Add(this.pdIo4Text);
            this.pdGroup.Controls.Add(this.pdIo3Text);
            this.pdGroup.Controls.Add(this.pdSensBitLabel);
            this.pdGroup.Controls.Add(this.pdIo4Label);
            this.pdGroup.Controls.Add(this.pdDispGroup);
            this.pdGroup.Controls.Add(this.pdIo3Label);
            this.pdGroup.Controls.Add(this.pdSens1Text);
            this.pdGroup.Controls.Add(this.pdIo2Text);
            this.pdGroup.Controls.Add(this.pdSens1Label);
            this.pdGroup.Controls.Add(this.pdIo2Label);
            this.pdGroup.Controls.Add(this.pdIo1Label);
            this.pdGroup.Controls.Add(this.pdIo1Text);
            resources.ApplyResources(this.pdGroup, "pdGroup");
            this.pdGroup.Name = "pdGroup";
            this.pdGroup.TabStop = false;
            // 
            // pdPin2Text
            // 
            resources.ApplyResources(this.pdPin2Text, "pdPin2Text");
            this.pdPin2Text.Name = "pdPin2Text";
            this.pdPin2Text.ReadOnly = true;
            // 
            // pdPin2Label
            // 
            resources.ApplyResources(this.pdPin2Label, "pdPin2Label");
            this.pdPin2Label.Name = "pdPin2Label";
            // 
            // pdSensBitText
            // 
            resources.ApplyResources(this.pdSensBitText, "pdSensBitText");
            this.pdSensBitText.Name = "pdSensBitText";
            this.pdSensBitText.ReadOnly = true;
            // 
            // pdIo4Text
            // 
            resources.ApplyResources(this.pdIo4Text, "pdIo4Text");
            this.pdIo4Text.Name = "pdIo4Text";
            this.pdIo4Text.ReadOnly = true;
            // 
            // pdIo3Text
            // 
            resources.ApplyResources(this.pdIo3Text, "pdIo3Text");
            this.pdIo3Text.Name = "pdIo3Text";
            this.pdIo3Text.ReadOnly = true;
            // 
            // pdSensBitLabel
            // 
            resources.ApplyResources(this.pdSensBitLabel, "pdSensBitLabel");
            this.pdSensBitLabel.Name = "pdSensBitLabel";
            // 
            // pdIo4Label
            // 
            resources.ApplyResources(this.pdIo4Label, "pdIo4Label");
            this.pdIo4Label.Name = "pdIo4Label";
            // 
            // pdDispGroup
            // 
            this.pdDispGroup.Controls.Add(this.groupBox1);
            this.pdDispGroup.Controls.Add(this.pdContLabel);
            this.pdDispGroup.Controls.Add(this.pdContText);
            resources.ApplyResources(this.pdDispGroup, "pdDispGroup");
            this.pdDispGroup.Name = "pdDispGroup";
            this.pdDispGroup.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pdDispLabel);
            this.groupBox1.Controls.Add(this.pdHexRadio);
            this.groupBox1.Controls.Add(this.pdStrRadio);
            this.groupBox1.Controls.Add(this.pdDecRadio);
            this.groupBox1.Controls.Add(this.pdBinRadio);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // pdDispLabel
            // 
            resources.ApplyResources(this.pdDispLabel, "pdDispLabel");
            this.pdDispLabel.Name = "pdDispLabel";
            // 
            // pdHexRadio
            // 
            resources.ApplyResources(this.pdHexRadio, "pdHexRadio");
            this.pdHexRadio.Checked = true;
            this.pdHexRadio.Name = "pdHexRadio";
            this.pdHexRadio.TabStop = true;
            this.pdHexRadio.UseVisualStyleBackColor = true;
            this.pdHexRadio.Click += new System.EventHandler(this.pdHexRadio_Click);
            // 
            // pdStrRadio
            // 
            resources.ApplyResources(this.pdStrRadio, "pdStrRadio");
            this.pdStrRadio.Name = "pdStrRadio";
            this.pdStrRadio.UseVisualStyleBackColor = true;
            this.pdStrRadio.Click += new System.EventHandler(this.pdStrRadio_Click);
            // 
            // pdDecRadio
            // 
            resources.ApplyResources(this.pdDecRadio, "pdDecRadio");
            this.pdDecRadio.Name = "pdDecRadio";
            this.pdDecRadio.UseVisualStyleBackColor = true;
            this.pdDecRadio.Click += new System.EventHandler(this.pdDecRadio_Click);
            // 
            // pdBinRadio
            // 
            resources.ApplyResources(this.pdBinRadio, "pdBinRadio");
            this.pdBinRadio.Name = "pdBinRadio";
            this.pdBinRadio.UseVisualStyleBackColor = true;
            this.pdBinRadio.Click += new System.EventHandler(this.pdBinRadio_Click);
            // 
            // pdContLabel
            // 
            resources.ApplyResources(this.pdContLabel, "pdContLabel");
            this.pdContLabel.Name = "pdContLabel";
            // 
            // pdContText
            // 
            resources.ApplyResources(this.pdContText, "pdContText");
            this.pdContText.Name = "pdContText";
            this.pdContText.ReadOnly = true;
            // 
            // pdIo3Label
            // 
            resources.ApplyResources(this.pdIo3Label, "pdIo3Label");
            this.pdIo3Label.Name = "pdIo3Label";
            // 
            // pdSens1Text
            // 
            resources.ApplyResources(this.pdSens1Text, "pdSens1Text");
            this.pdSens1Text.Name = "pdSens1Text";
            this.pdSens1Text.ReadOnly = true;
            // 
            // pdIo2Text
            // 
            resources.ApplyResources(this.pdIo2Text, "pdIo2Text");
            this.pdIo2Text.Name = "pdIo2Text";
            this.pdIo2Text.ReadOnly = true;
            // 
            // pdSens1Label
            // 
            resources.ApplyResources(this.pdSens1Label, "pdSens1Label");
            this.pdSens1Label.Name = "pdSens1Label";
            // 
            // pdIo2Label
            // 
            resources.ApplyResources(this.pdIo2Label, "pdIo2Label");
            this.pdIo2Label.Name = "pdIo2Label";
            // 
            // pdIo1Label
            // 
            resources.ApplyResources(this.pdIo1Label, "pdIo1Label");
            this.pdIo1Label.Name = "pdIo1Label";
            // 
            // pdIo1Text
            // 
            resources.ApplyResources(this.pdIo1Text, "pdIo1Text");
            this.pdIo1Text.Name = "pdIo1Text";
            this.pdIo1Text.ReadOnly = true;
            // 
            // eventGroup
            // 
            this.eventGroup.Controls.Add(this.eventButton);
            this.eventGroup.Controls.Add(this.eventContText);
            this.eventGroup.Controls.Add(this.eventCodeText);
            this.eventGroup.Controls.Add(this.eventCodeLabel);
            resources.ApplyResources(this.eventGroup, "eventGroup");
            this.eventGroup.Name = "eventGroup";
            this.eventGroup.TabStop = false;
            // 
            // eventButton
            // 
            resources.ApplyResources(this.eventButton, "eventButton");
            this.eventButton.Name = "eventButton";
            this.eventButton.UseVisualStyleBackColor = true;
            this.eventButton.Click += new System.EventHandler(this.eventButton_Click);
            // 
            // eventContText
            // 
            resources.ApplyResources(this.eventContText, "eventContText");
            this.eventContText.Name = "eventContText";
            this.eventContText.ReadOnly = true;
            // 
            // eventCodeText
            // 
            resources.ApplyResources(this.eventCodeText, "eventCodeText");
            this.eventCodeText.Name = "eventCodeText";
            this.eventCodeText.ReadOnly = true;
            // 
            // eventCodeLabel
            // 
            resources.ApplyResources(this.eventCodeLabel, "eventCodeLabel");
            this.eventCodeLabel.Name = "eventCodeLabel";
            // 
            // odGroup
            // 
            this.odGroup.Controls.Add(this.odAllGroup);
            this.odGroup.Controls.Add(this.odRWGroup);
            this.odGroup.Controls.Add(this.odListGrid);
            this.odGroup.Controls.Add(this.odDispGroup);
            resources.ApplyResources(this.odGroup, "odGroup");
            this.odGroup.Name = "odGroup";
            this.odGroup.TabStop = false;
            // 
            // odAllGroup
            // 
            this.odAllGroup.Controls.Add(this.odExecAllButton);
            this.odAllGroup.Controls.Add(this.odAllLabel);
            resources.ApplyResources(this.odAllGroup, "odAllGroup");
            this.odAllGroup.Name = "odAllGroup";
            this.odAllGroup.TabStop = false;
            // 
            // odExecAllButton
            // 
            resources.ApplyResources(this.odExecAllButton, "odExecAllButton");
            this.odExecAllButton.Name = "odExecAllButton";
            this.odExecAllButton.UseVisualStyleBackColor = true;
            this.odExecAllButton.Click += new System.EventHandler(this.odExecAllButton_Click);
            // 
            // odAllLabel
            // 
            resources.ApplyResources(this.odAllLabel, "odAllLabel");
            this.odAllLabel.Name = "odAllLabel";
            // 
            // odRWGroup
            // 
            this.odRWGroup.Controls.Add(this.onExecRWButton);
            this.odRWGroup.Controls.Add(this.odWriteRadio);
            this.odRWGroup.Controls.Add(this.odRWLabel);
            this.odRWGroup.Controls.Add(this.odReadRadio);
            resources.ApplyResources(this.odRWGroup, "odRWGroup");
            this.odRWGroup.Name = "odRWGroup";
            this.odRWGroup.TabStop = false;
            // 
            // onExecRWButton
            // 
            resources.ApplyResources(this.onExecRWButton, "onExecRWButton");
            this.onExecRWButton.Name = "onExecRWButton";
            this.onExecRWButton.UseVisualStyleBackColor = true;
            this.onExecRWButton.Click += new System.EventHandler(this.onExecRWButton_Click);
            // 
            // odWriteRadio
            // 
            resources.ApplyResources(this.odWriteRadio, "odWriteRadio");
            this.odWriteRadio.Name = "odWriteRadio";
            this.odWriteRadio.TabStop = true;
            this.odWriteRadio.UseVisualStyleBackColor = true;
            this.odWriteRadio.CheckedChanged += new System.EventHandler(this.odWriteRadio_CheckedChanged);
            // 
            // odRWLabel
            // 
            resources.ApplyResources(this.odRWLabel, "odRWLabel");
            this.odRWLabel.Name = "odRWLabel";
            // 
            // odReadRadio
            // 
            resources.ApplyResources(this.odReadRadio, "odReadRadio");
            this.odReadRadio.Checked = true;
            this.odReadRadio.Name = "odReadRadio";
            this.odReadRadio.TabStop = true;
            this.odReadRadio.UseVisualStyleBackColor = true;
            this.odReadRadio.CheckedChanged += new System.EventHandler(this.odReadRadio_CheckedChanged);
            // 
            // odListGrid
            // 
            this.odListGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.odListGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.odListGrid.EnableHeadersVisualStyles = false;
            resources.ApplyResources(this.odListGrid, "odListGrid");
            this.odListGrid.MultiSelect = false;
            this.odListGrid.Name = "odListGrid";
            this.odListGrid.RowHeadersVisible = false;
            this.odListGrid.RowTemplate.Height = 21;
            this.odListGrid.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.odListGrid_CellMouseClick);
            this.odListGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.odListGrid_CellValidating);
            this.odListGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.odListGrid_EditingControlShowing);
            this.odListGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.odListGrid_KeyDown);
            // 
            // Column1
            // 
            this.Column1.Frozen = true;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // odDispGroup
            // 
            this.odDispGroup.Controls.Add(this.odStrRadio);
            this.odDispGroup.Controls.Add(this.odBinRadio);
            this.odDispGroup.Controls.Add(this.odDecRadio);
            this.odDispGroup.Controls.Add(this.odHexRadio);
            this.odDispGroup.Controls.Add(this.odDispLabel);
            resources.ApplyResources(this.odDispGroup, "odDispGroup");
            this.odDispGroup.Name = "odDispGroup";
            this.odDispGroup.TabStop = false;
            // 
            // odStrRadio
            // 
            resources.ApplyResources(this.odStrRadio, "odStrRadio");
            this.odStrRadio.Name = "odStrRadio";
            this.odStrRadio.TabStop = true;
            this.odStrRadio.UseVisualStyleBackColor = true;
            this.odStrRadio.Click += new System.EventHandler(this.odStrRadio_Click);
            // 
            // odBinRadio
            // 
            resources.ApplyResources(this.odBinRadio, "odBinRadio");
            this.odBinRadio.Name = "odBinRadio";
            this.odBinRadio.TabStop = true;
            this.odBinRadio.UseVisualStyleBackColor = true;
            this.odBinRadio.Click += new System.EventHandler(this.odBinRadio_Click);
            // 
            // odDecRadio
            // 
            resources.ApplyResources(this.odDecRadio, "odDecRadio");
            this.odDecRadio.Name = "odDecRadio";
            this.odDecRadio.TabStop = true;
            this.odDecRadio.UseVisualStyleBackColor = true;
            this.odDecRadio.Click += new System.EventHandler(this.odDecRadio_Click);
            // 
            // odHexRadio
            // 
            resources.ApplyResources(this.odHexRadio, "odHexRadio");
            this.odHexRadio.Checked = true;
            this.odHexRadio.Name = "odHexRadio";
            this.odHexRadio.TabStop = true;
            this.odHexRadio.UseVisualStyleBackColor = true;
            this.odHexRadio.Click += new System.EventHandler(this.odHexRadio_Click);
            // 
            // odDispLabel
            // 
            resources.ApplyResources(this.odDispLabel, "odDispLabel");
            this.odDispLabel.Name = "odDispLabel";
            // 
            // odContextMenu
            // 
            this.odContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteAllToolStripMenuItem});
            this.odContextMenu.Name = "contextMenuStrip1";
            resources.ApplyResources(this.odContextMenu, "odContextMenu");
            this.odContextMenu.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.odContextMenu_Closed);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            resources.ApplyResources(this.addToolStripMenuItem, "addToolStripMenuItem");
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // deleteAllToolStripMenuItem
            // 
            this.deleteAllToolStripMenuItem.Name = "deleteAllToolStripMenuItem";
            resources.ApplyResources(this.deleteAllToolStripMenuItem, "deleteAllToolStripMenuItem");
            this.deleteAllToolStripMenuItem.Click += new System.EventHandler(this.deleteAllToolStripMenuItem_Click);
            // 
            // cycleReadTimer
            // 
            this.cycleReadTimer.Interval = 1000;
            this.cycleReadTimer.Tick += new System.EventHandler(this.cycleReadTimer_Tick);
            // 
            // IollDeviceSettingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.odGroup);
            this.Controls.Add(this.eventGroup);
            this.Controls.Add(this.pdGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IollDeviceSettingForm";
            this.ShowInTaskbar = false;
            this.VisibleChanged += new System.EventHandler(this.IollDeviceSettingForm_VisibleChanged);
            this.pdGroup.ResumeLayout(false);
            this.pdGroup.PerformLayout();
            this.pdDispGroup.ResumeLayout(false);
            this.pdDispGroup.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.eventGroup.ResumeLayout(false);
            this.eventGroup.PerformLayout();
            this.odGroup.ResumeLayout(false);
            this.odAllGroup.ResumeLayout(false);
            this.odAllGroup.PerformLayout();
            this.odRWGroup.ResumeLayout(false);
            this.odRWGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.odListGrid)).EndInit();
            this.odDispGroup.ResumeLayout(false);
            this.odDispGroup.PerformLayout();
            this.odContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox pdGroup;
        private System.Windows.Forms.TextBox pdIo1Text;
        private System.Windows.Forms.Label pdIo1Label;
        private System.Windows.Forms.TextBox pdSens1Text;
        private System.Windows.Forms.Label pdSens1Label;
        private System.Windows.Forms.TextBox pdContText;
        private System.Windows.Forms.Label pdContLabel;
        private System.Windows.Forms.GroupBox pdDispGroup;
        private System.Windows.Forms.RadioButton pdStrRadio;
        private System.Windows.Forms.RadioButton pdBinRadio;
        private System.Windows.Forms.RadioButton pdDecRadio;
        private System.Windows.Forms.RadioButton pdHexRadio;
        private System.Windows.Forms.Label pdDispLabel;
        private System.Windows.Forms.TextBox pdIo3Text;
        private System.Windows.Forms.Label pdIo3Label;
        private System.Windows.Forms.TextBox pdIo2Text;
        private System.Windows.Forms.Label pdIo2Label;
        private System.Windows.Forms.Label pdPin2Label;
        private System.Windows.Forms.TextBox pdPin2Text;
        private System.Windows.Forms.TextBox pdIo4Text;
        private System.Windows.Forms.Label pdIo4Label;
        private System.Windows.Forms.GroupBox eventGroup;
        private System.Windows.Forms.TextBox eventContText;
        private System.Windows.Forms.TextBox eventCodeText;
        private System.Windows.Forms.Label eventCodeLabel;
        private System.Windows.Forms.Button eventButton;
        private System.Windows.Forms.GroupBox odGroup;
        private System.Windows.Forms.GroupBox odRWGroup;
        private System.Windows.Forms.Label odRWLabel;
        private System.Windows.Forms.RadioButton odReadRadio;
        private System.Windows.Forms.DataGridView odListGrid;
        private System.Windows.Forms.GroupBox odDispGroup;
        private System.Windows.Forms.RadioButton odStrRadio;
        private System.Windows.Forms.RadioButton odBinRadio;
        private System.Windows.Forms.RadioButton odDecRadio;
        private System.Windows.Forms.RadioButton odHexRadio;
        private System.Windows.Forms.Label odDispLabel;
        private System.Windows.Forms.GroupBox odAllGroup;
        private System.Windows.Forms.Button odExecAllButton;
        private System.Windows.Forms.Label odAllLabel;
        private System.Windows.Forms.Button onExecRWButton;
        private System.Windows.Forms.RadioButton odWriteRadio;
        private System.Windows.Forms.ContextMenuStrip odContextMenu;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.Timer cycleReadTimer;
        private System.Windows.Forms.ToolStripMenuItem deleteAllToolStripMenuItem;
        private System.Windows.Forms.TextBox pdSensBitText;
        private System.Windows.Forms.Label pdSensBitLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
