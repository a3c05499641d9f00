using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace EzRGB.Tests
{
    /// <summary>
    /// Starts FormMain as Program does, in a run folder of its own with fresh settings, and with
    /// the panel's controller stand-in when asked. Dialogs that the program opens are answered
    /// with Answer, after FileName is typed into a file dialog's name box, and their captions
    /// kept in Dialogs.
    /// </summary>
    sealed class TestApp : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string RunDir;
        public readonly FormMain Form;
        public string Answer = "OK";
        public string FileName;
        public readonly List<string> Dialogs = new List<string>();

        private Process _device;
        private System.Windows.Forms.Timer _answerer;
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public TestApp(bool device = false, bool freshSettings = true)
        {
            RunDir = Path.Combine(Path.GetTempPath(), "ezrgb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(RunDir);
            if (device)
            {
                _device = Process.Start(new ProcessStartInfo(Path.Combine(Root, "stubs/device/device"), RunDir) { UseShellExecute = false, RedirectStandardOutput = true });
                Wait(() => File.Exists(Path.Combine(RunDir, "COM3")) && File.Exists(Path.Combine(RunDir, "device.log")), 5000);
            }
            Directory.SetCurrentDirectory(RunDir);
            if (freshSettings)
            {
                // The keys are left open: under Mono, closing a key closes every key of its name.
                RegistryKey workTemp = Registry.CurrentUser.OpenSubKey(@"Software\tons\ezrgb\worktemp", true);
                foreach (string section in workTemp == null ? new string[0] : workTemp.GetSubKeyNames())
                {
                    RegistryKey key = workTemp.OpenSubKey(section, true);
                    foreach (string value in key.GetValueNames())
                    {
                        key.DeleteValue(value);
                    }
                }
            }
            _answerer = new System.Windows.Forms.Timer();
            _answerer.Interval = 50;
            _answerer.Tick += AnswerDialogs;
            _answerer.Start();

            Form = new FormMain();
            Form.Show();
            Form.Activate();
            Pump(200);
        }

        private static string FindRoot()
        {
            string dir = Path.GetDirectoryName(typeof(TestApp).Assembly.Location);
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }

        public T Get<T>(string field)
        {
            return (T)typeof(FormMain).GetField(field, Private).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(FormMain).GetField(field, Private).SetValue(Form, value);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(FormMain).GetMethod(method, Private).Invoke(Form, args);
        }

        /// <summary>Raises a control's event as the user's action would, through its On method.</summary>
        public static void Raise(Control control, string onMethod, EventArgs e)
        {
            MethodInfo m = null;
            for (Type t = control.GetType(); m == null; t = t.BaseType)
            {
                m = t.GetMethod(onMethod, Private | BindingFlags.DeclaredOnly, null, new[] { e.GetType() }, null);
            }
            m.Invoke(control, new object[] { e });
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
            Pump(50);
        }

        /// <summary>A mouse event at a grid cell of the current page, as MatrixTab gets it.</summary>
        public void Mouse(string onMethod, MouseButtons button, int col, int row)
        {
            var res = Get<Utility.GraphPageContent[]>("myPages")[Get<byte>("CurrentPageNo")].ResolutionInfo;
            Raise(Get<Control>("MatrixTab"), onMethod, new MouseEventArgs(button, 1, 450 + col * res.GridSize + res.GridSize / 2, res.PosY + row * res.GridSize + res.GridSize / 2, 0));
        }

        public byte[,] Dots(int page)
        {
            return Get<Utility.GraphPageContent[]>("myPages")[page].xSketchMaker;
        }

        /// <summary>The commands the controller stand-in has received, one a line.</summary>
        public string[] Sent()
        {
            using (var s = new FileStream(Path.Combine(RunDir, "device.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                string text = new StreamReader(s).ReadToEnd();
                return text.Length == 0 ? new string[0] : text.TrimEnd('\n').Split('\n');
            }
        }

        public string[] WaitSent(int count, int ms = 5000)
        {
            Wait(() => Sent().Length >= count, ms);
            return Sent();
        }

        private static readonly MethodInfo RaiseIdle = typeof(Application).GetMethod("RaiseIdle", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>Handles the messages waiting, then raises Idle, as Application.Run does.</summary>
        public static void Pump(int ms)
        {
            Wait(() => false, ms);
        }

        public static bool Wait(Func<bool> done, int ms)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                RaiseIdle.Invoke(null, new object[] { EventArgs.Empty });
                Thread.Sleep(5);
            }
            return done();
        }

        /// <summary>Answers each dialog, on the thread that shows it, with the button named Answer.</summary>
        private void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form f in ApplicationForms())
            {
                if (f is FormMain || f is myColorSelector || !f.Visible || f.Tag as string == "answered")
                {
                    continue;
                }
                foreach (Control c in f.Controls)
                {
                    // Mono's file dialog: the name box is its one editable combo box.
                    if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        c.Text = FileName;
                    }
                }
                foreach (Control c in f.Controls)
                {
                    if (c is Button && c.Text.Replace("&", "") == Answer)
                    {
                        f.Tag = "answered";
                        Dialogs.Add(f.Text);
                        f.BeginInvoke(new Action(((Button)c).PerformClick));
                        break;
                    }
                }
            }
        }

        private static List<Form> ApplicationForms()
        {
            var list = new List<Form>();
            foreach (Form f in Application.OpenForms)
            {
                list.Add(f);
            }
            return list;
        }

        public void Dispose()
        {
            foreach (Form f in ApplicationForms())
            {
                f.Close();
            }
            Pump(100);
            // Under Mono, closing a registry key closes every key of its name: this form's settings
            // must not close those of the next test's form when it is finalized.
            GC.SuppressFinalize(Get<Utility.EzRegistry>("myTempFile"));
            _answerer.Stop();
            _answerer.Dispose();
            Directory.SetCurrentDirectory(Root);
            if (_device != null)
            {
                _device.Kill();
                _device.WaitForExit();
            }
            Directory.Delete(RunDir, true);
        }
    }
}
