// Stand-in for L2.Messaging.RemoteLogging, whose server can't be had: it records what is sent
// to it and prints one line for each message.
using System;
using System.Collections.Generic;
using L2.StandIn;

namespace L2.Messaging.RemoteLogging
{
    public class RemoteLogger
    {
        private static readonly RemoteLogger _instance = new RemoteLogger();
        private readonly List<string> _received = new List<string>();

        public static RemoteLogger Instance
        {
            get { return _instance; }
        }

        /// <summary>What the logging server has received, one entry per message.</summary>
        public IList<string> Received
        {
            get { lock (_received) return _received.ToArray(); }
        }

        public void LogPerformance(string user, string message, string category)
        {
            lock (_received) _received.Add(category + ": " + user + ": " + message);
            StandInData.Print("RemoteLogger", "{0} from {1}: {2}", category, user, message);
        }

        public void Log(string user, string message, MessageType type, Type source, Exception exception)
        {
            lock (_received) _received.Add(type + ": " + user + ": " + message);
            StandInData.Print("RemoteLogger", "{0} from {1} ({2}): {3}", type, user, source == null ? null : source.Name, message);
        }
    }
}
