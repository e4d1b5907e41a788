/*
 * Enums for TEDS channel configuration: the reasons a configuration status can carry, and the
 * transducer template kinds.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    public enum TedsConfigurationStatusReason
    {
        /// <summary>
        /// None is first, so it is the default zero.
        /// </summary>
        None,
        NoSensorDetected,
        FailedToCreateConfigurationStrategy,
        ConfigurationStrategyFailedToParseRequiredInformationFromProperties,
        ConfigurationUnsupportedByChannel
    }

    public enum TedsTransducerTemplates
    {
        None,
        /// <summary>
        /// Template numbers are explicit and not contiguous; for example,
        /// ChargeAmplifierWithForceTransducer is 43 while its neighbours run from 25 to 39, so they
        /// must not be renumbered.
        /// </summary>
        AccelerometerOrForceTransducer = 25,
        ChargeAmplifierWithAccelerometer = 26,
        ChargeAmplifierWithForceTransducer = 43,
        MicrophoneWithBuiltInPreamplifier = 27,
        MicrophonePreamplifier = 28,
        MicrophoneCapacitive = 29,
        HighLevelVoltageOutput = 30,
        CurrentLoopOutput = 31,
        ResistanceOutput = 32,
        BridgeWithLinearOutput = 33,
        LvdtOrRvdt = 34,
        StrainGage = 35,
        Thermocouple = 36,
        Rtd = 37,
        Thermistor = 38,
        PotentiometricVoltageDivider = 39
    }
}
