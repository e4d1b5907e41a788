/*
 * Supplies project-level comparison data for display: the project information property rows and
 * flags that tell whether data capture, system designer or add-on results hold changes. Rows are
 * built by grouping the project information results through ProjectCompareEngine. Each group is
 * wrapped in source and target one-side view models, and then every object's properties are
 * flattened into viewer view models.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.ProjectCompare;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    public class ProjectPropertiesViewModel : ViewModelBase
    {
        private readonly CompareDocument _compareDocument;
        private readonly ProjectCompareResult _projectCompareResult;
        private readonly OverviewCompareResultViewModel _overviewResultViewModel;

        public ProjectPropertiesViewModel(
            CompareDocument compareDocument,
            ProjectCompareResult projectCompareResult,
            OverviewCompareResultViewModel overviewResultViewModel)
        {
            _compareDocument = compareDocument;
            _projectCompareResult = projectCompareResult;
            _overviewResultViewModel = overviewResultViewModel;
        }

        public bool ReverseDisplayResults => _compareDocument.ReverseDisplayResults;

        public IEnumerable<PropertyDataViewerViewModel> ProjectInformationPropertyResults
        {
            get
            {
                // Nothing is cached, so each read groups the results again and returns new view
                // model instances.
                var resultGroups = ProjectCompareEngine.GroupProjectInformationCompareResults(_projectCompareResult);
                var groupViewModels = new List<OneSideGroupViewModel>();
                var id = 0;
                foreach (var resultGroup in resultGroups)
                {
                    // Ids run 0, 1, 2 and so on in group order, one per group.
                    var groupedResultViewModel = new GroupedResultViewModel(_overviewResultViewModel, id++, resultGroup, _compareDocument);
                    var oneSideGroupViewModelSource = new OneSideGroupViewModel(groupedResultViewModel, CompareSide.Source, ReverseDisplayResults, null, _compareDocument);
                    var oneSideGroupViewModelTarget = new OneSideGroupViewModel(groupedResultViewModel, CompareSide.Target, ReverseDisplayResults, null, _compareDocument);
                    // Only the source-side group is kept in the list; the target-side group is
                    // passed only into this call.
                    oneSideGroupViewModelSource.CreateObjectViewModel(oneSideGroupViewModelTarget, _compareDocument.Host, null);
                    groupViewModels.Add(oneSideGroupViewModelSource);
                }

                var result = new List<PropertyDataViewerViewModel>();
                // Groups without objects, or objects without properties, add no rows, so no
                // results yield an empty list.
                foreach (var objectViewModel in groupViewModels.SelectMany(groupViewModel => groupViewModel.ObjectResults))
                {
                    foreach (var propertyViewModel in objectViewModel.PropertyResults)
                    {
                        result.Add(new PropertyDataViewerViewModel(propertyViewModel, _compareDocument.Host, objectViewModel));
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Evaluation short-circuits in order, so later engines' results are not checked once an
        /// earlier one has changes.
        /// </summary>
        public bool HasAnyOtherChanges => HasDataCapturesChanges
                                             || HasSystemDesignerChanges
                                             || HasAddonsChanges;

        public bool HasDataCapturesChanges => !_projectCompareResult.DataManagementCompareEngine.CompareResults.IsEmpty();

        public bool HasSystemDesignerChanges => !_projectCompareResult.SystemDesignerCompareEngine.CompareResults.IsEmpty();

        public bool HasAddonsChanges => !_projectCompareResult.PackageReferencesCompareEngine.CompareResults.IsEmpty();

        public string AddonsChangesInfoTip => _projectCompareResult.PackageReferencesChangesInfoTip;
    }
}
