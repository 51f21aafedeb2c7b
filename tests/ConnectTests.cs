/*
 * Drives the main form through a Session helper on the UI thread (Ui.Run) to check several things:
 * connecting through the AWST library, the unit tree it builds, selecting a master, closing on
 * exit, and the CPU select dialog. Private members are reached by reflection. OpenState reads
 * EZSocketControl's static mOpenState, and Ui.Call and Ui.Field invoke private handlers and read
 * private fields by name. WithSecondMaster reloads the library's configuration with an extra
 * master and reloads the default afterwards. SetX1 writes a device bit through AWSTWriteW. The
 * library's configuration is process-wide, so both helpers undo their change in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IOLCfgTool.Communication;
using Xunit;

namespace IOLCfgTool.Tests
{
    public class ConnectTests
    {
        /// <summary>
        /// Type.GetField returns null when no such field exists, so a renamed field makes this
        /// throw NullReferenceException rather than return a value.
        /// </summary>
        static bool OpenState()
        {
            return (bool)typeof(EZSocketControl).GetField("mOpenState", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void Connect_WideLibrary_ListsMasterLinkersAndDevices()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    // After Connect(0, 0) this test expects CpuSeries at or above 0x1000. The
                    // network test after Connect(1, 1, address) expects it below 0x1000, so the
                    // two tests cover both sides of that threshold.
                    session.Connect(0, 0);
                    Assert.True(EZSocketControl.CpuSeries >= 0x1000);
                    // The master is the CPU node's first child. Cell 3 holds the name of the form
                    // it opens, and cell 2 its display name built from the four-digit start I/O
                    // "0000".
                    var master = session.CpuNode.Nodes[0];
                    Assert.Equal("AslinkMasterForm", master.Cells[3].Value);
                    Assert.Equal(string.Format(Resource.IDS_GRID_ASLINK_MASTER_NUMBERNAME, "0000"), master.Cells[2].Value);
                    // Under the master are linkers 0 and 1. Linker 0 has devices CH 0 and CH 1,
                    // and linker 1 has exactly one device.
                    Assert.Equal(new[] { string.Format(Resource.IDS_GRID_LINKER_NUMBERNAME, 0), string.Format(Resource.IDS_GRID_LINKER_NUMBERNAME, 1) },
                        master.Nodes.Select(n => (string)n.Cells[2].Value));
                    Assert.Equal(new[] { "CH 0", "CH 1" }, master.Nodes[0].Nodes.Select(n => (string)n.Cells[2].Value));
                    Assert.Equal("IOL-SENSOR-A1", master.Nodes[0].Nodes[0].Cells[1].Value);
                    Assert.Single(master.Nodes[1].Nodes);

                    // The device rows really show below their linker once the master is expanded.
                    int deviceRow = session.RowOf(master.Nodes[0].Nodes[1]);
                    Assert.Same(master.Nodes[0].Nodes[1], session.Grid.GetNodeForRow(deviceRow));
                    // Rows run linker, CH 0, CH 1. If the linker sits at row r, CH 1 is at r + 2,
                    // which holds only while CH 0 is listed between them.
                    Assert.Equal(session.RowOf(master.Nodes[0]) + 2, deviceRow);

                    // A master row shows the master unit form.
                    Ui.Call(session.Form, "CellClickUnitListGrid", session.RowOf(master));
                    Assert.True(Ui.Field<AslinkMasterForm>(session.Form, "mAslinkMasterForm").Visible);

                    // File -> Exit closes the connection.
                    Ui.Call(session.Form, "Application_ApplicationExit", null, EventArgs.Empty);
                    Assert.False(OpenState());
                }
            });
        }

        /// <summary>
        /// Native entry that reloads the library's configuration from an ini path. WithSecondMaster
        /// passes null to go back to the default system.
        /// </summary>
        [DllImport("AWSTEZSocketLibrary.dll")]
        static extern int AWSTStandin_Reload(string path);

        /// <summary>
        /// Runs body with a second master added to the stand-in's system at start I/O 0020: 128 plain
        /// units, then linker 0x202 on connection 129 (the first area of the 0x5000 block) with a
        /// device whose object 0x43 refuses writes with only an error subcode. Then puts the default
        /// system back.
        /// </summary>
        internal static void WithSecondMaster(Action body)
        {
            // The extra sections are appended to a copy of the default ini. Joining with "\n" and
            // a trailing empty item ends the text with a newline.
            string file = Path.GetTempFileName();
            File.WriteAllText(file, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AWSTStandin.ini")) + string.Join("\n",
                "[master]", "start = 0020", "units = 128",
                "[linker]", "id = 0x202", "model = 333", "w1 = 0x000C", "w2 = 0x0100", "w43 = 0x0001",
                "[device]", "ch = 0", "obj = 0012:00 ro \"IOL-METER-D4\"", "obj = 0015:00 ro \"SN0004321\"",
                "obj = 0003:05 ro 00 40 00  00 43 00  00 00 00", "obj = 0040:00 rw 00 01", "obj = 0043:00 rv 00 10", ""));
            // The reload runs before the try, so the restore in finally only guards failures
            // inside body.
            AWSTStandin_Reload(file);
            File.Delete(file);
            try
            {
                body();
            }
            finally
            {
                // Runs even when body throws, so later tests start from the default system.
                AWSTStandin_Reload(null);
            }
        }

        [Fact]
        public void Connect_SecondMasterAt0020_ListsLinkerOnConnection129()
        {
            // WithSecondMaster wraps Ui.Run, so the configuration is reloaded before the UI starts
            // and restored after it ends.
            WithSecondMaster(() => Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    session.Connect(0, 0);
                    // The second master is the CPU node's second child, named from start I/O
                    // "0020". Its only linker shows number 2, and that linker's first device is
                    // IOL-METER-D4.
                    var second = session.CpuNode.Nodes[1];
                    Assert.Equal(string.Format(Resource.IDS_GRID_ASLINK_MASTER_NUMBERNAME, "0020"), second.Cells[2].Value);
                    Assert.Equal(new[] { string.Format(Resource.IDS_GRID_LINKER_NUMBERNAME, 2) }, second.Nodes.Select(n => (string)n.Cells[2].Value));
                    Assert.Equal("IOL-METER-D4", second.Nodes[0].Nodes[0].Cells[1].Value);
                }
            }));
        }

        /// <summary>Sets or clears X1, the error signal of the master at start I/O 0000.</summary>
        internal static void SetX1(long bit)
        {
            // Both the UTF-16 name and the 8-byte value buffer are unmanaged. Both are freed
            // before the assert, so a non-zero return does not leak them.
            IntPtr name = Marshal.StringToHGlobalUni("X1"), data = Marshal.AllocHGlobal(8);
            Marshal.WriteInt64(data, bit);
            int ret = AWSTLibraryW.AWSTWriteW(name, 2, data, 1);
            Marshal.FreeHGlobal(name);
            Marshal.FreeHGlobal(data);
            Assert.Equal(0, ret);
        }

        [Fact]
        public void Inquiry_FirstMastersErrorSignalUp_StillListsMasterAt0020()
        {
            WithSecondMaster(() => Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    session.Connect(0, 0);
                    int ret;
                    AslinkMaserInfo info;
                    // X1 is raised only around the inquiry. The finally clears it even if the
                    // inquiry throws, so the first master's error signal does not stay set for
                    // later tests.
                    SetX1(1);
                    try
                    {
                        // The master at 0020 checks its own error signal, X21.
                        ret = SequencerManager.InquireUnderAslinkMaster("0020", out info);
                    }
                    finally
                    {
                        SetX1(0);
                    }
                    // Expects success and exactly one linker, whose first parameter is 0x202.
                    Assert.Equal(0, ret);
                    Assert.Equal(0x202, info.iollList.Single().parameter[0]);
                }
            }));
        }

        [Fact]
        public void Connect_NarrowLibraryOverNetwork_ListsLinkers()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    session.Connect(1, 1, "127.0.0.1");
                    Assert.True(EZSocketControl.CpuSeries < 0x1000);
                    Assert.Equal(2, session.CpuNode.Nodes[0].Nodes.Count);
                    // Closes the connection through the same exit handler as the first test.
                    Ui.Call(session.Form, "Application_ApplicationExit", null, EventArgs.Empty);
                }
            });
        }

        [Fact]
        public void IpAddress_EmptyOrOver255_IsRefused()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    // The answer callback handles only forms that carry message text. The
                    // assignment inside the && chain stores that text, and the last term closes
                    // the box with OK.
                    string message = null;
                    CpuSelectForm select = session.OpenCpuSelect();
                    Session.Choose(select, "cpuSeriesCombo", 1);
                    Session.Choose(select, "connectMethodCombo", 1);
                    using (Ui.Answer(f => Ui.MessageText(f) != null && (message = Ui.MessageText(f)) != null && Ui.Close(f, DialogResult.OK)))
                    {
                        // Both combos are set but the IP address fields are left empty, so OK is
                        // refused and the dialog stays visible.
                        Ui.Field<Button>(select, "okButton").PerformClick();
                        Assert.Equal(Resource.IDS_ERR_IPADDRESS, message);
                        Assert.True(select.Visible);

                        message = null;
                        var box = Ui.Field<TextBox>(select, "ipAddressBox1");
                        // 256 is outside 0–255. The Leave handler reports the range error and
                        // clears the box.
                        box.Text = "256";
                        Ui.Call(select, "addressBox_Leave", box, EventArgs.Empty);
                        Assert.Equal(Resource.IDS_ERR_ADDRESS_OUT_OF_RANGE, message);
                        Assert.Equal("", box.Text);
                    }
                    select.Close();
                }
            });
        }

        [Fact]
        public void CpuSelect_ClosedWithoutOk_OpensAgain()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    // Closing the dialog without OK and opening it again must give a new,
                    // undisposed, visible dialog.
                    session.OpenCpuSelect().Close();
                    CpuSelectForm select = session.OpenCpuSelect();
                    Assert.False(select.IsDisposed);
                    Assert.True(select.Visible);
                    select.Close();
                }
            });
        }
    }
}
