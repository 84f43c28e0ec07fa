using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace CalveTec.Tests
{
    // Drives Form1 as a user does: one form at a time on the test's thread, whose messages are
    // pumped here. Message boxes are closed from a timer and their texts kept in Boxes.
    static class Ui
    {
        public static readonly List<string> Boxes = new List<string>();

        static Ui()
        {
            // Mono keeps user settings under XDG_DATA_HOME; the tests' own stay apart from the user's.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "calvetec-tests"));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }

        public static Form1 Start()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Boxes.Clear();
            var form = new Form1();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
                {
                    Boxes.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            form.Disposed += (s, e) => timer.Dispose();
            timer.Start();
            form.Show();
            return form;
        }

        public static T Get<T>(this Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        public static string Status(this Form form) => form.Get<Label>("lblStatus").Text;

        // Presses a button on its own tab, then pumps the window's messages until done.
        public static void Press(this Form form, string button, Func<bool> done)
        {
            Button target = form.Get<Button>(button);
            form.Get<TabControl>("tabControl1").SelectedTab = (TabPage)target.Parent;
            target.PerformClick();
            WaitFor(done);
        }

        public static void WaitFor(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(60)) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // The stored user settings, as the program's Properties.Settings.Default holds them.
        public static ApplicationSettingsBase Settings =>
            (ApplicationSettingsBase)typeof(Form1).Assembly.GetType("CalveTec.Properties.Settings").GetProperty("Default").GetValue(null);
    }
}
