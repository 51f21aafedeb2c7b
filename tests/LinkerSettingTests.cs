/*
 * Tests LinkerSettingForm's two pages on linkers 0x200 and 0x201. OpenLinker connects if the tree
 * is empty, clicks a linker row, and pumps until page 2 holds loaded settings for the expected
 * unit ID, then selects a tab. AnswerOk and Press push read/write buttons, confirm every dialog,
 * and collect message-box texts. Press waits until a message exists and no ProcessingMsgDlg is
 * visible, then returns the last message. The tests cover value round trips, range and position
 * checks, template import, prompts on leaving with edits, and DataManager's per-linker store. The
 * page 2 write test writes the captured original settings back in a finally block.
 */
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
        internal static LinkerSettingForm OpenLinker(Session session, out LinkerSettingPage1 page1, out LinkerSettingPage2 page2, int tab = 0, int linker = 0)
        {
            // Connects only when the tree is empty, so a second call in the same session reuses
            // the connection and only switches linker.
            if (session.CpuNode.Nodes.Count == 0) session.Connect(0, 0);
            var form = Ui.Field<LinkerSettingForm>(session.Form, "mLinkerSetForm");
            // Each tab page hosts its page control as its first child.
            page1 = (LinkerSettingPage1)Ui.Field<TabPage>(form, "tabPage1").Controls[0];
            page2 = (LinkerSettingPage2)Ui.Field<TabPage>(form, "tabPage2").Controls[0];
            // A lambda cannot capture an out parameter, so the predicate below uses this local
            // copy.
            var p2 = page2;
            using (Ui.Answer(f => Ui.MessageText(f) != null && Ui.Close(f, DialogResult.OK)))
            {
                Ui.Call(session.Form, "CellClickUnitListGrid", session.RowOf(session.CpuNode.Nodes[0].Nodes[linker]));
                // Also checks mUnitID, because page 2 may still hold the previously selected
                // linker's settings.
                Assert.True(Ui.PumpUntil(() => Ui.Field<LinkerSetting2Info>(p2, "mNowSet2Info") != null && Ui.Field<int>(p2, "mUnitID") == 0x200 + linker), "page 2 was not read");
            }
            // The tab is switched only after loading, so the load above always starts from tab 0's
            // state.
            Ui.Field<TabControl>(form, "linkerSettingTab").SelectedIndex = tab;
            return form;
        }

        /// <summary>Answers every dialog with OK (a file dialog with Open) and records the message texts.</summary>
        static IDisposable AnswerOk(System.Collections.Generic.List<string> messages)
        {
            return Ui.Answer(f =>
            {
                // Every message text is recorded first. A form with a button titled "Open" is
                // treated as a file dialog and confirmed with it; any other form is closed with
                // OK.
                if (Ui.MessageText(f) != null) messages.Add(Ui.MessageText(f));
                Button open = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Open");
                if (open != null) { open.PerformClick(); return true; }
                return Ui.Close(f, DialogResult.OK);
            });
        }

        /// <summary>Clicks the button and pumps until a message box has said what it ends with.</summary>
        static string Press(Control page, string button, System.Collections.Generic.List<string> messages)
        {
            messages.Clear();
            Ui.Field<Button>(page, button).PerformClick();
            // A message alone is not enough to stop waiting, since one can appear while
            // ProcessingMsgDlg is still up. The last message recorded is the operation's result.
            Assert.True(Ui.PumpUntil(() => messages.Count > 0 && !Application.OpenForms.Cast<Form>().Any(f => f is ProcessingMsgDlg && f.Visible)), button + " gave no message");
            return messages.Last();
        }

        static void WritePage1(LinkerSettingPage1 page1, string ioDelay, int digTime, System.Collections.Generic.List<string> messages)
        {
            // Sets CH0's IO delay and CH1's dig-time index, then requires a successful write.
            Ui.Field<TextBox>(page1, "ch0IoDelayText").Text = ioDelay;
            Ui.Field<ComboBox>(page1, "ch1DigTimeCombo").SelectedIndex = digTime;
            Assert.Equal(Resource.IDS_MSG_SETTING_WRITE_SUCCESS, Press(page1, "writeButton", messages));
        }

        [Fact]
        public void Page1_WriteReachesLinkerAndReadsBack_EmptyFieldRefused()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    LinkerSettingPage1 page1;
                    LinkerSettingPage2 page2;
                    OpenLinker(session, out page1, out page2);
                    var messages = new System.Collections.Generic.List<string>();
                    using (AnswerOk(messages))
                    {
                        WritePage1(page1, "17", 2, messages);
                        // Edit again, then read: the linker's values replace the edits.
                        Ui.Field<TextBox>(page1, "ch0IoDelayText").Text = "9";
                        Ui.Field<ComboBox>(page1, "ch1DigTimeCombo").SelectedIndex = 4;
                        // Reading over unsaved edits first prompts with SETTING_CHANGE_READ. The
                        // values written above (17 and index 2) then replace the edits (9 and 4).
                        Assert.Equal(Resource.IDS_MSG_SETTING_READ_SUCCESS, Press(page1, "readButton", messages));
                        Assert.Contains(Resource.IDS_MSG_SETTING_CHANGE_READ, messages);
                        Assert.Equal("17", Ui.Field<TextBox>(page1, "ch0IoDelayText").Text);
                        Assert.Equal(2, Ui.Field<ComboBox>(page1, "ch1DigTimeCombo").SelectedIndex);
                        // Writes CH0's delay back to 5, the value the other tests read from this
                        // linker.
                        WritePage1(page1, "5", 0, messages);

                        // With CH1's IO delay empty, the only message is the missing-input error
                        // formatted with channel 1.
                        Ui.Field<TextBox>(page1, "ch1IoDelayText").Text = "";
                        messages.Clear();
                        Ui.Field<Button>(page1, "writeButton").PerformClick();
                        Assert.Equal(new[] { string.Format(Resource.IDS_ERR_NOT_INPUT_IO_DELAY, 1) }, messages);
                    }
                }
            });
        }

        static TextBox Text(Control page, string name) { return Ui.Field<TextBox>(page, name); }

        /// <summary>
        /// Assigning Text does not raise Leave, so the Leave handler is called by hand to apply the
        /// range.
        /// </summary>
        static void SetRange(LinkerSettingPage2 page2, string start, string end)
        {
            Text(page2, "ch0Sens1RangeText1").Text = start;
            Text(page2, "ch0Sens1RangeText2").Text = end;
            Ui.Call(page2, "ch0Sens1RangeText2_Leave", Text(page2, "ch0Sens1RangeText2"), EventArgs.Empty);
        }

        /// <summary>
        /// Calls the grid's content-click handler on row 0. Grid g column c is bit 8(g−1)+7−c: grid
        /// 2 column 3 is b12, and grid 3 column 0 is b23.
        /// </summary>
        static void ClickCell(LinkerSettingPage2 page2, int grid, int column)
        {
            Ui.Call(page2, "ch0IoPosGrid" + grid + "_CellContentClick", Ui.Field<DataGridView>(page2, "ch0IoPosGrid" + grid), new DataGridViewCellEventArgs(column, 0));
        }

        [Fact]
        public void Page2_PositionsRangeAndInLedReachLinkerAndReadBack()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    LinkerSettingPage1 page1;
                    LinkerSettingPage2 page2;
                    OpenLinker(session, out page1, out page2, 1);
                    // Copies the loaded page 2 settings so the finally block can write them back,
                    // whatever the assertions do.
                    var original = new LinkerSetting2Info();
                    original.SetLinkerSetting2Info(Ui.Field<LinkerSetting2Info>(page2, "mNowSet2Info"));
                    var messages = new System.Collections.Generic.List<string>();
                    try
                    {
                        using (AnswerOk(messages))
                        {
                            // Selects position slot 3 and assigns it bit 12, then sets sensing
                            // range 16–23 and In LED index 3, and writes.
                            Ui.Field<RadioButton>(page2, "ch0IoPos3Radio").Checked = true;
                            ClickCell(page2, 2, 3);                     // b12
                            SetRange(page2, "16", "23");
                            Ui.Field<ComboBox>(page2, "ch0InLedCombo").SelectedIndex = 3;
                            Assert.Equal(Resource.IDS_MSG_SETTING_WRITE_SUCCESS, Press(page2, "writeButton", messages));

                            // Changes In LED and the range, then reads back. The linker's values
                            // replace these edits after the change prompt.
                            Ui.Field<ComboBox>(page2, "ch0InLedCombo").SelectedIndex = 1;
                            SetRange(page2, "20", "21");
                            Assert.Equal(Resource.IDS_MSG_SETTING_READ_SUCCESS, Press(page2, "readButton", messages));
                            Assert.Contains(Resource.IDS_MSG_SETTING_CHANGE_READ, messages);
                            // Positions 0 and 1 were already on the linker; slot 3 gets the 12
                            // written above.
                            Assert.Equal(new[] { "0", "1", "12" }, new[] { "ch0IoPos1Text", "ch0IoPos2Text", "ch0IoPos3Text" }.Select(n => Text(page2, n).Text));
                            Assert.Equal("16", Text(page2, "ch0Sens1RangeText1").Text);
                            Assert.Equal("23", Text(page2, "ch0Sens1RangeText2").Text);
                            Assert.Equal(3, Ui.Field<ComboBox>(page2, "ch0InLedCombo").SelectedIndex);
                        }
                    }
                    finally
                    {
                        // Restores linker 0x200's page 2 values for later tests, even if an
                        // assertion above failed.
                        Assert.Equal(0, Communication.SequencerManager.WriteLinkerSeting2(Ui.Field<string>(page2, "mStartIoNum"), 0x200, original));
                    }
                }
            });
        }

        [Fact]
        public void Page2_RangeOverPositionsOrOutOfBits_Refused()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    LinkerSettingPage1 page1;
                    LinkerSettingPage2 page2;
                    OpenLinker(session, out page1, out page2, 1);
                    var messages = new System.Collections.Generic.List<string>();
                    using (AnswerOk(messages))
                    {
                        SetRange(page2, "0", "7");                      // holds positions 0 and 1
                        Ui.Field<Button>(page2, "writeButton").PerformClick();
                        SetRange(page2, "60", "64");
                        Ui.Field<Button>(page2, "writeButton").PerformClick();
                        SetRange(page2, "9", "8");
                        Ui.Field<Button>(page2, "writeButton").PerformClick();
                    }
                    // The three refused writes come in order and give one message each: a range
                    // overlapping positions 0 and 1, an end of 64, and a start above its end.
                    Assert.Equal(new[] { Resource.IDS_ERR_SENS1_RANGE_IN_USE, Resource.IDS_ERR_SENS1_RANGE_INPUT, Resource.IDS_ERR_SENS1_RANGE_COMPAR }, messages);
                }
            });
        }

        [Fact]
        public void Page2_GridClicksSelectPositions_RangeBoxesFilterInput()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    LinkerSettingPage1 page1;
                    LinkerSettingPage2 page2;
                    var form = OpenLinker(session, out page1, out page2, 1);
                    // Slot 4 gets bit 9 and the position count goes to 3 (0, 1 and 9), marking the
                    // page as edited. Clicking the bit again releases it: count 2, no edit.
                    Ui.Field<RadioButton>(page2, "ch0IoPos4Radio").Checked = true;
                    ClickCell(page2, 2, 6);                             // b9
                    Assert.Equal("9", Text(page2, "ch0IoPos4Text").Text);
                    Assert.Equal("3", Text(page2, "ch0IoNumText").Text);
                    Assert.True(page2.IsSettingup());
                    ClickCell(page2, 2, 6);                             // released again
                    Assert.Equal("", Text(page2, "ch0IoPos4Text").Text);
                    Assert.Equal("2", Text(page2, "ch0IoNumText").Text);
                    Assert.False(page2.IsSettingup());

                    // A bit inside sensing range 1 (after Leave) cannot be picked.
                    SetRange(page2, "16", "23");
                    ClickCell(page2, 3, 0);                             // b23
                    Assert.Equal("", Text(page2, "ch0IoPos4Text").Text);

                    var letter = new KeyPressEventArgs('a');
                    var digit = new KeyPressEventArgs('5');
                    // Handled = true means the key was refused: the letter is refused and the
                    // digit is accepted.
                    Ui.Call(page2, "ch0SensBitRangeText1_KeyPress", Text(page2, "ch0SensBitRangeText1"), letter);
                    Ui.Call(page2, "ch0SensBitRangeText1_KeyPress", Text(page2, "ch0SensBitRangeText1"), digit);
                    Assert.True(letter.Handled);
                    Assert.False(digit.Handled);

                    // With nothing loaded (the form cleared, as a master restore does), a position picked is an edit.
                    form.ClearIolLinker();
                    ClickCell(page2, 2, 6);                             // b9
                    Assert.Equal("9", Text(page2, "ch0IoPos4Text").Text);
                    Assert.True(form.IsSettingup());
                }
            });
        }

        /// <summary>Imports the template file through the channel's template button.</summary>
        static System.Collections.Generic.List<string> Import(LinkerSettingPage2 page2, string button, string file)
        {
            // The template file name is set through reflection on the BackupRestoreManager
            // singleton, and AnswerOk then confirms the file dialog with its Open button.
            typeof(BackupRestore.BackupRestoreManager).GetProperty("FileNameTemplate").SetValue(BackupRestore.BackupRestoreManager.Instance, file);
            var messages = new System.Collections.Generic.List<string>();
            using (AnswerOk(messages))
            {
                Ui.Field<Button>(page2, button).PerformClick();
            }
            return messages;
        }

        [Fact]
        public void TemplateImport_FillsChannelGroup_NonTemplateRefused()
        {
            string dir = Path.Combine(Path.GetTempPath(), "iolcfg-template-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string template = Path.Combine(dir, "template.cfg");
            string other = Path.Combine(dir, "other.cfg");
            // Each expected page value is the file value taken as hex minus one: A→9, B→10, 11→16,
            // 18→23. The device-parameter section is also present.
            File.WriteAllText(template, "<?xml version=\"1.0\" encoding=\"utf-8\"?><cfg><template-io_info><position>A</position><position>B</position>"
                + "<sensing_data1><start>11</start><end>18</end></sensing_data1></template-io_info>"
                + "<template-od_info><device-parameter><index>40</index><subindex>0</subindex><data>64 00</data></device-parameter></template-od_info></cfg>");
            // This file has none of the template sections. Importing it is refused, and CH0's
            // imported values stay.
            File.WriteAllText(other, "<?xml version=\"1.0\" encoding=\"utf-8\"?><cfg><StartupForm>1</StartupForm></cfg>");
            try
            {
                Ui.Run(() =>
                {
                    using (var session = new Session())
                    {
                        LinkerSettingPage1 page1;
                        LinkerSettingPage2 page2;
                        OpenLinker(session, out page1, out page2, 1);
                        Assert.Equal(new[] { Resource.IDS_MSG_LOAD_SUCCESS }, Import(page2, "ch0TemplateButton", template));
                        Assert.Equal(new[] { "9", "10", "", "" }, Enumerable.Range(1, 4).Select(i => Text(page2, "ch0IoPos" + i + "Text").Text));
                        Assert.Equal("16", Text(page2, "ch0Sens1RangeText1").Text);
                        Assert.Equal("23", Text(page2, "ch0Sens1RangeText2").Text);
                        Assert.True(page2.IsSettingup());
                        Assert.Equal(new[] { Resource.IDS_ERR_RESTORE_CFG_TEMPLATE_EXCLUDED }, Import(page2, "ch0TemplateButton", other));
                        Assert.Equal("9", Text(page2, "ch0IoPos1Text").Text);

                        // CH1 of the same linker, which uses both channels.
                        Assert.Equal(new[] { Resource.IDS_MSG_LOAD_SUCCESS }, Import(page2, "ch1TemplateButton", template));
                        Assert.Equal(new[] { "9", "10" }, new[] { "ch1IoPos1Text", "ch1IoPos2Text" }.Select(n => Text(page2, n).Text));
                        Assert.Equal("16", Text(page2, "ch1Sens1RangeText1").Text);
                        Assert.Equal("23", Text(page2, "ch1Sens1RangeText2").Text);
                    }
                });
            }
            finally
            {
                // Removes the temporary folder whether or not the test passed.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void LeavingTabOrLinkerWithEdits_AsksFirst_CancelStays()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    LinkerSettingPage1 page1;
                    LinkerSettingPage2 page2;
                    var form = OpenLinker(session, out page1, out page2);
                    var tabs = Ui.Field<TabControl>(form, "linkerSettingTab");
                    Text(page1, "ch0IoDelayText").Text = "9";
                    var asked = new System.Collections.Generic.List<string>();
                    var answer = DialogResult.Cancel;
                    // Each dialog's text is recorded. SETTING_CHANGE is answered with the current
                    // value of answer, which the test later switches to OK; every other dialog
                    // gets OK.
                    using (Ui.Answer(f => { asked.Add(Ui.MessageText(f)); return Ui.Close(f, Ui.MessageText(f) == Resource.IDS_MSG_SETTING_CHANGE ? answer : DialogResult.OK); }))
                    {
                        tabs.SelectedIndex = 1;
                        // Cancel on the change prompt keeps tab 0 and the edit.
                        Assert.Equal(0, tabs.SelectedIndex);
                        Assert.Equal("9", Text(page1, "ch0IoDelayText").Text);

                        // As a failed linker load leaves it; the read below still ends and shows its result.
                        LinkerSettingPage1.SetPage1_Load_Result = (int)Communication.SequencerManager.EnumResult.TIMEOUT_ERR;
                        // RowValidating is called directly for the linker's row. Setting Cancel
                        // keeps that row selected and the form shown, and page 1 is then read
                        // again until READ_SUCCESS appears.
                        var e = new DataGridViewCellCancelEventArgs(0, session.RowOf(session.CpuNode.Nodes[0].Nodes[0]));
                        Ui.Call(session.Form, "unitListGrid_RowValidating", session.Grid, e);
                        Assert.True(e.Cancel);
                        Assert.True(form.Visible);
                        Assert.True(Ui.PumpUntil(() => asked.Contains(Resource.IDS_MSG_SETTING_READ_SUCCESS)));
                        // The first two prompts are both SETTING_CHANGE: one for the tab switch,
                        // one for the row change.
                        Assert.Equal(new[] { Resource.IDS_MSG_SETTING_CHANGE, Resource.IDS_MSG_SETTING_CHANGE }, asked.Take(2));

                        // Edits again and answers OK this time, so the tab switch goes ahead.
                        Text(page1, "ch0IoDelayText").Text = "9";
                        answer = DialogResult.OK;
                        tabs.SelectedIndex = 1;
                        Assert.Equal(1, tabs.SelectedIndex);
                    }
                }
            });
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
                    // Values loaded from linker 0x200: IO delay 5, comm mode index 4, positions 0
                    // and 1, range 0–7, and no pending edit.
                    Assert.Equal("5", Ui.Field<TextBox>(page1, "ch0IoDelayText").Text);
                    Assert.Equal(4, Ui.Field<ComboBox>(page1, "ch0CommModeCombo").SelectedIndex);
                    Assert.Equal("0", Ui.Field<TextBox>(page2, "ch0IoPos1Text").Text);
                    Assert.Equal("1", Ui.Field<TextBox>(page2, "ch0IoPos2Text").Text);
                    Assert.Equal("0", Ui.Field<TextBox>(page2, "ch0Sens1RangeText1").Text);
                    Assert.Equal("7", Ui.Field<TextBox>(page2, "ch0Sens1RangeText2").Text);
                    Assert.False(form.IsSettingup());

                    // Back from the second linker: both pages show the first one's values without a read.
                    OpenLinker(session, out page1, out page2, 0, 1);
                    var messages = new System.Collections.Generic.List<string>();
                    using (AnswerOk(messages))
                    {
                        Ui.Call(session.Form, "CellClickUnitListGrid", session.RowOf(session.CpuNode.Nodes[0].Nodes[0]));
                    }
                    Assert.Empty(messages);
                    Assert.Equal("5", Text(page1, "ch0IoDelayText").Text);
                    Assert.Equal("1", Text(page2, "ch0IoPos2Text").Text);
                }
            });
        }

        [Fact]
        public void Reselect_LinkerWithNothingStored_PagesKeepTheirValues()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    LinkerSettingPage1 page1;
                    LinkerSettingPage2 page2;
                    OpenLinker(session, out page1, out page2);
                    // The linker table is emptied (as opening a file does) while the form keeps its linker.
                    DataManager.ClearIolLinkerInfo();
                    // With the linker table emptied, selecting the same linker again keeps the
                    // values already on both pages.
                    Ui.Call(session.Form, "CellClickUnitListGrid", session.RowOf(session.CpuNode.Nodes[0].Nodes[0]));
                    Assert.Equal("5", Text(page1, "ch0IoDelayText").Text);
                    Assert.Equal("1", Text(page2, "ch0IoPos2Text").Text);

                    // Leaving it with an edit, Cancel: page 1 is read again.
                    Text(page1, "ch0IoDelayText").Text = "9";
                    var asked = new System.Collections.Generic.List<string>();
                    using (Ui.Answer(f => { asked.Add(Ui.MessageText(f)); return Ui.Close(f, Ui.MessageText(f) == Resource.IDS_MSG_SETTING_CHANGE ? DialogResult.Cancel : DialogResult.OK); }))
                    {
                        // Leaving the row with an edit and answering Cancel rereads page 1,
                        // bringing the IO delay back to 5.
                        Ui.Call(session.Form, "unitListGrid_RowValidating", session.Grid, new DataGridViewCellCancelEventArgs(0, session.RowOf(session.CpuNode.Nodes[0].Nodes[0])));
                        Assert.True(Ui.PumpUntil(() => asked.Contains(Resource.IDS_MSG_SETTING_READ_SUCCESS)));
                    }
                    Assert.Equal("5", Text(page1, "ch0IoDelayText").Text);
                }
            });
        }

        [Fact]
        public void SwitchLinkerDuringLoad_ReadStoredUnderItsLinker_OtherKeepsItsPage()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    LinkerSettingPage1 page1;
                    LinkerSettingPage2 page2;
                    OpenLinker(session, out page1, out page2, 0, 1);    // the second linker, now stored
                    string start = Ui.Field<string>(page1, "mStartIoNum");
                    var messages = new System.Collections.Generic.List<string>();
                    using (AnswerOk(messages))
                    {
                        // The first linker is loading when the second is chosen again.
                        Ui.Call(session.Form, "CellClickUnitListGrid", session.RowOf(session.CpuNode.Nodes[0].Nodes[0]));
                        Ui.Call(session.Form, "CellClickUnitListGrid", session.RowOf(session.CpuNode.Nodes[0].Nodes[1]));
                        Assert.True(Ui.PumpUntil(() => messages.Count > 0 && !Application.OpenForms.Cast<Form>().Any(f => f is ProcessingMsgDlg && f.Visible)));
                    }
                    // The late read is stored under 0x200: ch1CommMode 3 and page 2 state Read.
                    // 0x201 keeps ch1CommMode 1, which is also what page 1 shows.
                    Assert.Equal(3, DataManager.SelectLinkerSetting1Info(start, 0x200).ch1CommMode);
                    Assert.Equal(LinkerSetting2Info.SettingState.Read, DataManager.SelectLinkerSetting2Info(start, 0x200).state);
                    Assert.Equal(1, DataManager.SelectLinkerSetting1Info(start, 0x201).ch1CommMode);
                    Assert.Equal(1, Ui.Field<ComboBox>(page1, "ch1CommModeCombo").SelectedIndex);
                }
            });
        }
    }
}
