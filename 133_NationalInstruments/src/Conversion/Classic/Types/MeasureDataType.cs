namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Base class for custom measure data types such as ExpressType, DigitalWaveformType, and AnalogWaveformType.
    /// </summary>
    public abstract class MeasureDataType : BaseType
    {
        /// <summary>
        /// Gets the element type.
        /// </summary>
        public BaseType ElementType { get; protected set; }
    }
}
