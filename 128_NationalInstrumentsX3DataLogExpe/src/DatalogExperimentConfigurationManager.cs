using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.Model.Block;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Holds up to eight sensor entries as children; the last entry is kept as a blank placeholder
    /// until hardware is chosen on it, which then adds a new blank one.
    /// </summary>
    public class DatalogExperimentConfigurationManager : Content, IWeakEventListener
    {
        const int MaxNumberOfConfigurations = 8;
        public const string ConfigInfoListPropertyName = "ConfigInfoList";
        public const string IsConfiguredPropertyName = "IsConfigured";

        DataLogExperimentDataService _dataService;
        PortClaimerModel _portClaimerModel;
        ModeSelectorCategory _rootCategory;
        TypeFilteredCollection<DatalogExpPortConfigInfo, Element> _configInfoList;
        bool _isConfigured;

        public List<ModeSelectorCategory> AvailableSensors { get; private set; }

        public List<DatalogExpPortConfigInfo> ConfiguredEntries
        {
            get
            {
                List<DatalogExpPortConfigInfo> configInfos = new List<DatalogExpPortConfigInfo>();
                this.ConfigInfoList.ForEach((configInfo) =>
                {
                    if (configInfo.SelectedHardware != null && configInfo.SelectedMode != null && configInfo.SelectedPort != null)
                    {
                        configInfos.Add(configInfo);
                    }
                });
                return configInfos;
            }
        }

        public List<DatalogExpPortConfigInfo> UniqueConfiguredEntries
        {
            get
            {
                List<DatalogExpPortConfigInfo> configInfos = new List<DatalogExpPortConfigInfo>();
                this.ConfigInfoList.ForEach((configInfo) =>
                {
                    if (configInfo.SelectedHardware != null && configInfo.SelectedMode != null && configInfo.SelectedPort != null && configInfo.IsUnique)
                    {
                        configInfos.Add(configInfo);
                    }
                });
                return configInfos;
            }
        }

        public List<DatalogExpPortConfigInfo> SortedUniqueConfiguredEntries
        {
            get
            {
                // Puts entries whose hardware has a real auto ID ahead of "-1" system entries such
                // as the battery; OrderByDescending on a bool puts true first and is stable, so
                // list order is kept within each group.
                List<DatalogExpPortConfigInfo> sortedConfigInfos = UniqueConfiguredEntries.OrderByDescending(x => x.SelectedMode.BlockDefinition.PolyGroup.Hardware.EV3AutoID != "-1").ToList<DatalogExpPortConfigInfo>();
                
                return sortedConfigInfos;
            }
        }

        public DatalogExpPortConfigInfo UnconfiguredEntry
        {
            get
            {
                // Only the last entry can be the blank one, since a new entry is appended only
                // after hardware is picked on the previous blank. Last() throws if the list is
                // empty, so the list must never be left empty.
                DatalogExpPortConfigInfo unconfiguredEntry = ConfigInfoList.Last();
                return unconfiguredEntry.SelectedHardware != null ? null : unconfiguredEntry;
            }
        }

        public TypeFilteredCollection<DatalogExpPortConfigInfo, Element> ConfigInfoList
        {
            get
            {
                return _configInfoList;
            }
            private set
            {
                if (value != _configInfoList)
                {
                    _configInfoList = value;
                }
            }
        }

        public bool IsConfigured
        {
            get
            {
                return _isConfigured;
            }
            set
            {
                if (value != _isConfigured)
                {
                    var oldValue = _isConfigured;
                    _isConfigured = value;
                    // Enlisting the change lets the transaction undo or redo it through the setter
                    // lambda, which writes the field directly so no second enlistment happens.
                    TransactionRecruiter.EnlistPropertyItem(
                        targetElement: this,
                        propertyName: IsConfiguredPropertyName,
                        oldValue: oldValue,
                        newValue: _isConfigured,
                        setter: ((v, _) => _isConfigured = v));
                }
            }
        }

        public DatalogExperimentConfigurationManager(DataLogExperimentDataService dataService, ModeSelectorCategory rootCategory,
            PortClaimerModel portClaimerModel)
        {
            _dataService = dataService;
            _portClaimerModel = portClaimerModel;
            _rootCategory = rootCategory;

            AvailableSensors = new List<ModeSelectorCategory>();
            rootCategory.Categories.ForEach((ModeSelectorCategory category) => {
                AvailableSensors.Add(category);
            });

            // The filtered view wraps this element's Children, so adding to or removing from it
            // changes the model's children.
            ConfigInfoList = new TypeFilteredCollection<DatalogExpPortConfigInfo, Element>(this.Children);
            // Creates the first blank entry so UnconfiguredEntry has something to return.
            AddConfiguration();
            IsConfigured = false;
            
        }

        /// <summary>
        /// Creates a ConfigurationInfo and adds it to the ConfigInfo list as long as we have less than the max
        /// </summary>
        private void AddConfiguration()
        {
            // At eight entries no new blank is added, so once all eight have hardware
            // UnconfiguredEntry returns null.
            if (ConfigInfoList.Count < MaxNumberOfConfigurations)
            {
                DatalogExpPortConfigInfo configInfo = new DatalogExpPortConfigInfo(_dataService, _rootCategory, _portClaimerModel);
                ConfigInfoList.Add(configInfo);
                // Forwards every property change of the entry (empty name means all properties)
                // through ReceiveWeakEvent; the weak listener keeps the entry from holding this
                // manager alive.
                PropertyChangedEventManager.AddListener(configInfo, this, string.Empty);
            }
        }

        /// <summary>
        /// Removes a ConfigurationInfo from the list, and validates all the ConfigurationInfo
        /// </summary>
        public void RemoveConfigInfo(DatalogExpPortConfigInfo configInfo)
        {
            // Removing may free a port or a duplicate, so validation has to run again before
            // IsConfigured is recomputed.
            ConfigInfoList.Remove(configInfo);
            ValidateConfigurations();
            IsConfigured = UpdateIsConfiguredProperty();

            // if the last one was configured and we removed it, opposed to just never adding it, then readd the unconfigured
            // configuration info
            if (UnconfiguredEntry == null)
            {
                AddConfiguration();
            }
        }

        /// <summary>
        /// Sets a property on a ConfigInfo object, and validates the ConfigInfo list if needed
        /// </summary>
        public void ModifyConfiguration(DatalogExpPortConfigInfo configuration, string propertyName, object value)
        {
            if (configuration != null)
            {
                // Captured before the set so that the first hardware selection on the blank entry
                // can be told apart from a later change of hardware.
                bool previousIsNone = configuration.SelectedHardware == null;

                SetConfigurationPropertyValue(configuration, propertyName, value);

                // if it was previously no hardware selected, now hardware is selected, add a new configinfo
                if (previousIsNone && configuration.SelectedHardware != null)
                {
                    // The blank entry has just become configured, so a new blank is appended,
                    // unless the list already holds eight.
                    AddConfiguration();
                }                

                // IsConfigured depends on whether any entry has hardware, which holds as the
                // blank turns into a real entry.
                IsConfigured = UpdateIsConfiguredProperty();
            }
        }

        /// <summary>
        /// Checks to see if the given ID makes up a configuration
        /// </summary>
        /// <param name="id">ID of configuration to check</param>
        /// <returns>If true, the ID belongs to a configuration</returns>
        public bool DoesConfigurationExist(string id)
        {
            foreach (DatalogExpPortConfigInfo configInfo in ConfigInfoList)
            {
                if (configInfo.ID == id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears the config infos list and adds a new one
        /// </summary>
        public void Reset()
        {
            this.ConfigInfoList.Clear();
            // Keeps the invariant that the list always ends with a blank entry after clearing.
            this.AddConfiguration();
            IsConfigured = UpdateIsConfiguredProperty();
        }

        /// <summary>
        /// Sets a property value of a configuration entry, and doing whatever else is necessary for the given property
        /// </summary>
        void SetConfigurationPropertyValue(DatalogExpPortConfigInfo configuration, string propertyName, object value)
        {
            // Flag for validation
            bool validateConfigurations = false;

            // Only hardware, mode and port affect validity, uniqueness and conflicts; unknown
            // property names are ignored silently.
            switch (propertyName)
            {
                case "SelectedHardware":
                    configuration.SelectedHardware = (ModeSelectorCategory)value;
                    validateConfigurations = true;
                    break;
                case "SelectedMode":
                    configuration.SelectedMode = (ModeSelectorBlock)value;
                    validateConfigurations = true;
                    break;
                case "SelectedPort":
                    configuration.SelectedPort = (string)value;
                    validateConfigurations = true;
                    break;
                case "SelectedPlotColor":
                    configuration.SelectedPlotColor = (string)value;
                    break;
                case "SelectedHardwareIconPath":
                    configuration.SelectedHardwareIconPath = (string)value;
                    break;
                case "IsPortConfigured":
                    configuration.IsPortConfigured = (bool)value;
                    break;
            }

            if(validateConfigurations)
            {
                ValidateConfigurations();
            }
        }

        /// <summary>
        /// Validates the entire list of ConfigurationInfo for validity, uniqueness and conflicts
        /// </summary>
        private void ValidateConfigurations()
        {
            // All three passes work only on entries that have hardware, mode and port set.
            DetermineValidConfigurations();
            DetermineUniqueConfigurations();
            DetermineConflictingConfigurations();
        }

        /// <summary>
        /// Checks the configuration against the port claimer to validate if the config is valid
        /// </summary>
        bool IsConfigurationValid(DatalogExpPortConfigInfo configuration)
        {
            //if it is a system block (i.e. a battery) then it does not need port validation
            if (configuration.SelectedMode.BlockDefinition.PolyGroup.Hardware.EV3AutoID == "-1")
            {
                return true;
            }

            // get the current claim of this port
            PortClaim claim = _portClaimerModel.GetPortClaim(configuration.SelectedPort);
            // An unclaimed port, or no claim, is valid. A claimed port is valid only when it is
            // claimed by the same poly group or one of its alternative names.
            if (claim != null && claim.IsPortClaimed)
            {
                // first check the poly group name in case.  This will also catch single instance blocks from being added twice
                if (claim.Block.PolyGroupName == configuration.SelectedMode.BlockDefinition.PolyGroupName)
                {
                    return true;
                }
                else // otherwise check the alternative poly group names in case we have the same type of poly group after all
                {
                    // if we have an alternative poly group then check the name instead
                    foreach (string altPolyGroupName in configuration.SelectedMode.BlockDefinition.PolyGroup.Hardware.AlternativePolyGroupNames)
                    {
                        if (claim.Block.PolyGroupName == altPolyGroupName)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Walks through the config infos and validates them individually
        /// </summary>
        public void DetermineValidConfigurations()
        {
            foreach (DatalogExpPortConfigInfo configInfo in ConfiguredEntries)
            {
                configInfo.IsValid = IsConfigurationValid(configInfo);
            }
        }

        /// <summary>
        /// Walks through the config infos and validates that they don't match any in the list that have already been validated
        /// </summary>
        void DetermineUniqueConfigurations()
        {
            // Only the first entry of each poly group, mode and port combination is marked unique;
            // later copies are marked duplicates. For example, with two identical entries at
            // positions 0 and 2, only position 0 stays unique.
            List<DatalogExpPortConfigInfo> checkedConfigInfos = new List<DatalogExpPortConfigInfo>();

            foreach (DatalogExpPortConfigInfo configInfo in ConfiguredEntries)
            {
                bool isUnique = true;
                foreach (DatalogExpPortConfigInfo checkedInfo in checkedConfigInfos)
                {
                    //Poly group, mode, and port must all be unique
                    if (configInfo.SelectedMode.BlockDefinition.PolyGroupName ==
                            checkedInfo.SelectedMode.BlockDefinition.PolyGroupName
                        && configInfo.SelectedMode.BlockDefinition.Mode ==
                            checkedInfo.SelectedMode.BlockDefinition.Mode
                        && configInfo.SelectedPort == checkedInfo.SelectedPort)
                    {
                        isUnique = false;
                    }
                }

                configInfo.IsUnique = isUnique;
                if (isUnique)
                {
                    checkedConfigInfos.Add(configInfo);
                }
            }
        }

        /// <summary>
        /// Checks the config infos for any that conflict on the same port
        /// </summary>
        void DetermineConflictingConfigurations()
        {
            List<DatalogExpPortConfigInfo> matchingConfigInfo = new List<DatalogExpPortConfigInfo>();
            List<DatalogExpPortConfigInfo> alreadyCheckedConfigInfo = new List<DatalogExpPortConfigInfo>();
            
            // Entries sharing a port are evaluated as a group once, and every member gets the same
            // IsConflicting result.
            foreach (DatalogExpPortConfigInfo config in ConfiguredEntries)
            {
                // if we have already checked this, then continue the loop
                if (alreadyCheckedConfigInfo.Contains(config))
                    continue;

                matchingConfigInfo.Clear();
                // get any configs that have the same port as the one we are checking
                matchingConfigInfo = ConfiguredEntries.Where((t) => t.SelectedPort == config.SelectedPort).ToList();

                // check to see if all of the configs match the poly group
                bool hasConflictingConfigInfo = false;
                foreach(DatalogExpPortConfigInfo configInfo in matchingConfigInfo)
                {
                    //if at any point we find one that doesn't match, then flag all of them as conflicting
                    if (configInfo.SelectedMode.BlockDefinition.PolyGroupName != config.SelectedMode.BlockDefinition.PolyGroupName)
                    {
                        hasConflictingConfigInfo = true;
                        break;
                    }
                }

                // if the first check didn't find a broken one, then check the mode type
                if (!hasConflictingConfigInfo)
                {
                    foreach (DatalogExpPortConfigInfo configInfo in matchingConfigInfo)
                    {
                        //if at any point we find one that doesn't match, then flag all of them as conflicting
                        if (configInfo != config && configInfo.SelectedMode.BlockDefinition.HardwareModeInfo.DataloggingModeID != config.SelectedMode.BlockDefinition.HardwareModeInfo.DataloggingModeID)
                        {
                            hasConflictingConfigInfo = true;
                            break;
                        }
                    }
                }
                
                // lastly add the matching configs to the already checked so we don't check them again
                foreach (DatalogExpPortConfigInfo configInfo in matchingConfigInfo)
                {
                    alreadyCheckedConfigInfo.Add(configInfo);
                    configInfo.IsConflicting = hasConflictingConfigInfo;
                }
            }
        }

        private bool UpdateIsConfiguredProperty()
        {
            // True when any entry has hardware selected.
            return ConfigInfoList.Any(configInfo => configInfo.SelectedHardware != null);
        }

        /// <summary>
        /// Returns true when adding this block on this port would clash with the configured entries
        /// on that port by poly group or datalogging mode, or when the port claimer rejects the
        /// claim.
        /// </summary>
        public bool DoesSingleDatasetSensorConfigurationConflict(BlockDefinition blockDefinition, string port)
        {
            List<DatalogExpPortConfigInfo> matchingConfigInfo = ConfiguredEntries.Where((t) => t.SelectedPort == port).ToList();
            
            // check to see if all of the configs match the poly group
            foreach (DatalogExpPortConfigInfo configInfo in matchingConfigInfo)
            {
                //if at any point we find one that doesn't match, then flag all of them as conflicting
                if (configInfo.SelectedMode.BlockDefinition.PolyGroupName != blockDefinition.PolyGroupName)
                {
                    return true;
                }
            }

            // if the first check didn't find a broken one, then check the mode type
            foreach (DatalogExpPortConfigInfo configInfo in matchingConfigInfo)
            {
                //if at any point we find one that doesn't match, then flag all of them as conflicting
                if (configInfo.SelectedMode.BlockDefinition.HardwareModeInfo.DataloggingModeID != blockDefinition.HardwareModeInfo.DataloggingModeID)
                {
                    return true;
                }
            }

            //finally check the port claimer to see if the port is available to be claimed
            return !_portClaimerModel.IsPortClaimValid(port, blockDefinition.PolyGroup);
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager) && sender is DatalogExpPortConfigInfo)
            {
                ConfigInfoPropertyChanged(sender, (PropertyChangedEventArgs)(object)e);
            }
            // Always reports the event as handled, even when it is not a property change of an
            // entry.
            return true;
        }

        private void ConfigInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raises the entry's property name on this manager, so listeners see the same name
            // coming from the manager rather than from the entry.
            OnPropertyChanged(e.PropertyName);
        }
    }
}
