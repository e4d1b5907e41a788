using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
    /// <summary>
    /// This is the class of property change view model
    /// </summary>
    public class PropertyChangeViewModel : IPropertyViewerViewModel
    {
        /// <summary>
        /// Cached once a definition-property group is found. Until then the lookup runs again on
        /// every read.
        /// </summary>
        private OneSideGroupViewModel _changes;
        private IList<OneSidePropertyViewModel> _propertyResults;
        private string _summary;

        private readonly CompareDocument _compareDocument;

        /// <summary>
        /// Initializes a new instance of the PropertyChangeViewModel class
        /// </summary>
        public PropertyChangeViewModel(CompareDocument document)
        {
            _compareDocument = document;
        }

        /// <summary>
        /// Gets a value indicating whether to show the properties UI panel or not
        /// </summary>
        public bool ShowProperties
        {
            get
            {
                return Changes != null;
            }
        }

        /// <summary>
        /// Gets a value to indicate whether the object will be highlighted in diagram by click 'left' button in the base table
        /// </summary>
        public bool CanPropertyBeHighlighted
        {
            get
            {
                // Always false, so property rows shown here never highlight an object in the
                // diagram.
                return false;
            }
        }

        /// <summary>
        /// Gets the list of definition property results
        /// </summary>
        public IList<OneSidePropertyViewModel> PropertyResults
        {
            get
            {
                // Built once and returns null while Changes is null. Changes is non-null only when
                // _compareDocument is, so reading Host here is reachable only with a document.
                if (_propertyResults == null && Changes != null)
                {
                    _propertyResults = new List<OneSidePropertyViewModel>();

                    foreach (OneSideObjectViewModel objectResult in this.Changes.ObjectResults)
                    {
                        foreach (var propertyResult in objectResult.PropertyResults)
                        {
                            // An existing viewer model is kept, so one created elsewhere for the
                            // same property result is reused, not replaced.
                            if (propertyResult.PropertyDataViewerViewModel == null)
                            {
                                propertyResult.PropertyDataViewerViewModel = new PropertyDataViewerViewModel(
                                propertyResult,
                                _compareDocument.Host, objectResult);
                            }

                            //By pass the user event so the object will not be highlighted.
                            propertyResult.CanBeHighlighted = false;

                            // The flattened list keeps object order, and within each object,
                            // property order.
                            _propertyResults.Add(propertyResult);
                        }
                    }
                }
                return _propertyResults;
            }
        }

        /// <summary>
        /// Gets whether the current property can switch data view
        /// </summary>
        public bool SupportSwitchPropertyDataViewer
        {
            get
            {
                if (this.PropertyResults != null)
                {
                    return this.PropertyResults.Any(p => DifferenceViewModelUtilities.CanSwitchDataView(p));
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the summary of the property changes, it's in this format:
        ///     Description => "1 modified property"
        /// </summary>
        public string Summary
        {
            get
            {
                // Cached after the first non-empty result. Only a count above 1 uses the plural
                // text: 3 uses the plural form, while 1 and 0 both use the singular form.
                if (string.IsNullOrEmpty(_summary) && Changes != null)
                {
                    int count = Changes.ObjectResults.Sum(singleChange => singleChange.PropertyResults.Count);

                    _summary = String.Format(CultureInfo.CurrentCulture, count > 1 ? LocalizedStrings.PropertyChangeSummary_plural : LocalizedStrings.PropertyChangeSummary_singular, count);
                }

                return _summary;
            }
        }

        /// <summary>
        /// Gets the grouped result whose describes the property changes
        /// </summary>
        OneSideGroupViewModel Changes
        {
            get
            {
                if (_changes == null && _compareDocument != null && _compareDocument.OverviewCompareResult != null)
                {
                    var groups = _compareDocument.OverviewCompareResult.SourceSideGroupViewModels;
                    if (groups != null)
                    {
                        // Only the first source-side group marked as a definition-property result
                        // is shown. Any further such groups are ignored.
                        var propertyChanges = groups.Where(x => x.GroupedResultViewModel.ResultGroup.IsDefinitionPropertyResult).ToList();
                        if (propertyChanges.Any())
                        {
                            _changes = propertyChanges.First();
                        }
                    }
                }
                return _changes;
            }
        }
    }
}
