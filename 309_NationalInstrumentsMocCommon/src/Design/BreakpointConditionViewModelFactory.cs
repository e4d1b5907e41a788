/*
 * Builds the editing view model for a breakpoint condition. It tests the binding keywords against
 * each condition type's keyword in a fixed order: boolean, reference, error, numeric, string, then
 * path.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Defines a factory class for breakpoint condition view models.
    /// </summary>
    [Export(typeof(IViewModelFactory))]
    [BindsToKeyword("UserSettings")]
    internal sealed class BreakpointConditionViewModelFactory : IViewModelFactory
    {
        public IViewModel CreateViewModel(System.Collections.Generic.IEnumerable<BindingKeyword> bindingKeywords)
        {
            // If several condition keywords are present, the first match in this order wins. Each
            // view model is created without a condition, so Initialize must be called with one
            // before its properties are read.
            if (bindingKeywords.Contains(BooleanBreakpointCondition.BooleanBreakpointConditionKeyword))
            {
                return new BooleanBreakpointConditionViewModel();
            }
            else if (bindingKeywords.Contains(ReferenceBreakpointCondition.ReferenceBreakpointConditionKeyword))
            {
                return new ReferenceBreakpointConditionViewModel();
            }
            else if (bindingKeywords.Contains(ErrorBreakpointCondition.ErrorBreakpointConditionKeyword))
            {
                return new ErrorBreakpointConditionViewModel();
            }
            else if (bindingKeywords.Contains(NumericBreakpointCondition.NumericBreakpointConditionKeyword))
            {
                return new NumericBreakpointConditionViewModel();
            }
            else if (bindingKeywords.Contains(StringBreakpointCondition.StringBreakpointConditionKeyword))
            {
                return new StringBreakpointConditionViewModel();
            }
            else if (bindingKeywords.Contains(PathBreakpointCondition.PathBreakpointConditionKeyword))
            {
                return new PathBreakpointConditionViewModel();
            }

            // A null result means none of the six condition keywords was among the binding
            // keywords.
            return null;
        }
    }
}
