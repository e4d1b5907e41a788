using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages
{
    /// <summary>
    /// The body class for instance TestMonitorDeleteAllResultsRoutedMessage
    /// </summary>
    public class TestMonitorDeleteAllResultsRoutedMessageBody
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TestMonitorDeleteAllResultsRoutedMessageBody()
        {
        }
    }

    /// <summary>
    /// Message for routed message TestMonitorDeleteAllResultsRoutedMessage
    /// </summary>
    [Message(Name = TestMonitorDeleteAllResultsRoutedMessage.Name)]
    public class TestMonitorDeleteAllResultsRoutedMessage : RoutedMessage
    {
        /// <summary>
        /// The message name
        /// </summary>
        public const string Name = "TestMonitorDeleteAllResultsRoutedMessage";
        
        
        /// <summary>
        /// default strongly typed constructor
        /// </summary>
        /// <param name="header"></param>
        /// <param name="body"></param>
        [JsonConstructor]
        public TestMonitorDeleteAllResultsRoutedMessage(MessageHeader header, Byte[] body)
            : base(header, body)
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public TestMonitorDeleteAllResultsRoutedMessage()
            : base(Name, "application/json", RoutingParam)
        {
        }
        /// <summary>
        /// Routing param.
        /// </summary>
        private const string RoutingParam = "TestMonitor";
    }
}
