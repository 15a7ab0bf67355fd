using System.Collections.Generic;
using System.Threading;
using ch.iterate.mountainduck.windows.Messages;
using NamedPipeWrapper;
using Xunit;

namespace Tests
{
    public class PipeTests
    {
        // A second start as App.OnStartup and PipeListener join it: the server greets, the client
        // sends its arguments as messages and a ByeMessage, which the server sends back.
        [Fact]
        public void ArgumentsReachTheRunningInstance()
        {
            // Pipes.PipeName reads the assembly's attributes, which needs WPF; any name does here.
            var name = "tests/pipe/" + System.Guid.NewGuid();
            var received = new List<Message>();
            var done = new ManualResetEventSlim();
            var server = new NamedPipeServer<Message>(name);
            server.ClientConnected += connection => connection.PushMessage(new HeloMessage());
            server.ClientMessage += (connection, message) =>
            {
                received.Add(message);
                if (message is ByeMessage)
                {
                    connection.PushMessage(message);
                }
            };
            var client = new NamedPipeClient<Message>(name) { AutoReconnect = false };
            client.ServerMessage += (connection, message) =>
            {
                if (message is HeloMessage)
                {
                    connection.PushMessage(new UpdatePropertyMessage { Property = "browser.serialize", Value = "false" });
                    connection.PushMessage(new BookmarkMessage("b.duck"));
                    connection.PushMessage(new ByeMessage());
                }
                else if (message is ByeMessage)
                {
                    connection.Close();
                    done.Set();
                }
            };
            server.Start();
            try
            {
                client.Start(true);
                Assert.True(done.Wait(10000));
            }
            finally
            {
                server.Stop();
            }
            Assert.Equal(3, received.Count);
            var update = Assert.IsType<UpdatePropertyMessage>(received[0]);
            Assert.Equal("browser.serialize", update.Property);
            Assert.Equal("false", update.Value);
            Assert.Equal("b.duck", Assert.IsType<BookmarkMessage>(received[1]).Path);
            Assert.IsType<ByeMessage>(received[2]);
        }
    }
}
