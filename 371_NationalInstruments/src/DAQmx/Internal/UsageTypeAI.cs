/*
 * Gives analog input measurement types integer codes. Voltage, 10322, and Current, 10134, equal
 * the same members of UsageTypeAO, so AI and AO usages share those numbers.
 */
namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the measurement type of an analog input channel.
    /// </summary>
    internal enum UsageTypeAI
    {
        Voltage = 10322,
        VoltageACRMS = 10350,
        VoltageCustomWithExcitation = 10323,
        Current = 10134,
        CurrentACRMS = 10351,
        CurrentCustomWithExcitation = 10136,
        FrequencyVoltage = 10181,
        PeriodVoltage = 10257,
        Resistance = 10278,
        TemperatureThermocouple = 10303,
        TemperatureThermistor = 10302,
        TemperatureBuiltInSensor = 10311,
        TemperatureRTD = 10301,
        PositionLinearLVDT = 10352,
        PositionAngularRVDT = 10353,
        PositionEddyCurrentProxProbe = 14835,
        SoundPressureMicrophone = 10354,
        StrainStrainGage = 10300,
        RosetteStrainGage = 15980,
        AccelerationAccelerometerVoltageInput = 10355,
        AccelerationAccelerometerCurrentInput = 10356,
        /// <summary>
        /// AccelerationCharge 16104, Charge 16105 and Acceleration4WireDCVoltage 16106 interleave,
        /// so numeric order differs from declaration order.
        /// </summary>
        AccelerationCharge = 16104,
        Acceleration4WireDCVoltage = 16106,
        VelocityIEPESensor = 15966,
        ForceIEPESensor = 15895,
        ForceBridge = 15899,
        Bridge = 15908,
        TorqueBridge = 15905,
        PressureBridge = 15902,
        DiodeTest = 10357,
        Teds = 12531,
        Charge = 16105,
        /// <summary>
        /// ChannelTypeIndicator is 16028 here. UsageTypeAO, CI, CO and Nav use 16029 to 16032 in
        /// that order, so each channel kind has its own indicator code.
        /// </summary>
        ChannelTypeIndicator = 16028
    }
}
