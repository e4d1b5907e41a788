using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    // Written new (declared in no file): the TEDS scan request the task controller sends to the driver's processing
    // element. Each requester adds its physical channel; the request is the engine message `ScanForTeds` (the id
    // TaskController.ScanForTedsMessageId names) with the channels as JSON, as the calibration requests carry theirs.
    public sealed class JsonTedsScanRequestBuilder
    {
        private readonly List<string> _channels = new List<string>();

        public void AddTedsScanRequest(string physicalChannel)
        {
            if (!_channels.Contains(physicalChannel))
            {
                _channels.Add(physicalChannel);
            }
        }

        public void CompileTedsScanRequestMessage(out string messageId, out string messageArgs)
        {
            messageId = "ScanForTeds";
            messageArgs = JsonConvert.SerializeObject(new { Channels = _channels });
        }
    }
}
