/*
 * These helpers run the program for the tests. RunningProgram takes a fresh port, hands it to
 * RegisterServer through OPC_SERVER_PORT, runs the assembly's entry point on a background STA
 * thread, and waits for the new Form1 to have a handle. Client then polls until the listener
 * accepts and speaks the line protocol. WaitFor is the polling helper both classes share, and Do
 * and Get marshal work onto the form's thread.
 */
namespace OPCServer_Simulator.Tests
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// The program started as its users start it, through its entry point on its own STA thread,
    /// serving on a port of its own.
    /// </summary>
    internal sealed class RunningProgram : IDisposable
    {
        /// <summary>
        /// Incremented before use, so the first program serves on 50601. Interlocked keeps programs
        /// started at the same time on different ports.
        /// </summary>
        private static int lastPort = 50600;
        private readonly Thread thread;

        public RunningProgram()
        {
            this.Port = Interlocked.Increment(ref lastPort);
            // Environment variables are process-wide, so the port is set just before this
            // program's entry point starts.
            Environment.SetEnvironmentVariable("OPC_SERVER_PORT", this.Port.ToString(CultureInfo.InvariantCulture));
            // Forms of earlier programs that are still open are excluded, so the wait finds only
            // this program's form.
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            this.thread = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, null));
            this.thread.SetApartmentState(ApartmentState.STA);
            this.thread.IsBackground = true;
            this.thread.Start();
            this.Form = (Form1)WaitFor(() => Application.OpenForms.OfType<Form1>().FirstOrDefault(form => form.IsHandleCreated && !before.Contains(form)));
        }

        public int Port { get; private set; }

        public Form1 Form { get; private set; }

        /// <summary>
        /// Up to 100 tries of 50 msec, about 5 seconds. A null or false result counts as not found
        /// yet, so a Func&lt;bool&gt; returns true or times out.
        /// </summary>
        public static T WaitFor<T>(Func<T> found)
        {
            for (int tries = 0; tries < 100; tries++)
            {
                T value = found();
                if (value != null && !value.Equals(false))
                    return value;
                Thread.Sleep(50);
            }
            throw new TimeoutException("not within 5 seconds");
        }

        public void Do(Action action)
        {
            this.Form.Invoke(action);
        }

        public T Get<T>(Func<T> value)
        {
            return (T)this.Form.Invoke(value);
        }

        /// <summary>True where the program's message loop has ended within the time given.</summary>
        public bool Ended(int milliseconds)
        {
            return this.thread.Join(milliseconds);
        }

        public void Dispose()
        {
            // Ended(0) checks without waiting. Otherwise the form is closed on its own thread, and
            // the thread gets up to 5 seconds to finish.
            if (!this.Ended(0))
            {
                this.Form.BeginInvoke((Action)this.Form.Close);
                this.Ended(5000);
            }
        }
    }

    /// <summary>A client on the program's loopback port, one command a line.</summary>
    internal sealed class Client : IDisposable
    {
        private readonly TcpClient tcp;
        private readonly StreamReader reader;
        private readonly StreamWriter writer;

        /// <summary>Connects as soon as Form1_Load has started the server.</summary>
        public Client(int port)
        {
            // Connecting fails until StartServer listens. A refused attempt is closed and returns
            // null, so WaitFor tries again.
            this.tcp = RunningProgram.WaitFor(() =>
            {
                TcpClient attempt = new TcpClient();
                try
                {
                    attempt.Connect(IPAddress.Loopback, port);
                    return attempt;
                }
                catch (SocketException)
                {
                    attempt.Close();
                    return null;
                }
            });
            // A missing reply makes ReadLine throw after 5 seconds, so the test fails instead of
            // hanging.
            this.tcp.ReceiveTimeout = 5000;
            this.reader = new StreamReader(this.tcp.GetStream(), Encoding.UTF8);
            this.writer = new StreamWriter(this.tcp.GetStream(), new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
        }

        public string[] Ask(string command, int replies)
        {
            this.writer.WriteLine(command);
            return Enumerable.Range(0, replies).Select(reply => this.ReadLine()).ToArray();
        }

        public string ReadLine()
        {
            return this.reader.ReadLine();
        }

        /// <summary>READ CACHE or DEVICE of these tags: each reply split into name, quality, time and value.</summary>
        public string[][] Read(string source, params string[] tags)
        {
            // The limit of 4 keeps any spaces inside the value. One reply is expected for each
            // tag, because the server answers every named tag with one line.
            return this.Ask("READ " + source + " " + string.Join(" ", tags), tags.Length).Select(line => line.Split(new[] { ' ' }, 4)).ToArray();
        }

        public void Dispose()
        {
            this.tcp.Close();
        }
    }
}
