// Stand-in for the NamedPipeWrapper library: a message server and client over System.IO.Pipes.
// Each message is a [Serializable] object written with BinaryFormatter behind a four-byte length.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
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
                // Failures here only go to Trace, where the library passes exceptions to its Error
                // events.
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
            var formatter = new BinaryFormatter();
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
                new BinaryFormatter().Serialize(buffer, message);
                return buffer.ToArray();
            }
        }

        private static void WriteLength(byte[] frame, int length)
        {
            frame[0] = (byte)(length >> 24);
            frame[1] = (byte)(length >> 16);
            frame[2] = (byte)(length >> 8);
            frame[3] = (byte)length;
        }

        private static int ReadLength(byte[] header) =>
            (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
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

        /// <summary>
        /// The server here has no PushMessage and no Error event, where the library's server can
        /// send a message to every client or to one client by name and reports failures through
        /// Error.
        /// </summary>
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
                using (var wake = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut))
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
                    // Each client is served on an instance of this one pipe name, where the
                    // library first sends each client the name of a separate data pipe over this
                    // pipe and serves the client on that pipe.
                    stream = new NamedPipeServerStream(pipeName, PipeDirection.InOut,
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
        private bool started;

        public NamedPipeClient(string pipeName)
        {
            this.pipeName = pipeName ?? throw new ArgumentNullException(nameof(pipeName));
            AutoReconnect = true;
        }

        public bool AutoReconnect { get; set; }

        /// <summary>
        /// The client here has no PushMessage, Stop, Disconnected or Error members, so it can only
        /// receive, where the library's client can also send and be stopped.
        /// </summary>
        public event ConnectionMessageEventHandler<T, T> ServerMessage;

        /// <summary>
        /// Starts connecting in the background. With <paramref name="waitForConnection"/> the call
        /// returns once connected (or after ten seconds without a server); without it, it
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
            }
            StartConnecting();
            if (waitForConnection)
            {
                connectedOrStopped.Wait(WaitForConnectionTimeout);
            }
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
            while (true)
            {
                // Connects straight to the named pipe, where the library's client first reads a
                // data pipe name from this pipe and then connects to that pipe.
                var stream = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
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
            if (AutoReconnect)
            {
                StartConnecting();
            }
        }
    }
}
