using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Com.HP.App.HPToolkit.HPDevice;
using Xunit;
using ZenvaRex;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenvaRex.Tests
{
    /// <summary>Starts the program's main window on a fresh state folder (seeded as on a first
    /// start), and answers the modal dialogs a step opens.</summary>
    public sealed class TestHost : IDisposable
    {
        public TestHost(params string[] settings)
        {
            StateFolder = Path.Combine(Path.GetTempPath(), "zenvarex-" + Guid.NewGuid().ToString("N"));
            var device = new ClientDevice(StateFolder);
            foreach (string setting in settings)
                device.SetSetting(setting.Substring(0, setting.IndexOf('=')), setting.Substring(setting.IndexOf('=') + 1));
            Main = new MainForm(StateFolder);
            Main.Show();
            Application.DoEvents();
        }

        public string StateFolder { get; private set; }

        public MainForm Main { get; private set; }

        public ClientDevice Device { get { return Main.Device; } }

        /// <summary>The device object as stored in the state folder.</summary>
        public T Stored<T>()
        {
            return (T)Device.Load(typeof(T));
        }

        public void Dispose()
        {
            Main.Dispose();
            try { Directory.Delete(StateFolder, true); } catch (IOException) { }
        }

        /// <summary>A private field of a page or dialog (a control, usually).</summary>
        public static T Get<T>(object owner, string field)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                    return (T)info.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        /// <summary>Calls a private method (an event handler, usually).</summary>
        public static object Call(object owner, string method, params object[] args)
        {
            MethodInfo info = owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try { return info.Invoke(owner, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Runs the step, answering each modal form it opens, in order, with the next
        /// answer (which fills the form and closes it). Returns the texts the forms showed
        /// (a message box's message, else the form's caption). A form with no answer left is
        /// cancelled and fails the test.</summary>
        public static List<string> Modal(Action step, params Action<Form>[] answers)
        {
            var shown = new List<string>();
            var pending = new Queue<Action<Form>>(answers);
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            bool unexpected = false;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
                if (form == null)
                    return;
                seen.Add(form);
                Control message = form.Controls.Find("lblMessage", false).FirstOrDefault();
                shown.Add(message != null ? message.Text : form.Text);
                if (pending.Count == 0)
                {
                    unexpected = true;
                    form.DialogResult = DialogResult.Cancel;
                    return;
                }
                pending.Dequeue()(form);
            };
            timer.Start();
            try { step(); }
            finally { timer.Stop(); timer.Dispose(); }
            Assert.False(unexpected, "Unexpected dialog: " + string.Join(" | ", shown));
            Assert.True(pending.Count == 0, "Dialogs expected but not shown; shown: " + string.Join(" | ", shown));
            return shown;
        }

        /// <summary>What the step logged through the debug log (the help look-ups, for one).</summary>
        public static string Traced(Action step)
        {
            var trace = new StringWriter();
            var listener = new System.Diagnostics.TextWriterTraceListener(trace);
            System.Diagnostics.Trace.Listeners.Add(listener);
            try { step(); }
            finally { System.Diagnostics.Trace.Listeners.Remove(listener); }
            return trace.ToString();
        }

        /// <summary>An answer that closes the form with this result.</summary>
        public static Action<Form> Press(DialogResult result)
        {
            return form => form.DialogResult = result;
        }
    }
}
