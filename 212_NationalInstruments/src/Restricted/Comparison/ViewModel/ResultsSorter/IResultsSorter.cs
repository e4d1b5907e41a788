using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.ViewModel.ResultsSorter
{
/// <summary>
/// Interface for a View Element that will sort the results
/// </summary>
public interface IResultsSorter
{
    /// <summary>
    /// This function should sort the results (and can also filter if desired).
    /// If it wants to filter it should remove from the sorted results list the 
    /// topLevelExclusions. There is no need to deal with the hierarchical nature
    /// of the data. Filter will be run by the OneSideGroupViewModelManager
    /// </summary>
    /// <param name="document">Aggregate document that holds the diffmodel.</param>
    /// <param name="unsortedResults">Results unsorted from the diff manager</param>
    /// <param name="matchResult">raw MatchResult data from the comparer</param>
    /// <param name="rootComponent">root component to sort these results.</param>
    /// <returns>Sorted list of top-level OneSideGroupViewModel</returns>
    IList<OneSideGroupViewModel> SortResults(Document document, IList<OneSideGroupViewModel> unsortedResults, IMatchResultSet matchResult, Element rootComponent);

    /// <summary>
    /// This is the weight that the filter or sorter will be applied with
    /// </summary>
    double Weight { get; }
}
}
