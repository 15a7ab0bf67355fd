// Stand-in for the NamedPipeWrapper library: a message server and client over System.IO.Pipes.
// Each message is a [Serializable] object written with BinaryFormatter behind a four-byte length.
// The file needs only the base class library, so it also builds and runs under Mono.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;

namespace NamedPipeWrapper
{
    public delegate void ConnectionEventHandler<TRead, TWrite>(NamedPipeConnection<TRead, TWrite> connection)
        where TRead : class
        where TWrite : class;

    public delegate void ConnectionMessageEventHandler<TRead, TWrite>(NamedPipeConnection<TRead, TWrite> connection, TRead message)
        where TRead : class
        where TWrite : class;

    /// <summary>
    /// One end of a connected pipe. Messages are read on a reader thread, which raises the
    /// message events in the order the messages came; <see cref="PushMessage"/> queues a message for
    /// a writer thread, so it never blocks the caller.
    /// </summary>
    public class NamedPipeConnection<TRead, TWrite>
        where TRead : class
        where TWrite : class
    {
        private const int MaxMessageLength = 64 * 1024 * 1024;

        private readonly PipeStream stream;
        private readonly BlockingCollection<TWrite> outgoing = new BlockingCollection<TWrite>();
        private readonly object sync = new object();
        private Thread reader;
        private Thread writer;
        private bool opened;
        private bool closeRequested;
        private bool streamClosed;
        private int disconnectRaised;

        internal NamedPipeConnection(int id, string name, PipeStream stream)
        {
            Id = id;
            Name = name;
            this.stream = stream;
        }

        public int Id { get; }

        public string Name { get; }

        public bool IsConnected
        {
            get
            {
                lock (sync)
                {
                    return !streamClosed && stream.IsConnected;
                }
            }
        }

        internal event ConnectionMessageEventHandler<TRead, TWrite> ReceiveMessage;

        internal event ConnectionEventHandler<TRead, TWrite> Disconnected;

        /// <summary>
        /// Queues a message for the other end. Messages pushed after <see cref="Close"/> are dropped.
        /// </summary>
        public void PushMessage(TWrite message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            try
            {
                outgoing.Add(message);
            }
            catch (InvalidOperationException)
            {
                // Closed: nothing goes out any more.
            }
        }

        /// <summary>
        /// Closes the connection once the messages already queued are written. The other end then
        /// reads the end of the stream; both ends raise their disconnected events.
        /// </summary>
        public void Close()
        {
            bool writing;
            lock (sync)
            {
                if (closeRequested)
                {
                    return;
                }
                closeRequested = true;
                writing = opened;
            }
            outgoing.CompleteAdding();
            if (!writing)
            {
                CloseStream();
                RaiseDisconnected();
            }
        }

        internal void Open()
        {
            lock (sync)
            {
                if (opened || closeRequested)
                {
                    return;
                }
                opened = true;
            }
            writer = new Thread(WriteLoop)
            {
                IsBackground = true,
                Name = $"Pipe writer {Name}"
            };
            reader = new Thread(ReadLoop)
            {
                IsBackground = true,
                Name = $"Pipe reader {Name}"
            };
            writer.Start();
            reader.Start();
        }

        private void WriteLoop()
        {
            try
            {
                foreach (var message in outgoing.GetConsumingEnumerable())
                {
                    var payload = Serialize(message);
                    var frame = new byte[4 + payload.Length];
                    WriteLength(frame, payload.Length);
                    Buffer.BlockCopy(payload, 0, frame, 4, payload.Length);
                    stream.Write(frame, 0, frame.Length);
                    stream.Flush();
                }
            }
            catch (SerializationException e)
            {
                Trace.TraceError($"Pipe {Name}: message not serializable: {e.Message}");
            }
            catch (Exception e)
            {
                // The stream was closed here or the other end went away; the reader sees it too.
                if (!(e is IOException || e is ObjectDisposedException || e is InvalidOperationException))
                {
                    Trace.TraceWarning($"Pipe {Name}: write failed: {e.Message}");
                }
            }
            finally
            {
                lock (sync)
                {
                    closeRequested = true;
                }
                outgoing.CompleteAdding();
                CloseStream();
            }
        }

        private void ReadLoop()
        {
            var formatter = CreateFormatter();
            try
            {
                var header = new byte[4];
                while (true)
                {
                    if (!ReadFully(header, header.Length))
                    {
                        break;
                    }
                    var length = ReadLength(header);
                    if (length < 0 || length > MaxMessageLength)
                    {
                        Trace.TraceError($"Pipe {Name}: bad message length {length}");
                        break;
                    }
                    var payload = new byte[length];
                    if (!ReadFully(payload, length))
                    {
                        break;
                    }
                    TRead message;
                    try
                    {
                        using (var buffer = new MemoryStream(payload))
                        {
                            message = formatter.Deserialize(buffer) as TRead;
                        }
                    }
                    catch (SerializationException e)
                    {
                        Trace.TraceError($"Pipe {Name}: message skipped: {e.Message}");
                        continue;
                    }
                    if (message == null)
                    {
                        continue;
                    }
                    try
                    {
                        ReceiveMessage?.Invoke(this, message);
                    }
                    catch (Exception e)
                    {
                        Trace.TraceError($"Pipe {Name}: message handler failed: {e}");
                    }
                }
            }
            catch (Exception e)
            {
                // Closed here or at the other end.
                if (!(e is IOException || e is ObjectDisposedException || e is InvalidOperationException))
                {
                    Trace.TraceWarning($"Pipe {Name}: read failed: {e.Message}");
                }
            }
            finally
            {
                lock (sync)
                {
                    closeRequested = true;
                }
                outgoing.CompleteAdding();
                var writing = writer;
                if (writing != null && writing != Thread.CurrentThread)
                {
                    // Let queued messages go out before the stream is closed.
                    writing.Join(TimeSpan.FromSeconds(5));
                }
                CloseStream();
                RaiseDisconnected();
            }
        }

        private bool ReadFully(byte[] buffer, int count)
        {
            var offset = 0;
            while (offset < count)
            {
                var read = stream.Read(buffer, offset, count - offset);
                if (read <= 0)
                {
                    return false;
                }
                offset += read;
            }
            return true;
        }

        private void CloseStream()
        {
            lock (sync)
            {
                if (streamClosed)
                {
                    return;
                }
                streamClosed = true;
            }
            try
            {
                stream.Dispose();
            }
            catch (Exception)
            {
                // Already broken.
            }
        }

        private void RaiseDisconnected()
        {
            if (Interlocked.Exchange(ref disconnectRaised, 1) != 0)
            {
                return;
            }
            try
            {
                Disconnected?.Invoke(this);
            }
            catch (Exception e)
            {
                Trace.TraceError($"Pipe {Name}: disconnect handler failed: {e}");
            }
        }

        private static byte[] Serialize(TWrite message)
        {
            using (var buffer = new MemoryStream())
            {
                CreateFormatter().Serialize(buffer, message);
                return buffer.ToArray();
            }
        }

        private static BinaryFormatter CreateFormatter() => new BinaryFormatter
        {
            Binder = new KnownAssembliesBinder(typeof(TRead).Assembly, typeof(TWrite).Assembly)
        };

        private static void WriteLength(byte[] frame, int length)
        {
            frame[0] = (byte)(length >> 24);
            frame[1] = (byte)(length >> 16);
            frame[2] = (byte)(length >> 8);
            frame[3] = (byte)length;
        }

        private static int ReadLength(byte[] header) =>
            (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];

        /// <summary>
        /// Lets only types of the message assemblies and the base library be read back, so a stranger
        /// on the pipe cannot have arbitrary types created.
        /// </summary>
        private sealed class KnownAssembliesBinder : SerializationBinder
        {
            private readonly Assembly[] assemblies;

            public KnownAssembliesBinder(params Assembly[] assemblies)
            {
                var known = new List<Assembly>(assemblies) { typeof(object).Assembly };
                this.assemblies = known.ToArray();
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                var simpleName = new AssemblyName(assemblyName).Name;
                foreach (var assembly in assemblies)
                {
                    if (string.Equals(assembly.GetName().Name, simpleName, StringComparison.OrdinalIgnoreCase))
                    {
                        var type = assembly.GetType(typeName, false);
                        if (type != null)
                        {
                            return type;
                        }
                    }
                }
                throw new SerializationException($"Type {typeName} from {assemblyName} is not accepted on this pipe");
            }
        }
    }

    /// <summary>
    /// Listens on a named pipe and serves any number of clients, together or one after another.
    /// </summary>
    public class NamedPipeServer<T>
        where T : class
    {
        private readonly string pipeName;
        private readonly object sync = new object();
        private readonly List<NamedPipeConnection<T, T>> connections = new List<NamedPipeConnection<T, T>>();
        private Thread listener;
        private volatile bool running;
        private int nextId;

        public NamedPipeServer(string pipeName)
        {
            this.pipeName = pipeName ?? throw new ArgumentNullException(nameof(pipeName));
        }

        public event ConnectionEventHandler<T, T> ClientConnected;

        public event ConnectionMessageEventHandler<T, T> ClientMessage;

        public event ConnectionEventHandler<T, T> ClientDisconnected;

        public void Start()
        {
            lock (sync)
            {
                if (running)
                {
                    return;
                }
                running = true;
                listener = new Thread(ListenLoop)
                {
                    IsBackground = true,
                    Name = $"Pipe server {pipeName}"
                };
                listener.Start();
            }
        }

        /// <summary>
        /// Stops listening and closes every open connection.
        /// </summary>
        public void Stop()
        {
            Thread waiting;
            lock (sync)
            {
                if (!running)
                {
                    return;
                }
                running = false;
                waiting = listener;
                listener = null;
            }
            // A listener blocked in WaitForConnection is woken by connecting to it.
            try
            {
                using (var wake = new NamedPipeClientStream(".", PipeNames.ForPlatform(pipeName), PipeDirection.InOut))
                {
                    wake.Connect(500);
                }
            }
            catch (Exception e) when (e is IOException || e is TimeoutException || e is UnauthorizedAccessException)
            {
                // Not waiting.
            }
            if (waiting != null && waiting != Thread.CurrentThread)
            {
                waiting.Join(TimeSpan.FromSeconds(2));
            }
            List<NamedPipeConnection<T, T>> open;
            lock (sync)
            {
                open = new List<NamedPipeConnection<T, T>>(connections);
            }
            foreach (var connection in open)
            {
                connection.Close();
            }
        }

        private void ListenLoop()
        {
            while (running)
            {
                NamedPipeServerStream stream = null;
                try
                {
                    stream = new NamedPipeServerStream(PipeNames.ForPlatform(pipeName), PipeDirection.InOut,
                        NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                    stream.WaitForConnection();
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is UnauthorizedAccessException)
                {
                    stream?.Dispose();
                    if (running)
                    {
                        Trace.TraceWarning($"Pipe server {pipeName}: {e.Message}");
                        Thread.Sleep(100);
                    }
                    continue;
                }
                if (!running)
                {
                    stream.Dispose();
                    break;
                }
                var connection = new NamedPipeConnection<T, T>(Interlocked.Increment(ref nextId), $"Client {nextId}", stream);
                connection.ReceiveMessage += OnMessage;
                connection.Disconnected += OnDisconnected;
                lock (sync)
                {
                    connections.Add(connection);
                }
                try
                {
                    ClientConnected?.Invoke(connection);
                }
                catch (Exception e)
                {
                    Trace.TraceError($"Pipe server {pipeName}: connect handler failed: {e}");
                }
                connection.Open();
            }
        }

        private void OnMessage(NamedPipeConnection<T, T> connection, T message)
        {
            ClientMessage?.Invoke(connection, message);
        }

        private void OnDisconnected(NamedPipeConnection<T, T> connection)
        {
            lock (sync)
            {
                connections.Remove(connection);
            }
            ClientDisconnected?.Invoke(connection);
        }
    }

    /// <summary>
    /// Connects to a named pipe server, retrying until the server listens, and hands on the
    /// messages the server sends.
    /// </summary>
    public class NamedPipeClient<T>
        where T : class
    {
        private static readonly TimeSpan WaitForConnectionTimeout = TimeSpan.FromSeconds(10);

        private readonly string pipeName;
        private readonly object sync = new object();
        private readonly ManualResetEventSlim connectedOrStopped = new ManualResetEventSlim(false);
        private NamedPipeConnection<T, T> connection;
        private bool started;
        private volatile bool stopped;

        public NamedPipeClient(string pipeName)
        {
            this.pipeName = pipeName ?? throw new ArgumentNullException(nameof(pipeName));
            AutoReconnect = true;
        }

        /// <summary>
        /// Whether to connect again after the server closed the connection.
        /// </summary>
        public bool AutoReconnect { get; set; }

        public event ConnectionMessageEventHandler<T, T> ServerMessage;

        /// <summary>
        /// Starts connecting in the background. With <paramref name="waitForConnection"/> the call
        /// returns once connected (or stopped, or after ten seconds without a server); without it, it
        /// returns at once and the connection is made as soon as the server listens, which lets a
        /// process start its client before its own server.
        /// </summary>
        public void Start(bool waitForConnection)
        {
            lock (sync)
            {
                if (started)
                {
                    return;
                }
                started = true;
                stopped = false;
                connectedOrStopped.Reset();
            }
            StartConnecting();
            if (waitForConnection)
            {
                connectedOrStopped.Wait(WaitForConnectionTimeout);
            }
        }

        public void Stop()
        {
            NamedPipeConnection<T, T> open;
            lock (sync)
            {
                stopped = true;
                started = false;
                open = connection;
                connection = null;
            }
            connectedOrStopped.Set();
            open?.Close();
        }

        private void StartConnecting()
        {
            new Thread(ConnectLoop)
            {
                IsBackground = true,
                Name = $"Pipe client {pipeName}"
            }.Start();
        }

        private void ConnectLoop()
        {
            var id = 0;
            while (!stopped)
            {
                var stream = new NamedPipeClientStream(".", PipeNames.ForPlatform(pipeName), PipeDirection.InOut, PipeOptions.Asynchronous);
                try
                {
                    // A short try and a pause, so that waiting for a server that is not there yet
                    // costs no processor time.
                    stream.Connect(10);
                }
                catch (Exception e) when (e is IOException || e is TimeoutException || e is UnauthorizedAccessException)
                {
                    stream.Dispose();
                    Thread.Sleep(40);
                    continue;
                }
                var opened = new NamedPipeConnection<T, T>(++id, "Server", stream);
                opened.ReceiveMessage += OnMessage;
                opened.Disconnected += OnDisconnected;
                lock (sync)
                {
                    if (stopped)
                    {
                        opened.Close();
                        return;
                    }
                    connection = opened;
                }
                opened.Open();
                connectedOrStopped.Set();
                return;
            }
        }

        private void OnMessage(NamedPipeConnection<T, T> from, T message)
        {
            ServerMessage?.Invoke(from, message);
        }

        private void OnDisconnected(NamedPipeConnection<T, T> closed)
        {
            lock (sync)
            {
                if (connection == closed)
                {
                    connection = null;
                }
                if (stopped || !AutoReconnect)
                {
                    return;
                }
            }
            StartConnecting();
        }
    }

    /// <summary>
    /// Pipe names as the platform takes them: Windows takes any name without a backslash; elsewhere
    /// a pipe is a socket file, so the name must be a plain, short file name.
    /// </summary>
    internal static class PipeNames
    {
        public static string ForPlatform(string pipeName)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return pipeName.Replace('\\', '/');
            }
            var invalid = Path.GetInvalidFileNameChars();
            var builder = new StringBuilder(pipeName.Length);
            foreach (var c in pipeName)
            {
                builder.Append(c < 32 || c > 126 || Array.IndexOf(invalid, c) >= 0 || c == ' ' || c == '/' || c == '\\' ? '_' : c);
            }
            var name = builder.ToString();
            if (name.Length > 60)
            {
                name = name.Substring(0, 40) + "_" + Fnv1a(pipeName).ToString("x16");
            }
            return name;
        }

        private static ulong Fnv1a(string value)
        {
            var hash = 14695981039346656037UL;
            foreach (var b in Encoding.UTF8.GetBytes(value))
            {
                hash ^= b;
                hash *= 1099511628211UL;
            }
            return hash;
        }
    }
}
