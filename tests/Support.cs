// All tests share the console's settings file and drive its windows: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Renlaza.AVS.Console.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Unity;
    using Xunit;

    /// <summary>
    /// The gateway stand-in, started as its own process on a free port of this machine; the
    /// console's settings file is pointed at it.
    /// </summary>
    public sealed class Gateway : IDisposable
    {
        private readonly Process process;
        private readonly List<string> output = new List<string>();

        /// <param name="edit">Changes the stand-in's data file text before the start.</param>
        public Gateway(Func<string, string> edit = null)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            this.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string data = Path.Combine(dir, "gateway.test.data");
            string text = File.ReadAllText(Path.Combine(dir, "gateway.data"));
            File.WriteAllText(data, edit == null ? text : edit(text));
            SetPort(this.Port);

            this.process = Process.Start(new ProcessStartInfo("mono", $"Gateway.exe {this.Port} \"{data}\"")
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            // Read on a thread of its own: the pool's threads may all be busy for a while under Mono.
            new Thread(() =>
            {
                string line;
                while ((line = this.process.StandardOutput.ReadLine()) != null)
                {
                    lock (this.output)
                    {
                        this.output.Add(line);
                    }
                }
            }) { IsBackground = true }.Start();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => this.Dispose();
            bool started = this.WaitOutput("listening");
            if (!started)
            {
                // The test fails before it holds the stand-in: stop it here.
                this.Dispose();
            }

            Assert.True(started, "the gateway stand-in did not start");
        }

        public int Port { get; private set; }

        /// <summary>
        /// Points the console's settings file at a port, keeping the other settings.
        /// </summary>
        public static void SetPort(int port)
        {
            var settings = XDocument.Load(Configuration.FileName);
            settings.Root.Element("GatewayConfig").Element("Port").Value = port.ToString();
            settings.Save(Configuration.FileName);
        }

        /// <summary>
        /// Types a line on the stand-in's standard input.
        /// </summary>
        public void Type(string line)
        {
            this.process.StandardInput.WriteLine(line);
            this.process.StandardInput.Flush();
        }

        /// <summary>
        /// Waits for a line of the stand-in's output that holds the text.
        /// </summary>
        public bool WaitOutput(string text, int count = 1)
        {
            return Ui.WaitFor(() => { lock (this.output) { return this.output.Count(l => l.Contains(text)) >= count; } });
        }

        public void Dispose()
        {
            Ui.CloseAll();
            try
            {
                this.process.Kill();
            }
            catch (InvalidOperationException)
            {
            }
        }
    }

    /// <summary>
    /// A window thread as the program's main thread, and ways to look at its windows.
    /// </summary>
    public static class Ui
    {
        private static readonly List<Thread> Threads = new List<Thread>();

        /// <summary>
        /// Runs the program's own start-up (Program.DoStartup) on a new window thread.
        /// </summary>
        public static void StartProgram()
        {
            var program = typeof(FrmLogin).Assembly.GetType("Renlaza.AVS.Console.Program");
            Start(() => program.GetMethod("DoStartup", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
        }

        /// <summary>
        /// Builds the container from the program's configuration, as Program does.
        /// </summary>
        public static UnityContainer LoadContainer()
        {
            var program = typeof(FrmLogin).Assembly.GetType("Renlaza.AVS.Console.Program");
            return (UnityContainer)program.GetMethod("LoadContainer", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>
        /// Runs a body on a new window thread.
        /// </summary>
        public static void Start(Action body)
        {
            var thread = new Thread(() => body()) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Threads.Add(thread);
        }

        /// <summary>
        /// Polls a condition until it holds or the time runs out.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                try
                {
                    if (condition())
                    {
                        return true;
                    }
                }
                catch (InvalidOperationException)
                {
                }

                Thread.Sleep(100);
            }

            return false;
        }

        /// <summary>
        /// Waits for an open window of a type.
        /// </summary>
        public static T Window<T>(Func<T, bool> where = null) where T : Form
        {
            T found = null;
            Assert.True(WaitFor(() => (found = Application.OpenForms.OfType<T>().LastOrDefault(f => where == null || where(f))) != null), typeof(T).Name + " did not open");
            return found;
        }

        /// <summary>
        /// Runs a function on a window's thread.
        /// </summary>
        public static TResult Call<TResult>(this Control control, Func<TResult> function)
        {
            return (TResult)control.Invoke(function);
        }

        /// <summary>
        /// Runs an action on a window's thread.
        /// </summary>
        public static void Do(this Control control, Action action)
        {
            control.Invoke(action);
        }

        /// <summary>
        /// Reads a private field.
        /// </summary>
        public static T Field<T>(this object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Waits for a message box, answers it with a result and returns its text.
        /// </summary>
        public static string Answer(DialogResult result = DialogResult.OK)
        {
            var box = Window<Form>(f => f.GetType().Name == "MessageBoxForm");
            var text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.Do(() => box.DialogResult = result);
            WaitFor(() => !Application.OpenForms.Cast<Form>().Contains(box));
            return text;
        }

        /// <summary>
        /// Closes every window left open by a test.
        /// </summary>
        public static void CloseAll()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
            {
                try
                {
                    // A window whose thread has ended (e.g. a closed dialog left behind) never answers.
                    form.BeginInvoke(new Action(() => form.Dispose())).AsyncWaitHandle.WaitOne(5000);
                }
                catch (Exception)
                {
                }
            }

            // A window thread still running would close the next test's windows when it ends.
            foreach (var thread in Threads)
            {
                thread.Join(10000);
            }

            Threads.Clear();
        }
    }
}
