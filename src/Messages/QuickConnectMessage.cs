/*
 * Serializable message carrying a single Uri string, null until set, with no parsing or
 * validation.
 */
using System;

namespace ch.iterate.mountainduck.windows.Messages
{
    [Serializable]
    public class QuickConnectMessage : Message
    {
        public string Uri { get; set; }
    }
}
