using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace IOLCfgTool.Tests
{
    /// <summary>
    /// Runs test code on one UI thread with a message loop, pumps it, answers modal dialogs and
    /// message boxes, and reaches the program's private members.
    /// </summary>
    static class Ui
    {
        static readonly Control sInvoker;

        static Ui()
        {
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            var ready = new ManualResetEvent(false);
            Control invoker = null;
            var thread = new Thread(() =>
            {
                invoker = new Control();
                invoker.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            sInvoker = invoker;
            // The program reads its files at AppDomain.BaseDirectory + name, as beside its exe;
            // the test domain's base lacks the closing separator.
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy",
                BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            // Short poll timeouts for the whole run.
            IOLCfgTool.FileControl.IniAppSetting.Instance.PutCommTimeOut(1);
            IOLCfgTool.FileControl.IniAppSetting.Instance.PutCommRetry(1);
        }

        /// <summary>Runs the action on the UI thread and rethrows what it threw.</summary>
        public static void Run(Action action)
        {
            Exception error = null;
            sInvoker.Invoke(new Action(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
            }));
            if (error != null)
            {
                throw new Exception("UI thread: " + error.Message, error);
            }
        }

        /// <summary>Pumps messages on the UI thread until the condition holds (or the time is up).</summary>
        public static bool PumpUntil(Func<bool> condition, int milliseconds = 15000)
        {
            var until = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > until) return false;
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }

        /// <summary>
        /// Answers modal forms as they open: each open form is given to the handler, which closes
        /// it (returns true) or leaves it. Returns a handle whose Dispose stops answering.
        /// </summary>
        public static IDisposable Answer(Func<Form, bool> handler)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.Visible && form.Modal && handler(form)) break;
                }
            };
            timer.Start();
            return new Stop(timer);
        }

        sealed class Stop : IDisposable
        {
            readonly System.Windows.Forms.Timer mTimer;
            public Stop(System.Windows.Forms.Timer timer) { mTimer = timer; }
            public void Dispose() { mTimer.Stop(); mTimer.Dispose(); }
        }

        /// <summary>The text of a message box form, or null for another form.</summary>
        public static string MessageText(Form form)
        {
            FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return field == null ? null : (string)field.GetValue(form);
        }

        /// <summary>Closes the form with the result.</summary>
        public static bool Close(Form form, DialogResult result)
        {
            form.DialogResult = result;
            return true;
        }

        /// <summary>
        /// The processing dialog is one for the process, owned by the main window, and each test
        /// makes a main window of its own: give the new one a live dialog made on its thread.
        /// </summary>
        public static void FreshProcessingDialog()
        {
            typeof(IOLCfgTool.Communication.ProcessingMessage).GetField("mProcesMsg", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(IOLCfgTool.Communication.ProcessingMessage.Instance, new ProcessingMsgDlg());
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
