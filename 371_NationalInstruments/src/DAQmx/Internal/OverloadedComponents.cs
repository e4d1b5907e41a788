namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the component that is overloaded.
    /// </summary>
    internal enum OverloadedComponents
    {
        /// <summary>
        /// These are driver codes reported for an overload. An int that matches neither code is
        /// still a legal value of this enum.
        /// </summary>
        AnalogFrontEnd = 12479,
        ADC = 12480
    }
}
