/*
 * Tests IollDeviceSettingForm against linker 0x200 and 0x201 devices. Open connects, then reads
 * both linker setting blocks and stores them in DataManager as the linker pages do. It then clicks
 * a device row and waits for the form's cyclic-read flag. Other helpers reach private controls by
 * name and load the on-request grid from comma-separated rows. Execute presses read/write buttons
 * while Ui.Answer confirms ParamRWMsgDlg and captures the result message box. WrittenOrder runs
 * the tests in declaration order against shared device state:
 * OnRequestData_ReadWriteAndReadOnlyError writes 0x01f4 back to index 64, and
 * ReadAll_FillsEveryObjectTheDeviceHas later expects that value.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IOLCfgTool.Communication;
using IOLCfgTool.DataManagement;
using Xunit;

namespace IOLCfgTool.Tests
{
    /// <summary>
    /// The IO-Link device form (IollDeviceSettingForm) on the stand-in's linker 0x200: process data,
    /// events, on-request data and the event detail dialog.
    /// </summary>
    [TestCaseOrderer("IOLCfgTool.Tests.WrittenOrder", "IOLCfgTool.Tests")]
    public class DeviceSettingTests
    {
        /// <summary>
        /// Connects, stores the linker's settings as the linker pages store them (the device form reads
        /// them), clicks the device row and waits for the first cyclic read.
        /// </summary>
        static IollDeviceSettingForm Open(Session session, int linkerIndex, int ch)
        {
            // Connects on every call. Cell 4 of the linker row holds its start I/O, and the unit
            // ID is 0x200 plus linkerIndex, e.g. index 1 gives 0x201.
            session.Connect(0, 0);
            var linker = session.CpuNode.Nodes[0].Nodes[linkerIndex];
            string start = (string)linker.Cells[4].Value;
            ushort id = (ushort)(0x200 + linkerIndex);
            var set1 = new LinkerSetting1Info();
            var set2 = new LinkerSetting2Info();
            // Both reads must return 0 before their results are stored for the device form to use.
            Assert.Equal(0, SequencerManager.ReadLinkerSeting1(start, id, set1));
            Assert.Equal(0, SequencerManager.ReadLinkerSeting2(start, id, set2));
            DataManager.AddIolLinkerInfo(start, id, set1);
            DataManager.AddIolLinkerInfo(start, id, set2);
            // ch picks the device row under the chosen linker.
            Ui.Call(session.Form, "CellClickUnitListGrid", session.RowOf(linker.Nodes[ch]));
            var form = Ui.Field<IollDeviceSettingForm>(session.Form, "mIoLinkSetForm");
            // Fails the test with "no cyclic read" if the form never sets cycleReadFlag.
            Assert.True(Ui.PumpUntil(() => Ui.Field<bool>(form, "cycleReadFlag")), "no cyclic read");
            return form;
        }

        static string Text(Form form, string name) { return Ui.Field<TextBox>(form, name).Text; }

        static DataGridView Grid(Form form) { return Ui.Field<DataGridView>(form, "odListGrid"); }

        static void Click(Form form, string name)
        {
            object control = Ui.Field<object>(form, name);
            // Only radio buttons and buttons are expected; any other control type throws
            // InvalidCastException at the cast.
            if (control is RadioButton) ((RadioButton)control).PerformClick(); else ((Button)control).PerformClick();
        }

        /// <summary>Runs the read/write (or read-all) button: confirms, waits, and returns the message shown.</summary>
        static string Execute(Form form, string button)
        {
            string message = null;
            // The ParamRWMsgDlg confirmation is accepted without being recorded. The first message
            // box with text is recorded and closed, so Execute returns the result message, not the
            // confirmation.
            using (Ui.Answer(f => f is ParamRWMsgDlg ? Ui.Close(f, DialogResult.OK)
                : Ui.MessageText(f) != null && (message = Ui.MessageText(f)) != null && Ui.Close(f, DialogResult.OK)))
            {
                Click(form, button);
                // Pumps messages until the result box has appeared, so the read or write has
                // finished before the caller checks the grid.
                Assert.True(Ui.PumpUntil(() => message != null), "no result message");
            }
            return message;
        }

        static string[] Rows(Form form, string grid = "odListGrid")
        {
            // Skips the new-row placeholder and joins each row's cells with commas. string.Join
            // writes null as empty, so a row ("65", null, "") becomes "65,,".
            return Ui.Field<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
        }

        static void SetRows(Form form, params string[] rows)
        {
            // Each string is split on commas into one cell per column. "64,0," gives an empty data
            // cell, which is what a read fills.
            Grid(form).Rows.Clear();
            foreach (string row in rows) Grid(form).Rows.Add(row.Split(','));
        }

        [Fact]
        public void OpenDevice_ShowsProcessDataAndPendingEvent()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    var form = Open(session, 0, 0);
                    Assert.Equal(string.Format(Resource.IDS_TITLE_IOLL_DEVICEFORM, "0"), form.Text);
                    // Bits G0x0000 = 0x0005: IO1, IO2, Pin2; word +40 = 0x0123; sensing bit word 0.
                    Assert.Equal(new[] { "1", "0", "1" }, new[] { Text(form, "pdIo1Text"), Text(form, "pdIo2Text"), Text(form, "pdPin2Text") });
                    Assert.Equal("123", Text(form, "pdSens1Text"));
                    Assert.Equal("5", Text(form, "pdSensBitText"));
                    Assert.True(Ui.PumpUntil(() => Text(form, "eventCodeText") != ""), "no event");
                    Assert.Equal("1800", Text(form, "eventCodeText"));
                    // The event content is compared against the device-specific event text shown
                    // for code 1800.
                    Assert.Equal("デバイス固有イベント(センサ汚れ検出)", Text(form, "eventContText"));

                    var left = new EventDataInfo();
                    // Reading CH0's event data straight after the form has shown the event finds
                    // every code zero.
                    Assert.Equal(0, SequencerManager.ReadEventData((string)session.CpuNode.Nodes[0].Nodes[0].Cells[4].Value, 0x200, 0, left));
                    Assert.All(left.eventCode, c => Assert.Equal(0, c));

                    // CH1's event keeps 0x200's pending bit on; the next linker's CH0 event still shows.
                    Ui.Call(session.Form, "CellClickUnitListGrid", session.RowOf(session.CpuNode.Nodes[0].Nodes[1].Nodes[0]));
                    // Selects the second linker's CH0 device and waits until the form shows code
                    // 1800 with mUnitID switched to 0x201.
                    Assert.True(Ui.PumpUntil(() => Text(form, "eventCodeText") == "1800" && Ui.Field<int>(form, "mUnitID") == 0x201), "no event of the second linker");
                }
            });
        }

        [Fact]
        public void DisplayFormat_RadiosRerenderProcessAndOnRequestData()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    var form = Open(session, 1, 0);
                    // The same word in decimal and then hex: 1110 = 4·256 + 5·16 + 6 = 0x456.
                    Click(form, "pdDecRadio");
                    Assert.Equal("1110", Text(form, "pdSens1Text"));
                    Click(form, "pdHexRadio");
                    Assert.Equal("456", Text(form, "pdSens1Text"));

                    // Rows are entered as hex. In decimal, 0x0064 = 100, 0x4c69 = 76·256 + 105 =
                    // 19561, and 0x6e65 = 110·256 + 101 = 28261. In binary, 100 is 1100100.
                    SetRows(form, "64,0,0064", "65,0,4c69", "65,0,6e65");
                    Click(form, "odDecRadio");
                    Assert.Equal(new[] { "64,0,100", "65,0,19561", "65,0,28261" }, Rows(form));
                    Click(form, "odBinRadio");
                    Assert.Equal("64,0,1100100", Rows(form)[0]);
                    Click(form, "odHexRadio");
                    Assert.Equal("64,0,0064", Rows(form)[0]);
                    // String mode joins the two index-65 rows into one row, "Line".
                    Click(form, "odStrRadio");
                    Assert.Equal("65,0,Line", Rows(form)[1]);
                    Click(form, "odHexRadio");
                    // Going back to hex splits the string row into its three word rows again.
                    Assert.Equal(new[] { "64,0,0064", "65,0,4c69", "65,0,6e65" }, Rows(form));

                    // The string mode left numbers in the index cells; Ctrl+V into one still pastes.
                    var grid = Grid(form);
                    // Copies row 0's data cell (0064) and pastes it into row 1's index cell,
                    // giving "0064,0,4c69".
                    grid.CurrentCell = grid[2, 0];
                    Ui.Call(form, "odListGrid_KeyDown", grid, new KeyEventArgs(Keys.Control | Keys.C));
                    grid.CurrentCell = grid[0, 1];
                    Ui.Call(form, "odListGrid_KeyDown", grid, new KeyEventArgs(Keys.Control | Keys.V));
                    Assert.Equal("0064,0,4c69", Rows(form)[1]);
                }
            });
        }

        [Fact]
        public void OnRequestData_ReadWriteAndReadOnlyError()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    var form = Open(session, 1, 0);
                    // A read fills the data cells. Index 18 comes back as six words, so it expands
                    // into six rows.
                    SetRows(form, "64,0,", "18,0,");
                    Assert.Equal(Resource.IDS_MSG_SETTING_READ_SUCCESS, Execute(form, "onExecRWButton"));
                    Assert.Equal(new[] { "64,0,01f4", "18,0,494f", "18,0,4c2d", "18,0,5048", "18,0,4f54", "18,0,4f2d", "18,0,4333" }, Rows(form));

                    // Writes 0x0077 to index 64 and reads it back to prove the write reached the
                    // device.
                    Click(form, "odWriteRadio");
                    SetRows(form, "64,0,0077");
                    Assert.Equal(Resource.IDS_MSG_SETTING_WRITE_SUCCESS, Execute(form, "onExecRWButton"));
                    Click(form, "odReadRadio");
                    SetRows(form, "64,0,");
                    Execute(form, "onExecRWButton");
                    Assert.Equal(new[] { "64,0,0077" }, Rows(form));

                    Click(form, "odWriteRadio");
                    // Puts index 64 back to 0x01f4, the value the read above found and
                    // ReadAll_FillsEveryObjectTheDeviceHas expects later.
                    SetRows(form, "64,0,01f4");
                    Assert.Equal(Resource.IDS_MSG_SETTING_WRITE_SUCCESS, Execute(form, "onExecRWButton"));
                    // Writing index 18 fails. The message begins with the write-failure text and
                    // contains the error code 280C.
                    SetRows(form, "18,0,1234");
                    string error = Execute(form, "onExecRWButton");
                    Assert.StartsWith(Resource.IDS_ERR_WRITE_FAILED, error);
                    Assert.Contains("280C", error);

                    // An odd last byte goes out as the high byte of its word, as reads give it.
                    Click(form, "odStrRadio");
                    // Five characters make three words; the last character sits in the high byte
                    // with a zero low byte.
                    SetRows(form, "98,2,ABCDE");
                    Assert.Equal(Resource.IDS_MSG_SETTING_WRITE_SUCCESS, Execute(form, "onExecRWButton"));
                    Click(form, "odHexRadio");
                    Click(form, "odReadRadio");
                    SetRows(form, "98,2,");
                    Execute(form, "onExecRWButton");
                    Assert.Equal(new[] { "98,2,4142", "98,2,4344", "98,2,4500" }, Rows(form));
                }
            });
        }

        [Fact]
        public void OnRequestData_BadIndexOrDataIsRefused()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    var form = Open(session, 1, 0);
                    // Handled = true means the key was refused: 'x' in the index editor and 'g' in
                    // the data editor. 'f' is a hex digit and is accepted in the default hex mode.
                    var key = new KeyPressEventArgs('x');
                    Ui.Call(form, "odListGridEditIndex_KeyPress", null, key);
                    Assert.True(key.Handled);
                    key = new KeyPressEventArgs('g');
                    Ui.Call(form, "odListGridEditData_KeyPress", null, key);
                    Assert.True(key.Handled);
                    key = new KeyPressEventArgs('f');
                    Ui.Call(form, "odListGridEditData_KeyPress", null, key);
                    Assert.False(key.Handled);

                    // Five hex digits do not fit one word: the grid keeps the cell.
                    SetRows(form, "64,0,0064");
                    var grid = Grid(form);
                    grid.CurrentCell = grid[2, 0];
                    grid.BeginEdit(true);
                    // Simulates an edit: begin edit, set the text, mark the cell dirty. Moving the
                    // current cell then runs validation, whose error box is captured, and focus
                    // stays in column 2.
                    grid.EditingControl.Text = "12345";
                    grid.NotifyCurrentCellDirty(true);
                    string message = null;
                    using (Ui.Answer(f => (message = Ui.MessageText(f)) != null && Ui.Close(f, DialogResult.OK)))
                    {
                        grid.CurrentCell = grid[0, 0];
                    }
                    Assert.Equal(Resource.IDS_ERR_ODINFO_DATA, message);
                    Assert.Equal(2, grid.CurrentCell.ColumnIndex);
                    // Discards the invalid text so the next steps start from the committed 0064.
                    grid.CancelEdit();
                    grid.EndEdit();

                    // Pasted text passes the same check: non-numeric text in decimal mode is refused.
                    Click(form, "odDecRadio");
                    // The current cell is still row 0's data cell. Pasting "1e3" in decimal mode
                    // is refused, and the cell keeps 100, the decimal form of 0x0064.
                    Clipboard.SetDataObject("1e3");
                    message = null;
                    using (Ui.Answer(f => (message = Ui.MessageText(f)) != null && Ui.Close(f, DialogResult.OK)))
                    {
                        Ui.Call(form, "odListGrid_KeyDown", grid, new KeyEventArgs(Keys.Control | Keys.V));
                    }
                    Assert.Equal(Resource.IDS_ERR_ODINFO_DATA, message);
                    Assert.Equal("64,0,100", Rows(form)[0]);

                    // A row with an index but no subindex is found below merged rows too.
                    SetRows(form, "64,0,100", "64,0,101");
                    // Adds a row with index 65, a null subindex and empty data after the two
                    // index-64 rows. Executing reports the missing subindex.
                    grid.Rows.Add("65", null, "");
                    Assert.Equal(Resource.IDS_MSG_OD_SUBINDEX_NONE, Execute(form, "onExecRWButton"));
                }
            });
        }

        [Fact]
        public void OnRequestGrid_MenuAndCtrlCV_EditRows()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    var form = Open(session, 1, 0);
                    var grid = Grid(form);
                    Assert.True(grid.Enabled);
                    Func<string, ToolStripMenuItem> menu = name => Ui.Field<ToolStripMenuItem>(form, name);
                    SetRows(form, "64,0,0064", "65,0,4c69");
                    grid.CurrentCell = grid[0, 1];
                    // Add inserts an empty row above the current row 1; Delete then removes that
                    // same row.
                    menu("addToolStripMenuItem").PerformClick();
                    Assert.Equal(new[] { "64,0,0064", ",,", "65,0,4c69" }, Rows(form));
                    grid.CurrentCell = grid[0, 1];
                    menu("deleteToolStripMenuItem").PerformClick();
                    Assert.Equal(new[] { "64,0,0064", "65,0,4c69" }, Rows(form));

                    grid.CurrentCell = grid[0, 0];
                    // Cut removes row 0. Pasting with the current cell on row 1 puts the cut row
                    // back after "65,0,4c69".
                    menu("cutToolStripMenuItem").PerformClick();
                    Assert.Equal(new[] { "65,0,4c69" }, Rows(form));
                    grid.CurrentCell = grid[0, 1];
                    menu("pasteToolStripMenuItem").PerformClick();
                    Assert.Equal(new[] { "65,0,4c69", "64,0,0064" }, Rows(form));

                    // Ctrl+C on a cell, Ctrl+V into another.
                    grid.CurrentCell = grid[2, 0];
                    // Copies 4c69 from row 0's data cell into row 1's data cell.
                    Ui.Call(form, "odListGrid_KeyDown", grid, new KeyEventArgs(Keys.Control | Keys.C));
                    grid.CurrentCell = grid[2, 1];
                    Ui.Call(form, "odListGrid_KeyDown", grid, new KeyEventArgs(Keys.Control | Keys.V));
                    Assert.Equal("64,0,4c69", Rows(form)[1]);

                    // Delete All leaves no data rows.
                    menu("deleteAllToolStripMenuItem").PerformClick();
                    Assert.Empty(Rows(form));
                }
            });
        }

        [Fact]
        public void ReadAll_FillsEveryObjectTheDeviceHas()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    var form = Open(session, 1, 0);
                    Assert.Equal(Resource.IDS_ERR_READ_ALLDATA_SUCCESS, Execute(form, "odExecAllButton"));
                    // Standard objects 0x12, 0x15, 0x17, then the index list's 0x40.
                    Assert.Equal(new[] { "18,0", "21,0", "23,0", "64,0" },
                        Rows(form).Select(r => r.Substring(0, r.LastIndexOf(','))).Distinct());
                    // 0x01f4 is the value OnRequestData_ReadWriteAndReadOnlyError left in index
                    // 64.
                    Assert.Contains("64,0,01f4", Rows(form));
                }
            });
        }

        [Fact]
        public void EventDetail_ListsTheChannelsEventHistory()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    // Opens linker 0's CH1 device and waits for its event code 1801 before
                    // pressing the event button.
                    var form = Open(session, 0, 1);
                    Assert.True(Ui.PumpUntil(() => Text(form, "eventCodeText") == "1801"), "no event");
                    string[] rows = null;
                    // Handles only EventDetlDlg: it grabs the event grid's rows and closes the
                    // dialog with its exit button. Returning false leaves other forms unanswered.
                    using (Ui.Answer(f =>
                    {
                        if (!(f is EventDetlDlg)) return false;
                        rows = Rows(f, "eventGrid");
                        Click(f, "exitButton");
                        return true;
                    }))
                    {
                        Click(form, "eventButton");
                    }
                    // One history row, holding number 1, the code and its content text.
                    Assert.Equal(new[] { "1,1801,デバイス固有イベント(設定値範囲外)" }, rows);
                }
            });
        }
    }
}
