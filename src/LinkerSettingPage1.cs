/*
 * Shows and edits one linker's settings in a Windows Forms page: for each of two channels the
 * communication mode, digital time, I/O delay and device mode, plus the sensing level, per-channel
 * change byte, CH use, device change and sensor bit communication. ChangeIolLinker or
 * ClearIolLinker chooses the linker and loads its stored record from DataManager. The read and
 * write buttons exchange values with the device through SequencerManager on a background task, and
 * each result comes back to the UI thread through Invoke. mNowSet1Info is null when nothing is
 * loaded and otherwise refers to mSet1Info. UpdatePage copies it into the controls, where each
 * combo's selected index is the stored code, and IsSettingup compares the controls with it to
 * detect unsaved edits. The Load handler must bind the combos before UpdatePage can select
 * anything, and CheckLinkerSetting1 resets out-of-range codes to 0 before they are shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using IOLCfgTool.Communication;
using IOLCfgTool.DataManagement;

namespace IOLCfgTool
{
    /// <summary>
    /// Holds the setting controls for one linker at a time, identified by the pair mStartIoNum and
    /// mUnitID.
    /// </summary>
    public class LinkerSettingPage1 : UserControl
    {
        /// <summary>
        /// The page's single settings object, created once in the constructor; loaded records and
        /// read or written values are passed into it with SetLinkerSetting1Info, and the field
        /// itself is never reassigned.
        /// </summary>
        private LinkerSetting1Info mSet1Info;
        /// <summary>
        /// Either null, meaning nothing is loaded and the controls are blank, or the same object as
        /// mSet1Info; every assignment in this class uses one of those two values, so a null test
        /// tells whether the page has data.
        /// </summary>
        private LinkerSetting1Info mNowSet1Info;

        /// <summary>
        /// Start I/O number of the selected linker, empty when none is selected; together with
        /// mUnitID it is the key passed to DataManager and SequencerManager.
        /// </summary>
        private string mStartIoNum;
        /// <summary>
        /// Unit ID of the selected linker, -1 when none; it is cast to UInt16 for SequencerManager
        /// calls and compared with 1536 to decide whether the sensor bit setting is shown, checked
        /// and compared.
        /// </summary>
        private int mUnitID;

        /// <summary>
        /// Static, so one value is shared by every instance; the worker thread in ChangeIolLinker
        /// sets it to true once the device read returns, whatever the result. Because it is
        /// volatile and written after SetPage1_Load_Result, a thread that reads true here also sees
        /// that result.
        /// </summary>
        public static volatile bool SetPage1_Load_Flag;
        /// <summary>
        /// Result code of the background read started by ChangeIolLinker; 0 is success, and for any
        /// other value the UI-thread continuation stores and shows nothing.
        /// </summary>
        public static int SetPage1_Load_Result;
        /// <summary>
        /// CheckLinkerSetting1's answer for the last successful background read in ChangeIolLinker:
        /// true when at least one value was out of range and was reset to 0.
        /// </summary>
        public static bool SetPage1_Load_Chack;

        /// <summary>
        /// Win32 index used with GetWindowLongW and SetWindowLongW to reach a window's style bits.
        /// </summary>
        private const int GWL_STYLE = -16;
        /// <summary>
        /// Edit-control style bit that limits typing to digits; the Load handler ORs it into the
        /// two I/O delay boxes.
        /// </summary>
        private const int ES_NUMBER = 8192;

        private System.ComponentModel.IContainer components;
        private Button writeButton;
        private Button readButton;
        private GroupBox sensLvGroup;
        private TextBox sensLvText;
        private Label sensLvLabel2;
        private Label sensLvLabel1;
        private ComboBox sensLvCombo;
        private GroupBox ch1DevModeGroup;
        private TextBox ch1DevModeText;
        private Label ch1DevModeLabel2;
        private Label ch1DevModeLabel1;
        private ComboBox ch1DevModeCombo;
        private GroupBox ch0DevModeGroup;
        private TextBox ch0DevModeText;
        private Label ch0DevModeLabel2;
        private Label ch0DevModeLabel1;
        private ComboBox ch0DevModeCombo;
        private GroupBox ch1IoDelayGroup;
        private TextBox ch1IoDelayText;
        private Label ch1IoDelayLabel2;
        private Label ch1IoDelayLabel1;
        private GroupBox ch0IoDelayGroup;
        private TextBox ch0IoDelayText;
        private Label ch0IoDelayLabel2;
        private Label ch0IoDelayLabel1;
        private GroupBox ch1DigTimeGroup;
        private TextBox ch1DigTimeText;
        private Label ch1DigTimeLabel2;
        private Label ch1DigTimeLabel1;
        private ComboBox ch1DigTimeCombo;
        private GroupBox ch0DigTimeGroup;
        private TextBox ch0DigTimeText;
        private Label ch0DigTimeLabel2;
        private Label ch0DigTimeLabel1;
        private ComboBox ch0DigTimeCombo;
        private GroupBox ch1CommModeGroup;
        private TextBox ch1CommModeText;
        private Label ch1CommModeLabel2;
        private Label ch1CommModeLabel1;
        private ComboBox ch1CommModeCombo;
        private GroupBox ch0CommModeGroup;
        private TextBox ch0CommModeText;
        private Label ch0CommModeLabel2;
        private Label ch0CommModeLabel1;
        private ComboBox ch0CommModeCombo;
        private GroupBox ch0ChangeByteGroup;
        private TextBox ch0ChangeByteText;
        private Label ch0ChangeByteLabel2;
        private Label ch0ChangeByteLabel1;
        private ComboBox ch0ChangeByteCombo;
        private GroupBox useCHSettingGroup;
        private TextBox useCHSettingText;
        private Label useCHSettingLabel2;
        private Label useCHSettingLabel1;
        private ComboBox useCHSettingCombo;
        private GroupBox ch1ChangeByteGroup;
        private TextBox ch1ChangeByteText;
        private Label ch1ChangeByteLabel2;
        private Label ch1ChangeByteLabel1;
        private ComboBox ch1ChangeByteCombo;
        private GroupBox deviceChangeGroup;
        private TextBox deviceChangeText;
        private Label deviceChangeLabel2;
        private Label deviceChangeLabel1;
        private ComboBox deviceChangeCombo;
        private Label ch1IoDelayLabel3;
        private Label ch0IoDelayLabel3;
        private GroupBox sensBitCommGroup;
        private TextBox sensBitText;
        private Label sensBitLabel2;
        private Label sensBitLabel1;
        private ComboBox sensBitCombo;

        /// <summary>
        /// Reads a window's current style word, so that one bit can be added without clearing the
        /// others.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLongW")]
        private static extern int GetWindowLongW(IntPtr hWnd, int nIndex);

        /// <summary>
        /// Writes the style word back after ES_NUMBER has been ORed in.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowLongW")]
        private static extern int SetWindowLongW(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// InitializeComponent runs first so that every control exists. The page then starts with
        /// no linker chosen, and the static load fields are reset, so building a second page also
        /// clears them for the first one.
        /// </summary>
        public LinkerSettingPage1()
        {
            this.InitializeComponent();

            // mSet1Info lives as long as the page; only mNowSet1Info switches between null and
            // this object.
            mSet1Info = new LinkerSetting1Info();
            mNowSet1Info = null;
            // An empty start number and unit ID -1 stand for "no linker", the same values
            // ClearIolLinker restores.
            mStartIoNum = "";
            mUnitID = -1;

            SetPage1_Load_Flag = false;
            SetPage1_Load_Result = 0;
            SetPage1_Load_Chack = false;
        }

        /// <summary>
        /// Binds each combo to a freshly built DataManager table, with column 0 shown and column 1
        /// as the value, clears its selection and sizes its drop-down to the widest entry. It then
        /// limits the delay boxes to digits and shows whatever mNowSet1Info holds. UpdatePage
        /// selects nothing until these DataSource assignments are done, so a record chosen before
        /// Load appears only through the UpdatePage call at the end.
        /// </summary>
        private void LinkerSettingPage1_Load(object sender, EventArgs e)
        {
            int i;
            int maxWidth = 0;
            Graphics graphics;

            // Comm Mode
            DataTable dtCommMode = DataManager.MakeCommModeMst();
            // Binding fills the list; the index is set to -1 afterwards so that the first row does
            // not stay selected.
            this.ch0CommModeCombo.DataSource = dtCommMode;
            this.ch0CommModeCombo.DisplayMember = dtCommMode.Columns[0].ColumnName;
            this.ch0CommModeCombo.ValueMember = dtCommMode.Columns[1].ColumnName;
            // Setting SelectedIndex to -1 raises SelectedValueChanged, which blanks
            // ch0CommModeText.
            this.ch0CommModeCombo.SelectedIndex = -1;
            // The drop-down width is the widest measured display text, truncated to whole pixels:
            // texts of 120.7 and 98.2 pixels give 120. This replaces the 385 set in
            // InitializeComponent, and the Graphics object is disposed once measuring is done.
            graphics = this.ch0CommModeCombo.CreateGraphics();
            for (i = 0; i < dtCommMode.Rows.Count; i++)
            {
                maxWidth = (int)Math.Max(maxWidth, graphics.MeasureString(dtCommMode.Rows[i][0].ToString(), this.ch0CommModeCombo.Font).Width);
            }
            this.ch0CommModeCombo.DropDownWidth = maxWidth;
            graphics.Dispose();

            // Each channel gets its own table. Two combos bound to one DataTable in the same
            // BindingContext would share a CurrencyManager, so picking a row in one would move the
            // other.
            dtCommMode = DataManager.MakeCommModeMst();
            this.ch1CommModeCombo.DataSource = dtCommMode;
            this.ch1CommModeCombo.DisplayMember = dtCommMode.Columns[0].ColumnName;
            this.ch1CommModeCombo.ValueMember = dtCommMode.Columns[1].ColumnName;
            this.ch1CommModeCombo.SelectedIndex = -1;
            graphics = this.ch1CommModeCombo.CreateGraphics();
            // maxWidth is reset for each combo so that a wider list measured earlier does not
            // carry over.
            maxWidth = 0;
            for (i = 0; i < dtCommMode.Rows.Count; i++)
            {
                maxWidth = (int)Math.Max(maxWidth, graphics.MeasureString(dtCommMode.Rows[i][0].ToString(), this.ch1CommModeCombo.Font).Width);
            }
            this.ch1CommModeCombo.DropDownWidth = maxWidth;
            graphics.Dispose();

            // Digital time mode
            DataTable dtDgtalTimeMode = DataManager.MakeDigtalTimeMst();
            // The combo's index, not its value column, is what gets stored: writeButton_Click
            // sends SelectedIndex and UpdatePage restores it, so row order in the master table
            // defines the stored code.
            this.ch0DigTimeCombo.DataSource = dtDgtalTimeMode;
            this.ch0DigTimeCombo.DisplayMember = dtDgtalTimeMode.Columns[0].ColumnName;
            this.ch0DigTimeCombo.ValueMember = dtDgtalTimeMode.Columns[1].ColumnName;
            this.ch0DigTimeCombo.SelectedIndex = -1;
            graphics = this.ch0DigTimeCombo.CreateGraphics();
            maxWidth = 0;
            for (i = 0; i < dtDgtalTimeMode.Rows.Count; i++)
            {
                maxWidth = (int)Math.Max(maxWidth, graphics.MeasureString(dtDgtalTimeMode.Rows[i][0].ToString(), this.ch0DigTimeCombo.Font).Width);
            }
            this.ch0DigTimeCombo.DropDownWidth = maxWidth;
            graphics.Dispose();

            dtDgtalTimeMode = DataManager.MakeDigtalTimeMst();
            this.ch1DigTimeCombo.DataSource = dtDgtalTimeMode;
            this.ch1DigTimeCombo.DisplayMember = dtDgtalTimeMode.Columns[0].ColumnName;
            this.ch1DigTimeCombo.ValueMember = dtDgtalTimeMode.Columns[1].ColumnName;
            this.ch1DigTimeCombo.SelectedIndex = -1;
            graphics = this.ch1DigTimeCombo.CreateGraphics();
            maxWidth = 0;
            for (i = 0; i < dtDgtalTimeMode.Rows.Count; i++)
            {
                maxWidth = (int)Math.Max(maxWidth, graphics.MeasureString(dtDgtalTimeMode.Rows[i][0].ToString(), this.ch1DigTimeCombo.Font).Width);
            }
            this.ch1DigTimeCombo.DropDownWidth = maxWidth;
            graphics.Dispose();

            // Device exchange mode
            DataTable dtDevExchange = DataManager.MakeDevExchangeMst();
            // The device-mode combos follow the same pattern, again with a separate table per
            // channel.
            this.ch0DevModeCombo.DataSource = dtDevExchange;
            this.ch0DevModeCombo.DisplayMember = dtDevExchange.Columns[0].ColumnName;
            this.ch0DevModeCombo.ValueMember = dtDevExchange.Columns[1].ColumnName;
            this.ch0DevModeCombo.SelectedIndex = -1;
            graphics = this.ch0DevModeCombo.CreateGraphics();
            maxWidth = 0;
            for (i = 0; i < dtDevExchange.Rows.Count; i++)
            {
                maxWidth = (int)Math.Max(maxWidth, graphics.MeasureString(dtDevExchange.Rows[i][0].ToString(), this.ch0DevModeCombo.Font).Width);
            }
            this.ch0DevModeCombo.DropDownWidth = maxWidth;
            graphics.Dispose();

            dtDevExchange = DataManager.MakeDevExchangeMst();
            this.ch1DevModeCombo.DataSource = dtDevExchange;
            this.ch1DevModeCombo.DisplayMember = dtDevExchange.Columns[0].ColumnName;
            this.ch1DevModeCombo.ValueMember = dtDevExchange.Columns[1].ColumnName;
            this.ch1DevModeCombo.SelectedIndex = -1;
            graphics = this.ch1DevModeCombo.CreateGraphics();
            maxWidth = 0;
            for (i = 0; i < dtDevExchange.Rows.Count; i++)
            {
                maxWidth = (int)Math.Max(maxWidth, graphics.MeasureString(dtDevExchange.Rows[i][0].ToString(), this.ch1DevModeCombo.Font).Width);
            }
            this.ch1DevModeCombo.DropDownWidth = maxWidth;
            graphics.Dispose();

            // Sensing level
            DataTable dtSensingLv = DataManager.MakeSensingLvMst();
            // Sensing level has a single combo, so one table is built.
            this.sensLvCombo.DataSource = dtSensingLv;
            this.sensLvCombo.DisplayMember = dtSensingLv.Columns[0].ColumnName;
            this.sensLvCombo.ValueMember = dtSensingLv.Columns[1].ColumnName;
            this.sensLvCombo.SelectedIndex = -1;
            graphics = this.sensLvCombo.CreateGraphics();
            maxWidth = 0;
            for (i = 0; i < dtSensingLv.Rows.Count; i++)
            {
                maxWidth = (int)Math.Max(maxWidth, graphics.MeasureString(dtSensingLv.Rows[i][0].ToString(), this.sensLvCombo.Font).Width);
            }
            this.sensLvCombo.DropDownWidth = maxWidth;
            graphics.Dispose();

            // Change byte communication setting
            DataTable dtChangeByte = DataManager.MakeChangeByteMst();
            // The change-byte combos get separate tables for the same shared-CurrencyManager
            // reason as the channel pairs above.
            this.ch0ChangeByteCombo.DataSource = dtChangeByte;
            this.ch0ChangeByteCombo.DisplayMember = dtChangeByte.Columns[0].ColumnName;
            this.ch0ChangeByteCombo.ValueMember = dtChangeByte.Columns[1].ColumnName;
            this.ch0ChangeByteCombo.SelectedIndex = -1;
            graphics = this.ch0ChangeByteCombo.CreateGraphics();
            maxWidth = 0;
            for (i = 0; i < dtChangeByte.Rows.Count; i++)
            {
                maxWidth = (int)Math.Max(maxWidth, graphics.MeasureString(dtChangeByte.Rows[i][0].ToString(), this.ch0ChangeByteCombo.Font).Width);
            }
            this.ch0ChangeByteCombo.DropDownWidth = maxWidth;
            graphics.Dispose();

            dtChangeByte = DataManager.MakeChangeByteMst();
            this.ch1ChangeByteCombo.DataSource = dtChangeByte;
            this.ch1ChangeByteCombo.DisplayMember = dtChangeByte.Columns[0].ColumnName;
            this.ch1ChangeByteCombo.ValueMember = dtChangeByte.Columns[1].ColumnName;
            this.ch1ChangeByteCombo.SelectedIndex = -1;
            graphics = this.ch1ChangeByteCombo.CreateGraphics();
            maxWidth = 0;
            for (i = 0; i < dtChangeByte.Rows.Count; i++)
            {
                maxWidth = (int)Math.Max(maxWidth, graphics.MeasureString(dtChangeByte.Rows[i][0].ToString(), this.ch1ChangeByteCombo.Font).Width);
            }
            this.ch1ChangeByteCombo.DropDownWidth = maxWidth;
            graphics.Dispose();

            // Use CH setting
            DataTable dtUseChSetting = DataManager.MakeUseChSettingMst();
            // Single combo for the CH use setting, bound like the others.
            this.useCHSettingCombo.DataSource = dtUseChSetting;
            this.useCHSettingCombo.DisplayMember = dtUseChSetting.Columns[0].ColumnName;
            this.useCHSettingCombo.ValueMember = dtUseChSetting.Columns[1].ColumnName;
            this.useCHSettingCombo.SelectedIndex = -1;
            graphics = this.useCHSettingCombo.CreateGraphics();
            maxWidth = 0;
            for (i = 0; i < dtUseChSetting.Rows.Count; i++)
            {
                maxWidth = (int)Math.Max(maxWidth, graphics.MeasureString(dtUseChSetting.Rows[i][0].ToString(), this.useCHSettingCombo.Font).Width);
            }
            this.useCHSettingCombo.DropDownWidth = maxWidth;
            graphics.Dispose();

            // Device change setting
            DataTable dtDeviceChange = DataManager.MakeDeviceChangeMst();
            // Single combo for the device change setting.
            this.deviceChangeCombo.DataSource = dtDeviceChange;
            this.deviceChangeCombo.DisplayMember = dtDeviceChange.Columns[0].ColumnName;
            this.deviceChangeCombo.ValueMember = dtDeviceChange.Columns[1].ColumnName;
            this.deviceChangeCombo.SelectedIndex = -1;
            graphics = this.deviceChangeCombo.CreateGraphics();
            maxWidth = 0;
            for (i = 0; i < dtDeviceChange.Rows.Count; i++)
            {
                maxWidth = (int)Math.Max(maxWidth, graphics.MeasureString(dtDeviceChange.Rows[i][0].ToString(), this.deviceChangeCombo.Font).Width);
            }
            this.deviceChangeCombo.DropDownWidth = maxWidth;
            graphics.Dispose();

            // Sensor bit communication specification
            DataTable dtSensBitComm = DataManager.MakeSensBitCommMst();
            // The sensor bit combo is bound for every unit ID; for unit IDs of 1536 and above,
            // UpdatePage only disables its group.
            this.sensBitCombo.DataSource = dtSensBitComm;
            this.sensBitCombo.DisplayMember = dtSensBitComm.Columns[0].ColumnName;
            this.sensBitCombo.ValueMember = dtSensBitComm.Columns[1].ColumnName;
            this.sensBitCombo.SelectedIndex = -1;
            graphics = this.sensBitCombo.CreateGraphics();
            maxWidth = 0;
            for (i = 0; i < dtSensBitComm.Rows.Count; i++)
            {
                maxWidth = (int)Math.Max(maxWidth, graphics.MeasureString(dtSensBitComm.Rows[i][0].ToString(), this.sensBitCombo.Font).Width);
            }
            this.sensBitCombo.DropDownWidth = maxWidth;
            graphics.Dispose();

            // For IO delay (Only Numeric Values)
            SetWindowLongW(this.ch0IoDelayText.Handle, GWL_STYLE, GetWindowLongW(this.ch0IoDelayText.Handle, GWL_STYLE) | ES_NUMBER);
            // Reading Handle creates the native edit window if it does not exist yet. ORing
            // ES_NUMBER into the current style keeps the other style bits. The Leave handlers
            // still parse and range-check the text, so a typed value such as 64 is caught there.
            SetWindowLongW(this.ch1IoDelayText.Handle, GWL_STYLE, GetWindowLongW(this.ch1IoDelayText.Handle, GWL_STYLE) | ES_NUMBER);

            // Shows a record that ChangeIolLinker selected before the page finished loading; until
            // now, UpdatePage could not select combo rows.
            this.UpdatePage();
        }

        /// <summary>
        /// Reads the unit ID from buffer memory for the current start I/O number, loads any stored
        /// record for that linker, and starts a background device read if the page is still blank.
        /// A failure to read the unit ID, or a missing stored record, shows the read-failed message
        /// and stops.
        /// </summary>
        private void readParam_Load()
        {
            int funcRslt;
            LinkerSetting1Info set1Info = new LinkerSetting1Info();

            // Buffer address passed to ReadBufferMemory; the value read there reaches mUnitID
            // through the out argument, so mUnitID is replaced before funcRslt is checked.
            int unitIdAddress = 12288;
            funcRslt = EZSocketControl.ReadBufferMemory(this.mStartIoNum, unitIdAddress, out this.mUnitID);

            // A nonzero result means the unit ID could not be read, and nothing else is attempted.
            if (funcRslt != 0)
            {
                MessageBox.Show(this, Resource.IDS_ERR_READ_FAILED,
                                Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            // The record is looked up with the new unit ID. A record in state None is treated as
            // not loaded, so mNowSet1Info keeps its previous value in that case.
            set1Info = DataManager.SelectLinkerSetting1Info(this.mStartIoNum, this.mUnitID);
            if (set1Info != null)
            {
                if (set1Info.state != LinkerSetting1Info.SettingState.None)
                {
                    this.mSet1Info.SetLinkerSetting1Info(set1Info);
                    this.mNowSet1Info = this.mSet1Info;
                }
            }

            // The page is refreshed before the null check, so the controls reflect the lookup in
            // both cases.
            this.UpdatePage();

            // A missing record is reported as a read failure only after the page has been
            // refreshed.
            if (set1Info == null)
            {
                MessageBox.Show(this, Resource.IDS_ERR_READ_FAILED,
                                Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            // True when no control shows a value, as after UpdatePage blanked the page because
            // mNowSet1Info is null; in that case the values are fetched from the device.
            if (this.ch0CommModeCombo.SelectedIndex == -1 &&
                this.ch1CommModeCombo.SelectedIndex == -1 &&
                this.ch0DigTimeCombo.SelectedIndex == -1 &&
                this.ch1DigTimeCombo.SelectedIndex == -1 &&
                this.ch0IoDelayText.Text == "" &&
                this.ch1IoDelayText.Text == "" &&
                this.ch0DevModeCombo.SelectedIndex == -1 &&
                this.ch1DevModeCombo.SelectedIndex == -1 &&
                this.sensLvCombo.SelectedIndex == -1 &&
                this.ch0ChangeByteCombo.SelectedIndex == -1 &&
                this.ch1ChangeByteCombo.SelectedIndex == -1 &&
                this.useCHSettingCombo.SelectedIndex == -1 &&
                this.deviceChangeCombo.SelectedIndex == -1 &&
                this.sensBitCombo.SelectedIndex == -1)
            {
                // The overlay is shown with its controls disabled while the device is read, and
                // its text is replaced at once with the reading message.
                ProcessingMessage.Instance.EnabledControl = false;
                ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE1;
                ProcessingMessage.Instance.Visible = true;

                ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE3;

                // The device read blocks, so it runs on a pool thread; funcRslt and set1Info are
                // captured by the lambda and reused there.
                Task.Run(() =>
                {
                    funcRslt = SequencerManager.ReadLinkerSeting1(this.mStartIoNum, (UInt16)this.mUnitID, set1Info);

                    // Invoke runs the continuation synchronously on the UI thread, which owns the
                    // controls and the overlay.
                    this.Invoke((Action)(() =>
                    {
                        ProcessingMessage.Instance.EnabledControl = true;
                        ProcessingMessage.Instance.Visible = false;

                        // A timeout gets its own message; any other nonzero code is a generic read
                        // failure, and in both cases nothing is stored.
                        if (funcRslt == (int)SequencerManager.EnumResult.TIMEOUT_ERR)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT,
                                            Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                        }
                        else if (funcRslt != 0)
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_READ_FAILED,
                                            Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                        }
                        else
                        {
                            // The record is tagged Read before it is checked and stored.
                            set1Info.state = LinkerSetting1Info.SettingState.Read;
                            // CheckLinkerSetting1 resets out-of-range fields of set1Info to 0 in
                            // place and returns true if it reset any. The sanitized values are
                            // stored either way; only the message differs.
                            if (CheckLinkerSetting1(set1Info))
                            {
                                MessageBox.Show(this, Resource.IDS_ERR_READ_DATA_INVALID,
                                                Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show(this, Resource.IDS_MSG_SETTING_READ_SUCCESS,
                                                Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Information);
                            }
                            // Stored under the current key, so a later ChangeIolLinker to this
                            // linker loads it without reading the device again.
                            DataManager.AddIolLinkerInfo(this.mStartIoNum, this.mUnitID, set1Info);

                            // When nothing was loaded, mSet1Info becomes the current record before
                            // it receives the read values.
                            if (mNowSet1Info == null)
                            {
                                mNowSet1Info = mSet1Info;
                            }
                            this.mNowSet1Info.SetLinkerSetting1Info(set1Info);
                            this.UpdatePage();
                        }
                    }));
                });
            }
        }

        /// <summary>
        /// Reads the current linker again from the device. It first asks for confirmation if the
        /// controls differ from the loaded values, then asks again through ParamRWMsgDlg. The read
        /// fills a new object, so a failed read leaves mNowSet1Info and the stored record
        /// unchanged.
        /// </summary>
        private void readButton_Click(object sender, EventArgs e)
        {
            DialogResult ret;

            // IsSettingup is true when the controls hold edits that have not been written; any
            // answer other than OK keeps them and aborts the read.
            if (this.IsSettingup())
            {
                ret = MessageBox.Show(this, Resource.IDS_MSG_SETTING_CHANGE_READ,
                                      Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                      MessageBoxButtons.OKCancel,
                                      MessageBoxIcon.Question);

                if (ret != DialogResult.OK)
                {
                    return;
                }
            }

            // The overlay is shown before the confirmation dialog; the cancel branch hides it
            // again, and otherwise the UI-thread continuation hides it.
            ProcessingMessage.Instance.EnabledControl = false;
            ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE1;
            ProcessingMessage.Instance.Visible = true;

            // Only OK in this dialog starts the device read.
            ParamRWMsgDlg dlg = new ParamRWMsgDlg();
            dlg.messageText = Resource.IDS_PRWMDLG_MESSAGE1;

            ret = dlg.ShowDialog();
            if (ret != DialogResult.OK)
            {
                ProcessingMessage.Instance.EnabledControl = true;
                ProcessingMessage.Instance.Visible = false;
                return;
            }

            // The overlay text switches to the reading message only after the user confirms.
            ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE3;

            // A fresh object receives the read, so the stored record is not changed until the read
            // succeeds.
            LinkerSetting1Info set1Info = new LinkerSetting1Info();
            Task.Run(() =>
            {
                // ReadLinkerSeting1 fills set1Info and returns 0 on success, the TIMEOUT_ERR code
                // on a timeout, or another nonzero code on any other failure.
                int retCode = SequencerManager.ReadLinkerSeting1(this.mStartIoNum, (UInt16)this.mUnitID, set1Info);

                this.Invoke((Action)(() =>
                {
                    // The overlay is released before any message box, so the user can dismiss the
                    // message.
                    ProcessingMessage.Instance.EnabledControl = true;
                    ProcessingMessage.Instance.Visible = false;

                    // Same result handling as the other reads: timeout first, then any other
                    // nonzero code, and neither stores anything.
                    if (retCode == (int)SequencerManager.EnumResult.TIMEOUT_ERR)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT,
                                        Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                    else if (retCode != 0)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_READ_FAILED,
                                        Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                    else
                    {
                        // On success the record is tagged Read, then range-checked in place to
                        // choose between the invalid-data and success messages.
                        set1Info.state = LinkerSetting1Info.SettingState.Read;
                        if (CheckLinkerSetting1(set1Info))
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_READ_DATA_INVALID,
                                            Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(this, Resource.IDS_MSG_SETTING_READ_SUCCESS,
                                            Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                        }
                        // The sanitized values are stored even when some were reset, replacing
                        // what DataManager held for this key.
                        DataManager.AddIolLinkerInfo(this.mStartIoNum, this.mUnitID, set1Info);

                        if (mNowSet1Info == null)
                        {
                            mNowSet1Info = mSet1Info;
                        }
                        // From here on, IsSettingup compares the controls with the values just
                        // read.
                        this.mNowSet1Info.SetLinkerSetting1Info(set1Info);

                        // Shows the sanitized values, discarding whatever the user had changed.
                        this.UpdatePage();
                    }
                }));
            });
        }

        /// <summary>
        /// Checks that every required control has a value and that neither channel uses
        /// communication mode index 2, asks for confirmation, then writes the selected indices and
        /// delays to the device in the background. On success the written values become the stored
        /// record and mNowSet1Info, so IsSettingup then reports no changes.
        /// </summary>
        private void writeButton_Click(object sender, EventArgs e)
        {
            LinkerSetting1Info set1Info = new LinkerSetting1Info();

            // CheckSetting1Empty shows its own warning and focuses the first blank control, so the
            // method only has to return.
            if (CheckSetting1Empty())
            {
                return;
            }
            // Index 2 is refused for writing on either channel. Channel 0 is checked first, so
            // only one message appears, and a value read from the device may still show index 2
            // because CheckLinkerSetting1 accepts 0 to 5.
            if (this.ch0CommModeCombo.SelectedIndex == 2)
            {
                MessageBox.Show(this, Resource.IDS_MSG_CH0_MODE_SETTING_ERROR,
                                Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }
            else if (this.ch1CommModeCombo.SelectedIndex == 2)
            {
                MessageBox.Show(this, Resource.IDS_MSG_CH1_MODE_SETTING_ERROR,
                                Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            // The overlay is shown before the confirmation dialog; cancelling hides it again and
            // leaves the controls as edited.
            ProcessingMessage.Instance.EnabledControl = false;
            ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE1;
            ProcessingMessage.Instance.Visible = true;

            ParamRWMsgDlg dlg = new ParamRWMsgDlg();
            dlg.messageText = Resource.IDS_PRWMDLG_MESSAGE2;

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                ProcessingMessage.Instance.EnabledControl = true;
                ProcessingMessage.Instance.Visible = false;
                return;
            }


            // The overlay switches to the writing message once the user confirms.
            ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE4;

            // The record is tagged Write before it is sent and stored.
            set1Info.state = LinkerSetting1Info.SettingState.Write;
            // Each combo's SelectedIndex is the code sent, the reverse of UpdatePage: choosing the
            // third row sends 2. CheckSetting1Empty has already ruled out -1 for the combos it
            // checks.
            set1Info.ch0CommMode = (UInt16)this.ch0CommModeCombo.SelectedIndex;
            set1Info.ch1CommMode = (UInt16)this.ch1CommModeCombo.SelectedIndex;
            set1Info.ch0DigTime = (UInt16)this.ch0DigTimeCombo.SelectedIndex;
            set1Info.ch1DigTime = (UInt16)this.ch1DigTimeCombo.SelectedIndex;
            // Text such as "12" parses to 12; the Leave handlers replace out-of-range or
            // non-numeric input with "0" when a box loses focus.
            set1Info.ch0IoDelay = UInt16.Parse(this.ch0IoDelayText.Text);
            set1Info.ch1IoDelay = UInt16.Parse(this.ch1IoDelayText.Text);
            set1Info.ch0DevMode = (UInt16)this.ch0DevModeCombo.SelectedIndex;
            set1Info.ch1DevMode = (UInt16)this.ch1DevModeCombo.SelectedIndex;
            set1Info.sensLvCH = (UInt16)this.sensLvCombo.SelectedIndex;
            set1Info.ch0ChangeByte = (UInt16)this.ch0ChangeByteCombo.SelectedIndex;
            set1Info.ch1ChangeByte = (UInt16)this.ch1ChangeByteCombo.SelectedIndex;
            set1Info.useCHSetting = (UInt16)this.useCHSettingCombo.SelectedIndex;
            set1Info.deviceChange = (UInt16)this.deviceChangeCombo.SelectedIndex;
            // The sensor bit index is taken whether or not its group is enabled.
            set1Info.sensBitComm = (UInt16)this.sensBitCombo.SelectedIndex;

            // The write blocks, so it runs on a pool thread and reports back through Invoke.
            Task.Run(() =>
            {
                // Uses the same result codes as ReadLinkerSeting1: 0 for success, TIMEOUT_ERR for
                // a timeout, anything else for failure.
                int retCode = SequencerManager.WriteLinkerSeting1(this.mStartIoNum, (UInt16)this.mUnitID, set1Info);

                this.Invoke((Action)(() =>
                {
                    ProcessingMessage.Instance.EnabledControl = true;
                    ProcessingMessage.Instance.Visible = false;

                    if (retCode == (int)SequencerManager.EnumResult.TIMEOUT_ERR)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT,
                                        Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                    else if (retCode != 0)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_WRITE_FAILED,
                                        Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        // On failure nothing is stored, and the controls keep the edited values so
                        // that the write can be retried.
                        return;
                    }
                    else
                    {
                        // The written record replaces the stored one for this key.
                        DataManager.AddIolLinkerInfo(this.mStartIoNum, this.mUnitID, set1Info);
                        if (mNowSet1Info == null)
                        {
                            mNowSet1Info = mSet1Info;
                        }
                        // The controls already show these values, so UpdatePage is not called
                        // here.
                        this.mNowSet1Info.SetLinkerSetting1Info(set1Info);
                        MessageBox.Show(this, Resource.IDS_MSG_SETTING_WRITE_SUCCESS,
                                        Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    }
                }));
            });
        }

        /// <summary>
        /// Copies the selected row's value column into the read-only box next to the combo, or
        /// blanks that box when nothing is selected. It also fires when code sets SelectedIndex, so
        /// Load and UpdatePage keep the boxes in step.
        /// </summary>
        private void ch0CommModeCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.ch0CommModeCombo.SelectedIndex != -1)
            {
                this.ch0CommModeText.Text = this.ch0CommModeCombo.SelectedValue.ToString();
            }
            else
            {
                this.ch0CommModeText.Text = "";
            }
        }

        /// <summary>
        /// The same mirroring for channel 1's communication mode.
        /// </summary>
        private void ch1CommModeCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.ch1CommModeCombo.SelectedIndex != -1)
            {
                this.ch1CommModeText.Text = this.ch1CommModeCombo.SelectedValue.ToString();
            }
            else
            {
                this.ch1CommModeText.Text = "";
            }
        }

        /// <summary>
        /// The same mirroring for channel 0's digital time.
        /// </summary>
        private void ch0DigTimeCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.ch0DigTimeCombo.SelectedIndex != -1)
            {
                this.ch0DigTimeText.Text = this.ch0DigTimeCombo.SelectedValue.ToString();
            }
            else
            {
                this.ch0DigTimeText.Text = "";
            }
        }

        /// <summary>
        /// The same mirroring for channel 1's digital time.
        /// </summary>
        private void ch1DigTimeCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.ch1DigTimeCombo.SelectedIndex != -1)
            {
                this.ch1DigTimeText.Text = this.ch1DigTimeCombo.SelectedValue.ToString();
            }
            else
            {
                this.ch1DigTimeText.Text = "";
            }
        }

        /// <summary>
        /// The same mirroring for channel 0's device mode.
        /// </summary>
        private void ch0DevModeCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.ch0DevModeCombo.SelectedIndex != -1)
            {
                this.ch0DevModeText.Text = this.ch0DevModeCombo.SelectedValue.ToString();
            }
            else
            {
                this.ch0DevModeText.Text = "";
            }
        }

        /// <summary>
        /// The same mirroring for channel 1's device mode.
        /// </summary>
        private void ch1DevModeCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.ch1DevModeCombo.SelectedIndex != -1)
            {
                this.ch1DevModeText.Text = this.ch1DevModeCombo.SelectedValue.ToString();
            }
            else
            {
                this.ch1DevModeText.Text = "";
            }
        }

        /// <summary>
        /// The same mirroring for the sensing level.
        /// </summary>
        private void sensLvCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.sensLvCombo.SelectedIndex != -1)
            {
                this.sensLvText.Text = this.sensLvCombo.SelectedValue.ToString();
            }
            else
            {
                this.sensLvText.Text = "";
            }
        }

        /// <summary>
        /// Subscribed in InitializeComponent but empty; digit-only typing comes from the ES_NUMBER
        /// style set in the Load handler.
        /// </summary>
        private void ch0IoDelayText_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Empty, like the channel 0 handler; the ES_NUMBER style limits typing.
        /// </summary>
        private void ch1IoDelayText_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Enter clears the active control, which takes focus off the box, so its Leave handler
        /// checks the value without the user tabbing away.
        /// </summary>
        private void ch0IoDelayText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.ActiveControl = null;
            }
        }

        /// <summary>
        /// Same Enter handling for channel 1's delay box.
        /// </summary>
        private void ch1IoDelayText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.ActiveControl = null;
            }
        }

        /// <summary>
        /// Normalizes channel 0's delay when focus leaves the box. Empty text becomes "0", and a
        /// number from 0 to 63 is rewritten in plain form, so "007" becomes "7". Anything else
        /// shows a warning, puts focus back and sets "0": "64" fails the range test and
        /// "99999999999" throws OverflowException, and both end as "0".
        /// </summary>
        private void ch0IoDelayText_Leave(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text != "")
            {
                try
                {
                    // The text is read through sender but written to ch0IoDelayText;
                    // InitializeComponent wires this handler only to that box, so both refer to
                    // the same control.
                    int val = int.Parse(((TextBox)sender).Text);
                    // The 63 limit is the same one CheckLinkerSetting1 applies to values read from
                    // the device.
                    if (val < 0 || val > 63)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_IO_DELAY,
                                        Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

                        // Focus is set back before the text is replaced, so the user stays on the
                        // box with "0" in it.
                        this.ch0IoDelayText.Focus();
                        this.ch0IoDelayText.Text = "0";
                        return;
                    }

                    this.ch0IoDelayText.Text = val.ToString();
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    MessageBox.Show(this, Resource.IDS_ERR_IO_DELAY,
                                    Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);

                    this.ch0IoDelayText.Focus();
                    this.ch0IoDelayText.Text = "0";
                }
            }
            else
            {
                // Empty text becomes "0", so that IsSettingup and writeButton_Click always have a
                // number to parse.
                this.ch0IoDelayText.Text = "0";
            }
        }

        /// <summary>
        /// Channel 1's version of the same rules, applied to ch1IoDelayText: empty becomes "0", 0
        /// to 63 is kept in plain form, and anything else warns and resets to "0".
        /// </summary>
        private void ch1IoDelayText_Leave(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text != "")
            {
                try
                {
                    int val = int.Parse(((TextBox)sender).Text);
                    if (val < 0 || val > 63)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_IO_DELAY,
                                        Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

                        this.ch1IoDelayText.Focus();
                        this.ch1IoDelayText.Text = "0";
                        return;
                    }

                    this.ch1IoDelayText.Text = val.ToString();
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    MessageBox.Show(this, Resource.IDS_ERR_IO_DELAY,
                                    Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);

                    this.ch1IoDelayText.Focus();
                    this.ch1IoDelayText.Text = "0";
                }
            }
            else
            {
                this.ch1IoDelayText.Text = "0";
            }
        }

        /// <summary>
        /// Deselects the linker by restoring the "no linker" key values and dropping the loaded
        /// record; UpdatePage then blanks every control. The static load fields are left as they
        /// are.
        /// </summary>
        public void ClearIolLinker()
        {
            this.mStartIoNum = "";
            this.mUnitID = -1;
            this.mNowSet1Info = null;

            this.UpdatePage();
        }

        /// <summary>
        /// Switches the page to the linker (strStartIoNum, lUnitID). A stored record in any state
        /// other than None is shown at once. A None record starts a background read that fills that
        /// same record object and stores it. With no stored record the page stays blank.
        /// </summary>
        public void ChangeIolLinker(string strStartIoNum, int lUnitID)
        {
            LinkerSetting1Info set1Info;

            // The lookup comes before the early return, because a record in Restore state forces a
            // reload even for the linker already shown.
            set1Info = DataManager.SelectLinkerSetting1Info(strStartIoNum, lUnitID);

            // Same linker: nothing to do unless its record is in Restore state. For example,
            // selecting the current linker again when its record is tagged Read returns here, and
            // unsaved edits stay in the controls.
            if ((this.mStartIoNum == strStartIoNum) &&
                (this.mUnitID == lUnitID) &&
                (set1Info == null || set1Info.state != LinkerSetting1Info.SettingState.Restore))
            {
                return;
            }

            this.mStartIoNum = strStartIoNum;
            this.mUnitID = lUnitID;
            // Cleared before the lookup result is applied, so the previous linker's values are
            // never shown for the new one.
            this.mNowSet1Info = null;

            if (set1Info != null)
            {
                if (set1Info.state != LinkerSetting1Info.SettingState.None)
                {
                    // A record already read, written or restored is copied into the page's own
                    // object and shown without contacting the device.
                    this.mSet1Info.SetLinkerSetting1Info(set1Info);
                    this.mNowSet1Info = this.mSet1Info;
                }
                else
                {
                    // The page is blanked and the overlay shown, with its controls disabled, while
                    // the device is read.
                    this.UpdatePage();
                    ProcessingMessage.Instance.EnabledControl = false;
                    ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE3;
                    ProcessingMessage.Instance.Visible = true;
                    Task.Run(() =>
                    {
                        // The read writes into set1Info, the object DataManager returned, and its
                        // result goes into the static fields. The flag is written after the
                        // result.
                        SetPage1_Load_Result = SequencerManager.ReadLinkerSeting1(strStartIoNum, (UInt16)lUnitID, set1Info);
                        SetPage1_Load_Flag = true;
                        this.Invoke((Action)(() =>
                        {
                            // On failure the continuation stops without storing anything or
                            // showing a message.
                            if (SetPage1_Load_Result != 0)
                            {
                                return;
                            }
                            set1Info.state = LinkerSetting1Info.SettingState.Read;
                            // Sanitizes the values, records whether any were reset, and stores
                            // them under the key captured when the read started.
                            SetPage1_Load_Chack = CheckLinkerSetting1(set1Info);
                            // Stored even when the user has switched linkers since, so the record
                            // is available when this linker is selected again.
                            DataManager.AddIolLinkerInfo(strStartIoNum, lUnitID, set1Info);
                            // Another linker chosen meanwhile keeps its own page.
                            if (mStartIoNum != strStartIoNum || mUnitID != lUnitID)
                            {
                                return;
                            }

                            // Only when this linker is still selected do the read values become
                            // the page's current record.
                            if (mNowSet1Info == null)
                            {
                                mNowSet1Info = mSet1Info;
                            }
                            this.mNowSet1Info.SetLinkerSetting1Info(set1Info);
                            this.UpdatePage();
                        }));
                    });
                }
            }

            // Runs immediately, before any background read completes, showing the loaded record or
            // a blank page.
            this.UpdatePage();
        }

        /// <summary>
        /// Copies mNowSet1Info into the controls, or blanks them all when it is null.
        /// CheckLinkerSetting1 runs first and its result is ignored, so an out-of-range stored code
        /// is shown as index 0 and is also changed to 0 in the record.
        /// </summary>
        public void UpdatePage()
        {
            if (this.mNowSet1Info == null)
            {
                // Index -1 also blanks each mirrored text box through SelectedValueChanged; the
                // enabled state of the sensor bit group is left as it is.
                this.ch0CommModeCombo.SelectedIndex = -1;
                this.ch1CommModeCombo.SelectedIndex = -1;
                this.ch0DigTimeCombo.SelectedIndex = -1;
                this.ch1DigTimeCombo.SelectedIndex = -1;
                this.ch0IoDelayText.Text = "";
                this.ch1IoDelayText.Text = "";
                this.ch0DevModeCombo.SelectedIndex = -1;
                this.ch1DevModeCombo.SelectedIndex = -1;
                this.sensLvCombo.SelectedIndex = -1;
                this.ch0ChangeByteCombo.SelectedIndex = -1;
                this.ch1ChangeByteCombo.SelectedIndex = -1;
                this.useCHSettingCombo.SelectedIndex = -1;
                this.deviceChangeCombo.SelectedIndex = -1;
                this.sensBitCombo.SelectedIndex = -1;
            }
            else
            {
                // Changes mNowSet1Info in place, so later IsSettingup comparisons use the
                // sanitized values.
                CheckLinkerSetting1(this.mNowSet1Info);

                // DataSource stays null until the Load handler runs, so before Load nothing is
                // selected; the Load handler calls UpdatePage itself once the combos are bound.
                if (this.ch0CommModeCombo.DataSource != null &&
                    this.ch1CommModeCombo.DataSource != null &&
                    this.ch0DigTimeCombo.DataSource != null &&
                    this.ch1DigTimeCombo.DataSource != null &&
                    this.ch0DevModeCombo.DataSource != null &&
                    this.ch1DevModeCombo.DataSource != null &&
                    this.sensLvCombo.DataSource != null &&
                    this.ch0ChangeByteCombo.DataSource != null &&
                    this.ch1ChangeByteCombo.DataSource != null &&
                    this.useCHSettingCombo.DataSource != null &&
                    this.deviceChangeCombo.DataSource != null &&
                    this.sensBitCombo.DataSource != null)
                {
                    // The code equals the index: a ch0CommMode of 3 selects the fourth row.
                    this.ch0CommModeCombo.SelectedIndex = mNowSet1Info.ch0CommMode;
                    this.ch1CommModeCombo.SelectedIndex = mNowSet1Info.ch1CommMode;
                    this.ch0DigTimeCombo.SelectedIndex = mNowSet1Info.ch0DigTime;
                    this.ch1DigTimeCombo.SelectedIndex = mNowSet1Info.ch1DigTime;
                    // The delays are shown as plain decimal text, which IsSettingup and
                    // writeButton_Click parse back.
                    this.ch0IoDelayText.Text = mNowSet1Info.ch0IoDelay.ToString();
                    this.ch1IoDelayText.Text = mNowSet1Info.ch1IoDelay.ToString();
                    this.ch0DevModeCombo.SelectedIndex = mNowSet1Info.ch0DevMode;
                    this.ch1DevModeCombo.SelectedIndex = mNowSet1Info.ch1DevMode;
                    this.sensLvCombo.SelectedIndex = mNowSet1Info.sensLvCH;
                    this.ch0ChangeByteCombo.SelectedIndex = mNowSet1Info.ch0ChangeByte;
                    this.ch1ChangeByteCombo.SelectedIndex = mNowSet1Info.ch1ChangeByte;
                    this.useCHSettingCombo.SelectedIndex = mNowSet1Info.useCHSetting;
                    this.deviceChangeCombo.SelectedIndex = mNowSet1Info.deviceChange;
                    // For unit IDs of 1536 and above the group is disabled and its combo keeps
                    // whatever it showed before; below that the group is enabled and the combo is
                    // set from the record. Unit 1535 is enabled, unit 1536 is disabled.
                    if (mUnitID >= 1536)
                    {
                        this.sensBitCommGroup.Enabled = false;
                    }
                    else if (mUnitID < 1536)
                    {
                        this.sensBitCommGroup.Enabled = true;
                        this.sensBitCombo.SelectedIndex = mNowSet1Info.sensBitComm;
                    }
                }
            }
        }

        /// <summary>
        /// True when the controls differ from what is loaded. With nothing loaded, any selection or
        /// any delay text counts as an edit. Otherwise each field is compared with its control: a
        /// loaded ch0IoDelay of 5 with "7" in the box gives true.
        /// </summary>
        public bool IsSettingup()
        {
            if (this.mNowSet1Info == null)
            {
                if (this.ch0CommModeCombo.SelectedIndex != -1 ||
                    this.ch1CommModeCombo.SelectedIndex != -1 ||
                    this.ch0DigTimeCombo.SelectedIndex != -1 ||
                    this.ch1DigTimeCombo.SelectedIndex != -1 ||
                    this.ch0IoDelayText.Text != "" ||
                    this.ch1IoDelayText.Text != "" ||
                    this.ch0DevModeCombo.SelectedIndex != -1 ||
                    this.ch1DevModeCombo.SelectedIndex != -1 ||
                    this.sensLvCombo.SelectedIndex != -1 ||
                    this.ch0ChangeByteCombo.SelectedIndex != -1 ||
                    this.ch1ChangeByteCombo.SelectedIndex != -1 ||
                    this.useCHSettingCombo.SelectedIndex != -1 ||
                    this.deviceChangeCombo.SelectedIndex != -1 ||
                    this.sensBitCombo.SelectedIndex != -1)
                {
                    return true;
                }
            }
            else
            {
                // UInt16.Parse expects the delay boxes to hold digits, as UpdatePage and the Leave
                // handlers write them.
                if (this.mNowSet1Info.ch0CommMode != this.ch0CommModeCombo.SelectedIndex ||
                    this.mNowSet1Info.ch1CommMode != this.ch1CommModeCombo.SelectedIndex ||
                    this.mNowSet1Info.ch0DigTime != this.ch0DigTimeCombo.SelectedIndex ||
                    this.mNowSet1Info.ch1DigTime != this.ch1DigTimeCombo.SelectedIndex ||
                    this.mNowSet1Info.ch0IoDelay != UInt16.Parse(this.ch0IoDelayText.Text) ||
                    this.mNowSet1Info.ch1IoDelay != UInt16.Parse(this.ch1IoDelayText.Text) ||
                    this.mNowSet1Info.ch0DevMode != this.ch0DevModeCombo.SelectedIndex ||
                    this.mNowSet1Info.ch1DevMode != this.ch1DevModeCombo.SelectedIndex ||
                    this.mNowSet1Info.sensLvCH != this.sensLvCombo.SelectedIndex ||
                    this.mNowSet1Info.ch0ChangeByte != this.ch0ChangeByteCombo.SelectedIndex ||
                    this.mNowSet1Info.ch1ChangeByte != this.ch1ChangeByteCombo.SelectedIndex ||
                    this.mNowSet1Info.useCHSetting != this.useCHSettingCombo.SelectedIndex ||
                    this.mNowSet1Info.deviceChange != this.deviceChangeCombo.SelectedIndex)
                {
                    return true;
                }
                // The sensor bit counts only below unit ID 1536, matching where UpdatePage shows
                // and sets it.
                if (mNowSet1Info.sensBitComm != this.sensBitCombo.SelectedIndex && mUnitID < 1536)
                {
                    return true;
                }
            }

            // Reached only when no compared value differs, or when the page is blank and nothing
            // is loaded.
            return false;
        }

        /// <summary>
        /// Range-checks each field of set1Info in place, resets any out-of-range value to 0 and
        /// returns true if it reset at least one. Limits: communication mode 0 to 5, digital time 0
        /// to 8, I/O delay 0 to 63, device mode 0 to 2, sensing level and change bytes 0 to 1, CH
        /// use 0 to 2, device change 0 to 3, sensor bit 0 to 2. For example, ch1DigTime 9 and
        /// deviceChange 4 both become 0, and the method returns true.
        /// </summary>
        private bool CheckLinkerSetting1(LinkerSetting1Info set1Info)
        {
            // Stays false only if every field is within its limit; no field stops the checks
            // early.
            bool checkNG = false;

            if (set1Info.ch0CommMode > 5)
            {
                checkNG = true;
                set1Info.ch0CommMode = 0;
            }
            if (set1Info.ch0DigTime > 8)
            {
                checkNG = true;
                set1Info.ch0DigTime = 0;
            }
            if (set1Info.ch0IoDelay > 63)
            {
                checkNG = true;
                set1Info.ch0IoDelay = 0;
            }
            if (set1Info.ch0DevMode > 2)
            {
                checkNG = true;
                set1Info.ch0DevMode = 0;
            }

            if (set1Info.ch1CommMode > 5)
            {
                checkNG = true;
                set1Info.ch1CommMode = 0;
            }
            if (set1Info.ch1DigTime > 8)
            {
                checkNG = true;
                set1Info.ch1DigTime = 0;
            }
            if (set1Info.ch1IoDelay > 63)
            {
                checkNG = true;
                set1Info.ch1IoDelay = 0;
            }
            if (set1Info.ch1DevMode > 2)
            {
                checkNG = true;
                set1Info.ch1DevMode = 0;
            }

            // The shared settings follow the per-channel ones; they have their own limits and the
            // same reset-to-0 rule.
            if (set1Info.sensLvCH > 1)
            {
                checkNG = true;
                set1Info.sensLvCH = 0;
            }
            if (set1Info.ch0ChangeByte > 1)
            {
                checkNG = true;
                set1Info.ch0ChangeByte = 0;
            }
            if (set1Info.ch1ChangeByte > 1)
            {
                checkNG = true;
                set1Info.ch1ChangeByte = 0;
            }
            if (set1Info.useCHSetting > 2)
            {
                checkNG = true;
                set1Info.useCHSetting = 0;
            }
            if (set1Info.deviceChange > 3)
            {
                checkNG = true;
                set1Info.deviceChange = 0;
            }
            // The sensor bit is checked for every unit ID, even though the page shows it only
            // below 1536.
            if (set1Info.sensBitComm > 2)
            {
                checkNG = true;
                set1Info.sensBitComm = 0;
            }

            return checkNG;
        }

        /// <summary>
        /// Finds the first unfilled control in a fixed order: communication mode, digital time, I/O
        /// delay and device mode for channel 0 then channel 1, then the shared settings. It focuses
        /// that control, shows a warning and returns true; only one warning appears per call. The
        /// sensor bit is required only below unit ID 1536.
        /// </summary>
        private bool CheckSetting1Empty()
        {
            string str;
            if (this.ch0CommModeCombo.SelectedIndex == -1)
            {
                this.ch0CommModeCombo.Focus();

                // String.Format inserts the channel number 0 into the resource text; the channel 1
                // branches pass 1.
                str = String.Format(Resource.IDS_ERR_NOT_INPUT_COMM_MODE, 0);
                MessageBox.Show(this, str,
                                Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return true;
            }
            else if (this.ch1CommModeCombo.SelectedIndex == -1)
            {
                this.ch1CommModeCombo.Focus();

                str = String.Format(Resource.IDS_ERR_NOT_INPUT_COMM_MODE, 1);
                MessageBox.Show(this, str,
                                Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return true;
            }
            else if (this.ch0DigTimeCombo.SelectedIndex == -1)
            {
                this.ch0DigTimeCombo.Focus();

                str = String.Format(Resource.IDS_ERR_NOT_INPUT_DIGITAL_TIME, 0);
                MessageBox.Show(this, str,
                                Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return true;
            }
            else if (this.ch1DigTimeCombo.SelectedIndex == -1)
            {
                this.ch1DigTimeCombo.Focus();

                str = String.Format(Resource.IDS_ERR_NOT_INPUT_DIGITAL_TIME, 1);
                MessageBox.Show(this, str,
                                Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return true;
            }
            else if (this.ch0IoDelayText.Text == "")
            {
                this.ch0IoDelayText.Focus();

                str = String.Format(Resource.IDS_ERR_NOT_INPUT_IO_DELAY, 0);
                MessageBox.Show(this, str,
                                Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return true;
            }
            else if (this.ch1IoDelayText.Text == "")
            {
                this.ch1IoDelayText.Focus();

                str = String.Format(Resource.IDS_ERR_NOT_INPUT_IO_DELAY, 1);
                MessageBox.Show(this, str,
                                Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return true;
            }
            else if (this.ch0DevModeCombo.SelectedIndex == -1)
            {
                this.ch0DevModeCombo.Focus();

                str = String.Format(Resource.IDS_ERR_NOT_INPUT_DEVICE_MODE, 0);
                MessageBox.Show(this, str,
                                Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return true;
            }
            else if (this.ch1DevModeCombo.SelectedIndex == -1)
            {
                this.ch1DevModeCombo.Focus();

                str = String.Format(Resource.IDS_ERR_NOT_INPUT_DEVICE_MODE, 1);
                MessageBox.Show(this, str,
                                Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return true;
            }
            else if (this.sensLvCombo.SelectedIndex == -1)
            {
                this.sensLvCombo.Focus();

                // The shared settings pass 0 as the format argument.
                str = String.Format(Resource.IDS_ERR_NOT_INPUT_SENSING_LV, 0);
                MessageBox.Show(this, str,
                                Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return true;
            }
            else if (this.ch0ChangeByteCombo.SelectedIndex == -1)
            {
                this.ch0ChangeByteCombo.Focus();

                str = String.Format(Resource.IDS_ERR_NOT_INPUT_CHANGE_BYTE, 0);
                MessageBox.Show(this, str,
                                Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return true;
            }
            else if (this.ch1ChangeByteCombo.SelectedIndex == -1)
            {
                this.ch1ChangeByteCombo.Focus();

                str = String.Format(Resource.IDS_ERR_NOT_INPUT_CHANGE_BYTE, 1);
                MessageBox.Show(this, str,
                                Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return true;
            }
            else if (this.useCHSettingCombo.SelectedIndex == -1)
            {
                this.useCHSettingCombo.Focus();

                str = String.Format(Resource.IDS_ERR_NOT_INPUT_USE_CH, 0);
                MessageBox.Show(this, str,
                                Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return true;
            }
            else if (this.deviceChangeCombo.SelectedIndex == -1)
            {
                this.deviceChangeCombo.Focus();

                str = String.Format(Resource.IDS_ERR_NOT_INPUT_DEVICE_CHANGE, 0);
                MessageBox.Show(this, str,
                                Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return true;
            }
            else if (mUnitID < 1536 && this.sensBitCombo.SelectedIndex == -1)
            {
                // Required only for unit IDs below 1536, where UpdatePage enables this group.
                this.sensBitCombo.Focus();

                str = String.Format(Resource.IDS_ERR_NOT_INPUT_SENS_BIT_COMM, 0);
                MessageBox.Show(this, str,
                                Resource.IDS_TITLE_IOL_LINKER_MESSAGE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return true;
            }

            // False lets writeButton_Click go on to its communication-mode check.
            return false;
        }

        /// <summary>
        /// Mirrors channel 0's change-byte value into its read-only box, or blanks it when nothing
        /// is selected.
        /// </summary>
        private void ch0ChangeByteCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.ch0ChangeByteCombo.SelectedIndex != -1)
            {
                this.ch0ChangeByteText.Text = this.ch0ChangeByteCombo.SelectedValue.ToString();
            }
            else
            {
                this.ch0ChangeByteText.Text = "";
            }
        }

        /// <summary>
        /// The same mirroring for channel 1's change byte.
        /// </summary>
        private void ch1ChangeByteCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.ch1ChangeByteCombo.SelectedIndex != -1)
            {
                this.ch1ChangeByteText.Text = this.ch1ChangeByteCombo.SelectedValue.ToString();
            }
            else
            {
                this.ch1ChangeByteText.Text = "";
            }
        }

        /// <summary>
        /// The same mirroring for the CH use setting.
        /// </summary>
        private void useCHSettingCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.useCHSettingCombo.SelectedIndex != -1)
            {
                this.useCHSettingText.Text = this.useCHSettingCombo.SelectedValue.ToString();
            }
            else
            {
                this.useCHSettingText.Text = "";
            }
        }

        /// <summary>
        /// The same mirroring for the device change setting.
        /// </summary>
        private void deviceChangeCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.deviceChangeCombo.SelectedIndex != -1)
            {
                this.deviceChangeText.Text = this.deviceChangeCombo.SelectedValue.ToString();
            }
            else
            {
                this.deviceChangeText.Text = "";
            }
        }

        /// <summary>
        /// The same mirroring for the sensor bit, which also fires when the combo is set while its
        /// group is disabled.
        /// </summary>
        private void sensBitCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.sensBitCombo.SelectedIndex != -1)
            {
                this.sensBitText.Text = this.sensBitCombo.SelectedValue.ToString();
            }
            else
            {
                this.sensBitText.Text = "";
            }
        }

        /// <summary>
        /// Public entry point for a device read without readButton_Click's confirmation dialogs.
        /// The stored record is looked up with the arguments, while the device read, the store and
        /// the page update use the page's current mStartIoNum and mUnitID.
        /// </summary>
        public void ReadLinkerSettingPage1(string strStartIoNum, int lUnitID)
        {
            // With nothing stored for the linker, the read fills a new record.
            var set1Info = DataManager.SelectLinkerSetting1Info(strStartIoNum, lUnitID) ?? new LinkerSetting1Info();
            // The overlay is shown with its controls disabled; the UI-thread continuation
            // re-enables and hides it.
            ProcessingMessage.Instance.EnabledControl = false;
            ProcessingMessage.Instance.messageText = Resource.IDS_PROCESSINGDLG_MESSAGE3;
            ProcessingMessage.Instance.Visible = true;

            Task.Run(() =>
            {
                // Fills set1Info in place; when a stored record was found, this is the object
                // DataManager returned.
                int funcRslt = SequencerManager.ReadLinkerSeting1(mStartIoNum, (UInt16)mUnitID, set1Info);

                this.Invoke((Action)(() =>
                {
                    ProcessingMessage.Instance.EnabledControl = true;
                    ProcessingMessage.Instance.Visible = false;

                    // Timeout and other failures are reported separately, and neither stores
                    // anything.
                    if (funcRslt == (int)SequencerManager.EnumResult.TIMEOUT_ERR)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_ASLINK_MASTER_INQUIRY_TIMEOUT,
                                        Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                    else if (funcRslt != 0)
                    {
                        MessageBox.Show(this, Resource.IDS_ERR_READ_FAILED,
                                        Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                    else
                    {
                        // On success the record is tagged Read, range-checked, and the message is
                        // chosen by whether any value was reset.
                        set1Info.state = LinkerSetting1Info.SettingState.Read;
                        if (CheckLinkerSetting1(set1Info))
                        {
                            MessageBox.Show(this, Resource.IDS_ERR_READ_DATA_INVALID,
                                            Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(this, Resource.IDS_MSG_SETTING_READ_SUCCESS,
                                            Resource.IDS_TITLE_PARAMETER_LIST_MESSAGE,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                        }
                        // Stored under the page's current key.
                        DataManager.AddIolLinkerInfo(mStartIoNum, mUnitID, set1Info);

                        // Same current-record handling as the other reads: with nothing loaded,
                        // mSet1Info is adopted before the values are passed in.
                        if (mNowSet1Info == null)
                        {
                            mNowSet1Info = mSet1Info;
                        }
                        this.mNowSet1Info.SetLinkerSetting1Info(set1Info);

                        this.UpdatePage();
                    }
                }));
            });
            // Runs right after the task is scheduled, not after the read finishes.
            mainForm.cancelFlag = false;
        }

        /// <summary>
        /// Standard disposal: on explicit disposal the components container is released, then the
        /// base class disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, applies the localized layout and text from the resources, and
        /// wires the events: both buttons to their click handlers, each combo's
        /// SelectedValueChanged to its mirroring handler, the delay boxes' KeyDown, KeyPress and
        /// Leave, and the page's Load to LinkerSettingPage1_Load. The combos use DropDownList
        /// style, so only bound rows can be chosen and no free text. The mirrored value boxes are
        /// read-only. Layout stays suspended while the controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinkerSettingPage1));
            this.writeButton = new Button();
            this.readButton = new Button();
            this.sensLvGroup = new GroupBox();
            this.sensLvText = new TextBox();
            this.sensLvLabel2 = new Label();
            this.sensLvLabel1 = new Label();
            this.sensLvCombo = new ComboBox();
            this.ch1DevModeGroup = new GroupBox();
            this.ch1DevModeText = new TextBox();
            this.ch1DevModeLabel2 = new Label();
            this.ch1DevModeLabel1 = new Label();
            this.ch1DevModeCombo = new ComboBox();
            this.ch0DevModeGroup = new GroupBox();
            this.ch0DevModeText = new TextBox();
            this.ch0DevModeLabel2 = new Label();
            this.ch0DevModeLabel1 = new Label();
            this.ch0DevModeCombo = new ComboBox();
            this.ch1IoDelayGroup = new GroupBox();
            this.ch1IoDelayLabel3 = new Label();
            this.ch1IoDelayText = new TextBox();
            this.ch1IoDelayLabel2 = new Label();
            this.ch1IoDelayLabel1 = new Label();
            this.ch0IoDelayGroup = new GroupBox();
            this.ch0IoDelayLabel3 = new Label();
            this.ch0IoDelayText = new TextBox();
            this.ch0IoDelayLabel2 = new Label();
            this.ch0IoDelayLabel1 = new Label();
            this.ch1DigTimeGroup = new GroupBox();
            this.ch1DigTimeText = new TextBox();
            this.ch1DigTimeLabel2 = new Label();
            this.ch1DigTimeLabel1 = new Label();
            this.ch1DigTimeCombo = new ComboBox();
            this.ch0DigTimeGroup = new GroupBox();
            this.ch0DigTimeText = new TextBox();
            this.ch0DigTimeLabel2 = new Label();
            this.ch0DigTimeLabel1 = new Label();
            this.ch0DigTimeCombo = new ComboBox();
            this.ch1CommModeGroup = new GroupBox();
            this.ch1CommModeText = new TextBox();
            this.ch1CommModeLabel2 = new Label();
            this.ch1CommModeLabel1 = new Label();
            this.ch1CommModeCombo = new ComboBox();
            this.ch0CommModeGroup = new GroupBox();
            this.ch0CommModeText = new TextBox();
            this.ch0CommModeLabel2 = new Label();
            this.ch0CommModeLabel1 = new Label();
            this.ch0CommModeCombo = new ComboBox();
            this.ch0ChangeByteGroup = new GroupBox();
            this.ch0ChangeByteText = new TextBox();
            this.ch0ChangeByteLabel2 = new Label();
            this.ch0ChangeByteLabel1 = new Label();
            this.ch0ChangeByteCombo = new ComboBox();
            this.useCHSettingGroup = new GroupBox();
            this.useCHSettingText = new TextBox();
            this.useCHSettingLabel2 = new Label();
            this.useCHSettingLabel1 = new Label();
            this.useCHSettingCombo = new ComboBox();
            this.ch1ChangeByteGroup = new GroupBox();
            this.ch1ChangeByteText = new TextBox();
            this.ch1ChangeByteLabel2 = new Label();
            this.ch1ChangeByteLabel1 = new Label();
            this.ch1ChangeByteCombo = new ComboBox();
            this.deviceChangeGroup = new GroupBox();
            this.deviceChangeText = new TextBox();
            this.deviceChangeLabel2 = new Label();
            this.deviceChangeLabel1 = new Label();
            this.deviceChangeCombo = new ComboBox();
            this.sensBitCommGroup = new GroupBox();
            this.sensBitText = new TextBox();
            this.sensBitLabel2 = new Label();
            this.sensBitLabel1 = new Label();
            this.sensBitCombo = new ComboBox();
            this.sensLvGroup.SuspendLayout();
            this.ch1DevModeGroup.SuspendLayout();
            this.ch0DevModeGroup.SuspendLayout();
            this.ch1IoDelayGroup.SuspendLayout();
            this.ch0IoDelayGroup.SuspendLayout();
            this.ch1DigTimeGroup.SuspendLayout();
            this.ch0DigTimeGroup.SuspendLayout();
            this.ch1CommModeGroup.SuspendLayout();
            this.ch0CommModeGroup.SuspendLayout();
            this.ch0ChangeByteGroup.SuspendLayout();
            this.useCHSettingGroup.SuspendLayout();
            this.ch1ChangeByteGroup.SuspendLayout();
            this.deviceChangeGroup.SuspendLayout();
            this.sensBitCommGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // writeButton
            // 
            resources.ApplyResources(this.writeButton, "writeButton");
            this.writeButton.Name = "writeButton";
            this.writeButton.UseVisualStyleBackColor = true;
            this.writeButton.Click += new EventHandler(this.writeButton_Click);
            // 
            // readButton
            // 
            resources.ApplyResources(this.readButton, "readButton");
            this.readButton.Name = "readButton";
            this.readButton.UseVisualStyleBackColor = true;
            this.readButton.Click += new EventHandler(this.readButton_Click);
            // 
            // sensLvGroup
            // 
            this.sensLvGroup.Controls.Add(this.sensLvText);
            this.sensLvGroup.Controls.Add(this.sensLvLabel2);
            this.sensLvGroup.Controls.Add(this.sensLvLabel1);
            this.sensLvGroup.Controls.Add(this.sensLvCombo);
            resources.ApplyResources(this.sensLvGroup, "sensLvGroup");
            this.sensLvGroup.Name = "sensLvGroup";
            this.sensLvGroup.TabStop = false;
            // 
            // sensLvText
            // 
            resources.ApplyResources(this.sensLvText, "sensLvText");
            this.sensLvText.Name = "sensLvText";
            this.sensLvText.ReadOnly = true;
            // 
            // sensLvLabel2
            // 
            resources.ApplyResources(this.sensLvLabel2, "sensLvLabel2");
            this.sensLvLabel2.Name = "sensLvLabel2";
            // 
            // sensLvLabel1
            // 
            resources.ApplyResources(this.sensLvLabel1, "sensLvLabel1");
            this.sensLvLabel1.Name = "sensLvLabel1";
            // 
            // sensLvCombo
            // 
            this.sensLvCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sensLvCombo.FormattingEnabled = true;
            resources.ApplyResources(this.sensLvCombo, "sensLvCombo");
            this.sensLvCombo.Name = "sensLvCombo";
            this.sensLvCombo.SelectedValueChanged += new EventHandler(this.sensLvCombo_SelectedValueChanged);
            // 
            // ch1DevModeGroup
            // 
            this.ch1DevModeGroup.Controls.Add(this.ch1DevModeText);
            this.ch1DevModeGroup.Controls.Add(this.ch1DevModeLabel2);
            this.ch1DevModeGroup.Controls.Add(this.ch1DevModeLabel1);
            this.ch1DevModeGroup.Controls.Add(this.ch1DevModeCombo);
            resources.ApplyResources(this.ch1DevModeGroup, "ch1DevModeGroup");
            this.ch1DevModeGroup.Name = "ch1DevModeGroup";
            this.ch1DevModeGroup.TabStop = false;
            // 
            // ch1DevModeText
            // 
            resources.ApplyResources(this.ch1DevModeText, "ch1DevModeText");
            this.ch1DevModeText.Name = "ch1DevModeText";
            this.ch1DevModeText.ReadOnly = true;
            // 
            // ch1DevModeLabel2
            // 
            resources.ApplyResources(this.ch1DevModeLabel2, "ch1DevModeLabel2");
            this.ch1DevModeLabel2.Name = "ch1DevModeLabel2";
            // 
            // ch1DevModeLabel1
            // 
            resources.ApplyResources(this.ch1DevModeLabel1, "ch1DevModeLabel1");
            this.ch1DevModeLabel1.Name = "ch1DevModeLabel1";
            // 
            // ch1DevModeCombo
            // 
            this.ch1DevModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ch1DevModeCombo.FormattingEnabled = true;
            resources.ApplyResources(this.ch1DevModeCombo, "ch1DevModeCombo");
            this.ch1DevModeCombo.Name = "ch1DevModeCombo";
            this.ch1DevModeCombo.SelectedValueChanged += new EventHandler(this.ch1DevModeCombo_SelectedValueChanged);
            // 
            // ch0DevModeGroup
            // 
            this.ch0DevModeGroup.Controls.Add(this.ch0DevModeText);
            this.ch0DevModeGroup.Controls.Add(this.ch0DevModeLabel2);
            this.ch0DevModeGroup.Controls.Add(this.ch0DevModeLabel1);
            this.ch0DevModeGroup.Controls.Add(this.ch0DevModeCombo);
            resources.ApplyResources(this.ch0DevModeGroup, "ch0DevModeGroup");
            this.ch0DevModeGroup.Name = "ch0DevModeGroup";
            this.ch0DevModeGroup.TabStop = false;
            // 
            // ch0DevModeText
            // 
            resources.ApplyResources(this.ch0DevModeText, "ch0DevModeText");
            this.ch0DevModeText.Name = "ch0DevModeText";
            this.ch0DevModeText.ReadOnly = true;
            // 
            // ch0DevModeLabel2
            // 
            resources.ApplyResources(this.ch0DevModeLabel2, "ch0DevModeLabel2");
            this.ch0DevModeLabel2.Name = "ch0DevModeLabel2";
            // 
            // ch0DevModeLabel1
            // 
            resources.ApplyResources(this.ch0DevModeLabel1, "ch0DevModeLabel1");
            this.ch0DevModeLabel1.Name = "ch0DevModeLabel1";
            // 
            // ch0DevModeCombo
            // 
            this.ch0DevModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ch0DevModeCombo.FormattingEnabled = true;
            resources.ApplyResources(this.ch0DevModeCombo, "ch0DevModeCombo");
            this.ch0DevModeCombo.Name = "ch0DevModeCombo";
            this.ch0DevModeCombo.SelectedValueChanged += new EventHandler(this.ch0DevModeCombo_SelectedValueChanged);
            // 
            // ch1IoDelayGroup
            // 
            this.ch1IoDelayGroup.Controls.Add(this.ch1IoDelayLabel3);
            this.ch1IoDelayGroup.Controls.Add(this.ch1IoDelayText);
            this.ch1IoDelayGroup.Controls.Add(this.ch1IoDelayLabel2);
            this.ch1IoDelayGroup.Controls.Add(this.ch1IoDelayLabel1);
            resources.ApplyResources(this.ch1IoDelayGroup, "ch1IoDelayGroup");
            this.ch1IoDelayGroup.Name = "ch1IoDelayGroup";
            this.ch1IoDelayGroup.TabStop = false;
            // 
            // ch1IoDelayLabel3
            // 
            resources.ApplyResources(this.ch1IoDelayLabel3, "ch1IoDelayLabel3");
            this.ch1IoDelayLabel3.Name = "ch1IoDelayLabel3";
            // 
            // ch1IoDelayText
            // 
            resources.ApplyResources(this.ch1IoDelayText, "ch1IoDelayText");
            this.ch1IoDelayText.Name = "ch1IoDelayText";
            this.ch1IoDelayText.KeyDown += new KeyEventHandler(this.ch1IoDelayText_KeyDown);
            this.ch1IoDelayText.KeyPress += new KeyPressEventHandler(this.ch1IoDelayText_KeyPress);
            this.ch1IoDelayText.Leave += new EventHandler(this.ch1IoDelayText_Leave);
            // 
            // ch1IoDelayLabel2
            // 
            resources.ApplyResources(this.ch1IoDelayLabel2, "ch1IoDelayLabel2");
            this.ch1IoDelayLabel2.Name = "ch1IoDelayLabel2";
            // 
            // ch1IoDelayLabel1
            // 
            resources.ApplyResources(this.ch1IoDelayLabel1, "ch1IoDelayLabel1");
            this.ch1IoDelayLabel1.Name = "ch1IoDelayLabel1";
            // 
            // ch0IoDelayGroup
            // 
            this.ch0IoDelayGroup.Controls.Add(this.ch0IoDelayLabel3);
            this.ch0IoDelayGroup.Controls.Add(this.ch0IoDelayText);
            this.ch0IoDelayGroup.Controls.Add(this.ch0IoDelayLabel2);
            this.ch0IoDelayGroup.Controls.Add(this.ch0IoDelayLabel1);
            resources.ApplyResources(this.ch0IoDelayGroup, "ch0IoDelayGroup");
            this.ch0IoDelayGroup.Name = "ch0IoDelayGroup";
            this.ch0IoDelayGroup.TabStop = false;
            // 
            // ch0IoDelayLabel3
            // 
            resources.ApplyResources(this.ch0IoDelayLabel3, "ch0IoDelayLabel3");
            this.ch0IoDelayLabel3.Name = "ch0IoDelayLabel3";
            // 
            // ch0IoDelayText
            // 
            resources.ApplyResources(this.ch0IoDelayText, "ch0IoDelayText");
            this.ch0IoDelayText.Name = "ch0IoDelayText";
            this.ch0IoDelayText.KeyDown += new KeyEventHandler(this.ch0IoDelayText_KeyDown);
            this.ch0IoDelayText.KeyPress += new KeyPressEventHandler(this.ch0IoDelayText_KeyPress);
            this.ch0IoDelayText.Leave += new EventHandler(this.ch0IoDelayText_Leave);
            // 
            // ch0IoDelayLabel2
            // 
            resources.ApplyResources(this.ch0IoDelayLabel2, "ch0IoDelayLabel2");
            this.ch0IoDelayLabel2.Name = "ch0IoDelayLabel2";
            // 
            // ch0IoDelayLabel1
            // 
            resources.ApplyResources(this.ch0IoDelayLabel1, "ch0IoDelayLabel1");
            this.ch0IoDelayLabel1.Name = "ch0IoDelayLabel1";
            // 
            // ch1DigTimeGroup
            // 
            this.ch1DigTimeGroup.Controls.Add(this.ch1DigTimeText);
            this.ch1DigTimeGroup.Controls.Add(this.ch1DigTimeLabel2);
            this.ch1DigTimeGroup.Controls.Add(this.ch1DigTimeLabel1);
            this.ch1DigTimeGroup.Controls.Add(this.ch1DigTimeCombo);
            resources.ApplyResources(this.ch1DigTimeGroup, "ch1DigTimeGroup");
            this.ch1DigTimeGroup.Name = "ch1DigTimeGroup";
            this.ch1DigTimeGroup.TabStop = false;
            // 
            // ch1DigTimeText
            // 
            resources.ApplyResources(this.ch1DigTimeText, "ch1DigTimeText");
            this.ch1DigTimeText.Name = "ch1DigTimeText";
            this.ch1DigTimeText.ReadOnly = true;
            // 
            // ch1DigTimeLabel2
            // 
            resources.ApplyResources(this.ch1DigTimeLabel2, "ch1DigTimeLabel2");
            this.ch1DigTimeLabel2.Name = "ch1DigTimeLabel2";
            // 
            // ch1DigTimeLabel1
            // 
            resources.ApplyResources(this.ch1DigTimeLabel1, "ch1DigTimeLabel1");
            this.ch1DigTimeLabel1.Name = "ch1DigTimeLabel1";
            // 
            // ch1DigTimeCombo
            // 
            this.ch1DigTimeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ch1DigTimeCombo.FormattingEnabled = true;
            resources.ApplyResources(this.ch1DigTimeCombo, "ch1DigTimeCombo");
            this.ch1DigTimeCombo.Name = "ch1DigTimeCombo";
            this.ch1DigTimeCombo.SelectedValueChanged += new EventHandler(this.ch1DigTimeCombo_SelectedValueChanged);
            // 
            // ch0DigTimeGroup
            // 
            this.ch0DigTimeGroup.Controls.Add(this.ch0DigTimeText);
            this.ch0DigTimeGroup.Controls.Add(this.ch0DigTimeLabel2);
            this.ch0DigTimeGroup.Controls.Add(this.ch0DigTimeLabel1);
            this.ch0DigTimeGroup.Controls.Add(this.ch0DigTimeCombo);
            resources.ApplyResources(this.ch0DigTimeGroup, "ch0DigTimeGroup");
            this.ch0DigTimeGroup.Name = "ch0DigTimeGroup";
            this.ch0DigTimeGroup.TabStop = false;
            // 
            // ch0DigTimeText
            // 
            resources.ApplyResources(this.ch0DigTimeText, "ch0DigTimeText");
            this.ch0DigTimeText.Name = "ch0DigTimeText";
            this.ch0DigTimeText.ReadOnly = true;
            // 
            // ch0DigTimeLabel2
            // 
            resources.ApplyResources(this.ch0DigTimeLabel2, "ch0DigTimeLabel2");
            this.ch0DigTimeLabel2.Name = "ch0DigTimeLabel2";
            // 
            // ch0DigTimeLabel1
            // 
            resources.ApplyResources(this.ch0DigTimeLabel1, "ch0DigTimeLabel1");
            this.ch0DigTimeLabel1.Name = "ch0DigTimeLabel1";
            // 
            // ch0DigTimeCombo
            // 
            this.ch0DigTimeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ch0DigTimeCombo.FormattingEnabled = true;
            resources.ApplyResources(this.ch0DigTimeCombo, "ch0DigTimeCombo");
            this.ch0DigTimeCombo.Name = "ch0DigTimeCombo";
            this.ch0DigTimeCombo.SelectedValueChanged += new EventHandler(this.ch0DigTimeCombo_SelectedValueChanged);
            // 
            // ch1CommModeGroup
            // 
            this.ch1CommModeGroup.Controls.Add(this.ch1CommModeText);
            this.ch1CommModeGroup.Controls.Add(this.ch1CommModeLabel2);
            this.ch1CommModeGroup.Controls.Add(this.ch1CommModeLabel1);
            this.ch1CommModeGroup.Controls.Add(this.ch1CommModeCombo);
            resources.ApplyResources(this.ch1CommModeGroup, "ch1CommModeGroup");
            this.ch1CommModeGroup.Name = "ch1CommModeGroup";
            this.ch1CommModeGroup.TabStop = false;
            // 
            // ch1CommModeText
            // 
            resources.ApplyResources(this.ch1CommModeText, "ch1CommModeText");
            this.ch1CommModeText.Name = "ch1CommModeText";
            this.ch1CommModeText.ReadOnly = true;
            // 
            // ch1CommModeLabel2
            // 
            resources.ApplyResources(this.ch1CommModeLabel2, "ch1CommModeLabel2");
            this.ch1CommModeLabel2.Name = "ch1CommModeLabel2";
            // 
            // ch1CommModeLabel1
            // 
            resources.ApplyResources(this.ch1CommModeLabel1, "ch1CommModeLabel1");
            this.ch1CommModeLabel1.Name = "ch1CommModeLabel1";
            // 
            // ch1CommModeCombo
            // 
            this.ch1CommModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ch1CommModeCombo.FormattingEnabled = true;
            resources.ApplyResources(this.ch1CommModeCombo, "ch1CommModeCombo");
            this.ch1CommModeCombo.Name = "ch1CommModeCombo";
            this.ch1CommModeCombo.SelectedValueChanged += new EventHandler(this.ch1CommModeCombo_SelectedValueChanged);
            // 
            // ch0CommModeGroup
            // 
            this.ch0CommModeGroup.Controls.Add(this.ch0CommModeText);
            this.ch0CommModeGroup.Controls.Add(this.ch0CommModeLabel2);
            this.ch0CommModeGroup.Controls.Add(this.ch0CommModeLabel1);
            this.ch0CommModeGroup.Controls.Add(this.ch0CommModeCombo);
            resources.ApplyResources(this.ch0CommModeGroup, "ch0CommModeGroup");
            this.ch0CommModeGroup.Name = "ch0CommModeGroup";
            this.ch0CommModeGroup.TabStop = false;
            // 
            // ch0CommModeText
            // 
            resources.ApplyResources(this.ch0CommModeText, "ch0CommModeText");
            this.ch0CommModeText.Name = "ch0CommModeText";
            this.ch0CommModeText.ReadOnly = true;
            // 
            // ch0CommModeLabel2
            // 
            resources.ApplyResources(this.ch0CommModeLabel2, "ch0CommModeLabel2");
            this.ch0CommModeLabel2.Name = "ch0CommModeLabel2";
            // 
            // ch0CommModeLabel1
            // 
            resources.ApplyResources(this.ch0CommModeLabel1, "ch0CommModeLabel1");
            this.ch0CommModeLabel1.Name = "ch0CommModeLabel1";
            // 
            // ch0CommModeCombo
            // 
            this.ch0CommModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ch0CommModeCombo.DropDownWidth = 385;
            this.ch0CommModeCombo.FormattingEnabled = true;
            resources.ApplyResources(this.ch0CommModeCombo, "ch0CommModeCombo");
            this.ch0CommModeCombo.Name = "ch0CommModeCombo";
            this.ch0CommModeCombo.SelectedValueChanged += new EventHandler(this.ch0CommModeCombo_SelectedValueChanged);
            // 
            // ch0ChangeByteGroup
            // 
            this.ch0ChangeByteGroup.Controls.Add(this.ch0ChangeByteText);
            this.ch0ChangeByteGroup.Controls.Add(this.ch0ChangeByteLabel2);
            this.ch0ChangeByteGroup.Controls.Add(this.ch0ChangeByteLabel1);
            this.ch0ChangeByteGroup.Controls.Add(this.ch0ChangeByteCombo);
            resources.ApplyResources(this.ch0ChangeByteGroup, "ch0ChangeByteGroup");
            this.ch0ChangeByteGroup.Name = "ch0ChangeByteGroup";
            this.ch0ChangeByteGroup.TabStop = false;
            // 
            // ch0ChangeByteText
            // 
            resources.ApplyResources(this.ch0ChangeByteText, "ch0ChangeByteText");
            this.ch0ChangeByteText.Name = "ch0ChangeByteText";
            this.ch0ChangeByteText.ReadOnly = true;
            // 
            // ch0ChangeByteLabel2
            // 
            resources.ApplyResources(this.ch0ChangeByteLabel2, "ch0ChangeByteLabel2");
            this.ch0ChangeByteLabel2.Name = "ch0ChangeByteLabel2";
            // 
            // ch0ChangeByteLabel1
            // 
            resources.ApplyResources(this.ch0ChangeByteLabel1, "ch0ChangeByteLabel1");
            this.ch0ChangeByteLabel1.Name = "ch0ChangeByteLabel1";
            // 
            // ch0ChangeByteCombo
            // 
            this.ch0ChangeByteCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ch0ChangeByteCombo.FormattingEnabled = true;
            resources.ApplyResources(this.ch0ChangeByteCombo, "ch0ChangeByteCombo");
            this.ch0ChangeByteCombo.Name = "ch0ChangeByteCombo";
            this.ch0ChangeByteCombo.SelectedValueChanged += new EventHandler(this.ch0ChangeByteCombo_SelectedValueChanged);
            // 
            // useCHSettingGroup
            // 
            this.useCHSettingGroup.Controls.Add(this.useCHSettingText);
            this.useCHSettingGroup.Controls.Add(this.useCHSettingLabel2);
            this.useCHSettingGroup.Controls.Add(this.useCHSettingLabel1);
            this.useCHSettingGroup.Controls.Add(this.useCHSettingCombo);
            resources.ApplyResources(this.useCHSettingGroup, "useCHSettingGroup");
            this.useCHSettingGroup.Name = "useCHSettingGroup";
            this.useCHSettingGroup.TabStop = false;
            // 
            // useCHSettingText
            // 
            resources.ApplyResources(this.useCHSettingText, "useCHSettingText");
            this.useCHSettingText.Name = "useCHSettingText";
            this.useCHSettingText.ReadOnly = true;
            // 
            // useCHSettingLabel2
            // 
            resources.ApplyResources(this.useCHSettingLabel2, "useCHSettingLabel2");
            this.useCHSettingLabel2.Name = "useCHSettingLabel2";
            // 
            // useCHSettingLabel1
            // 
            resources.ApplyResources(this.useCHSettingLabel1, "useCHSettingLabel1");
            this.useCHSettingLabel1.Name = "useCHSettingLabel1";
            // 
            // useCHSettingCombo
            // 
            this.useCHSettingCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.useCHSettingCombo.FormattingEnabled = true;
            resources.ApplyResources(this.useCHSettingCombo, "useCHSettingCombo");
            this.useCHSettingCombo.Name = "useCHSettingCombo";
            this.useCHSettingCombo.SelectedValueChanged += new EventHandler(this.useCHSettingCombo_SelectedValueChanged);
            // 
            // ch1ChangeByteGroup
            // 
            this.ch1ChangeByteGroup.Controls.Add(this.ch1ChangeByteText);
            this.ch1ChangeByteGroup.Controls.Add(this.ch1ChangeByteLabel2);
            this.ch1ChangeByteGroup.Controls.Add(this.ch1ChangeByteLabel1);
            this.ch1ChangeByteGroup.Controls.Add(this.ch1ChangeByteCombo);
            resources.ApplyResources(this.ch1ChangeByteGroup, "ch1ChangeByteGroup");
            this.ch1ChangeByteGroup.Name = "ch1ChangeByteGroup";
            this.ch1ChangeByteGroup.TabStop = false;
            // 
            // ch1ChangeByteText
            // 
            resources.ApplyResources(this.ch1ChangeByteText, "ch1ChangeByteText");
            this.ch1ChangeByteText.Name = "ch1ChangeByteText";
            this.ch1ChangeByteText.ReadOnly = true;
            // 
            // ch1ChangeByteLabel2
            // 
            resources.ApplyResources(this.ch1ChangeByteLabel2, "ch1ChangeByteLabel2");
            this.ch1ChangeByteLabel2.Name = "ch1ChangeByteLabel2";
            // 
            // ch1ChangeByteLabel1
            // 
            resources.ApplyResources(this.ch1ChangeByteLabel1, "ch1ChangeByteLabel1");
            this.ch1ChangeByteLabel1.Name = "ch1ChangeByteLabel1";
            // 
            // ch1ChangeByteCombo
            // 
            this.ch1ChangeByteCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ch1ChangeByteCombo.FormattingEnabled = true;
            resources.ApplyResources(this.ch1ChangeByteCombo, "ch1ChangeByteCombo");
            this.ch1ChangeByteCombo.Name = "ch1ChangeByteCombo";
            this.ch1ChangeByteCombo.SelectedValueChanged += new EventHandler(this.ch1ChangeByteCombo_SelectedValueChanged);
            // 
            // deviceChangeGroup
            // 
            this.deviceChangeGroup.Controls.Add(this.deviceChangeText);
            this.deviceChangeGroup.Controls.Add(this.deviceChangeLabel2);
            this.deviceChangeGroup.Controls.Add(this.deviceChangeLabel1);
            this.deviceChangeGroup.Controls.Add(this.deviceChangeCombo);
            resources.ApplyResources(this.deviceChangeGroup, "deviceChangeGroup");
            this.deviceChangeGroup.Name = "deviceChangeGroup";
            this.deviceChangeGroup.TabStop = false;
            // 
            // deviceChangeText
            // 
            resources.ApplyResources(this.deviceChangeText, "deviceChangeText");
            this.deviceChangeText.Name = "deviceChangeText";
            this.deviceChangeText.ReadOnly = true;
            // 
            // deviceChangeLabel2
            // 
            resources.ApplyResources(this.deviceChangeLabel2, "deviceChangeLabel2");
            this.deviceChangeLabel2.Name = "deviceChangeLabel2";
            // 
            // deviceChangeLabel1
            // 
            resources.ApplyResources(this.deviceChangeLabel1, "deviceChangeLabel1");
            this.deviceChangeLabel1.Name = "deviceChangeLabel1";
            // 
            // deviceChangeCombo
            // 
            this.deviceChangeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.deviceChangeCombo.FormattingEnabled = true;
            resources.ApplyResources(this.deviceChangeCombo, "deviceChangeCombo");
            this.deviceChangeCombo.Name = "deviceChangeCombo";
            this.deviceChangeCombo.SelectedValueChanged += new EventHandler(this.deviceChangeCombo_SelectedValueChanged);
            // 
            // sensBitCommGroup
            // 
            this.sensBitCommGroup.Controls.Add(this.sensBitText);
            this.sensBitCommGroup.Controls.Add(this.sensBitLabel2);
            this.sensBitCommGroup.Controls.Add(this.sensBitLabel1);
            this.sensBitCommGroup.Controls.Add(this.sensBitCombo);
            resources.ApplyResources(this.sensBitCommGroup, "sensBitCommGroup");
            this.sensBitCommGroup.Name = "sensBitCommGroup";
            this.sensBitCommGroup.TabStop = false;
            // 
            // sensBitText
            // 
            resources.ApplyResources(this.sensBitText, "sensBitText");
            this.sensBitText.Name = "sensBitText";
            this.sensBitText.ReadOnly = true;
            // 
            // sensBitLabel2
            // 
            resources.ApplyResources(this.sensBitLabel2, "sensBitLabel2");
            this.sensBitLabel2.Name = "sensBitLabel2";
            // 
            // sensBitLabel1
            // 
            resources.ApplyResources(this.sensBitLabel1, "sensBitLabel1");
            this.sensBitLabel1.Name = "sensBitLabel1";
            // 
            // sensBitCombo
            // 
            this.sensBitCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sensBitCombo.FormattingEnabled = true;
            resources.ApplyResources(this.sensBitCombo, "sensBitCombo");
            this.sensBitCombo.Name = "sensBitCombo";
            this.sensBitCombo.SelectedValueChanged += new EventHandler(this.sensBitCombo_SelectedValueChanged);
            // 
            // LinkerSettingPage1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.sensBitCommGroup);
            this.Controls.Add(this.deviceChangeGroup);
            this.Controls.Add(this.ch1ChangeByteGroup);
            this.Controls.Add(this.writeButton);
            this.Controls.Add(this.readButton);
            this.Controls.Add(this.ch0ChangeByteGroup);
            this.Controls.Add(this.useCHSettingGroup);
            this.Controls.Add(this.sensLvGroup);
            this.Controls.Add(this.ch1DevModeGroup);
            this.Controls.Add(this.ch0DevModeGroup);
            this.Controls.Add(this.ch1IoDelayGroup);
            this.Controls.Add(this.ch0IoDelayGroup);
            this.Controls.Add(this.ch1DigTimeGroup);
            this.Controls.Add(this.ch0DigTimeGroup);
            this.Controls.Add(this.ch1CommModeGroup);
            this.Controls.Add(this.ch0CommModeGroup);
            this.Name = "LinkerSettingPage1";
            this.Load += new EventHandler(this.LinkerSettingPage1_Load);
            this.sensLvGroup.ResumeLayout(false);
            this.sensLvGroup.PerformLayout();
            this.ch1DevModeGroup.ResumeLayout(false);
            this.ch1DevModeGroup.PerformLayout();
            this.ch0DevModeGroup.ResumeLayout(false);
            this.ch0DevModeGroup.PerformLayout();
            this.ch1IoDelayGroup.ResumeLayout(false);
            this.ch1IoDelayGroup.PerformLayout();
            this.ch0IoDelayGroup.ResumeLayout(false);
            this.ch0IoDelayGroup.PerformLayout();
            this.ch1DigTimeGroup.ResumeLayout(false);
            this.ch1DigTimeGroup.PerformLayout();
            this.ch0DigTimeGroup.ResumeLayout(false);
            this.ch0DigTimeGroup.PerformLayout();
            this.ch1CommModeGroup.ResumeLayout(false);
            this.ch1CommModeGroup.PerformLayout();
            this.ch0CommModeGroup.ResumeLayout(false);
            this.ch0CommModeGroup.PerformLayout();
            this.ch0ChangeByteGroup.ResumeLayout(false);
            this.ch0ChangeByteGroup.PerformLayout();
            this.useCHSettingGroup.ResumeLayout(false);
            this.useCHSettingGroup.PerformLayout();
            this.ch1ChangeByteGroup.ResumeLayout(false);
            this.ch1ChangeByteGroup.PerformLayout();
            this.deviceChangeGroup.ResumeLayout(false);
            this.deviceChangeGroup.PerformLayout();
            this.sensBitCommGroup.ResumeLayout(false);
            this.sensBitCommGroup.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
