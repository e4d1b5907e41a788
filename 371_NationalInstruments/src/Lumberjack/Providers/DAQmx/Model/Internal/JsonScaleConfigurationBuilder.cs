/*
 * Builds one JSON text of per-channel scale chains. Each Configure call appends a scale to its
 * channel's chain, and creates that channel's entry on first use. Linear and two-point scales go
 * through the nested PropertiesScaleJsonConfiguration, whose properties become a compact JSON
 * string. Strain scales use their own configuration type. ToString serializes the whole list with
 * the shared settings. Within a channel, scales keep call order, and channels keep the order of
 * their first scale.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ScaleType = NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.ScaleType;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    // Written new (declared in no file): the scaling configuration the scaling processing element
    // receives (ScalingProcessingElementProxy.CollectScalingConfiguration), built by the scale models'
    // ConfigureScale: per channel, its scales chained in the order they are configured.

    /// <summary>
    /// Collects each channel's chain of scales and writes them as one JSON text.
    /// </summary>
    internal class JsonScaleConfigurationBuilder
    {
        /// <summary>
        /// Only AddScale adds entries, and it reuses an existing one, so each channel name appears
        /// once.
        /// </summary>
        private readonly List<ScaleCollectionJsonConfiguration> _channels = new List<ScaleCollectionJsonConfiguration>();

        /// <summary>
        /// Static and mutable: a change here affects every builder's later ToString output.
        /// </summary>
        public static JsonSerializerSettings SerializerSettings { get; } = new JsonSerializerSettings();

        public void ConfigureLinearScale(string channel, double slope, double yIntercept)
        {
            // The key names become the scale's properties. For example, slope 2 and intercept 1
            // are written as {"Slope":2.0,"YIntercept":1.0}.
            AddScale(channel, new PropertiesScaleJsonConfiguration(ScaleType.Linear, new JObject
            {
                ["Slope"] = slope,
                ["YIntercept"] = yIntercept,
            }));
        }

        public void ConfigureTwoPointScale(string channel, double prescaledMinimum, double prescaledMaximum, double scaledMinimum, double scaledMaximum)
        {
            AddScale(channel, new PropertiesScaleJsonConfiguration(ScaleType.TwoPoint, new JObject
            {
                ["PrescaledMinimum"] = prescaledMinimum,
                ["PrescaledMaximum"] = prescaledMaximum,
                ["ScaledMinimum"] = scaledMinimum,
                ["ScaledMaximum"] = scaledMaximum,
            }));
        }

        public void ConfigureStrainScale(string channel, StrainGageBridgeType1 strainGageBridgeType, double bridgeResistance, double excitationVoltage,
            double gageFactor, double leadResistance, double initialVoltage, double shuntCalGainAdjust, double poissonRatio)
        {
            AddScale(channel, new StrainScaleJsonConfiguration(strainGageBridgeType, bridgeResistance, excitationVoltage, gageFactor,
                leadResistance, initialVoltage, shuntCalGainAdjust, poissonRatio));
        }

        public string ToString(Formatting formatting)
        {
            return JsonConvert.SerializeObject(_channels, formatting, SerializerSettings);
        }

        public override string ToString() => ToString(Formatting.None);

        private void AddScale(string channel, ScaleJsonConfiguration scale)
        {
            // Channels match by string equality, so names differing only in case get separate
            // chains.
            var scales = _channels.FirstOrDefault(c => c.Channel == channel);
            if (scales == null)
            {
                scales = new ScaleCollectionJsonConfiguration(channel);
                _channels.Add(scales);
            }
            scales.AddChainedScaler(scale);
        }

        private sealed class PropertiesScaleJsonConfiguration : ScaleJsonConfiguration
        {
            private readonly ScaleType _scaleType;

            public PropertiesScaleJsonConfiguration(ScaleType scaleType, JObject properties)
            {
                _scaleType = scaleType;
                // The properties are stored as a string, so the outer serialization writes them as
                // an escaped JSON string value, not a nested object.
                ScaleProperties = properties.ToString(Formatting.None);
            }

            public override ScaleType ScaleType => _scaleType;

            public override string ScaleProperties { get; set; }
        }
    }
}
