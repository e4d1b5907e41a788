/*
 * Holds the state of a dialog that creates a new component: base type, subtype, target, name, root
 * namespace, default configuration and whether to include dependencies. Changing one setting
 * cascades into the others. A new base type or target re-queries the supported subtypes and may
 * pick a new one. A new base type also regenerates the default name, unless the user has edited
 * it. While the root namespace equals the name, it follows the name. Every setter raises
 * PropertyChanged for itself and for the validity properties that depend on it, so bound UI
 * re-checks IsValidConfiguration. CreateResults takes a trimmed snapshot with the ".gcomp"
 * extension added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted.Shell;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// IComponentViewModel for the AddNewComponentDialog
    /// </summary>
    public sealed class AddNewComponentDialogViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Property Changed event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private readonly ICompositionHost _host;
        private ITargetScopeService _selectedTarget;
        private ComponentType _componentBaseType;
        private HashSet<IComponentSubtype> _componentSubtypeChoices;
        private IComponentSubtype _selectedComponentSubtype;
        private string _componentName;
        /// <summary>
        /// True once the name differs from the type's default or has gone through the ComponentName
        /// setter; while false, RefreshDefaultComponentNameIfNecessary is free to overwrite
        /// _componentName.
        /// </summary>
        private bool _componentNameChangedByUser;
        private string _rootNamespaceName;
        private string _defaultConfigurationName;
        private bool _includeDependencies;
        /// <summary>
        /// Starts empty and only feeds EnableTargetSelector, so the selector stays disabled when
        /// the options make the target read-only and RefreshTargetChoices skips filling it.
        /// </summary>
        private HashSet<ITargetScopeService> _targetChoices = new HashSet<ITargetScopeService>();
        /// <summary>
        /// Supplies the choice objects behind TargetChoices and the SelectedTarget getter; it must
        /// exist before RefreshTargetChoices calls UpdateTargets on it.
        /// </summary>
        private TargetSelectorViewModel _targetSelectorViewModel;

        /// <summary>
        /// Constructs the AddNewComponentDialogViewModel.
        /// </summary>
        public AddNewComponentDialogViewModel(ICompositionHost host, AddNewComponentDialogOptions options)
        {
            Options = options;
            _host = host;

            // Set first because GetDefaultComponentName, called just below, reads
            // ComponentBaseType.
            _componentBaseType = options.CreationMode == AddNewComponentDialogCreationMode.CreateLibrary
                ? ComponentType.Library
                : ComponentType.Application;

            var addNewComponentDialogSelectableTargetSource = new AddNewComponentSelectableTargetSource(_host,
                ComponentDefinition.ModelDefinitionTypeKeyword);

            _targetSelectorViewModel =
                new TargetSelectorViewModel(_host, addNewComponentDialogSelectableTargetSource);

            string defaultComponentName = GetDefaultComponentName();
            _componentName = string.IsNullOrEmpty(options.DefaultComponentName)
                ? defaultComponentName
                : options.DefaultComponentName;
            // A caller-supplied name that differs from the default counts as a user edit, so later
            // base type changes will not overwrite it; with an empty option the name is the
            // default and the flag stays false.
            _componentNameChangedByUser = _componentName != defaultComponentName;

            // RefreshTargetChoices may replace this with the first available target unless
            // SelectedTargetReadOnly is set.
            _selectedTarget = options.SelectedTarget;
            RefreshTargetChoices();
            // Subtypes depend on both base type and target, so this runs after the target is
            // settled.
            RefreshComponentSubtypeChoices();

            _defaultConfigurationName = options.DefaultConfigurationName;

            // Goes through the setter, and must precede the next call, which compares
            // ComponentName with RootNamespaceName to decide whether the namespace follows a
            // regenerated name.
            RootNamespaceName = options.DefaultRootNamespace;

            // If the name is still the default, it is replaced by the unique name the project's
            // root envoy generates, minus its extension.
            RefreshDefaultComponentNameIfNecessary();
            _includeDependencies = options.ShowIncludeDependencies;
        }

        /// <summary>
        /// Options the dialog was initialized with.
        /// </summary>
        public AddNewComponentDialogOptions Options { get; }

        /// <summary>
        /// Base type for the new component.
        /// </summary>
        public ComponentType ComponentBaseType
        {
            get => _componentBaseType;
            set
            {
                Log.AssertIsNotNull(1813696122, value, "Do not pass null to ComponentBaseType");
                // Only a real change does work: the subtype list is re-filtered for the new type,
                // then the default name is regenerated if the user never edited it.
                if (_componentBaseType != value)
                {
                    _componentBaseType = value;
                    RefreshComponentSubtypeChoices();
                    RefreshDefaultComponentNameIfNecessary();
                    OnPropertyChanged(nameof(ComponentBaseType));
                }
            }
        }

        /// <summary>
        /// Component subtype choices for the new component.
        /// </summary>
        public IEnumerable<string> ComponentSubtypeChoices =>
            _componentSubtypeChoices.Select(componentSubtype => componentSubtype.DisplayName);

        /// <summary>
        /// Selected component subtype.
        /// </summary>
        public string SelectedComponentSubtype
        {
            // A null selection means no subtype is supported for the current type and target; the
            // localized placeholder is shown, and IsValidConfiguration is false.
            get => _selectedComponentSubtype == null
                ? LocalizedStrings.AddNewComponentDialog_NoComponentSubtypesAvailable
                : _selectedComponentSubtype.DisplayName;
            set
            {
                // The view binds display names, so the object is found by name; an unknown name
                // yields a null selection, and with duplicate names the first match wins.
                if (_selectedComponentSubtype == null || value != _selectedComponentSubtype.DisplayName)
                {
                    var oldSelectedDistributionType = _selectedComponentSubtype;
                    _selectedComponentSubtype =
                        _componentSubtypeChoices.FirstOrDefault(componentSubtype => componentSubtype.DisplayName == value);
                    // Events fire only when the resolved object changed, not merely when the
                    // incoming string differed.
                    if (oldSelectedDistributionType != _selectedComponentSubtype)
                    {
                        OnPropertyChanged(nameof(SelectedComponentSubtype));
                        OnPropertyChanged(nameof(ComponentSubtypeChoices));
                        OnPropertyChanged(nameof(IsValidConfiguration));
                    }
                }
            }
        }

        /// <summary>
        /// Name of the target in which the component will be created.
        /// </summary>
        public string SelectedTargetName => _selectedTarget?.GetScopeDisplayName() ?? string.Empty;

        /// <summary>
        /// Choice representation of the target in which the component will be created.
        /// </summary>
        public ChoiceCommandParameterChoice SelectedTarget
        {
            // Maps the service back to the selector's choice by comparing envoys; this yields null
            // when the selector does not list the selected target.
            get =>
                _selectedTarget == null ? null : _targetSelectorViewModel.Targets.FirstOrDefault(t => t.TargetEnvoy == _selectedTarget.Envoy);
            set
            {
                // A null choice is ignored, so the binding cannot clear the selection.
                if (value != null)
                {
                    var oldSelectedTarget = _selectedTarget;
                    // The choice must be a TargetInformation; any other choice type throws
                    // InvalidCastException.
                    _selectedTarget = ((TargetInformation)value).TargetEnvoy.GetTargetScopeService();

                    if (_selectedTarget != oldSelectedTarget)
                    {
                        OnPropertyChanged(nameof(SelectedTarget));
                        // Supported subtypes depend on the target, so the list and possibly the
                        // selection are refreshed.
                        RefreshComponentSubtypeChoices();
                        OnPropertyChanged(nameof(TargetChoices));
                        OnPropertyChanged(nameof(IsValidConfiguration));
                    }
                }
            }
        }

        /// <summary>
        /// Target choices for component the command will be executed on.
        /// </summary>
        public IEnumerable<ChoiceCommandParameterChoice> TargetChoices => _targetSelectorViewModel.GenerateTargetChoices();

        /// <summary>
        /// If the target selector should be enabled or not.
        /// </summary>
        public bool EnableTargetSelector => _targetChoices.HasMoreThan(1);

        /// <summary>
        /// Name of the new component.
        /// </summary>
        public string ComponentName
        {
            get => _componentName;
            set
            {
                if (_componentName != value)
                {
                    // The root namespace follows the name only while they were equal: with both
                    // "Foo", typing "Bar" sets both to "Bar"; if the namespace had been changed to
                    // "Ns", it stays.
                    if (_componentName == RootNamespaceName)
                    {
                        RootNamespaceName = value;
                    }
                    _componentName = value;
                    // Any change through the setter stops automatic renaming, even one that sets
                    // the name back to the default text.
                    _componentNameChangedByUser = true;
                    OnPropertyChanged(nameof(ComponentName));
                    OnPropertyChanged(nameof(IsValidComponentName));
                    OnPropertyChanged(nameof(IsValidConfiguration));
                }
            }
        }

        /// <summary>
        /// Name of the Root Namespace.
        /// </summary>
        public string RootNamespaceName
        {
            get => _rootNamespaceName;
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
        /// Name of the Default Configuration.
        /// </summary>
        public string DefaultConfigurationName
        {
            get => _defaultConfigurationName;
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
        /// If we should create an including dependency component.
        /// </summary>
        public bool IncludeDependencies
        {
            get => _includeDependencies;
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
        /// Whether the current component name is valid.
        /// </summary>
        public bool IsValidComponentName => CheckValidComponentName(ComponentName.Trim());

        /// <summary>
        /// Whether the current root namespace is valid.
        /// </summary>
        public bool IsValidRootNamespace => CheckValidRootNamespace(RootNamespaceName?.Trim());

        /// <summary>
        /// Whether the default configuration name is valid.
        /// </summary>
        public bool IsValidDefaultConfigurationName => !string.IsNullOrWhiteSpace(_defaultConfigurationName);

        /// <summary>
        /// Whether the selected options for the new component are valid.
        /// </summary>
        public bool IsValidConfiguration => IsValidDefaultConfigurationName
                                            && IsValidRootNamespace
                                            && IsValidComponentName
                                            && _selectedComponentSubtype != null
                                            && _selectedTarget != null;

        /// <summary>
        /// Rejects a name if the file name is invalid, if the name is already taken in the root
        /// namespace, or, in a saved project, if a folder with that name exists.
        /// </summary>
        private bool CheckValidComponentName(string componentName)
        {
            var documentManager = _host.GetSharedExportedValue<IDocumentManager>();
            // "Foo" becomes "Foo.gcomp"; a name already ending in ".gcomp" is kept as is.
            string newAppName = componentName.EndsWith(".gcomp")
                ? componentName
                : componentName + ".gcomp";
            var validationResult = documentManager.ActiveProject.StorageManager.ValidateFileOrFolderName(newAppName);
            if (validationResult != StoragePathValidationResult.Valid)
            {
                return false;
            }

            // The generated unique name equals the request only when the request is free; a clash
            // makes the envoy manager produce a different last segment. While the name is
            // unedited, GetQualifiedNameForComponentName checks the type's default name instead of
            // the argument.
            var generatedNameInRootNamespace = documentManager.ActiveProject.EnvoyManagerRootEnvoy
                .GenerateUniqueName(GetQualifiedNameForComponentName(componentName));
            if (generatedNameInRootNamespace.Last != newAppName)
            {
                return false;
            }

            // A new, unsaved project has no storage path, so the on-disk folder check applies only
            // to saved projects, where it looks beside the project file.
            if (!documentManager.ActiveProject.IsNewAndUnsaved)
            {
                string applicationPath = LongPath.Combine(
                    LongPath.GetDirectoryName(documentManager.ActiveProjectStoragePath), newAppName);
                return !documentManager.ActiveProject.StorageManager.DirectoryExists(applicationPath);
            }
            return true;
        }

        /// <summary>
        /// Only the success flag matters here; the normalized namespace and the other output are
        /// discarded.
        /// </summary>
        private bool CheckValidRootNamespace(string rootNamespace)
        {
            var documentManager = _host.GetSharedExportedValue<IDocumentManager>();
            var storageManager = documentManager.ActiveProject.StorageManager;

            return NamespaceValidation.TryCreateValidRootNamespace(rootNamespace, storageManager, out _, out _);
        }

        private void RefreshDefaultComponentNameIfNecessary()
        {
            if (!_componentNameChangedByUser)
            {
                // Captured before _componentName is replaced, because afterwards the two values no
                // longer match.
                bool wasAutomaticallyUpdatingRootNamespace = ComponentName == RootNamespaceName;
                string defaultComponentName = _host.GetSharedExportedValue<IDocumentManager>()
                    .ActiveProject.EnvoyManagerRootEnvoy.GenerateUniqueName(GetQualifiedNameForComponentName(ComponentName)).Last;
                // Only the file name without ".gcomp" is shown to the user.
                _componentName = LongPath.GetFileNameWithoutExtension(defaultComponentName);
                if (wasAutomaticallyUpdatingRootNamespace)
                {
                    RootNamespaceName = ComponentName;
                    // The setter has already raised this when the value changed; this raises it
                    // once more.
                    OnPropertyChanged(nameof(RootNamespaceName));
                }
                OnPropertyChanged(nameof(ComponentName));
                OnPropertyChanged(nameof(IsValidComponentName));
                OnPropertyChanged(nameof(IsValidConfiguration));
            }
        }

        /// <summary>
        /// While the name is unedited, the type's default name is used instead of the argument, so
        /// uniqueness is generated from the default base name.
        /// </summary>
        private QualifiedName GetQualifiedNameForComponentName(string componentName)
        {
            var baseComponentName = _componentNameChangedByUser ? componentName : GetDefaultComponentName();
            return new QualifiedName(baseComponentName.EndsWith(".gcomp")
                ? baseComponentName
                : baseComponentName + ".gcomp");
        }

        private string GetDefaultComponentName()
        {
            return ComponentBaseType == ComponentType.Library
                ? LocalizedStrings.AddNewComponentDialog_DefaultLibraryComponentName
                : LocalizedStrings.AddNewComponentDialog_DefaultApplicationComponentName;
        }

        /// <summary>
        /// Keeps the current subtype if the new set still has it. Otherwise, a Library picks the
        /// subtype whose exact runtime type is LibraryComponentSubtype (subclasses do not match),
        /// or else the first in set order. An Application takes the first in set order. An empty
        /// set gives null.
        /// </summary>
        private void RefreshComponentSubtypeChoices()
        {
            _componentSubtypeChoices = GetTargetAndTypeFilteredComponentSubtypes();

            if (_selectedComponentSubtype == null || !_componentSubtypeChoices.Contains(_selectedComponentSubtype))
            {
                if (ComponentBaseType == ComponentType.Library)
                {
                    var librarySubtype =
                        _componentSubtypeChoices.FirstOrDefault(
                            distType => distType.GetType() == typeof(LibraryComponentSubtype));
                    _selectedComponentSubtype = librarySubtype ?? _componentSubtypeChoices.FirstOrDefault();
                }
                else
                {
                    _selectedComponentSubtype = _componentSubtypeChoices.FirstOrDefault();
                }
                OnPropertyChanged(nameof(SelectedComponentSubtype));
                OnPropertyChanged(nameof(IsValidConfiguration));
            }
            OnPropertyChanged(nameof(ComponentSubtypeChoices));
        }

        /// <summary>
        /// Each supported entry is unwrapped through Value, and the HashSet drops duplicates; set
        /// order decides which subtype counts as first.
        /// </summary>
        private HashSet<IComponentSubtype> GetTargetAndTypeFilteredComponentSubtypes()
        {
            return
                _host.GetComponentSubtypesSupportedOnTarget(_componentBaseType, _selectedTarget)
                    .Select(distType => distType.Value)
                    .ToHashSet();
        }

        private void RefreshTargetChoices()
        {
            // With a read-only target, the caller's SelectedTarget is kept, and the choices stay
            // empty.
            if (!Options.SelectedTargetReadOnly)
            {
                _targetSelectorViewModel?.UpdateTargets();
                var activeProject = _host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
                    // Only connected virtual devices that support the component model type
                    // qualify, and the null target is excluded.
                    _targetChoices =
                        activeProject.GetTargets(GetTargetsOptions.ConnectedVirtualDevices)
                            .Where(target => target.SupportsModelDefinitionType(ComponentDefinition.ModelDefinitionTypeKeyword))
                            .Where(target => !target.IsNullTarget()).ToHashSet();

                // When any target qualifies, the first one replaces the target passed in the
                // options.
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
        /// Creates the results from the options the user selected in the dialog
        /// </summary>
        internal AddNewComponentDialogResults CreateResults()
        {
            // Trimming matches the trimmed value that IsValidComponentName validated, so the
            // result is the name that passed the check.
            string componentName = ComponentName.Trim();
            string rootNamespaceName = RootNamespaceName.Trim();
            return new AddNewComponentDialogResults
            {
                ComponentName = componentName.EndsWith(".gcomp", StringComparison.Ordinal)
                    ? componentName
                    : componentName + ".gcomp",
                ComponentSubtype = _selectedComponentSubtype,
                Target = _selectedTarget,
                RootNamespaceName = rootNamespaceName,
                DefaultConfigurationName = DefaultConfigurationName,
                IncludeDependencies = IncludeDependencies
            };
        }

        /// <summary>
        /// Reads the event once through ?., so with no subscribers nothing is raised and no
        /// exception occurs.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
