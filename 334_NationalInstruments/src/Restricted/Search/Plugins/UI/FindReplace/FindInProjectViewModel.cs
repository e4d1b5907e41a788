using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content;
using NationalInstruments.Search;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
    /// <summary>
    /// A view model that backs up the project result category in the find in project control.
    /// </summary>
    public class CategoryViewModel : ViewModelBase
    {
        /// <summary>
        /// -1 means no hit in this category is selected.
        /// </summary>
        private int _selectedIndex;
        private bool _isSelected;

        /// <summary>
        /// Gets or sets the <see cref="FindInProjectViewModel"/>
        /// </summary>
        public FindInProjectViewModel SearchProjectViewModel { get; set; }

        /// <summary>
        /// Gets or sets the selected project result.
        /// </summary>
        public int SelectedIndex
        {
            get => _selectedIndex;

            set
            {
                _selectedIndex = value;
                NotifyPropertyChanged(nameof(SelectedIndex));
            }
        }

        /// <summary>
        /// Gets or sets the whether the category is highlighted.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;

            set
            {
                _isSelected = value;
                NotifyPropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// Gets whether this view model is for files pane
        /// </summary>
        public bool IsFilesPaneCategory => CategoryId is not null && CategoryId.IsEmpty();

        /// <summary>
        /// Gets or sets the category id
        /// </summary>
        public string CategoryId { get; set; }

        /// <summary>
        /// Gets or sets the category name
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// Gets the number of results/hits in this category
        /// </summary>
        public string HitsNumber => $"({Items.Count})";

        /// <summary>
        /// Gets the list of results/hits in this category
        /// </summary>
        public ObservableCollection<ProjectHitViewModel> Items { get; private set; }

        /// <summary>
        /// Gets or sets the full name of category
        /// </summary>
        public string CategoryFullDisplayName { get; set; }

        /// <summary>
        /// Constructs a <see cref="CategoryViewModel"/>
        /// </summary>
        public CategoryViewModel()
        {
            Items = new ObservableCollection<ProjectHitViewModel>();
            Items.CollectionChanged += (o, e) =>
            {
                NotifyPropertyChanged(nameof(HitsNumber));
            };
        }

        /// <summary>
        /// Sorts the collection title alphabetically.
        /// </summary>
        public void SortRightColumnHits()
        {
            // Items is replaced by a new collection ordered by Title. OrderBy keeps hits with
            // equal titles in their previous order.
            Items = new ObservableCollection<ProjectHitViewModel>(
                Items.OrderBy(projectHitViewModel => projectHitViewModel.Hit.Title));
            Items.CollectionChanged += (o, e) =>
            {
                NotifyPropertyChanged(nameof(HitsNumber));
            };
            NotifyPropertyChanged(nameof(Items));
        }
    }

    /// <summary>
    /// A view model that backs up the individual result (displaying a hit object) in the find in project control.
    /// </summary>
    public class ProjectHitViewModel : ViewModelBase
    {
        private bool _isForegroundPurple;
        private bool _isBackgroundHighlighted;
        private bool _isSelected;

        /// <summary>
        /// Gets or sets whether the hit results should be purple foreground
        /// </summary>
        public bool IsForegroundPurple
        {
            get => _isForegroundPurple;

            set
            {
                _isForegroundPurple = value;
                NotifyPropertyChanged(nameof(IsForegroundPurple));
            }
        }

        /// <summary>
        /// Gets or sets wether the hit results should be highlighted
        /// </summary>
        public bool IsBackgroundHighlighted
        {
            get => _isBackgroundHighlighted;

            set
            {
                _isBackgroundHighlighted = value;
                NotifyPropertyChanged(nameof(IsBackgroundHighlighted));
            }
        }

        /// <summary>
        /// Gets or sets weter the hit results is selected
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;

            set
            {
                _isSelected = value;

                // Deselecting a hit also drops its background highlight. Selecting one does not
                // add it.
                if (!_isSelected)
                {
                    IsBackgroundHighlighted = false;
                }

                NotifyPropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// Gets or sets the hit for hit result
        /// </summary>
        public IHit Hit { get; private set; }

        /// <summary>
        /// Gets or sets the tooltip name
        /// </summary>
        public string ToolTipName { get; private set; }

        /// <summary>
        /// Constructs a <see cref="ProjectHitViewModel"/>
        /// </summary>
        public ProjectHitViewModel(IHit hit)
        {
            Hit = hit;
            // The tooltip uses the full display name property when present, otherwise the hit
            // title.
            ToolTipName = SearchProjectHelper.GetValueFromDictionary(hit.Properties, "resultFullDisplayName", hit.Title);
        }
    }

    /// <summary>
    /// Data usage logger of Find All Instances and Find All Instances on All Targets operations.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1602:EnumerationItemsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
    internal static class FindInstancesUsageDataLogger
    {
        /// <summary>
        /// These are the keys of the usage value built by MakeCeipValue.
        /// </summary>
        private enum Property
        {
            SourceLocation,
            InstanceType
        }

        private const string FindAllInstancesKey = "FIND_ALL_INSTANCES";
        private const string FindInstanceOnAllTargetsOptionKey = "FIND_INSTANCES_ON_ALL_TARGETS_OPTION";
        private const string FindInstancesOnAllTargetsKey = "FIND_INSTANCES_ON_ALL_TARGETS";

        /// <summary>
        /// These usage identifiers are fixed values that must not be changed.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1404:CodeAnalysisSuppressionMustHaveJustification", Justification = "ICEP PUID values cannot be changed.")]
        private const string FindAllInstancesUid = "UPXSHV[PXb[K]JOb";

        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1404:CodeAnalysisSuppressionMustHaveJustification", Justification = "ICEP PUID values cannot be changed.")]
        private const string FindInstanceOnAllTargetsOptionUid = "UPXSPXb[K]JObVXPSVcH\\VL^bVZcPY]";

        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1404:CodeAnalysisSuppressionMustHaveJustification", Justification = "ICEP PUID values cannot be changed.")]
        private const string FindInstanceOnAllTargetsUid = "UPXSPXb[K]JObVXPSVcH\\VL^b";

        public static void LogFindAllInstances(FindInstanceOptions findInstanceOptions)
        {
            CoreEventSource.Log.LogUsage(FindAllInstancesKey, MakeCeipValue(findInstanceOptions), FindAllInstancesUid);
        }

        public static void LogFindInstanceOnAllTargetsOptionIsShown()
        {
            // The option shown event carries the constant value "1". Only its occurrence is
            // recorded.
            CoreEventSource.Log.LogUsage(FindInstanceOnAllTargetsOptionKey, "1", FindInstanceOnAllTargetsOptionUid);
        }

        public static void LogFindInstanceOnAllTargets(FindInstanceOptions findInstanceOptions)
        {
            CoreEventSource.Log.LogUsage(FindInstancesOnAllTargetsKey, MakeCeipValue(findInstanceOptions), FindInstanceOnAllTargetsUid);
        }

        /// <summary>
        /// The usage value has the two options as key and value pairs. Null option values are
        /// passed through as they are.
        /// </summary>
        private static Dictionary<Property, string> MakeCeipValue(FindInstanceOptions findInstanceOptions)
        {
            return new()
            {
                { Property.SourceLocation, findInstanceOptions.SourceLocation },
                { Property.InstanceType, findInstanceOptions.InstanceType },
            };
        }
    }
}
