/*
 * Backs the add-new-component dialog. It turns AddNewComponentDialogOptions into editable state,
 * keeps target, component subtype, name and root namespace consistent while the user edits them,
 * and packs the final choices into AddNewComponentDialogResults. The constructor's order matters:
 * the target is settled first, then the subtypes supported on that target and base type, then the
 * root namespace, and only then the default name, which may carry the root namespace along with
 * it. Changing the base type or the target refilters the subtypes, and each setter raises
 * PropertyChanged for itself and for the validity flags that depend on it. A feature toggle
 * switches target handling between plain display-name strings and TargetInformation objects from a
 * TargetSelectorViewModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// ViewModel for the AddNewComponentDialog.
    /// </summary>
    public sealed class AddNewComponentDialogViewModel : INotifyPropertyChanged
    {
        #region Fields

        private readonly ICompositionHost _host;
        private ITargetScopeService _selectedTarget;
        /// <summary>
        /// Starts empty and stays empty when the target is read-only, because RefreshTargetChoices
        /// then skips filling it, so EnableTargetSelector is false in that mode.
        /// </summary>
        private HashSet<ITargetScopeService> _targetChoices = new HashSet<ITargetScopeService>();
        private ComponentType _componentBaseType;
        /// <summary>
        /// Null until the constructor's first RefreshComponentSubtypeChoices call; it supplies the
        /// displayed choices and is also used to map a picked display name back to a subtype
        /// object.
        /// </summary>
        private HashSet<IComponentSubtype> _componentSubtypeChoices;
        private IComponentSubtype _selectedComponentSubtype;
        private string _componentName;
        /// <summary>
        /// Stays false while the name is the generated default;
        /// RefreshDefaultComponentNameIfNecessary only rewrites the name while it is false, and
        /// GetQualifiedNameForComponentName uses it to choose between the entered name and the
        /// default name.
        /// </summary>
        private bool _componentNameChangedByUser;
        private string _rootNamespaceName;
        private string _defaultConfigurationName;
        private bool _includeDependencies;
        /// <summary>
        /// Created only when the new target selector toggle is on; its only uses are toggle-guarded
        /// branches and a null-conditional call in RefreshTargetChoices.
        /// </summary>
        private TargetSelectorViewModel _targetSelectorViewModel;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for the AddNewComponentDialogViewModel.
        /// </summary>
        public AddNewComponentDialogViewModel(ICompositionHost host, AddNewComponentDialogOptions options)
        {
            Options = options;
            _host = host;

            // Any creation mode other than CreateLibrary, including the default
            // CreateApplicationOrLibrary, starts with the application base type.
            _componentBaseType = options.CreationMode == AddNewComponentDialogCreationMode.CreateLibrary ?
                ComponentType.Library : ComponentType.Application;

            if (PlatformFrameworkFeatureToggles.IsNewTargetSelectorEnabled)
            {
                var targetSource = new AddNewComponentSelectableTargetSource(_host, ComponentDefinition.ModelDefinitionTypeKeyword);
                _targetSelectorViewModel = new TargetSelectorViewModel(_host, targetSource);
            }

            // component name
            var defaultComponentName = GetDefaultComponentName();
            _componentName = string.IsNullOrEmpty(options.DefaultComponentName) ? defaultComponentName : options.DefaultComponentName;
            // A caller-supplied name that differs from the default counts as user-entered, so it
            // is kept as given and never replaced by a generated unique name; only validation
            // reports a conflict.
            _componentNameChangedByUser = _componentName != defaultComponentName;

            _selectedTarget = options.SelectedTarget;
            // When the target is not read-only, this replaces the preselected target with the
            // first compatible target found, if any; in read-only mode the option's target is
            // kept.
            RefreshTargetChoices();

            // Must follow the target step, because the subtypes are filtered by the selected
            // target as well as by the base type.
            RefreshComponentSubtypeChoices();

            _defaultConfigurationName = options.DefaultConfigurationName;

            // root namespace
            RootNamespaceName = options.DefaultRootNamespace;
            // Runs after RootNamespaceName is set so it can tell whether the root namespace
            // matched the old default name and should follow the generated one.
            RefreshDefaultComponentNameIfNecessary();

            // The checkbox starts checked only when it is shown, so a hidden option yields
            // IncludeDependencies false in the results.
            _includeDependencies = options.ShowIncludeDependencies;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Options for the AddNewComponentDialog.
        /// </summary>
        public AddNewComponentDialogOptions Options { get; }

        /// <summary>
        /// The default base root component type
        /// </summary>
        public ComponentType ComponentBaseType
        {
            get
            {
                return _componentBaseType;
            }

            set
            {
                Log.AssertIsNotNull(1813696122, value, "Do not pass null to ComponentBaseType");

                if (_componentBaseType != value)
                {
                    _componentBaseType = value;

                    // A new base type refilters the subtypes and, unless the user already edited
                    // the name, regenerates the default name, e.g. the library default instead of
                    // the application default.
                    RefreshComponentSubtypeChoices();
                    RefreshDefaultComponentNameIfNecessary();
                    OnPropertyChanged(nameof(ComponentBaseType));
                }
            }
        }

        /// <summary>
        /// List of component subtypes that can be consumed by the ComponentSubtype widget.
        /// </summary>
        public IEnumerable<string> ComponentSubtypeChoices => _componentSubtypeChoices.Select(
            componentSubtype => componentSubtype.DisplayName);

        /// <summary>
        /// The currently selected component subtype.
        /// </summary>
        public string SelectedComponentSubtype
        {
            get
            {
                if (_selectedComponentSubtype == null)
                {
                    // With no subtypes for the current target and type, placeholder text is shown,
                    // and IsValidConfiguration is false because the selection is null.
                    return LocalizedStrings.AddNewComponentDialog_NoComponentSubtypesAvailable;
                }
                else
                {
                    return _selectedComponentSubtype.DisplayName;
                }
            }

            set
            {
                if (_selectedComponentSubtype is null ||
                    value != _selectedComponentSubtype.DisplayName)
                {
                    var oldComponentSubtype = _selectedComponentSubtype;
                    // A display name matching no choice clears the selection, which makes the
                    // configuration invalid.
                    _selectedComponentSubtype = _componentSubtypeChoices.FirstOrDefault(
                        componentSubtype => componentSubtype.DisplayName == value);

                    // Events fire only when the resolved subtype object actually changes, so
                    // re-selecting the same display name raises nothing.
                    if (!ReferenceEquals(oldComponentSubtype, _selectedComponentSubtype))
                    {
                        OnPropertyChanged(nameof(SelectedComponentSubtype));
                        OnPropertyChanged(nameof(ComponentSubtypeChoices));
                        OnPropertyChanged(nameof(IsValidConfiguration));
                    }
                }
            }
        }

        /// <summary>
        /// The currently selected target.
        /// </summary>
        public object SelectedTarget
        {
            get
            {
                if (PlatformFrameworkFeatureToggles.IsNewTargetSelectorEnabled)
                {
                    // Maps the stored scope service back to the selector's TargetInformation by
                    // comparing envoys by reference; yields null when none of the selector's
                    // targets matches.
                    return _selectedTarget is null ? null : _targetSelectorViewModel.Targets.FirstOrDefault(t => (object)t.TargetEnvoy == ((IQualifiedScopeService)_selectedTarget).Envoy);
                }
                else if (_selectedTarget is null)
                {
                    // With the old selector a placeholder string stands in when no target is
                    // selected.
                    return LocalizedStrings.AddNewComponentDialog_NoTargets;
                }
                else
                {
                    return _selectedTarget.GetFullScopeDisplayName();
                }
            }

            set
            {
                // Null values are ignored, so passing null never clears the current target.
                if (!(value is null))
                {
                    var oldSelectedTarget = _selectedTarget;

                    if (PlatformFrameworkFeatureToggles.IsNewTargetSelectorEnabled)
                    {
                        // With the new selector the value must be a TargetInformation, and the
                        // scope service is taken from its envoy.
                        _selectedTarget = ((TargetInformation)value).TargetEnvoy.GetTargetScopeService();
                    }
                    else
                    {
                        // With the old selector the value is a display name; a name not among
                        // _targetChoices leaves no target selected, which makes the configuration
                        // invalid.
                        _selectedTarget = _targetChoices.FirstOrDefault(target => target.GetFullScopeDisplayName() == value as string);
                    }

                    if (!ReferenceEquals(oldSelectedTarget, _selectedTarget))
                    {
                        OnPropertyChanged(nameof(SelectedTarget));
                        // The subtype list depends on the target, so it is refiltered and may pick
                        // a new default subtype.
                        RefreshComponentSubtypeChoices();
                        OnPropertyChanged(nameof(TargetChoices));
                        OnPropertyChanged(nameof(IsValidConfiguration));
                    }
                }
            }
        }

        /// <summary>
        /// List of targets that can be consumed by the TargetSelector widget.
        /// </summary>
        public IEnumerable<object> TargetChoices
        {
            get
            {
                if (PlatformFrameworkFeatureToggles.IsNewTargetSelectorEnabled)
                {
                    return _targetSelectorViewModel.GenerateTargetChoices();
                }

                // These display names are the same strings that the old-selector branch of
                // SelectedTarget matches when set.
                return _targetChoices.Select(target => target.GetFullScopeDisplayName());
            }
        }

        /// <summary>
        /// Whether or not the target selector should be enabled.
        /// The selector will only be disabled if one of two conditions are met:
        ///     The dialog was opened from the solution explorer and there is only one target for the user to choose from.
        ///     The dialog was opened from the solution explorer and a target was not selected but there is only no target.
        /// </summary>
        public bool EnableTargetSelector => _targetChoices.HasMoreThan(1);

        /// <summary>
        /// The entered name for the component.
        /// </summary>
        public string ComponentName
        {
            get
            {
                return _componentName;
            }

            set
            {
                if (_componentName != value)
                {
                    // If the component name is equal to the root namespace name, assume that the root namespace name should be updated and not the opposite.
                    // Note: The way the component name/root namespace are supposed to interact is component name is either equal to the root namespace or
                    // the root namespace is empty(meaning it's not defined yet). This way we assume if they're equal, root namespace should be the default
                    // only as of yet.
                    if (_componentName == RootNamespaceName)
                    {
                        // For example, if name and namespace are both "Library" and the user types
                        // "Pump", the namespace becomes "Pump"; a namespace such as "Tools.Core"
                        // stays as it is.
                        RootNamespaceName = value;
                    }

                    _componentName = value;
                    // After the first edit, RefreshDefaultComponentNameIfNecessary stops
                    // overwriting the name, and uniqueness checks start from the entered text
                    // instead of the default name.
                    _componentNameChangedByUser = true;
                    OnPropertyChanged(nameof(ComponentName));
                    OnPropertyChanged(nameof(IsValidComponentName));
                    OnPropertyChanged(nameof(IsValidConfiguration));
                }
            }
        }

        /// <summary>
        /// The entered root namespace.
        /// </summary>
        public string RootNamespaceName
        {
            get
            {
                return _rootNamespaceName;
            }

            set
            {
                if (_rootNamespaceName != value)
                {
                    _rootNamespaceName = value;
                    OnPropertyChanged(nameof(RootNamespaceName));
                    OnPropertyChanged(nameof(IsValidRootNamespace));
                    OnPropertyChanged(nameof(IsValidConfiguration));
                }
            }
        }

        /// <summary>
        /// The entered configuration name.
        /// </summary>
        public string DefaultConfigurationName
        {
            get
            {
                return _defaultConfigurationName;
            }

            set
            {
                if (_defaultConfigurationName != value)
                {
                    _defaultConfigurationName = value;
                    OnPropertyChanged(nameof(DefaultConfigurationName));
                    OnPropertyChanged(nameof(IsValidDefaultConfigurationName));
                    OnPropertyChanged(nameof(IsValidConfiguration));
                }
            }
        }

        /// <summary>
        /// Whether the component should include it's dependencies in the new component.
        /// </summary>
        public bool IncludeDependencies
        {
            get
            {
                return _includeDependencies;
            }

            set
            {
                if (_includeDependencies != value)
                {
                    _includeDependencies = value;
                    OnPropertyChanged(nameof(IncludeDependencies));
                }
            }
        }

        /// <summary>
        /// Whether the entered component name is valid.
        /// </summary>
        public bool IsValidComponentName => CheckValidComponentName(ComponentName.Trim());

        /// <summary>
        /// Whether the entered root namespace is valid.
        /// </summary>
        public bool IsValidRootNamespace => CheckValidRootNamespace(RootNamespaceName.Trim());

        /// <summary>
        /// Returns true if the default configuration name is valid.
        /// The name is valid only if it contains visible characters.
        /// </summary>
        public bool IsValidDefaultConfigurationName => !string.IsNullOrWhiteSpace(_defaultConfigurationName);

        /// <summary>
        /// Returns true if all required data for the component is set to valid values.
        /// </summary>
        public bool IsValidConfiguration =>
            IsValidDefaultConfigurationName &&
            IsValidRootNamespace &&
            IsValidComponentName &&
            _selectedComponentSubtype != null &&
            _selectedTarget != null;

        #endregion

        #region Methods

        /// <summary>
        /// Passes only if three checks succeed in order: file-name rules for the name with
        /// ".gcomp", a required-unique name generated for it equal to exactly that name, and no
        /// folder of that name beside a saved project.
        /// </summary>
        private bool CheckValidComponentName(string componentName)
        {
            var documentManager = _host.GetSharedExportedValue<IDocumentManager>();
            
            // first validate the filename with our naming rules
            string nameWithExtension = componentName.EndsWith(".gcomp") ? componentName : componentName + ".gcomp";
            // Any result other than Good rejects the name.
            if (documentManager.ActiveProject.StorageManager.ValidateFileOrFolderName(nameWithExtension) != StoragePathValidationResult.Good)
            {
                return false;
            }

            // now check for correct casing and conflicts
            if (documentManager.ActiveProject.EnvoyManagerRootEnvoy.GenerateUniqueName(GetQualifiedNameForComponentName(componentName), NameUniqueness.Required, string.Empty).Last != nameWithExtension)
            {
                // Reached when the generated unique name is not exactly the entered name plus
                // ".gcomp", meaning it conflicts with an existing entry; while the name is
                // unedited, the request starts from the default name instead of componentName.
                return false;
            }

            // then make sure there isn't already a folder with the same name on disk
            if (documentManager.ActiveProject.IsNewAndUnsaved)
            {
                // For a new, unsaved project the on-disk folder check is skipped.
                return true;
            }
            else
            {
                // The folder is looked up in the project file's directory under the name with its
                // ".gcomp" suffix, e.g. "Pump.gcomp".
                var folderPath = LongPath.Combine(LongPath.GetDirectoryName(documentManager.ActiveProjectStoragePath), nameWithExtension);
                return !documentManager.ActiveProject.StorageManager.DirectoryExists(folderPath);
            }
        }

        private bool CheckValidRootNamespace(string rootNamespace)
        {
            var documentManager = _host.GetSharedExportedValue<IDocumentManager>();
            QualifiedName newRootNamespace;
            NamespaceValidationResult result;
            // Only the success flag is used; the parsed namespace and the detailed validation
            // result are discarded.
            return NamespaceValidation.TryCreateValidRootNamespace(rootNamespace, documentManager.ActiveProject.StorageManager, out newRootNamespace, out result);
        }

        private void RefreshDefaultComponentNameIfNecessary()
        {
            if (!_componentNameChangedByUser)
            {
                var oldDefaultComponentName = ComponentName;
                var projectDocument = _host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
                // Because the name is unedited here, GetQualifiedNameForComponentName starts from
                // the default name with ".gcomp", and the generated unique name is then stored
                // without its extension.
                var newDefaultName = projectDocument.EnvoyManagerRootEnvoy.GenerateUniqueName(GetQualifiedNameForComponentName(ComponentName), 
                    NameUniqueness.Required, string.Empty);
                
                // Writes the field rather than the property so the name still counts as not edited
                // by the user.
                _componentName = LongPath.GetFileNameWithoutExtension(newDefaultName.Last);

                // If the entered root namespace name matched the entered name, keep it updated
                var matchedEntered = oldDefaultComponentName == RootNamespaceName;
                // If the namespace equalled the old name, it moves along with it; e.g. both
                // "Library" means both take the newly generated name.
                if (matchedEntered)
                {
                    RootNamespaceName = ComponentName;
                    OnPropertyChanged(nameof(RootNamespaceName));
                }

                OnPropertyChanged(nameof(ComponentName));
                OnPropertyChanged(nameof(IsValidComponentName));
                OnPropertyChanged(nameof(IsValidConfiguration));
            }
        }

        private QualifiedName GetQualifiedNameForComponentName(string componentName)
        {
            var nameToUse = _componentNameChangedByUser ? componentName : GetDefaultComponentName();
            return new QualifiedName(nameToUse.EndsWith(".gcomp") ?
                nameToUse : nameToUse + ".gcomp");
        }

        private string GetDefaultComponentName()
        {
            switch (ComponentBaseType)
            {
                case ComponentType.Library:
                    return LocalizedStrings.AddNewComponentDialog_DefaultLibraryComponentName;
                case ComponentType.Application:
                default:
                    return LocalizedStrings.AddNewComponentDialog_DefaultApplicationComponentName;
            }
        }

        private void RefreshComponentSubtypeChoices()
        {
            _componentSubtypeChoices = GetTargetAndTypeFilteredComponentSubtypes();
            // The current subtype is kept while it is still offered; a new one is picked only when
            // it is missing or none was selected.
            if (_selectedComponentSubtype == null || !_componentSubtypeChoices.Contains(_selectedComponentSubtype))
            {
                // For libraries, SourceLibraryComponentSubtype is preferred when present, matched
                // on its exact runtime type so derived types do not count.
                if (ComponentBaseType == ComponentType.Library)
                {
                    var sourceLibrary = _componentSubtypeChoices.FirstOrDefault(
                        distType => distType.GetType() == typeof(SourceLibraryComponentSubtype));
                    // Otherwise the first subtype in the set's enumeration order is taken; an
                    // empty set leaves the selection null.
                    _selectedComponentSubtype = sourceLibrary ?? _componentSubtypeChoices.FirstOrDefault();
                }
                else
                {
                    _selectedComponentSubtype = _componentSubtypeChoices.FirstOrDefault();
                }

                OnPropertyChanged(nameof(SelectedComponentSubtype));
                OnPropertyChanged(nameof(IsValidConfiguration));
            }

            // Raised on every call because the set is always rebuilt.
            OnPropertyChanged(nameof(ComponentSubtypeChoices));
        }

        private HashSet<IComponentSubtype> GetTargetAndTypeFilteredComponentSubtypes()
        {
            // Reads both _componentBaseType and _selectedTarget, so subtypes must be refreshed
            // after either changes; the subtype is taken from each entry's Value.
            return ComponentSubtypeHelpers.GetComponentSubtypesSupportedOnTarget(_host, _componentBaseType, _selectedTarget).
                Select(distType => distType.Value).ToHashSet();
        }

        private void RefreshTargetChoices()
        {
            // In read-only mode both the choices and the preselected target are left untouched.
            if (!Options.SelectedTargetReadOnly)
            {
                _targetSelectorViewModel?.UpdateTargets();

                var projectDocument = _host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
                // Gathers top-level and nested targets, keeps those supporting the component model
                // definition type, and drops those whose reference definition is a DefaultTarget.
                _targetChoices = projectDocument.GetTargets(GetTargetsOptions.IncludeAllTopLevelTargets |
                        // include subcontainer (e.g. LabVIEW) targets
                        GetTargetsOptions.IncludeAllInnerLevelTargets)
                    .Where(target => target.SupportsModelDefinitionType(ComponentDefinition.ModelDefinitionTypeKeyword))
                    .Where(target => !(target.Envoy.ReferenceDefinition is DefaultTarget))
                    .ToHashSet();

                // Any non-empty result selects its first target; an empty result keeps the
                // previous target, which may be null and so leave the configuration invalid.
                if (_targetChoices.Count >= 1)
                {
                    _selectedTarget = _targetChoices.First();

                    OnPropertyChanged(nameof(SelectedTarget));
                    OnPropertyChanged(nameof(IsValidConfiguration));
                }

                OnPropertyChanged(nameof(TargetChoices));
            }
        }

        /// <summary>
        /// Trims the name and appends ".gcomp" once using an ordinal check, e.g. " Pump " becomes
        /// "Pump.gcomp"; Canceled keeps its default false, and the results' CreateOptions later
        /// builds a QualifiedName from this name.
        /// </summary>
        internal AddNewComponentDialogResults CreateResults()
        {
            var entered = ComponentName.Trim();
            var rootNamespaceName = RootNamespaceName.Trim();
            var results = new AddNewComponentDialogResults
            {
                ComponentName = entered.EndsWith(".gcomp", StringComparison.Ordinal) ? entered : entered + ".gcomp",
                ComponentSubtype = _selectedComponentSubtype,
                Target = _selectedTarget,
                RootNamespaceName = rootNamespaceName,
                DefaultConfigurationName = DefaultConfigurationName,
                IncludeDependencies = IncludeDependencies
            };
            return results;
        }

        /// <summary>
        /// Event to notify consumers of this view model when values have changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Does nothing when no handler is attached, as while the constructor runs.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
