/*
 * Decides whether a difference description is shown. Only descriptions flagged as functional
 * changes are filtered, and one of three flags fixed at construction decides the outcome based on
 * whether the owning compare result is modified, added or deleted. Everything else stays visible,
 * including objects that are not DifferenceDescription.
 */
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.CompareEngine;
using System;

namespace NationalInstruments.Restricted.Comparison
{
    /// <summary>
    /// Filter for filter result by result type: added, deleted or modified functional 
    /// </summary>
    public class CompareResultFunctionalFilter : NationalInstruments.Comparison.ICompareResultFilter
    {
        /// <summary>
        /// These flags are read-only after construction, so IsTheSame can compare filters by their
        /// values.
        /// </summary>
        private readonly bool _showAdded;
        private readonly bool _showDeleted;
        private readonly bool _showModified;

        public CompareResultFunctionalFilter(bool showAdded, bool showDeleted, bool showModified)
        {
            _showAdded = showAdded;
            _showDeleted = showDeleted;
            _showModified = showModified;
        }

        /// <summary>
        /// Objects of any other type become null through the cast and are therefore shown.
        /// </summary>
        public bool IsVisible(object result)
        {
            return IsVisible(result as DifferenceDescription);
        }

        private bool IsVisible(DifferenceDescription result)
        {
            // Only the FunctionalChanged bit brings the flags into play; a description marked only
            // VisualChanged is always visible.
            if ((result != null) && IsFunctionalChanged(result))
            {
                // Compare results of any type other than these three fall through to the final
                // return and are shown.
                if (result.CompareResult is CompareResultModified)
                {
                    // Show if checked showModify
                    return _showModified;
                }
                else if (result.CompareResult is CompareResultAdded)
                {
                    // Show if checked showAdd
                    return _showAdded;
                }
                else if (result.CompareResult is CompareResultDeleted)
                {
                    // Show if checked showDeleted
                    return _showDeleted;
                }
            }
            // Don't hide this descriptions
            return true;
        }

        /// <summary>
        /// Two filters count as the same when both are of this type and all three flags match.
        /// </summary>
        public bool IsTheSame(ICompareResultFilter filter)
        {
            CompareResultFunctionalFilter typedFilter = filter as CompareResultFunctionalFilter;
            if (typedFilter == null)
            {
                return false;
            }

            return _showAdded == typedFilter._showAdded &&
                _showDeleted == typedFilter._showDeleted &&
                _showModified == typedFilter._showModified;
        }

        /// <summary>
        /// Determine if difference contain "functional changed" description
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        private bool IsFunctionalChanged(DifferenceDescription description)
        {
            // This is a bit test, so combined values count too: FunctionalChanged together with
            // VisualChanged is still functional.
            return (description.DifferenceTypes & DifferenceTypes.FunctionalChanged) != 0;
        }
    }
}
