using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.ViewModel
{
    /// <summary>
    /// Manages the UI that displays a single compare result (property) in the difference list or results list.
    /// </summary>
    public class OneSidePropertyViewModel : ViewModelBase
    {
        private PropertyDataViewerViewModel _propertyDataViewerViewModel;

        /// <summary>
        /// Gets the property compare result.
        /// </summary>
        public SinglePropertyCompareResultViewModel PropertyResult { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether to interchange the Result Category.
        /// </summary>
        public bool ReverseDisplayResults { get; set; }

        /// <summary>Gets or sets a value indicating whether the property can be highlighted. </summary>
        public bool CanBeHighlighted { get; set; }

        /// <summary> Gets the property name. </summary>
        public string PropertyName => PropertyResult.PropertyName;

        /// <summary> Gets the source value.  </summary>
        public string SourceValue
        {
            get
            {
                // The source will not have a value for a deleted or added property.  On the result list exactly one 
                // category of add/delete will be concatenated with modified.  On the difference list exactly one of these
                // displays at a time so the blank value won't show there.
                return PropertyResult.CompareResult is CompareResultAdded || PropertyResult.CompareResult is CompareResultDeleted
                            ? string.Empty
                            : (ReverseDisplayResults ? PropertyResult.TargetValue : PropertyResult.SourceValue);
            }
        }

        /// <summary> Gets the target value.  </summary>
        public string TargetValue
        {
            get
            {
                // Reversed display swaps the meaning: an added property shows as deleted and a
                // deleted one as added.
                if ((PropertyResult.CompareResult is CompareResultAdded && ReverseDisplayResults) || (PropertyResult.CompareResult is CompareResultDeleted && !ReverseDisplayResults))
                {
                    return LocalizedStrings.ModifiedType_Deleted;
                }
                else if ((PropertyResult.CompareResult is CompareResultAdded && !ReverseDisplayResults) || (PropertyResult.CompareResult is CompareResultDeleted && ReverseDisplayResults))
                {
                    return LocalizedStrings.ModifiedType_Added;
                }
                else
                {
                    // Modified values come from the other side when the display is reversed.
                    return ReverseDisplayResults ? PropertyResult.SourceValue : PropertyResult.TargetValue;
                }
            }
        }

        /// <summary> Gets the original object of the source value.  </summary>
        public object SourceOriginalValue
        {
            get
            {
                // Mirrors SourceValue but without the blank for added or deleted properties.
                return ReverseDisplayResults ? PropertyResult.TargetOriginalValue : PropertyResult.SourceOriginalValue;
            }
        }

        /// <summary> Gets the original object of the target value.  </summary>
        public object TargetOriginalValue
        {
            get
            {
                return ReverseDisplayResults ? PropertyResult.SourceOriginalValue : PropertyResult.TargetOriginalValue;
            }
        }

        /// <summary> Gets or sets the ViewModel of PropertyDataViewerViewModel.  </summary>
        public PropertyDataViewerViewModel PropertyDataViewerViewModel
        {
            get
            {
                return _propertyDataViewerViewModel;
            }

            set
            {
                // set and notify the change of PropertyDataViewerViewModel when the value is changed
                if (_propertyDataViewerViewModel != value)
                {
                    _propertyDataViewerViewModel = value;
                    NotifyPropertyChanged(nameof(PropertyDataViewerViewModel));
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OneSidePropertyViewModel"/> class.
        /// </summary>
        /// <param name="propertyResult">The property result compared with the two selected compare results.</param>
        /// <param name="reverseDisplayResults">A value indicating whether to switch the display of source and target values.</param>
        public OneSidePropertyViewModel(SinglePropertyCompareResultViewModel propertyResult, bool reverseDisplayResults)
        {
            this.PropertyResult = propertyResult;
            this.ReverseDisplayResults = reverseDisplayResults;
            // Worked out once here; later changes to the result are not reflected.
            this.CanBeHighlighted = DifferenceViewModelUtilities.ResultCanBeHighlighted(this.PropertyResult);
        }
    }
}
