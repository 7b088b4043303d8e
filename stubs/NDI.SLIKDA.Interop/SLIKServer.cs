// Stand-in for the server toolkit's ActiveX control (NDI.SLIKDA.Interop), which can't be had here:
// these machines have no COM. It holds only the members that Form1 calls. OPC clients reach its
// tags over loopback TCP, one text command a line, instead of COM; README.md lists the commands.
namespace NDI.SLIKDA.Interop
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    [Flags]
    public enum AccessPermissionsEnum
    {
        OPC_READABLE = 1,
        OPC_WRITEABLE = 2
    }

    public interface ISLIKTag
    {
        string Name { get; }

        /// <summary>The canonical type code: 3 int, 8 text, 11 bool.</summary>
        int DataType { get; set; }

        void SetVQT(object value, int quality, DateTime timestamp);
    }

    public interface ISLIKTags
    {
        ISLIKTag Add(string name, int accessPermissions, object value, int quality, DateTime timestamp, object reserved);

        ISLIKTag this[string name] { get; }
    }

    internal sealed class SLIKTag : ISLIKTag
    {
        private object value;
        private int quality;
        private DateTime timestamp;

        public SLIKTag(string name, object value, int quality, DateTime timestamp)
        {
            this.Name = name;
            this.SetVQT(value, quality, timestamp);
        }

        public string Name { get; private set; }

        public int DataType { get; set; }

        public void SetVQT(object value, int quality, DateTime timestamp)
        {
            lock (this)
            {
                this.value = value;
                this.quality = quality;
                this.timestamp = timestamp;
            }
        }

        /// <summary>The reply line of a read: name, quality, time and value.</summary>
        public string Describe()
        {
            lock (this)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:yyyy-MM-ddTHH:mm:ss.fff} {3}", this.Name, this.quality, this.timestamp, this.value);
            }
        }

        /// <summary>Converts a client's text to this tag's canonical type; false where it does not fit.</summary>
        public bool TryConvert(string text, out object converted)
        {
            bool fits = true;
            converted = text;
            if (this.DataType == 3)
            {
                int number;
                fits = int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number);
                converted = number;
            }
            else if (this.DataType == 11)
            {
                bool flag;
                fits = bool.TryParse(text, out flag);
                converted = flag;
            }
            return fits;
        }
    }

    internal sealed class SLIKTags : ISLIKTags
    {
        private readonly Dictionary<string, SLIKTag> tags = new Dictionary<string, SLIKTag>();

        public ISLIKTag Add(string name, int accessPermissions, object value, int quality, DateTime timestamp, object reserved)
        {
            // The accessPermissions and reserved arguments are ignored in this stub, so every tag
            // accepts client writes. A server that follows OPC DA would refuse a write to an item
            // that lacks write access.
            SLIKTag tag = new SLIKTag(name, value, quality, timestamp);
            lock (this.tags)
                this.tags[name] = tag;
            return tag;
        }

        public ISLIKTag this[string name]
        {
            get { return this.Find(name); }
        }

        /// <summary>The tag of that name, or null where there is none.</summary>
        public SLIKTag Find(string name)
        {
            SLIKTag tag;
            lock (this.tags)
                return this.tags.TryGetValue(name, out tag) ? tag : null;
        }
    }

    public class SLIKServer : Control, ISupportInitialize
    {
        private readonly SLIKTags tags = new SLIKTags();
        private readonly List<Socket> clients = new List<Socket>();
        private Socket listener;

        public delegate void OnClientConnectEventHandler(object sender, OnClientConnectEventArgs e);

        public delegate void OnClientDisconnectEventHandler(object sender, OnClientDisconnectEventArgs e);

        public delegate void OnReadEventHandler(object sender, OnReadEventArgs e);

        public delegate void OnWriteEventHandler(object sender, OnWriteEventArgs e);

        public event OnClientConnectEventHandler OnClientConnect;

        public event OnClientDisconnectEventHandler OnClientDisconnect;

        public event OnReadEventHandler OnRead;

        public event OnWriteEventHandler OnWrite;

        /// <summary>Kept for the designer; the stand-in has no control state.</summary>
        public AxHost.State OcxState { get; set; }

        public ISLIKTags SLIKTags
        {
            get { return this.tags; }
        }

        public void BeginInit()
        {
        }

        /// <summary>
        /// BeginInit and EndInit do nothing here. In an AxHost-based ActiveX wrapper, EndInit
        /// applies the designer's OcxState to the control.
        /// </summary>
        public void EndInit()
        {
        }

        /// <summary>Binds the listener on 127.0.0.1 at OPC_SERVER_PORT, 50500 when unset.</summary>
        public void RegisterServer()
        {
            string setting = Environment.GetEnvironmentVariable("OPC_SERVER_PORT");
            int port = string.IsNullOrEmpty(setting) ? 50500 : int.Parse(setting, CultureInfo.InvariantCulture);
            this.listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            this.listener.Bind(new IPEndPoint(IPAddress.Loopback, port));
        }

        /// <summary>Starts accepting clients: each connection is one client.</summary>
        public void StartServer()
        {
            this.listener.Listen(16);
            Socket bound = this.listener;
            Thread accepting = new Thread(() => this.Accept(bound));
            accepting.IsBackground = true;
            accepting.Start();
        }

        /// <summary>Sends SHUTDOWN with the reason to every client and closes its connection.</summary>
        public void RequestDisconnect(string reason)
        {
            byte[] line = Encoding.UTF8.GetBytes("SHUTDOWN " + reason + "\n");
            foreach (Socket client in this.Snapshot())
            {
                try
                {
                    client.Send(line);
                    client.Shutdown(SocketShutdown.Both);
                }
                catch (SocketException)
                {
                }
                client.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.listener != null)
                    this.listener.Close();
                foreach (Socket client in this.Snapshot())
                    client.Close();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The clients connected now. The events count them on the form's thread, so that the last
        /// event shows the last count, whichever client thread raised it.
        /// </summary>
        private Socket[] Snapshot()
        {
            lock (this.clients)
                return this.clients.ToArray();
        }

        private void Accept(Socket bound)
        {
            while (true)
            {
                Socket client;
                try
                {
                    client = bound.Accept();
                }
                catch (Exception)
                {
                    return;
                }
                lock (this.clients)
                    this.clients.Add(client);
                Thread serving = new Thread(() => this.Serve(client));
                serving.IsBackground = true;
                serving.Start();
                this.Raise(() => this.OnClientConnect?.Invoke(this, new OnClientConnectEventArgs(this.Snapshot().Length)));
            }
        }

        private void Serve(Socket client)
        {
            try
            {
                using (NetworkStream stream = new NetworkStream(client, true))
                using (StreamReader reader = new StreamReader(stream, new UTF8Encoding(false)))
                using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)))
                {
                    writer.NewLine = "\n";
                    writer.AutoFlush = true;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        foreach (string reply in this.Answer(line))
                            writer.WriteLine(reply);
                    }
                }
            }
            catch (Exception)
            {
                // The connection broke or was closed: the client has left.
            }
            lock (this.clients)
            {
                if (!this.clients.Remove(client))
                    return;
            }
            client.Close();
            this.Raise(() => this.OnClientDisconnect?.Invoke(this, new OnClientDisconnectEventArgs(this.Snapshot().Length)));
        }

        private IEnumerable<string> Answer(string line)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length >= 3 && words[0] == "READ" && (words[1] == "CACHE" || words[1] == "DEVICE"))
                return this.Read(words.Skip(2).ToArray(), words[1] == "DEVICE");
            if (line.StartsWith("WRITE ", StringComparison.Ordinal))
            {
                // The value is the rest of the line after the tag's name: it may be empty or hold spaces.
                string rest = line.Substring(6);
                int space = rest.IndexOf(' ');
                return new[] { space < 0 ? this.Write(rest, string.Empty) : this.Write(rest.Substring(0, space), rest.Substring(space + 1)) };
            }
            return new[] { "ERROR unknown command" };
        }

        private IEnumerable<string> Read(string[] names, bool fromDevice)
        {
            SLIKTag[] found = names.Select(name => this.tags.Find(name)).ToArray();
            SLIKTag[] known = found.Where(tag => tag != null).ToArray();
            OnReadEventArgs args = new OnReadEventArgs(known);
            string failure = fromDevice && known.Length > 0 ? this.Raise(() => this.OnRead?.Invoke(this, args)) : null;
            string[] replies = new string[names.Length];
            for (int index = 0, item = 0; index < names.Length; index++)
            {
                if (found[index] == null)
                    replies[index] = names[index] + " ERROR unknown tag";
                else if (failure != null)
                    replies[index] = names[index] + " ERROR " + failure;
                else if (args.Errors[item] != 0)
                    replies[index] = names[index] + " ERROR " + args.Errors[item];
                else
                    replies[index] = found[index].Describe();
                if (found[index] != null)
                    item++;
            }
            return replies;
        }

        private string Write(string name, string text)
        {
            SLIKTag tag = this.tags.Find(name);
            object value;
            if (tag == null)
                return name + " ERROR unknown tag";
            if (!tag.TryConvert(text, out value))
                return name + " ERROR bad type";
            OnWriteEventArgs args = new OnWriteEventArgs(new[] { tag }, new[] { value });
            string failure = this.Raise(() => this.OnWrite?.Invoke(this, args));
            if (failure != null)
                return name + " ERROR " + failure;
            return args.Errors[0] != 0 ? name + " ERROR " + args.Errors[0] : name + " OK";
        }

        /// <summary>
        /// Runs an event on the form's thread. Returns the handler's exception message on one line,
        /// or null where it ran through or the form is gone.
        /// </summary>
        private string Raise(MethodInvoker raise)
        {
            if (this.IsDisposed || this.Disposing)
                return null;
            try
            {
                this.Invoke(raise);
                return null;
            }
            catch (Exception failure)
            {
                if (this.IsDisposed || this.Disposing)
                    return null;
                while (failure is TargetInvocationException && failure.InnerException != null)
                    failure = failure.InnerException;
                return failure.Message.Replace("\r", " ").Replace("\n", " ");
            }
        }

        public class OnClientConnectEventArgs : EventArgs
        {
            public OnClientConnectEventArgs(int numClients)
            {
                this.NumClients = numClients;
            }

            public int NumClients { get; private set; }
        }

        public class OnClientDisconnectEventArgs : EventArgs
        {
            public OnClientDisconnectEventArgs(int numClients)
            {
                this.NumClients = numClients;
            }

            public int NumClients { get; private set; }
        }

        public class OnReadEventArgs : EventArgs
        {
            public OnReadEventArgs(ISLIKTag[] tags)
            {
                this.Tags = tags;
                this.Errors = new int[tags.Length];
            }

            public int Count
            {
                get { return this.Tags.Length; }
            }

            public ISLIKTag[] Tags { get; private set; }

            /// <summary>One code a tag, 0 where it was handled.</summary>
            public int[] Errors { get; private set; }

            public int Result { get; set; }
        }

        public class OnWriteEventArgs : OnReadEventArgs
        {
            public OnWriteEventArgs(ISLIKTag[] tags, object[] values) : base(tags)
            {
                this.Values = values;
            }

            /// <summary>The written values, parallel to Tags.</summary>
            public object[] Values { get; private set; }
        }
    }
}
