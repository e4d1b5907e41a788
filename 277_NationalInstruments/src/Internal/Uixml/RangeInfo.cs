using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// This is the result of calling GetPropertyRange()
    /// </summary>
    public abstract class RangeInfo
    {
        /// <summary>
        /// Gets whether or not this is a discrete value set
        /// </summary>
        public abstract bool IsDiscrete { get; }

        /// <summary>
        /// Calls the method corresponding to the actual subtype of this
        /// </summary>
        public abstract RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor);
    }
}
