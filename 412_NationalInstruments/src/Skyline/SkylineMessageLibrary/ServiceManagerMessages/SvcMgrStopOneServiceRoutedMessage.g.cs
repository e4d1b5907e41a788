using System;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using System.ComponentModel.Composition.Hosting;
using Newtonsoft.Json;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages
{
    public class SvcMgrStopOneServiceRoutedMessageBody
    {
        [JsonProperty("processId")]
        public Int32 ProcessId { get; set; }
        [JsonProperty("serviceGuid")]
        public string ServiceGuid { get; set; }
        [JsonProperty("kill")]
        public bool Kill { get; set; }
    }
}
