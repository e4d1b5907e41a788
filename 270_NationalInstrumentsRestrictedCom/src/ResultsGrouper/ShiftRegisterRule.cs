using NationalInstruments.Comparison;
using NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.VICompare.ResultsGrouper
{
    /// <summary>
    /// Grouper rule to mark a right shift register's modified result if its corresponding left shift register is modified.
    /// Since when the left and right shift register's terminal count changes, all the dynamic terminals attached
    /// will move around, the grouper will have troubles grouping them together. To help the grouper, the rule
    /// marks either the left or the right shift register's modified result so the two shift registers will be in
    /// the same group.
    /// </summary>
    public class ShiftRegisterRule : ICompareResultGroupingRule<CompareResult>
    {
        /// <summary>
        /// Grouper rule to mark a right shift register's modified result if its corresponding left shift register is modified.
        /// </summary>
        public void MarkGroupResult(GroupMarkerBase<CompareResult> marker)
        {
            // Marking by element content exists only on CompareResultMarker. Any other marker
            // passes through with no marks.
            var codeResultMarker = marker as CompareResultMarker;
            if (codeResultMarker != null)
            {
                foreach (CompareResult result in marker.Results)
                {
                    LeftShiftRegisterWrapper leftShiftRegisterWrapper = result.Source as LeftShiftRegisterWrapper;
                    if (leftShiftRegisterWrapper != null)
                    {
                        // This ties the result whose source is a left register to the one holding
                        // its paired right register, so the pair ends up in one group even after
                        // their dynamic terminals moved.
                        codeResultMarker.MarkResultBySourceElementContent(leftShiftRegisterWrapper.Content, leftShiftRegisterWrapper.SpecificLeftShiftRegister.RightShiftRegister);
                        // The order is left source, left target, right source, right target. The
                        // first match ends the checks, so a result with a left register source is
                        // never checked on its target side.
                        continue;
                    }

                    leftShiftRegisterWrapper = result.Target as LeftShiftRegisterWrapper;
                    if (leftShiftRegisterWrapper != null)
                    {
                        codeResultMarker.MarkResultByTargetElementContent(leftShiftRegisterWrapper.Content, leftShiftRegisterWrapper.SpecificLeftShiftRegister.RightShiftRegister);
                        continue;
                    }

                    RightShiftRegisterWrapper rightShiftRegisterWrapper = result.Source as RightShiftRegisterWrapper;
                    if (rightShiftRegisterWrapper != null)
                    {
                        codeResultMarker.MarkResultBySourceElementContent(rightShiftRegisterWrapper.Content, rightShiftRegisterWrapper.SpecificRightShiftRegister.LeftShiftRegister);
                        continue;
                    }

                    rightShiftRegisterWrapper = result.Target as RightShiftRegisterWrapper;
                    if (rightShiftRegisterWrapper != null)
                    {
                        codeResultMarker.MarkResultByTargetElementContent(rightShiftRegisterWrapper.Content, rightShiftRegisterWrapper.SpecificRightShiftRegister.LeftShiftRegister);
                    }
                }
            }
        }
    }
}
