/*
 * Tests that drive the program's startup dialogs and the program itself, using the shared UI
 * thread from Ui.Run and Ui.Field to reach private controls. The startup-notice and timeout-dialog
 * tests check that each control change lands in AppSetting.ini. One test runs the whole exe on its
 * own STA thread and steers it from the test thread through Invoke and BeginInvoke on its forms.
 * The assembly attribute makes this class's collection run before the others, and WrittenOrder
 * lets a class run its tests in declaration order.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IOLCfgTool.FileControl;
using IOLCfgTool.Utiltiy;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestCollectionOrderer("IOLCfgTool.Tests.StartTestsFirst", "IOLCfgTool.Tests")]

namespace IOLCfgTool.Tests
{
    public class StartTests
    {
        static string AppSettingText()
        {
            // The path is built by concatenation, so it only works once Ui's static constructor
            // has given BaseDirectory its closing separator.
            return File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "AppSetting.ini");
        }

        [Fact]
        public void StartupNotice_DontShowAgain_WritesHide()
        {
            Ui.Run(() =>
            {
                // Reset first so the checkbox starts unchecked whatever an earlier run left
                // behind.
                IniAppSetting.Instance.PutStartupHide(false);
                using (var dlg = new StartupMsgDlg())
                {
                    dlg.Show();
                    var check = Ui.Field<CheckBox>(dlg, "nextStartupCheck");
                    Assert.False(check.Checked);
                    check.Checked = true;
                    // Ticking the box writes the setting at once, with no OK press, so both the
                    // value and the file can be checked straight away.
                    Assert.True(IniAppSetting.Instance.GetStartupHide());
                    Assert.Contains("Hide=1", AppSettingText());
                    check.Checked = false;
                    Assert.False(IniAppSetting.Instance.GetStartupHide());
                }
            });
        }

        [Fact]
        public void TimeoutSettings_LoadSaveCancelAndRange()
        {
            Ui.Run(() =>
            {
                try
                {
                    // The dialog must load this 5; the expected timeout of 1 comes from Ui's
                    // static constructor.
                    IniAppSetting.Instance.PutCycleDataInterval(5);
                    using (var dlg = new TimeoutSetDlg())
                    {
                        dlg.Show();
                        var cycle = Ui.Field<NumericUpDown>(dlg, "cycleDataNumeric");
                        var timeout = Ui.Field<NumericUpDown>(dlg, "timeOutNumeric");
                        Assert.Equal(5, cycle.Value);
                        Assert.Equal(1, timeout.Value);
                        cycle.Value = 7;
                        // Cancel must throw away the 7, so the file still holds Cycle=5.
                        Ui.Field<Button>(dlg, "cancelButton").PerformClick();
                    }
                    Assert.Contains("Cycle=5", AppSettingText());

                    using (var dlg = new TimeoutSetDlg())
                    {
                        dlg.Show();
                        var cycle = Ui.Field<NumericUpDown>(dlg, "cycleDataNumeric");
                        var timeout = Ui.Field<NumericUpDown>(dlg, "timeOutNumeric");
                        // Out-of-range text is typed rather than set through Value; after OK the
                        // asserts expect 99 to come back as 60 and 0 as 1.
                        cycle.Text = "99";
                        timeout.Text = "0";
                        Ui.Field<Button>(dlg, "okButton").PerformClick();
                        Assert.Equal(60, cycle.Value);
                        Assert.Equal(1, timeout.Value);
                    }
                    Assert.Equal(60, IniAppSetting.Instance.GetCycleDataInterval());
                    Assert.Contains("Cycle=60", AppSettingText());
                }
                finally
                {
                    // Puts back the short timeouts Ui set for the whole run, so later tests poll
                    // quickly.
                    IniAppSetting.Instance.PutCycleDataInterval(1);
                    IniAppSetting.Instance.PutCommTimeOut(1);
                }
            });
        }

        /// <summary>
        /// Starts the program as its user does (Program.Main of IOLCfgTool.exe), on a thread of
        /// its own: the startup notice, the main window, Help → version information, File → Exit.
        /// </summary>
        [Fact]
        public void Program_StartsWithNotice_ShowsVersion_AndExits()
        {
            string versionText = null;
            // Runs Ui's static constructor (base directory, settings) before the program starts,
            // and makes sure the notice will show.
            Ui.Run(() => IniAppSetting.Instance.PutStartupHide(false));
            var program = new Thread(() =>
            {
                // The program's processing dialog has to be made on the program's own thread.
                Ui.FreshProcessingDialog();
                // Runs the exe's entry point in this domain and returns only when Main returns.
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(mainForm).Assembly.Location);
            });
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            try
            {
                Form notice = WaitForForm<StartupMsgDlg>();
                // The notice belongs to the program thread, so it is clicked through Invoke.
                notice.Invoke(new Action(() => Ui.Field<Button>(notice, "okButton").PerformClick()));
                Form main = WaitForForm<mainForm>();
                main.Invoke(new Action(() =>
                {
                    var grid = Ui.Field<DataGridView>(main, "unitListGrid");
                    Assert.Equal("CPUユニット", grid.Rows[0].Cells[0].Value);
                    Assert.Equal(3, Ui.Field<MenuStrip>(main, "mainMenuStrip").Items.Count);
                }));
                // BeginInvoke, because the click blocks inside the version dialog's loop; the
                // handle completes only once that click handler has returned.
                IAsyncResult shown = main.BeginInvoke(new Action(() => Ui.Field<ToolStripMenuItem>(main, "versionMenuItem").PerformClick()));
                Form version = WaitForForm<VersionInfoDlg>();
                SpinWait.SpinUntil(() =>
                {
                    version.Invoke(new Action(() => versionText = Ui.Field<TextBox>(version, "versionInfoTextBox").Text));
                    return versionText.Contains(Resource.IDS_VERSION_INFO_COPYRIGHT_MESSAGE);
                }, 10000);
                version.Invoke(new Action(() => version.Close()));
                // Exit only once the dialog's own loop has ended, or that loop takes the quit.
                Assert.True(shown.AsyncWaitHandle.WaitOne(10000));
                main.BeginInvoke(new Action(() => Ui.Field<ToolStripMenuItem>(main, "exitMenuItem").PerformClick()));
                // Exit should end Main, so the thread must finish within 20 s.
                Assert.True(program.Join(20000));
            }
            finally
            {
                // Stops the program thread if it is still running after a failed assert.
                program.Abort();
            }
            Assert.Contains("IOL情報設定ツール", versionText);
            Assert.Contains("Version 0015", versionText);
            Assert.Contains("Copyright", versionText);
        }

        /// <summary>
        /// Polls for up to 20 s for a visible form of type T that has a handle; on timeout the
        /// message lists each open form's type and text.
        /// </summary>
        static Form WaitForForm<T>() where T : Form
        {
            Form found = null;
            Assert.True(SpinWait.SpinUntil(() =>
            {
                found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is T);
                // InvokeRequired: Mono notes the form's thread only after its handle exists, and
                // runs Invoke inline (beside the form's Load) until then.
                return found != null && found.IsHandleCreated && found.Visible && found.InvokeRequired;
            }, 20000), typeof(T).Name + " did not show: " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + "/" + f.Text)));
            return found;
        }

        [Fact]
        public void LogLevel_WritesLogFileBesideExe()
        {
            // Forces Ui's static constructor, so BaseDirectory has its separator before the paths
            // below are built.
            Ui.Run(() => { });
            string log = AppDomain.CurrentDomain.BaseDirectory + "IOLCfgTool.log";
            File.Delete(log);
            string ini = AppDomain.CurrentDomain.BaseDirectory + "AppSetting.ini";
            string saved = File.ReadAllText(ini);
            try
            {
                // Inserts TRACE after the Level key so the program logs trace output.
                File.WriteAllText(ini, saved.Replace("Level=", "Level=TRACE"));
                Ui.Run(() =>
                {
                    using (var form = new mainForm())
                    {
                        UtilityLogOut.Instance.traceLogOut("[test] {0}", 1);
                    }
                });
                Assert.Contains("[test] 1", File.ReadAllText(log));
            }
            finally
            {
                // Puts back the saved file and clears the level so other tests do not log.
                File.WriteAllText(ini, saved);
                UtilityLogOut.Instance.setLogLevel("");
            }
        }
    }

    /// <summary>The program is started before other tests leave their windows and timers behind.</summary>
    public class StartTestsFirst : ITestCollectionOrderer
    {
        public System.Collections.Generic.IEnumerable<ITestCollection> OrderTestCollections(System.Collections.Generic.IEnumerable<ITestCollection> collections)
        {
            // Collections whose name contains StartTests sort first; OrderBy is stable, so the
            // others keep their order.
            return collections.OrderBy(c => c.DisplayName.Contains(nameof(StartTests)) ? 0 : 1);
        }
    }

    /// <summary>Runs a class's tests in the order they are written: a device's events are read once.</summary>
    public class WrittenOrder : ITestCaseOrderer
    {
        public System.Collections.Generic.IEnumerable<T> OrderTestCases<T>(System.Collections.Generic.IEnumerable<T> testCases) where T : ITestCase
        {
            // Method metadata tokens follow declaration order, so the cases run as they are
            // written.
            return testCases.OrderBy(t => ((IReflectionMethodInfo)t.TestMethod.Method).MethodInfo.MetadataToken);
        }
    }
}
