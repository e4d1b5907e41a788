using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// Defines wrapper for <see cref="RightShiftRegister"/>
    /// </summary>
    public class RightShiftRegisterWrapper : TunnelWrapper
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RightShiftRegisterWrapper"/> class.
        /// </summary>
        /// <param name="rightShiftRegister">The <see cref="RightShiftRegister"/> Object.</param>
        /// <param name="ownerWrapper">The owner <see cref="ContentWrapper"/></param>
        public RightShiftRegisterWrapper(RightShiftRegister rightShiftRegister, ContentWrapper ownerWrapper)
            : base(rightShiftRegister, ownerWrapper)
        {
        }

        /// <summary>
        /// Gets the specific <see cref="RightShiftRegister"/>
        /// </summary>
        public RightShiftRegister SpecificRightShiftRegister => (RightShiftRegister)Content;

        /// <summary>
        /// Returns true, if <paramref name="leftShiftRegisterWrapper"/> is the matching pair of this object.
        /// </summary>
        /// <param name="leftShiftRegisterWrapper">Element to check.</param>
        /// <returns>True if element is matching counterpart of this object</returns>
        public bool IsMatchingPair(LeftShiftRegisterWrapper leftShiftRegisterWrapper)
        {
            // This mirrors LeftShiftRegisterWrapper.IsMatchingPair through the same
            // back-reference, so both sides agree on which registers form a pair. The argument
            // must not be null.
            return leftShiftRegisterWrapper.Element == SpecificRightShiftRegister.LeftShiftRegister;
        }
    }
}
