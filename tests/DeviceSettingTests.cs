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
    public class DeviceSettingTests
    {
        /// <summary>
        /// Connects, stores the linker's settings as the linker pages store them (the device form reads
        /// them), clicks the device row and waits for the first cyclic read.
        /// </summary>
        static IollDeviceSettingForm Open(Session session, int ch)
        {
            session.Connect(0, 0);
            var linker = session.CpuNode.Nodes[0].Nodes[0];
            string start = (string)linker.Cells[4].Value;
            var set1 = new LinkerSetting1Info();
            var set2 = new LinkerSetting2Info();
            Assert.Equal(0, SequencerManager.ReadLinkerSeting1(start, 0x200, set1));
            Assert.Equal(0, SequencerManager.ReadLinkerSeting2(start, 0x200, set2));
            DataManager.AddIolLinkerInfo(start, 0x200, set1);
            DataManager.AddIolLinkerInfo(start, 0x200, set2);
            Ui.Call(session.Form, "CellClickUnitListGrid", session.RowOf(linker.Nodes[ch]));
            var form = Ui.Field<IollDeviceSettingForm>(session.Form, "mIoLinkSetForm");
            Assert.True(Ui.PumpUntil(() => Ui.Field<bool>(form, "cycleReadFlag")), "no cyclic read");
            return form;
        }

        static string Text(Form form, string name) { return Ui.Field<TextBox>(form, name).Text; }

        static DataGridView Grid(Form form) { return Ui.Field<DataGridView>(form, "odListGrid"); }

        static void Click(Form form, string name)
        {
            object control = Ui.Field<object>(form, name);
            if (control is RadioButton) ((RadioButton)control).PerformClick(); else ((Button)control).PerformClick();
        }

        /// <summary>Runs the read/write (or read-all) button: confirms, waits, and returns the message shown.</summary>
        static string Execute(Form form, string button)
        {
            string message = null;
            using (Ui.Answer(f => f is ParamRWMsgDlg ? Ui.Close(f, DialogResult.OK)
                : Ui.MessageText(f) != null && (message = Ui.MessageText(f)) != null && Ui.Close(f, DialogResult.OK)))
            {
                Click(form, button);
                Assert.True(Ui.PumpUntil(() => message != null), "no result message");
            }
            return message;
        }

        static string[] Rows(Form form)
        {
            return Grid(form).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
        }

        static void SetRows(Form form, params string[] rows)
        {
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
                    var form = Open(session, 0);
                    Assert.Equal(string.Format(Resource.IDS_TITLE_IOLL_DEVICEFORM, "0"), form.Text);
                    // Bits G0x0000 = 0x0005: IO1, IO2, Pin2; word +40 = 0x0123; sensing bit word 0.
                    Assert.Equal(new[] { "1", "0", "1" }, new[] { Text(form, "pdIo1Text"), Text(form, "pdIo2Text"), Text(form, "pdPin2Text") });
                    Assert.Equal("123", Text(form, "pdSens1Text"));
                    Assert.Equal("5", Text(form, "pdSensBitText"));
                    Assert.True(Ui.PumpUntil(() => Text(form, "eventCodeText") != ""), "no event");
                    Assert.Equal("1800", Text(form, "eventCodeText"));
                    Assert.Equal("デバイス固有イベント(センサ汚れ検出)", Text(form, "eventContText"));

                    var left = new EventDataInfo();
                    Assert.Equal(0, SequencerManager.ReadEventData((string)session.CpuNode.Nodes[0].Nodes[0].Cells[4].Value, 0x200, 0, left));
                    Assert.All(left.eventCode, c => Assert.Equal(0, c));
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
                    var form = Open(session, 0);
                    Click(form, "pdDecRadio");
                    Assert.Equal("291", Text(form, "pdSens1Text"));
                    Click(form, "pdHexRadio");
                    Assert.Equal("123", Text(form, "pdSens1Text"));

                    SetRows(form, "64,0,0064", "65,0,4c69", "65,0,6e65");
                    Click(form, "odDecRadio");
                    Assert.Equal(new[] { "64,0,100", "65,0,19561", "65,0,28261" }, Rows(form));
                    Click(form, "odBinRadio");
                    Assert.Equal("64,0,1100100", Rows(form)[0]);
                    Click(form, "odHexRadio");
                    Assert.Equal("64,0,0064", Rows(form)[0]);
                    Click(form, "odStrRadio");
                    Assert.Equal("65,0,Line", Rows(form)[1]);
                    Click(form, "odHexRadio");
                    Assert.Equal(new[] { "64,0,0064", "65,0,4c69", "65,0,6e65" }, Rows(form));
                }
            });
        }
    }
}
