namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Contains information about the valid values for a Property
    /// </summary>
    public abstract class RangeInfo
    {
        /// <summary>
        /// Gets a value indicating whether the valid values of the RangeInfo are unordered
        /// </summary>
        /// <remarks>
        /// Examples of discrete value ranges include UARTBaud (list of UART speed) and SerialPortControlOptions (list of
        /// serial options).
        /// This is used to decide which type of UI control to display connected to the property.
        /// </remarks>
        public abstract bool IsDiscrete { get; }

        /// <summary>
        /// Visits each subclass of Range Info that exists, with the RangeInfoVisitor interface
        /// </summary>
        /// <typeparam name="RetType">The type that will returned from the visit call</typeparam>
        /// <param name="visitor">An object of type RangeInfoVisitor That will visit the current object</param>
        /// <returns>An object of type RetType returned from the Visit method</returns>
        public abstract RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor);
    }
}
