/*
 * Runs end-to-end backup, restore, save and open scenarios against the program's main form,
 * driving menu handlers by name and answering every dialog they raise. Each test writes known
 * values to a linker or device through SequencerManager, backs up or saves, changes the unit, then
 * restores or opens. It then checks the values read back and the message boxes noted in mMessages.
 * xUnit makes one instance per test, so each test gets its own temporary folder, created in the
 * constructor and deleted with its contents in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AdvancedDataGridView;
using IOLCfgTool.BackupRestore;
using IOLCfgTool.Communication;
using IOLCfgTool.DataManagement;
using Xunit;

namespace IOLCfgTool.Tests
{
    public class BackupRestoreTests : IDisposable
    {
        /// <summary>
        /// Binding flags for reaching private fields and methods of dialogs and the program's
        /// forms.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// A GUID in "N" format (32 hex digits without hyphens) makes the folder unique, so runs
        /// never share backup files.
        /// </summary>
        readonly string mDir = Path.Combine(Path.GetTempPath(), "iolcfg-br-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every message-box and confirmation text answered, in the order shown. Tests check the
        /// last one, the whole list, or whether one appeared.
        /// </summary>
        readonly List<string> mMessages = new List<string>();

        public BackupRestoreTests()
        {
            Directory.CreateDirectory(mDir);
        }

        public void Dispose()
        {
            // The recursive delete also removes backup subfolders, such as Linker0 and Master0,
            // that a job created inside the folder.
            Directory.Delete(mDir, true);
        }

        /// <summary>
        /// Answers what the program asks while a job runs: the file or folder dialog gets the path
        /// (or is cancelled when it is null), confirmations get OK, message boxes are noted and closed.
        /// </summary>
        IDisposable Answer(string path)
        {
            // Add returns false for an owner already handled, so a later call for the same dialog
            // falls through to false instead of typing the path again.
            var answered = new HashSet<object>();
            return Ui.Answer(f =>
            {
                // Message boxes are checked first: Ui.MessageText gives their text and null for
                // any other form.
                if (Ui.MessageText(f) != null)
                {
                    mMessages.Add(Ui.MessageText(f));
                    return Ui.Close(f, DialogResult.OK);
                }
                // The form's private owner field leads back to the FileDialog or
                // FolderBrowserDialog that built it. For other forms the field is absent or of
                // another type, so both pattern checks fail.
                object owner = f.GetType().GetField("owner", Private)?.GetValue(f);
                if (owner is FileDialog file && answered.Add(owner))
                {
                    // A null path cancels the dialog, as a user closing it would.
                    if (path == null) return Ui.Close(f, DialogResult.Cancel);
                    // As a user would: go to the folder, type the file name, press the button.
                    object view = typeof(FileDialog).GetField("mwfFileView", Private).GetValue(file);
                    // ChangeDirectory is called with a null first argument and only the folder
                    // part of the path; the file name goes into the combo box next.
                    view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, Path.GetDirectoryName(path) });
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(file)).Text = Path.GetFileName(path);
                    // BeginInvoke queues the button press on the dialog's message loop, so it runs
                    // after this callback returns, the way a real click arrives. Returning true
                    // marks the form as handled.
                    f.BeginInvoke(new Action(() => typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Private).Invoke(file, new object[] { null, EventArgs.Empty })));
                    return true;
                }
                if (owner is FolderBrowserDialog folder && answered.Add(owner))
                {
                    if (path == null) return Ui.Close(f, DialogResult.Cancel);
                    // The private selectedPath field is set directly before closing with OK, so
                    // the program reads this path as the chosen folder.
                    typeof(FolderBrowserDialog).GetField("selectedPath", Private).SetValue(folder, path);
                    return Ui.Close(f, DialogResult.OK);
                }
                // Start confirmations are accepted, and their text is noted too, so they count in
                // mMessages alongside message boxes.
                if (f is ParamRWMsgDlg)
                {
                    mMessages.Add(((ParamRWMsgDlg)f).messageText);
                    return Ui.Close(f, DialogResult.OK);
                }
                return false;
            });
        }

        /// <summary>Right-clicks the node's row and picks バックアップ or リストア, answering with the path.</summary>
        void Menu(Session session, TreeGridNode node, string handler, string path)
        {
            // The menu handlers act on the current row, so the node's row is made current first,
            // as a right-click would, using its third cell.
            int row = session.RowOf(node);
            session.Grid.CurrentCell = session.Grid.Rows[row].Cells[2];
            using (Answer(path))
            {
                // The handler is called by name with a null sender. Answering stays in force until
                // it returns, because the using block ends only after the call.
                Ui.Call(session.Form, handler, null, EventArgs.Empty);
            }
        }

        static LinkerSetting1Info ReadSetting1(ushort unitID)
        {
            var info = new LinkerSetting1Info();
            // The read must give result 0, or the test fails here rather than checking stale
            // values.
            Assert.Equal(0, SequencerManager.ReadLinkerSeting1("0000", unitID, info));
            return info;
        }

        /// <summary>
        /// Read-modify-write: every other page-1 field is written back with the value just read,
        /// and only ch0IoDelay and deviceChange change.
        /// </summary>
        static void WriteSetting1(ushort unitID, ushort ioDelay, ushort deviceChange)
        {
            LinkerSetting1Info info = ReadSetting1(unitID);
            info.ch0IoDelay = ioDelay;
            info.deviceChange = deviceChange;
            Assert.Equal(0, SequencerManager.WriteLinkerSeting1("0000", unitID, info));
        }

        static List<ushort> ReadObject(ushort unitID, ushort ch, short index, short subIndex)
        {
            var od = new OnRequestDataInfo();
            var column = new ODColumnInfo { index = index, subIndex = subIndex };
            od.odList.Add(column);
            // Element 2 of the returned array is the result checked; the words read are copied out
            // of the single OD entry.
            Assert.Equal(0, SequencerManager.ReadOnRequestData("0000", unitID, ch, od)[2]);
            return od.odList[0].rwData.ToList();
        }

        /// <summary>
        /// size is the data length in bytes, not words. Words("ABC") is two words written with size
        /// 3, and one word such as 0x0007 goes with size 2.
        /// </summary>
        static void WriteObject(ushort unitID, ushort ch, short index, short subIndex, ushort size, params ushort[] words)
        {
            var od = new OnRequestDataInfo();
            var column = new ODColumnInfo { index = index, subIndex = subIndex, rwDataSize = size };
            column.rwData.AddRange(words);
            od.odList.Add(column);
            ushort[] error;
            // The error words returned through the out argument are not checked; only element 2 of
            // the result must be 0.
            Assert.Equal(0, SequencerManager.WriteOnRequestData("0000", unitID, ch, od, out error)[2]);
        }

        [Fact]
        public void Linker_BackupChangeRestore_PutsSettingsBack()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    session.Connect(0, 0);
                    // The first linker under the first master under the CPU node; its unit ID is
                    // 0x200.
                    TreeGridNode linker = session.CpuNode.Nodes[0].Nodes[0];
                    // ch0IoDelay 9 and deviceChange 3 are the values the restore must bring back.
                    WriteSetting1(0x200, 9, 3);
                    // A linker backup is given a folder. The restore below reads the Linker0
                    // folder that this backup creates inside it.
                    Menu(session, linker, "backupToolStripMenuItem_Click", mDir);
                    Assert.Equal(Resource.IDS_MSG_SAVE_SUCCESS, mMessages.Last());
                    WriteSetting1(0x200, 5, 0);
                    LinkerSettingPage1 page1;
                    LinkerSettingPage2 page2;
                    var form = LinkerSettingTests.OpenLinker(session, out page1, out page2);
                    // The open page already shows the changed delay of 5, so the restore has
                    // something to undo on screen as well as in the unit.
                    Assert.Equal("5", Ui.Field<TextBox>(page1, "ch0IoDelayText").Text);

                    Menu(session, linker, "restoreToolStripMenuItem_Click", Path.Combine(mDir, "Linker0"));
                    Assert.Equal(Resource.IDS_MSG_RESTORE_SUCCESS, mMessages.Last());
                    // The values are captured first, and WriteSetting1 puts the unit back to 5 and
                    // 0 before any assert. A failed assert therefore cannot leave 9 and 3 behind
                    // for later tests.
                    LinkerSetting1Info back = ReadSetting1(0x200);
                    // The open form shows the restored settings at once, with no edits to ask about.
                    string shown = Ui.Field<TextBox>(page1, "ch0IoDelayText").Text;
                    int commMode = Ui.Field<ComboBox>(page1, "ch0CommModeCombo").SelectedIndex;
                    bool edited = form.IsSettingup();
                    WriteSetting1(0x200, 5, 0);
                    Assert.Equal(9, back.ch0IoDelay);
                    Assert.Equal(3, back.deviceChange);
                    Assert.Equal("9", shown);
                    // Index 4 is the communication-mode selection that the restored settings bring
                    // into the open form's combo box.
                    Assert.Equal(4, commMode);
                    // IsSettingup false means the form reports no pending edits after the restore
                    // refreshed it.
                    Assert.False(edited);
                }
            });
        }

        /// <summary>
        /// Packs ASCII text two bytes per word, high byte first, and pads an odd length with a zero
        /// low byte. For "ABC", the bytes 0x41 0x42 0x43 give (3+1)/2 = 2 words: 0x4142 and 0x4300.
        /// </summary>
        static ushort[] Words(string text)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(text);
            return Enumerable.Range(0, (bytes.Length + 1) / 2)
                .Select(i => (ushort)((bytes[2 * i] << 8) | (2 * i + 1 < bytes.Length ? bytes[2 * i + 1] : 0))).ToArray();
        }

        [Fact]
        public void Device_BackupChangeRestore_PutsObjectsBack()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    session.Connect(0, 0);
                    // The CH0 device under linker 0x200, one level below the linker node.
                    TreeGridNode device = session.CpuNode.Nodes[0].Nodes[0].Nodes[0];
                    string file = Path.Combine(mDir, "device.cfg");
                    WriteObject(0x200, 0, 0x41, 0, 3, Words("ABC"));
                    Menu(session, device, "backupToolStripMenuItem_Click", file);
                    Assert.Equal(Resource.IDS_MSG_SAVE_SUCCESS, mMessages.Last());
                    // After the backup, both objects change: 0x41 gets "XX" and 0x40 gets 7. The
                    // restore must put back both.
                    WriteObject(0x200, 0, 0x41, 0, 2, Words("XX"));
                    WriteObject(0x200, 0, 0x40, 0, 2, 0x0007);

                    Menu(session, device, "restoreToolStripMenuItem_Click", file);
                    List<ushort> text = ReadObject(0x200, 0, 0x41, 0), value = ReadObject(0x200, 0, 0x40, 0);
                    // Object 0x41 gets a 26-byte text written back before the asserts run, so a
                    // failed assert does not leave "ABC" there.
                    WriteObject(0x200, 0, 0x41, 0, 26, Words("Line-1 Station-4 Sensor-A1"));
                    // Restoring a device raises a product check whose text is noted; it is
                    // answered OK, so the restore goes on.
                    Assert.Contains(Resource.IDS_MSG_RESTORE_CHEKE_PRODUCT2, mMessages);
                    Assert.Equal(Resource.IDS_MSG_SAVE_SUCCESS, mMessages.Last());
                    Assert.Equal(Words("ABC"), text);
                    // 0x0064 (100) was object 0x40's value when the backup was taken. The test
                    // never wrote it, so it can only have come from the backup file.
                    Assert.Equal(new ushort[] { 0x0064 }, value);
                }
            });
        }

        [Fact]
        public void Master_BackupChangeRestore_PutsLinkersAndDevicesBack()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    session.Connect(0, 0);
                    TreeGridNode master = session.CpuNode.Nodes[0];
                    // A master backup is given a folder. The restore below reads the Master0
                    // folder it creates.
                    Menu(session, master, "backupToolStripMenuItem_Click", mDir);
                    Assert.Equal(Resource.IDS_MSG_SAVE_SUCCESS, mMessages.Last());
                    // Three changes after the backup: object 0x50 on 0x200's CH1 device, 0x201's
                    // delay, and object 0x40 on 0x201's CH0 device.
                    WriteObject(0x200, 1, 0x50, 0, 2, 0x0007);
                    WriteSetting1(0x201, 12, 0);
                    WriteObject(0x201, 0, 0x40, 0, 2, 0x0007);

                    // The CH0-only linker 0x201 was selected last; 0x200's CH1 device is restored too.
                    Menu(session, master, "restoreToolStripMenuItem_Click", Path.Combine(mDir, "Master0"));
                    Assert.Equal(Resource.IDS_MSG_RESTORE_SUCCESS, mMessages.Last());
                    // Each value is back at its backup-time value: delay 0, object 0x40 at 0x01F4
                    // (500), and the two words 0x1234 and 0x5678.
                    Assert.Equal(0, ReadSetting1(0x201).ch0IoDelay);
                    Assert.Equal(new ushort[] { 0x01F4 }, ReadObject(0x201, 0, 0x40, 0));
                    Assert.Equal(new ushort[] { 0x1234, 0x5678 }, ReadObject(0x200, 1, 0x50, 0));
                }
            });
        }

        [Fact]
        public void Restore_FolderWithoutBackupOrOtherProduct_IsRefusedWithMessage()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    session.Connect(0, 0);
                    TreeGridNode linker0 = session.CpuNode.Nodes[0].Nodes[0], linker1 = session.CpuNode.Nodes[0].Nodes[1];
                    // The fresh folder holds no backup at all, so the restore is refused with the
                    // not-found message.
                    Menu(session, linker1, "restoreToolStripMenuItem_Click", mDir);
                    Assert.Equal(Resource.IDS_ERR_RESTORE_CFG_NOT_FOUND, mMessages.Last());

                    string file = Path.Combine(mDir, "valve.cfg");
                    // The backup comes from the CH1 device of linker 0x200 and is restored onto
                    // linker 0x201's CH0 device, which is a different product.
                    Menu(session, linker0.Nodes[1], "backupToolStripMenuItem_Click", file);
                    Menu(session, linker1.Nodes[0], "restoreToolStripMenuItem_Click", file);
                    Assert.Contains(Resource.IDS_MSG_RESTORE_CHEKE_PRODUCT1, mMessages);
                    // 0x201's CH0 object 0x40 keeps 0x01F4, the same value the master test
                    // restores it to, so the refused restore wrote nothing.
                    Assert.Equal(new ushort[] { 0x01F4 }, ReadObject(0x201, 0, 0x40, 0));
                }
            });
        }
            /// <summary>
        /// Reads both linkers' page 1 and 2 settings and their devices' objects into the program's
        /// data as the linker pages and the device form do, and chooses File - Save (no file name yet).
        /// </summary>
        string ReadAndSave(Session session)
        {
            foreach (ushort id in new ushort[] { 0x200, 0x201 })
            {
                LinkerSetting1Info set1 = ReadSetting1(id);
                // Marking each set as Read makes it count as read data in DataManager, as the
                // linker pages leave it.
                set1.state = LinkerSetting1Info.SettingState.Read;
                DataManager.AddIolLinkerInfo("0000", id, set1);
                var set2 = new LinkerSetting2Info { state = LinkerSetting2Info.SettingState.Read };
                Assert.Equal(0, SequencerManager.ReadLinkerSeting2("0000", id, set2));
                DataManager.AddIolLinkerInfo("0000", id, set2);
                // Linker 0x200 has devices on CH0 and CH1, and 0x201 only on CH0, so the loop
                // reads two channels for the first and one for the second.
                for (short ch = 0; ch < (id == 0x200 ? 2 : 1); ch++)
                {
                    var od = new OnRequestDataInfo();
                    Assert.Equal(0, SequencerManager.ReadOnRequestDataAll("0000", id, (ushort)ch, od));
                    DataManager.AddIolLinkerInfo("0000", id, ch, od);
                }
            }
            // Clearing FileNameSetting by reflection makes Save act as though no file was named
            // yet, so it goes to the save dialog.
            typeof(BackupRestoreManager).GetProperty("FileNameSetting").SetValue(BackupRestoreManager.Instance, null);
            string file = Path.Combine(mDir, "all.cfg");
            using (Answer(file))
            {
                Ui.Call(session.Form, "saveMenuItem_Click", null, EventArgs.Empty);
            }
            return file;
        }

        void Open(Session session, string file)
        {
            using (Answer(file))
            {
                Ui.Call(session.Form, "openMenuItem_Click", null, EventArgs.Empty);
                // The open's outcome arrives as message boxes while events are pumped. The wait
                // ends once at least two are noted, and fails the test if PumpUntil gives false.
                Assert.True(Ui.PumpUntil(() => mMessages.Count > 1));
            }
        }

        [Fact]
        public void Save_WithoutName_GoesToSaveAs_AndWritesTheReadSettings()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    session.Connect(0, 0);
                    typeof(BackupRestoreManager).GetProperty("FileNameSetting").SetValue(BackupRestoreManager.Instance, null);
                    // The save dialog is cancelled, so no file is written and no message shows.
                    using (Answer(null))
                    {
                        Ui.Call(session.Form, "saveMenuItem_Click", null, EventArgs.Empty);
                    }
                    Assert.Empty(Directory.GetFiles(mDir));
                    Assert.Empty(mMessages);

                    string text = File.ReadAllText(ReadAndSave(session));
                    // After a named save, exactly two messages appear, in this order.
                    Assert.Equal(new[] { Resource.IDS_MSG_FILE_SAVE_SETTING, Resource.IDS_MSG_SAVE_SUCCESS }, mMessages);
                    // Values are written as hex text: unit ID 0x201 as 0201 and the delay as 05.
                    // Data words go low byte first, so 0x0064 becomes "64 00" and 0x1234, 0x5678
                    // become "34 12 78 56".
                    foreach (string part in new[] { "<aslink-master>", "<unit_id>0201</unit_id>", "<io_delay>05</io_delay>", "<position>02</position>", "<data>64 00</data>", "<data>34 12 78 56</data>" })
                    {
                        Assert.Contains(part, text);
                    }
                }
            });
        }

        [Fact]
        public void Open_SavedCfg_ReconnectsAndPutsSavedSettingsInFrontOfTheUser()
        {
            Ui.Run(() =>
            {
                string file;
                using (var session = new Session())
                {
                    session.Connect(0, 0);
                    // Two words are written with size 4 and saved. The unit is then changed, to
                    // 0x0064 and a delay of 9, so any value seen afterwards that matches the file
                    // must come from it.
                    WriteObject(0x200, 0, 0x40, 0, 4, 0x0001, 0x0203);
                    file = ReadAndSave(session);
                    WriteObject(0x200, 0, 0x40, 0, 2, 0x0064);
                    WriteSetting1(0x200, 9, 0);
                }
                // A new session starts unconnected; opening the file must reconnect and rebuild
                // the tree.
                using (var session = new Session())
                {
                    // Messages from the first session are dropped, so Open's wait counts only new
                    // ones.
                    mMessages.Clear();
                    Open(session, file);
                    WriteSetting1(0x200, 5, 0);
                    // The second linker has no CH1 device, so the file holds none for it.
                    Assert.Equal(Resource.DEVSETTING_CH1_NONE, mMessages.Last());
                    // Opening rebuilt both linkers, 0x200 and 0x201, under the master.
                    Assert.Equal(2, session.CpuNode.Nodes[0].Nodes.Count);
                    LinkerSetting1Info set1 = DataManager.SelectLinkerSetting1Info("0000", 0x200);
                    Assert.Equal(LinkerSetting1Info.SettingState.Restore, set1.state);
                    // The delay of 5 and the two words come from the file, not from the unit,
                    // which held 9 and 0x0064 when the file was opened.
                    Assert.Equal(5, set1.ch0IoDelay);
                    ODColumnInfo value = DataManager.SelectDeviceSettingInfo("0000", 0x200, 0).onRequestData.odList.Single(c => c.index == 0x40);
                    Assert.Equal(new ushort[] { 0x0001, 0x0203 }, value.rwData);
                }
            });
        }

        [Fact]
        public void Open_FileOfOtherUnitVersionsOrRoute_SaysWhatWasNotRestored()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    session.Connect(0, 0);
                    string text = File.ReadAllText(ReadAndSave(session));
                    string file = Path.Combine(mDir, "other.cfg");
                    // The first linker (0100) is of another version, the second (0102) matches.
                    File.WriteAllText(file, text.Replace("<version>0100</version>", "<version>0101</version>"));
                    mMessages.Clear();
                    Open(session, file);
                    // One combined message reports that both linker settings and both device
                    // channels were not restored.
                    Assert.Equal(Resource.IDS_LSETTING1_LSETTING2_DEVSETTING_CH0CH1_ERROR, mMessages.Last());

                    // Both linkers of another version: the first has CH0 and CH1 data, the second CH0.
                    File.WriteAllText(file, text.Replace("<version>0100</version>", "<version>0101</version>").Replace("<version>0102</version>", "<version>0103</version>"));
                    mMessages.Clear();
                    Open(session, file);
                    Assert.Equal(Resource.IDS_LSETTING1_LSETTING2_DEVSETTING_CH0CH1_ERROR, mMessages.Last());

                    // A route (unit type) that this installation does not define.
                    File.WriteAllText(file, text.Replace("<UnitType>0013</UnitType>", "<UnitType>3001</UnitType>"));
                    mMessages.Clear();
                    Open(session, file);
                    Assert.Equal(Resource.IDS_ERR_RESTORE_CPU_INF_ERR, mMessages.Last());
                    // After the refusal, no master node is left under the CPU.
                    Assert.Equal(0, session.CpuNode.Nodes.Count);
                }
            });
        }

        [Fact]
        public void Open_FileNotOfThisProgram_GivesMessage()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    session.Connect(0, 0);
                    string file = Path.Combine(mDir, "other.cfg");
                    // Plain text that is not a setting file must be refused as excluded.
                    File.WriteAllText(file, "not a setting file");
                    Open(session, file);
                    Assert.Equal(Resource.IDS_ERR_CFG_EXCLUDED, mMessages.Last());
                    // After the failed open, the exit handler must return within 500 ms; the
                    // assert text says what a longer wait would mean.
                    var watch = System.Diagnostics.Stopwatch.StartNew();
                    Ui.Call(session.Form, "Application_ApplicationExit", null, EventArgs.Empty);
                    Assert.True(watch.ElapsedMilliseconds < 500, "exit waited on a closed connection");
                }
            });
        }

        [Fact]
        public void Open_InquiryFails_ReportsTheInquiryError()
        {
            Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    session.Connect(0, 0);
                    string file = ReadAndSave(session);
                    mMessages.Clear();
                    // The master's error signal X1 is on while the file opens.
                    ConnectTests.SetX1(1);
                    try
                    {
                        using (Answer(file))
                        {
                            Ui.Call(session.Form, "openMenuItem_Click", null, EventArgs.Empty);
                            Assert.True(Ui.PumpUntil(() => mMessages.Count > 1));
                        }
                    }
                    finally
                    {
                        ConnectTests.SetX1(0);
                    }
                    // The open reports the error for input signal X1.
                    Assert.Equal(Resource.IDS_ERR_INPUTSIGNAL_X1_FAILED, mMessages.Last());
                }
            });
        }

        [Fact]
        public void Device_RestoreAnsweredWithErrorSubcodeOnly_ReportsFailure()
        {
            // WithSecondMaster adds a master at 0020, whose device is reached through
            // CpuNode.Nodes[1].
            ConnectTests.WithSecondMaster(() => Ui.Run(() =>
            {
                using (var session = new Session())
                {
                    session.Connect(0, 0);
                    // The device under the master at 0020 refuses writes of object 0x43 with only
                    // an error subcode.
                    TreeGridNode device = session.CpuNode.Nodes[1].Nodes[0].Nodes[0];
                    string file = Path.Combine(mDir, "refused.cfg");
                    Menu(session, device, "backupToolStripMenuItem_Click", file);
                    Assert.Equal(Resource.IDS_MSG_SAVE_SUCCESS, mMessages.Last());

                    Menu(session, device, "restoreToolStripMenuItem_Click", file);
                    // A refusal carrying only an error subcode must still end in the
                    // restore-failed message.
                    Assert.Equal(Resource.IDS_ERR_RESTORE_FILED, mMessages.Last());
                }
            }));
        }
    }
}
