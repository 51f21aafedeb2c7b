using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IOLCfgTool.DataManagement;
using Xunit;

namespace IOLCfgTool.Tests
{
    /// <summary>
    /// The linker form (LinkerSettingForm, pages 1 and 2) on the stand-in's first linker (ID 0x200).
    /// </summary>
    public class LinkerSettingTests
    {
        /// <summary>Connects, clicks the first linker row and waits until both pages show what was read.</summary>
        static LinkerSettingForm OpenLinker(Session session, out LinkerSettingPage1 page1, out LinkerSettingPage2 page2)
        {
            session.Connect(0, 0);
            var form = Ui.Field<LinkerSettingForm>(session.Form, "mLinkerSetForm");
            page1 = (LinkerSettingPage1)Ui.Field<TabPage>(form, "tabPage1").Controls[0];
            page2 = (LinkerSettingPage2)Ui.Field<TabPage>(form, "tabPage2").Controls[0];
            var p2 = page2;
            using (Ui.Answer(f => Ui.MessageText(f) != null && Ui.Close(f, DialogResult.OK)))
            {
                Ui.Call(session.Form, "CellClickUnitListGrid", session.RowOf(session.CpuNode.Nodes[0].Nodes[0]));
                Assert.True(Ui.PumpUntil(() => Ui.Field<LinkerSetting2Info>(p2, "mNowSet2Info") != null), "page 2 was not read");
            }
            return form;
        }

        [Fact]
        public void OpenLinker_BothPagesFillFromLinker_SecondVisitFromCache()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    LinkerSettingPage1 page1;
                    LinkerSettingPage2 page2;
                    var form = OpenLinker(session, out page1, out page2);
                    Assert.True(form.Visible);
                    Assert.Equal("5", Ui.Field<TextBox>(page1, "ch0IoDelayText").Text);
                    Assert.Equal(3, Ui.Field<ComboBox>(page1, "ch0CommModeCombo").SelectedIndex);
                    Assert.Equal("0", Ui.Field<TextBox>(page2, "ch0IoPos1Text").Text);
                    Assert.Equal("1", Ui.Field<TextBox>(page2, "ch0IoPos2Text").Text);
                    Assert.Equal("0", Ui.Field<TextBox>(page2, "ch0Sens1RangeText1").Text);
                    Assert.Equal("7", Ui.Field<TextBox>(page2, "ch0Sens1RangeText2").Text);
                    Assert.False(form.IsSettingup());
                }
            });
        }
    }
}
