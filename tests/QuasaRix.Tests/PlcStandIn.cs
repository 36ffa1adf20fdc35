using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using QuasaRix.ZaldaDex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuasaRix.Tests
{
    /// <summary>
    /// Runs the simulated PLC (stubs/plc/fatek_sim.py) on a pty of its own for the tests and
    /// connects the program's MService to it.
    /// </summary>
    public class PlcStandIn : IDisposable
    {
        public static readonly string Root = findRoot();
        public readonly string Port = "/tmp/quasarix-test-plc-" + Process.GetCurrentProcess().Id;
        private Process _process;

        public PlcStandIn()
        {
            AppConfiguration.Instance.UserAppDataPath = Path.GetTempPath();
            AppConfiguration.Instance.COMAddress = Port;
            Start();
        }

        private static string findRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "plc")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public void Start(string options = "--rate 400")
        {
            ProcessStartInfo info = new ProcessStartInfo("python3", Path.Combine(Root, "stubs", "plc", "fatek_sim.py") + " --port " + Port + " " + options);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            _process = Process.Start(info);
            for (int i = 0; i < 100 && !File.Exists(Port); i++)
                Thread.Sleep(50);
            Assert.True(MService.Instance.connectPLC(Port));
        }

        public void Stop()
        {
            _process.Kill();
            _process.WaitForExit();
            if (File.Exists(Port))
                File.Delete(Port);
        }

        /// <summary>
        /// Gives the stand-in a command (see fatek_sim.py) and waits until it has read it.
        /// </summary>
        public void Command(string line)
        {
            File.WriteAllText(Port + ".cmd", line + "\n");
            for (int i = 0; i < 100 && File.Exists(Port + ".cmd"); i++)
                Thread.Sleep(20);
        }

        /// <summary>
        /// The struck points of all jobs, in points of the picture (x from 1, y from the bottom)
        /// relative to where the first job started: 6 microsteps a point with the defaults.
        /// </summary>
        public List<System.Drawing.Point> Struck()
        {
            List<System.Drawing.Point> points = new List<System.Drawing.Point>();
            int x0 = 0, y0 = 0;
            bool started = false;
            foreach (string line in File.ReadAllLines(Port + ".points"))
            {
                string[] p = line.Split(' ');
                if (p[0] == "#")
                {
                    if (!started)
                    {
                        x0 = int.Parse(p[2]);
                        y0 = int.Parse(p[3]);
                        started = true;
                    }
                    continue;
                }
                points.Add(new System.Drawing.Point((int.Parse(p[0]) - x0) / 6 + 1, (int.Parse(p[1]) - y0) / 6 + 1));
            }
            return points;
        }

        public void ClearStruck()
        {
            File.WriteAllText(Port + ".points", "");
        }

        public int StateValue(string name)
        {
            Thread.Sleep(300);
            foreach (string line in File.ReadAllLines(Port + ".state"))
                if (line.StartsWith(name + "="))
                    return int.Parse(line.Substring(name.Length + 1));
            throw new KeyNotFoundException(name);
        }

        /// <summary>
        /// Runs the window's message loop until the condition holds.
        /// </summary>
        public static void Pump(Func<bool> until, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(until());
        }

        public void Dispose()
        {
            MService.Instance.disconnectPLC();
            Stop();
        }
    }

    [CollectionDefinition("plc")]
    public class PlcCollection : ICollectionFixture<PlcStandIn>
    {
    }
}

namespace QuasaRix.Tests
{
    public static class Private
    {
        /// <summary>
        /// A private field of a form, e.g. one of its controls.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(owner, args);
        }
    }
}
