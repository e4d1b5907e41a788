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
    /// View model of the difference pane item for an element that only exists in the source side. 
    /// </summary>
    public class SingleObjectDeletedCompareResultViewModel : SingleObjectCompareResultViewModel
    {        
        /// <summary>
        /// Gets the location of deleted element in the source. 
        /// </summary>
        public string Location
        {
            get
            {
                // A deleted element exists only on the source side, so the location comes from the
                // source.
                return CompareResult.Source.GetLocationString();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleObjectDeletedCompareResultViewModel"/> class.
        /// </summary>
        /// <param name="result">Data source of the view model.</param>
        public SingleObjectDeletedCompareResultViewModel(CompareResultDeleted result)
            : base(result)
        {
            ChangeType = CompareResultChangeType.Deleted;
            // Only the source has documentation; TargetDocumentation stays null.
            SourceDocumentation = result.Source.GetDocumentation();
        }
    }
}
