using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.SourceModel;
using System;
using System.Windows;
using System.Windows.Automation;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
    /// <summary>
    /// View model of the difference pane item for an element that only exists in the target side. 
    /// </summary>
    public class SingleObjectAddedCompareResultViewModel : SingleObjectCompareResultViewModel
    {        
        /// <summary>
        /// Gets the target location. 
        /// </summary>
        public string Location
        {
            get
            {
                // An added element exists only on the target side, so the location comes from the
                // target.
                return CompareResult.Target.GetLocationString();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleObjectAddedCompareResultViewModel"/> class.
        /// </summary>
        /// <param name="result">Data source of the view model.</param>
        public SingleObjectAddedCompareResultViewModel(CompareResultAdded result)
            : base(result)
        {
            ChangeType = CompareResultChangeType.Added;
            // Only the target has documentation; SourceDocumentation stays null.
            TargetDocumentation = result.Target.GetDocumentation();
        }
    }
}
