using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The forms share static state (port search flags), so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fennetro.Tests
{
    /// <summary>
    /// Reaches the private controls, handlers and methods of the program's forms.
    /// </summary>
    static class Priv
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, All).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(All).Single(x => x.Name == name && x.GetParameters().Length == args.Length);
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Clicks a button or menu entry through the handler the designer wired to it.</summary>
        public static void Click(object o, string handler)
        {
            Call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>Handles the window's events until done holds.</summary>
        public static void Until(Func<bool> done, int ms = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }

    /// <summary>
    /// Answers the modal windows the program opens, as a user would: each message box text is
    /// kept and the box is closed with Answer; other modal forms go to OnForm.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public Action<Form> OnForm;
        readonly HashSet<Form> answered = new HashSet<Form>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public Dialogs()
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && answered.Add(f)).ToArray())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        Texts.Add(Priv.Get<string>(f, "msgbox_text"));
                        f.DialogResult = Answer;
                    }
                    else if (OnForm != null) OnForm(f);
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    /// <summary>
    /// The device stand-in on COM5 in the test folder, started with stubs/device/run.sh as the
    /// README's start does; Log holds what it received and sent.
    /// </summary>
    sealed class Device : IDisposable
    {
        public const int Port = 5;
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        readonly Process socat;
        readonly StringBuilder log = new StringBuilder();

        /// <summary>Starts the stand-in with the default data file, each line in changes
        /// replacing the line of the same id.</summary>
        public Device(params string[] changes)
        {
            string data = Path.Combine(Folder, "device-test.txt");
            File.WriteAllLines(data, File.ReadAllLines(Path.Combine(Folder, "device.txt"))
                .Where(l => !changes.Any(c => c.Split(' ')[0] == l.Split(' ')[0])).Concat(changes));
            ProcessStartInfo start = new ProcessStartInfo("bash", string.Format("\"{0}\" {1} \"{2}\" \"{3}\"",
                Path.GetFullPath(Path.Combine(Folder, "../../../../../stubs/device/run.sh")), Port, data, Folder));
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            socat = Process.Start(start);
            socat.ErrorDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
            socat.BeginErrorReadLine();
            Priv.Until(() => File.Exists(Path.Combine(Folder, "COM" + Port)));
            Thread.Sleep(300);
        }

        public string Log
        {
            get { lock (log) return log.ToString(); }
        }

        /// <summary>Shows the main window as Program.Main does, which connects on the port
        /// setting, and waits until the header data is read and pinging runs.</summary>
        public Form1 Connect()
        {
            Registry.CurrentUser.CreateSubKey("Software\\FenneTroPlus").SetValue("CURRPORT", Port, RegistryValueKind.DWord);
            Form1 form1 = new Form1(false, "");
            form1.Show();
            WaitConnected(form1);
            return form1;
        }

        public static void WaitConnected(Form1 form1)
        {
            Priv.Until(() => Priv.Get<System.Windows.Forms.Timer>(form1, "timerPing").Enabled && Priv.Get<TextBox>(form1, "dfGeraetetyp").Text != "");
        }

        public void Dispose()
        {
            if (socat.HasExited) return;
            Process.Start("kill", socat.Id.ToString()).WaitForExit();
            socat.WaitForExit();
        }
    }

    /// <summary>
    /// Catches what the programs started during start() write on the standard output they inherit.
    /// </summary>
    sealed class ChildOutput
    {
        [DllImport("libc")] static extern int dup(int fd);
        [DllImport("libc")] static extern int dup2(int fd, int fd2);
        [DllImport("libc")] static extern int close(int fd);
        readonly string file = Path.GetTempFileName();

        public ChildOutput(Action start)
        {
            Console.Out.Flush();
            using (FileStream output = File.OpenWrite(file))
            {
                int saved = dup(1);
                dup2((int)output.SafeFileHandle.DangerousGetHandle(), 1);
                try { start(); }
                finally { dup2(saved, 1); close(saved); }
            }
        }

        /// <summary>The output once it holds the line that closes it.</summary>
        public string WaitFor(string end)
        {
            Priv.Until(() => File.ReadAllText(file).Contains(end));
            return File.ReadAllText(file);
        }
    }
}
