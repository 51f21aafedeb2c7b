using System;
using System.Linq;
using System.Windows.Forms;
using AdvancedDataGridView;
using Xunit;

namespace IOLCfgTool.Tests
{
    /// <summary>
    /// The main window connected to the device stand-in as its user connects it: the CPU row,
    /// CpuSelectForm (series, route, IP address), OK, and the inquiry that fills the tree.
    /// Runs on the UI thread (inside Ui.Run).
    /// </summary>
    sealed class Session : IDisposable
    {
        public readonly mainForm Form;

        public Session()
        {
            Ui.FreshProcessingDialog();
            Form = new mainForm();
            Form.Show();
        }

        public TreeGridView Grid { get { return Ui.Field<TreeGridView>(Form, "unitListGrid"); } }

        public TreeGridNode CpuNode { get { return Ui.Field<TreeGridNode>(Form, "mCpuNode"); } }

        /// <summary>Clicks the CPU row and returns the CPU selection form it shows.</summary>
        public CpuSelectForm OpenCpuSelect()
        {
            Ui.Call(Form, "CellClickUnitListGrid", 0);
            return Ui.Field<CpuSelectForm>(Form, "mCpuSelectForm");
        }

        public static void Choose(CpuSelectForm select, string comboName, int index)
        {
            var combo = Ui.Field<ComboBox>(select, comboName);
            combo.SelectedIndex = index;
            Ui.Call(select, comboName == "cpuSeriesCombo" ? "cpuSeriesCombo_SelectionChangeComitted" : "connectMethodCombo_SelectionChangeCommitted", combo, EventArgs.Empty);
        }

        /// <summary>Selects a CPU series and route (and IP address), presses OK and waits for the tree.</summary>
        public void Connect(int cpuIndex = 0, int routeIndex = 0, string ip = null)
        {
            CpuSelectForm select = OpenCpuSelect();
            Choose(select, "cpuSeriesCombo", cpuIndex);
            Choose(select, "connectMethodCombo", routeIndex);
            if (ip != null)
            {
                string[] parts = ip.Split('.');
                for (int i = 0; i < 4; i++) Ui.Field<TextBox>(select, "ipAddressBox" + (i + 1)).Text = parts[i];
            }
            Ui.Field<Button>(select, "okButton").PerformClick();
            Assert.True(select.IsDisposed || !select.Visible, "CPU selection did not close");
            Assert.True(Ui.PumpUntil(() => CpuNode.Nodes.Count > 0 && !ProcessingVisible()), "inquiry did not fill the tree");
        }

        static bool ProcessingVisible()
        {
            return Application.OpenForms.Cast<Form>().Any(f => f is ProcessingMsgDlg && f.Visible);
        }

        /// <summary>The row of a node (expanding its parents).</summary>
        public int RowOf(TreeGridNode node)
        {
            for (TreeGridNode p = node.Parent; p != null; p = p.Parent) p.Expand();
            return node.Index;
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
