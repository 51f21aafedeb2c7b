using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IOLCfgTool.Communication;
using Xunit;

namespace IOLCfgTool.Tests
{
    public class ConnectTests
    {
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
                    session.Connect(0, 0);
                    Assert.True(EZSocketControl.CpuSeries >= 0x1000);
                    var master = session.CpuNode.Nodes[0];
                    Assert.Equal("AslinkMasterForm", master.Cells[3].Value);
                    Assert.Equal(string.Format(Resource.IDS_GRID_ASLINK_MASTER_NUMBERNAME, "0000"), master.Cells[2].Value);
                    Assert.Equal(new[] { string.Format(Resource.IDS_GRID_LINKER_NUMBERNAME, 0), string.Format(Resource.IDS_GRID_LINKER_NUMBERNAME, 1) },
                        master.Nodes.Select(n => (string)n.Cells[2].Value));
                    Assert.Equal(new[] { "CH 0", "CH 1" }, master.Nodes[0].Nodes.Select(n => (string)n.Cells[2].Value));
                    Assert.Equal("IOL-SENSOR-A1", master.Nodes[0].Nodes[0].Cells[1].Value);
                    Assert.Single(master.Nodes[1].Nodes);

                    // The device rows really show below their linker once the master is expanded.
                    int deviceRow = session.RowOf(master.Nodes[0].Nodes[1]);
                    Assert.Same(master.Nodes[0].Nodes[1], session.Grid.GetNodeForRow(deviceRow));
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
                    string message = null;
                    CpuSelectForm select = session.OpenCpuSelect();
                    Session.Choose(select, "cpuSeriesCombo", 1);
                    Session.Choose(select, "connectMethodCombo", 1);
                    using (Ui.Answer(f => Ui.MessageText(f) != null && (message = Ui.MessageText(f)) != null && Ui.Close(f, DialogResult.OK)))
                    {
                        Ui.Field<Button>(select, "okButton").PerformClick();
                        Assert.Equal(Resource.IDS_ERR_IPADDRESS, message);
                        Assert.True(select.Visible);

                        message = null;
                        var box = Ui.Field<TextBox>(select, "ipAddressBox1");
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
