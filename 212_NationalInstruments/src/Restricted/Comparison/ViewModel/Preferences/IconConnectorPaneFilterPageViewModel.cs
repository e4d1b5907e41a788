using NationalInstruments.Restricted.Comparison.CompareEngine.UI.Modeling.Preferences;

namespace NationalInstruments.Restricted.Comparison.ViewModel.Preferences
{
    /// <summary>
    /// The view model to show filters.
    /// </summary>
    public class IconConnectorPaneFilterPageViewModel:CompareBaseViewModel
    {
        /// <summary>
        /// The filter configuration for only for functional category.
        /// </summary>
        public bool? ShowFunctional
        {
            // Derives the category state from its three terminal filters. The setter below writes
            // the same three, so both lists must stay in step.
            get { return GetParentValueFromMembers(ShowTerminalsConnectedDisconnected, ShowTerminalsModified, ShowTerminalPosition); }
            
            set
            {
                // A null value (the indeterminate state of a three-state check box) leaves the
                // members unchanged. Only true or false is pushed down to every member.
                if (value.HasValue)
                {
                    bool newValue = value == true;
                    // Each member setter raises its own change and the ShowFunctional change, so
                    // the category box refreshes without a notification here.
                    ShowTerminalsConnectedDisconnected = newValue;
                    ShowTerminalsModified = newValue;
                    ShowTerminalPosition = newValue;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the changes to whether a terminal is connected or disconnected
        /// </summary>
        public bool ShowTerminalsConnectedDisconnected
        {
            get { return IconConnectorPaneFilterModel.ShowTerminalsConnectedDisconnected; }
            
            set
            {
                // Writing only on a real change keeps a category-wide update from raising
                // notifications for members that already hold the value.
                if (IconConnectorPaneFilterModel.ShowTerminalsConnectedDisconnected != value)
                {
                    IconConnectorPaneFilterModel.ShowTerminalsConnectedDisconnected = value;
                    // The category is notified too, because its three-state value is computed from
                    // this member.
                    NotifyPropertiesChanged(PropertyNameHelper.GetPropertyName(() => ShowTerminalsConnectedDisconnected), PropertyNameHelper.GetPropertyName(() => ShowFunctional));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show changes to terminals, which have been modified.
        /// </summary>
        public bool ShowTerminalsModified
        {
            get { return IconConnectorPaneFilterModel.ShowTerminalsModified; }
            
            set
            {
                if (IconConnectorPaneFilterModel.ShowTerminalsModified != value)
                {
                    IconConnectorPaneFilterModel.ShowTerminalsModified = value;
                    NotifyPropertiesChanged(PropertyNameHelper.GetPropertyName(() => ShowTerminalsModified), PropertyNameHelper.GetPropertyName(() => ShowFunctional));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show changes to the terminal position.
        /// </summary>
        public bool ShowTerminalPosition
        {
            get { return IconConnectorPaneFilterModel.ShowTerminalPosition; }
            
            set
            {
                if (IconConnectorPaneFilterModel.ShowTerminalPosition != value)
                {
                    IconConnectorPaneFilterModel.ShowTerminalPosition = value;
                    NotifyPropertiesChanged(PropertyNameHelper.GetPropertyName(() => ShowTerminalPosition), PropertyNameHelper.GetPropertyName(() => ShowFunctional));
                }
            }
        }

        /// <summary>
        /// The filter configuration for only for visual category.
        /// </summary>
        public bool? ShowVisual
        {
            // Same rule as ShowFunctional, over the three visual members.
            get { return GetParentValueFromMembers(ShowTemplate, ShowIconVisuals, ShowProperties); }
            
            set
            {
                if (value.HasValue)
                {
                    bool newValue = value == true;
                    ShowTemplate = newValue;
                    ShowIconVisuals = newValue;
                    ShowProperties = newValue;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the changes to whether the terminal pattern.
        /// </summary>
        public bool ShowTemplate
        {
            get { return IconConnectorPaneFilterModel.ShowTemplate; }
            
            set
            {
                if (IconConnectorPaneFilterModel.ShowTemplate != value)
                {
                    IconConnectorPaneFilterModel.ShowTemplate = value;
                    NotifyPropertiesChanged(PropertyNameHelper.GetPropertyName(() => ShowTemplate), PropertyNameHelper.GetPropertyName(() => ShowVisual));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show changes to the icon visuals.
        /// </summary>
        public bool ShowIconVisuals
        {
            get { return IconConnectorPaneFilterModel.ShowIconVisuals; }
            
            set
            {
                if (IconConnectorPaneFilterModel.ShowIconVisuals != value)
                {
                    IconConnectorPaneFilterModel.ShowIconVisuals = value;
                    NotifyPropertiesChanged(PropertyNameHelper.GetPropertyName(() => ShowIconVisuals), PropertyNameHelper.GetPropertyName(() => ShowVisual));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show changes to properties.
        /// </summary>
        public bool ShowProperties
        {
            get { return IconConnectorPaneFilterModel.ShowProperties; }
            
            set
            {
                if (IconConnectorPaneFilterModel.ShowProperties != value)
                {
                    IconConnectorPaneFilterModel.ShowProperties = value;
                    NotifyPropertiesChanged(PropertyNameHelper.GetPropertyName(() => ShowProperties), PropertyNameHelper.GetPropertyName(() => ShowVisual));
                }
            }
        }

        /// <summary>
        /// Gets the filter configuration.
        /// </summary>
        public IconConnectorPaneFiltersConfigurationModel IconConnectorPaneFilterModel
        {
            // The constructor stores this type, so the cast yields null only if FilterModel is
            // replaced with another type.
            get { return FilterModel as IconConnectorPaneFiltersConfigurationModel; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public IconConnectorPaneFilterPageViewModel()
        {
            // The model is created and initialized before subscribing, since every member property
            // reads straight through to it.
            FilterModel = new IconConnectorPaneFiltersConfigurationModel();
            FilterModel.Initialize();
            // An empty property name tells WPF bindings that all properties changed, so every
            // check box re-reads the model after a change made elsewhere.
            FilterModel.ModelChanged += (sender, args) => { NotifyPropertyChanged(string.Empty); };
        }
    }
}
