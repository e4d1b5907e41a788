using System;
using System.Collections.Generic;

namespace NationalInstruments.Comparison.ViewModel
{
    /// <summary>
    /// The filters of a compare document: one filter view model per root component type, and the filter model made from them.
    /// </summary>
    public interface ICompareResultDocumentFilterViewModel
    {
        /// <summary>Raised when a filter changes.</summary>
        event EventHandler<FilterChangedEventArgs> FilterChanged;

        /// <summary>Gets the view of the filter (shown by the filter drop-down button of the compare document's tool bar).</summary>
        NationalInstruments.Core.PlatformVisual View { get; }

        /// <summary>The filter view model of the root component shown.</summary>
        RootComponentFilterViewModel CompareResultFilterViewModel { get; }

        /// <summary>Turns the filters off or on without the user.</summary>
        void SetIsFilterOffByNonUser(bool isFilterOff);

        /// <summary>Adds the filter view model of a root component type.</summary>
        void AddSubFilterViewModel(Type type, RootComponentFilterViewModel compareResultFilterViewModel);

        /// <summary>Adds the filter view models of several root component types.</summary>
        void AddSubFilterViewModel(IEnumerable<Tuple<Type, RootComponentFilterViewModel>> filterViewModelList);

        /// <summary>The filters as command line arguments.</summary>
        IList<string> ConvertFilterToCommandParameter();

        /// <summary>The filter view model of a root component type.</summary>
        RootComponentFilterViewModel GetFilterByRootComponentType(Type type);

        /// <summary>Shows the filters of the root component type.</summary>
        void RefreshView(Type definitionChildType);

        /// <summary>The filter view model named so on the command line.</summary>
        RootComponentFilterViewModel GetFilterByCommandLineArgumentName(string specifiedName);

        /// <summary>Makes the filter model of the current filters.</summary>
        DocumentCompareResultFilter GenerateNewFilterModel();
    }
}
