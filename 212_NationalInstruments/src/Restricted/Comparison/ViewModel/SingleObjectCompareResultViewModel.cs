using NationalInstruments.Comparison;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
    /// <summary>
    /// View model of the difference pane item for an element. 
    /// </summary>
    public abstract class SingleObjectCompareResultViewModel : ViewModelBase
    {
        /// <summary>
        /// Filled only through AddResult, but handed out as the same mutable list by
        /// PropertiesCompareResults.
        /// </summary>
        private readonly List<SinglePropertyCompareResultViewModel> _propertyCompareResults
            = new List<SinglePropertyCompareResultViewModel>();

        /// <summary>
        /// Shown for a side that has no placed visual yet; each instance creates its own
        /// placeholder, and both sides share it.
        /// </summary>
        private Visual _unplacedItemPlaceHolder = new TextBlock
                {
                    Text = Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.DifferencePane_UnplacedItemPlaceHolder,
                    Width = 100,
                    Height = 50
                };
        private Visual _sourceVisual;
        private Visual _targetVisual;

        /// <summary>
        /// Gets the data source of the view model. 
        /// </summary>
        public CompareResult CompareResult
        {
            // The constructor passes the CompareResult to the base as the model, so this cast
            // holds.
            get { return (CompareResult)Model; }
        }

        /// <summary>
        /// Gets the source documentation. 
        /// </summary>
        public IDocumentation SourceDocumentation { get; protected set; }

        /// <summary>
        /// Gets the target documentation. 
        /// </summary>
        public IDocumentation TargetDocumentation { get; protected set; }

        /// <summary>
        /// Gets the changed type. 
        /// </summary>
        public CompareResultChangeType ChangeType { get; protected set; }

        /// <summary>
        /// Gets the list of property compare view models. 
        /// </summary>
        public IList<SinglePropertyCompareResultViewModel> PropertiesCompareResults
        {
            get { return _propertyCompareResults; }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleObjectCompareResultViewModel"/> class.
        /// </summary>
        /// <param name="compareResult">Data source of the view model.</param>
        protected SingleObjectCompareResultViewModel(CompareResult compareResult) : base(compareResult)
        {
        }

        /// <summary>
        /// Gets or sets the source UI element for the object. 
        /// </summary>
        public Visual SourceVisual
        {
            // Never returns null: without a visual, or after setting null, the placeholder is
            // returned.
            get { return _sourceVisual ?? _unplacedItemPlaceHolder; }
            set
            {
                // Notifies on every real change, including a reset to null, after which the getter
                // yields the placeholder.
                if (_sourceVisual != value)
                {
                    _sourceVisual = value;
                    NotifyPropertyChanged("SourceVisual");
                }
            }
        }

        /// <summary>
        /// Gets or sets the target UI element for the object. 
        /// </summary>
        public Visual TargetVisual
        {
            get { return _targetVisual ?? _unplacedItemPlaceHolder; }
            set
            {
                if (_targetVisual != value)
                {
                    _targetVisual = value;
                    NotifyPropertyChanged("TargetVisual");
                }
            }
        }

        /// <summary>
        ///  Adds a property view model to this view model. 
        /// </summary>
        /// <param name="propertyResultViewModel">Data source of the property view model. </param>
        protected void AddResult(SinglePropertyCompareResultViewModel propertyResultViewModel)
        {
            _propertyCompareResults.Add(propertyResultViewModel);
        }
    }
}
