/*
 * Describes a strain scale for JSON. ScaleType is fixed to Strain, and the bridge, excitation,
 * gage and calibration values sit in a nested properties object. ScaleProperties writes that
 * object as a compact JSON string and reads it back with the scale builder's serializer settings.
 */
using Newtonsoft.Json;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using ScaleType = NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.ScaleType;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [JsonObject(MemberSerialization.OptOut)]
    internal class StrainScaleJsonConfiguration : ScaleJsonConfiguration
    {
        public StrainScaleJsonConfiguration(StrainGageBridgeType1 strainGageBridgeType, double bridgeResistance, double excitationVoltage, double gageFactor, double leadResistance, double initialVoltage, double shuntCalGainAdjust, double poissonRatio)
        {
            _scalePropertiesConfiguration = new StrainScalePropertiesConfiguration(strainGageBridgeType, bridgeResistance, excitationVoltage, gageFactor, leadResistance, initialVoltage, shuntCalGainAdjust, poissonRatio);
        }

        public override ScaleType ScaleType
        {
            get { return ScaleType.Strain; }
        }

        public override string ScaleProperties
        {
            get { return JsonConvert.SerializeObject(_scalePropertiesConfiguration, Formatting.None); }
            // Setting replaces the whole properties object; it is not merged with the current one.
            set { _scalePropertiesConfiguration = JsonConvert.DeserializeObject<StrainScalePropertiesConfiguration>(value, JsonScaleConfigurationBuilder.SerializerSettings); }
        }

        /// <summary>
        /// Gives internal code the properties object directly, without a round trip through the
        /// JSON string; being internal, it is not written by Json.NET's opt-out mode.
        /// </summary>
        internal StrainScalePropertiesConfiguration StrainScaleProperties
        {
            get { return _scalePropertiesConfiguration; }
        }

        /// <summary>
        /// Private field, also left out of serialization; ScaleProperties is its only path into the
        /// JSON.
        /// </summary>
        private StrainScalePropertiesConfiguration _scalePropertiesConfiguration;

        [JsonObject(MemberSerialization.OptOut)]
        internal class StrainScalePropertiesConfiguration
        {
            /// <summary>
            /// Plain value holder: each argument is stored unchanged in the property of the same
            /// name, and all of those properties are serialized.
            /// </summary>
            public StrainScalePropertiesConfiguration(StrainGageBridgeType1 strainGageBridgeType, double bridgeResistance, double excitationVoltage, double gageFactor, double leadResistance, double initialVoltage, double shuntCalGainAdjust, double poissonRatio)
            {
                StrainGageBridgeType = strainGageBridgeType;
                BridgeResistance = bridgeResistance;
                ExcitationVoltage = excitationVoltage;
                GageFactor = gageFactor;
                LeadResistance = leadResistance;
                InitialVoltage = initialVoltage;
                ShuntCalGainAdjust = shuntCalGainAdjust;
                PoissonRatio = poissonRatio;
            }

            public StrainGageBridgeType1 StrainGageBridgeType { get; set; }
            public double BridgeResistance { get; set; }
            public double ExcitationVoltage { get; set; }
            public double GageFactor { get; set; }
            public double LeadResistance { get; set; }
            public double InitialVoltage { get; set; }
            public double ShuntCalGainAdjust { get; set; }
            public double PoissonRatio { get; set; }
        }
    }
}
