using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.Modeling.Preferences;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NationalInstruments.Restricted.Comparison.ViewModel.Preferences
{
    /// <summary>
    /// View model for the Diagram Filter Page
    /// </summary>
    public class DiagramFilterPageViewModel : CompareBaseViewModel
    {
        /// <summary>
        /// shows functional if page view model is visible.
        /// </summary>
        public bool? ShowFunctional
        {
            get
            {
                // Tri-state roll-up: true when every member is on, false when all are off, null
                // when mixed.
                return GetParentValueFromMembers(new List<bool>() { ShowAddedDeleted, ShowModified });
            }

            set
            {
                // A null assignment is ignored, which leaves the members in their mixed state.
                if (value != null)
                {
                    // Each member setter raises its own change and ShowFunctional's, so the
                    // roll-up updates without a separate notification.
                    ShowAddedDeleted = ShowModified = (bool)value;
                }
            }
        }

        /// <summary>
        /// Check if filter Added/Deleted is On.
        /// </summary>
        public bool ShowAddedDeleted 
        {
            get { return DiagramFilterModel.ShowAddedDeleted; }
            set 
            {
                // The equality guard keeps an unchanged value from raising notifications.
                if (DiagramFilterModel.ShowAddedDeleted != value)
                {
                    DiagramFilterModel.ShowAddedDeleted = value;
                    // The parent roll-up depends on this member, so both names are raised.
                    NotifyPropertiesChanged(nameof(ShowAddedDeleted), nameof(ShowFunctional));
                }
            }
        }

        /// <summary>
        /// Check if filter Modified is On.
        /// </summary>
        public bool ShowModified 
        {
            get { return DiagramFilterModel.ShowModified; }
            set 
            {
                if (DiagramFilterModel.ShowModified != value)
                {
                    DiagramFilterModel.ShowModified = value;
                    NotifyPropertiesChanged(nameof(ShowModified), nameof(ShowFunctional));
                }
            }
        }
        
        /// <summary>
        /// Check if all visual filter is turned off.
        /// </summary>
        public bool? ShowVisual
        {
            get 
            {
                // The diagram visual roll-up includes wire layout. The panel page has no such
                // member.
                return GetParentValueFromMembers(new List<bool>() { ShowProperties, ShowPosition, ShowSize, ShowWireLayout });
            }

            set
            {
                if (value != null)
                {
                    ShowProperties = ShowPosition = ShowSize = ShowWireLayout = (bool)value;
                }
            }
        }

        /// <summary>
        /// Check if filter Properties is On.
        /// </summary>
        public bool ShowProperties 
        {
            get { return DiagramFilterModel.ShowProperties; } 
            set 
            {
                if (DiagramFilterModel.ShowProperties != value)
                {
                    DiagramFilterModel.ShowProperties = value;
                    NotifyPropertiesChanged(nameof(ShowProperties), nameof(ShowVisual));
                }
            }
        }

        /// <summary>
        /// Check if filter position is On.
        /// </summary>
        public bool ShowPosition 
        {
            get { return DiagramFilterModel.ShowPosition; }
            set 
            {
                if (DiagramFilterModel.ShowPosition != value)
                {
                    DiagramFilterModel.ShowPosition = value;
                    NotifyPropertiesChanged(nameof(ShowPosition), nameof(ShowVisual));
                }
            }
        }

        /// <summary>
        /// Check if filter size in On.
        /// </summary>
        public bool ShowSize 
        {
            get { return DiagramFilterModel.ShowSize; }
            set 
            {
                if (DiagramFilterModel.ShowSize != value)
                {
                    DiagramFilterModel.ShowSize = value;
                    NotifyPropertiesChanged(nameof(ShowSize), nameof(ShowVisual));
                }
            }
        }

        /// <summary>
        /// Check if filter wire layout is On.
        /// </summary>
        public bool ShowWireLayout 
        {
            get { return DiagramFilterModel.ShowWireLayout; }
            set 
            {
                if (DiagramFilterModel.ShowWireLayout != value)
                {
                    DiagramFilterModel.ShowWireLayout = value;
                    NotifyPropertiesChanged(nameof(ShowWireLayout), nameof(ShowVisual));
                }
            }
        }

        /// <summary>
        /// Check if filter comments is On.
        /// </summary>
        public bool ShowComments 
        {
            get { return DiagramFilterModel.ShowComments; }
            set 
            {
                if (DiagramFilterModel.ShowComments != value)
                {
                    DiagramFilterModel.ShowComments = value;
                    // Comments are outside both roll-ups, so only this property is raised.
                    NotifyPropertyChanged(nameof(ShowComments));
                }
            }
        }

        /// <summary>
        /// Gets the underlying model with more specific type
        /// </summary>
        public DiagramFiltersConfigurationModel DiagramFilterModel => FilterModel as DiagramFiltersConfigurationModel;

        /// <summary>
        /// initializes a view model with default model provided
        /// </summary>
        public DiagramFilterPageViewModel()
        {
            // DiagramFilterModel casts with "as", and FilterModel is publicly settable. Assigning
            // any other model type makes every member getter and setter fail on null. Any
            // ModelChanged raised by this first Initialize has no handler yet.
            FilterModel = new DiagramFiltersConfigurationModel();
            FilterModel.Initialize();
            // An empty property name asks bindings to refresh every property. This covers model
            // changes that bypass these setters, such as Reset.
            FilterModel.ModelChanged += (sender, args) => NotifyPropertyChanged("");
        }
    }

    /// <summary>
    /// View model for the Compare Page
    /// </summary>
    public class ComparisonPageViewModel : CompareBaseViewModel
    {
        /// <summary>
        /// Gets or sets the view the comparison starts on
        /// </summary>
        public ComparisonViewStartedOnType ComparisonViewStartedOn
        {
            get { return _comparisonViewStartedOn; }
            set
            {
                // This value is kept in the view model, not in a filter model, so Reset and
                // CommitUpdate do not change it.
                if (_comparisonViewStartedOn != value)
                {
                    _comparisonViewStartedOn = value;
                    NotifyPropertyChanged(nameof(ComparisonViewStartedOn));
                }
            }
        }

        /// <summary>
        /// Reset the models
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // base.Reset needs FilterModel, which this class never assigns, so it must be set from
            // outside first. The field keeps its value, and the notification only makes the view
            // read it again.
            NotifyPropertyChanged(nameof(ComparisonViewStartedOn));
        }

        private ComparisonViewStartedOnType _comparisonViewStartedOn = ComparisonViewStartedOnType.HorizontalSplit;
    }

    /// <summary>
    /// View model for the Panel Filter Page
    /// </summary>
    public class PanelFilterPageViewModel : CompareBaseViewModel
    {
        /// <summary>
        /// shows functional if page view model is visible.
        /// </summary>
        public bool? ShowFunctional
        {
            get
            {
                return GetParentValueFromMembers(new List<bool>() { ShowAddedDeleted, ShowModified });
            }

            set
            {
                if (value != null)
                {
                    ShowAddedDeleted = ShowModified = (bool)value;
                }
            }
        }

        /// <summary>
        /// Check if filter Added/Deleted is On.
        /// </summary>
        public bool ShowAddedDeleted
        {
            get { return PanelFilterModel.ShowAddedDeleted; }
            set
            {
                if (PanelFilterModel.ShowAddedDeleted != value)
                {
                    PanelFilterModel.ShowAddedDeleted = value;
                    NotifyPropertiesChanged(nameof(ShowAddedDeleted), nameof(ShowFunctional));
                }
            }
        }

        /// <summary>
        /// Check if filter Modified is On.
        /// </summary>
        public bool ShowModified
        {
            get { return PanelFilterModel.ShowModified; }
            set
            {
                if (PanelFilterModel.ShowModified != value)
                {
                    PanelFilterModel.ShowModified = value;
                    NotifyPropertiesChanged(nameof(ShowModified), nameof(ShowFunctional));
                }
            }
        }

        /// <summary>
        /// Check if all visual filter is turned off.
        /// </summary>
        public bool? ShowVisual
        {
            get
            {
                // The panel visual roll-up has three members, without wire layout.
                return GetParentValueFromMembers(new List<bool>() { ShowProperties, ShowPosition, ShowSize });
            }

            set
            {
                if (value != null)
                {
                    ShowProperties = ShowPosition = ShowSize = (bool)value;
                }
            }
        }

        /// <summary>
        /// Check if filter Properties is On.
        /// </summary>
        public bool ShowProperties
        {
            get { return PanelFilterModel.ShowProperties; }
            set
            {
                if (PanelFilterModel.ShowProperties != value)
                {
                    PanelFilterModel.ShowProperties = value;
                    NotifyPropertiesChanged(nameof(ShowProperties), nameof(ShowVisual));
                }
            }
        }

        /// <summary>
        /// Check if filter position is On.
        /// </summary>
        public bool ShowPosition
        {
            get { return PanelFilterModel.ShowPosition; }
            set
            {
                if (PanelFilterModel.ShowPosition != value)
                {
                    PanelFilterModel.ShowPosition = value;
                    NotifyPropertiesChanged(nameof(ShowPosition), nameof(ShowVisual));
                }
            }
        }

        /// <summary>
        /// Check if filter size in On.
        /// </summary>
        public bool ShowSize
        {
            get { return PanelFilterModel.ShowSize; }
            set
            {
                if (PanelFilterModel.ShowSize != value)
                {
                    PanelFilterModel.ShowSize = value;
                    NotifyPropertiesChanged(nameof(ShowSize), nameof(ShowVisual));
                }
            }
        }

        /// <summary>
        /// Gets the underlying model with more specific type
        /// </summary>
        public PanelFiltersConfigurationModel PanelFilterModel => FilterModel as PanelFiltersConfigurationModel;

        /// <summary>
        /// initializes a view model with default model provided
        /// </summary>
        public PanelFilterPageViewModel()
        {
            // Same setup as the diagram page. FilterModel must stay a
            // PanelFiltersConfigurationModel, or PanelFilterModel is null.
            FilterModel = new PanelFiltersConfigurationModel();
            FilterModel.Initialize();
            FilterModel.ModelChanged += (sender, args) => NotifyPropertyChanged("");
        }
    }

    /// <summary>
    /// Base class of filter view model
    /// </summary>
    public abstract class CompareBaseViewModel : ViewModelBase
    {
        /// <summary>
        /// The filter configuration model that contains all the filter config
        /// </summary>
        public IFilterConfigurationModel FilterModel { get; set; }

        /// <summary>
        /// Reset the model
        /// </summary>
        public virtual void Reset()
        {
            // Re-initializes the existing model instead of replacing it, so the handlers attached
            // in the constructors stay hooked.
            FilterModel.Initialize();
        }

        /// <summary>
        /// Commit the update
        /// </summary>
        public virtual void CommitUpdate()
        {
            // The setters write to the model at once. This method only calls Save on it.
            FilterModel.Save();
        }

        /// <summary>
        /// Get rolled-up parent value from a list of members' value
        /// </summary>
        /// <param name="memberValuesList">A list of memeber values</param>
        /// <returns>Rolled up parent value, could be true / false / null(mixed)</returns>
        public static bool? GetParentValueFromMembers(IEnumerable<bool> memberValuesList)
        {
            // The sequence is enumerated twice, so pass a materialized list. Empty input has no
            // off values and returns true. For example, [true, false] gives null and [false,
            // false] gives false.
            var offCount = memberValuesList.Where(value => value == false).Count();
            if (offCount == 0)
            {
                return true;
            }
            else if (offCount == memberValuesList.Count())
            {
                return false;
            }

            return null;
        }

        /// <summary>
        /// Get rolled-up parent value from the members' values (the icon and connector pane page passes its three).
        /// </summary>
        /// <param name="memberValues">The member values</param>
        /// <returns>Rolled up parent value, could be true / false / null(mixed)</returns>
        public static bool? GetParentValueFromMembers(params bool[] memberValues)
        {
            return GetParentValueFromMembers((IEnumerable<bool>)memberValues);
        }

        /// <summary>
        /// Get rolled-up parent value from list of content filters
        /// </summary>
        /// <param name="contentFilters">A list of memeber values</param>
        /// <returns>Rolled up parent value</returns>
        public static bool? GetParentValueFromContentFilterMembers(Collection<ContentFilterViewModel> contentFilters)
        {
            // This rolls up IsFilterOff, so true means every content filter is off.
            return GetParentValueFromMembers(contentFilters.Select(contentFilter => contentFilter.IsFilterOff).ToList());
        }

        /// <summary>
        /// Update the state of the ui
        /// </summary>
        protected void NotifyPropertiesChanged(string propertyName, string relatedPropertyName)
        {
            // The member is raised first, then its roll-up.
            NotifyPropertyChanged(propertyName);
            NotifyPropertyChanged(relatedPropertyName);
        }
    }
}
