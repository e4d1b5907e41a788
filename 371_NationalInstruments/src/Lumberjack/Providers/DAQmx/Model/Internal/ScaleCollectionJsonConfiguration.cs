/*
 * Holds a channel name and an ordered list of scale configurations, which Json.NET writes as the
 * Channel and Scales properties. Scales are appended one by one through AddChainedScaler and stay
 * in the order added.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Configuration for all of the scales for a given channel.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    internal class ScaleCollectionJsonConfiguration
    {
        /// <summary>
        /// The list is created once, and Scales hands out this same instance rather than a copy.
        /// </summary>
        private readonly List<ScaleJsonConfiguration> _scales = new List<ScaleJsonConfiguration>();

        public ScaleCollectionJsonConfiguration(string channel)
        {
            Channel = channel;
        }

        public string Channel { get; set; }

        public IEnumerable<ScaleJsonConfiguration> Scales
        {
            get
            {
                return _scales;
            }
        }

        public void AddChainedScaler(ScaleJsonConfiguration scaleConfiguration)
        {
            _scales.Add(scaleConfiguration);
        }
    }
}
