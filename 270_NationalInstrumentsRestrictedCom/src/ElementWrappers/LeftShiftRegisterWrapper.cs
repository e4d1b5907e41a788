using System;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.VICompare.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// Defines wrapper for <see cref="LeftShiftRegister"/>
    /// </summary>
    public class LeftShiftRegisterWrapper : TunnelWrapper
    {
        /// <summary>
        /// Name of the terminals count property
        /// </summary>
        public const string TerminalsCountProperty = "LeftRegister_TerminalsCount";

        /// <summary>
        /// The <see cref="ArtificialPropertySymbol"/> that represents the TerminalsCount property.
        /// </summary>
        public static readonly ArtificialPropertySymbol TerminalsCountPropertySymbol = new ArtificialPropertySymbol(
            TerminalsCountProperty,
            LocalizedStrings.LeftShiftRegister_TerminalsCount_PropertyName,
            (owner, source, target, types) =>
            {
                // The values reaching here are the two terminal counts passed from
                // CustomizeCompareResult, so both must be ints or verification fails before the
                // difference is built.
                Verifier.VerifyArgumentIsOfType<int>(source);
                Verifier.VerifyArgumentIsOfType<int>(target);
                return new ArtificialPropertyDifferenceDescription(owner, source, target, TerminalsCountPropertySymbol, types);
            });

        /// <summary>
        /// Gets the specific <see cref="LeftShiftRegister"/>
        /// </summary>
        public LeftShiftRegister SpecificLeftShiftRegister => (LeftShiftRegister)Content;

        /// <summary>
        /// Initializes a new instance of the <see cref="LeftShiftRegisterWrapper"/> class.
        /// </summary>
        /// <param name="leftShiftRegister">The <see cref="LeftShiftRegister"/>  Object.</param>
        /// <param name="ownerWrapper">The owner <see cref="ContentWrapper"/></param>
        public LeftShiftRegisterWrapper(LeftShiftRegister leftShiftRegister, ContentWrapper ownerWrapper)
            : base(leftShiftRegister, ownerWrapper)
        {
        }

        /// <summary>
        /// Returns true, if <paramref name="rightShiftRegisterWrapper"/> is the matching pair of this object.
        /// </summary>
        /// <param name="rightShiftRegisterWrapper">Element to check.</param>
        /// <returns>True if element is matching counterpart of this object.</returns>
        public bool IsMatchingPair(RightShiftRegisterWrapper rightShiftRegisterWrapper)
        {
            // Pairing follows the back-reference a right register holds to its left register, so
            // this returns true only for the right register that belongs to this exact left
            // register. The argument must not be null.
            return rightShiftRegisterWrapper.SpecificRightShiftRegister.LeftShiftRegister == Element;
        }

        /// <summary>
        /// Customize the compare result after comparison is done.
        /// </summary>
        /// <param name="target">Counterpart wrapper of the current object.</param>
        /// <param name="matchResult">IMatchResult of the current comparison wrappers.</param>
        /// <param name="compareResult">CompareResult for compare.</param>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // The base differences are gathered first, and the terminal count difference is
            // appended after them.
            base.CustomizeCompareResult(target, matchResult, compareResult);

            // Compare the Terminals count
            var targetWrapper = target as LeftShiftRegisterWrapper;
            // A target that is null or is not a left shift register gets no count comparison.
            if (targetWrapper != null)
            {
                // Count() walks Terminals on each call. For example, a source with 3 terminals and
                // a target with 2 gives a difference from 3 to 2.
                var sourceTerminalCount = SpecificLeftShiftRegister.Terminals.Count();
                var targetTerminalCount = targetWrapper.SpecificLeftShiftRegister.Terminals.Count();

                // Equal counts add nothing, so only an actual change in the count is reported.
                if (sourceTerminalCount != targetTerminalCount)
                {
                    compareResult.Add(TerminalsCountPropertySymbol.CreateDifference(compareResult, sourceTerminalCount, targetTerminalCount, DifferenceTypes));
                }
            }
        }
    }
}
