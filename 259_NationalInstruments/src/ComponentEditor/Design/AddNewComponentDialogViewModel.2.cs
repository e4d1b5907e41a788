/*
 * Holds the editable state of the add-component dialog: the component kind, the distribution
 * target, the subtype, the names and the dependency flag. It checks that state against the active
 * project and packs it into a results object. The constructor runs its steps in a fixed order: the
 * base type, then the default name, the target list, the subtype list, the namespace and finally
 * the unique default name. Each step reads what the one before it set. Setters raise
 * PropertyChanged for the property and for each derived validity property. The validity getters
 * query the document manager on every read. CreateResults takes a trimmed snapshot when the dialog
 * closes.
 */
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// View model for the <see cref="AddNewComponentDialog"/>. 
    /// </summary>
    public sealed class AddNewComponentDialogViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Package file suffix; names are compared and stored with it appended, so "MyLib" and
        /// "MyLib.gcomp" name the same component.
        /// </summary>
        private const string ComponentPackageExtension = ".gcomp";

        readonly ICompositionHost _host;
        ITargetScopeService _selectedTarget;
        /// <summary>
        /// Starts empty and stays empty when the target is read-only, so TargetChoices then yields
        /// nothing.
        /// </summary>
        HashSet<ITargetScopeService> _targetChoices = new HashSet<ITargetScopeService>();

        ComponentType _componentBaseType;
        HashSet<IComponentSubtype> _componentSubtypeChoices;
        IComponentSubtype _selectedComponentSubtype;

        string _componentName;
        /// <summary>
        /// Stays false only while the name is still a generated default; once it is set,
        /// RefreshDefaultComponentNameIfNecessary stops rewriting the name.
        /// </summary>
        bool _componentNameChangedByUser;
        string _rootNamespaceName;
        string _defaultConfigurationName;

        bool _includeDependencies;

        /// <summary>
        /// A new instance of <see cref="AddNewComponentDialogViewModel" />.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="options">Options for creating the dialog.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "This type is being analyzed due to suppressing an unnecessary warning. The suppressed warning may be re-enabled when the type has a high number of class coupling.")]
        public AddNewComponentDialogViewModel(ICompositionHost host, AddNewComponentDialogOptions options)
        {
            // Must be set before RefreshTargetChoices, which reads Options.SelectedTargetReadOnly.
            Options = options;
            _host = host;

            // Only CreateLibrary starts as Library; CreateApplication and
            // CreateApplicationOrLibrary both start as Application.
            _componentBaseType = (options.CreationMode == AddNewComponentDialogCreationMode.CreateLibrary) ? 
                ComponentType.Library : ComponentType.Application;

            // GetDefaultComponentName reads ComponentBaseType, so it depends on the assignment
            // just above.
            string defaultComponentName = GetDefaultComponentName();

            _componentName = string.IsNullOrEmpty(options.DefaultComponentName) ? defaultComponentName : options.DefaultComponentName;
            // A caller-supplied name that equals the localized default counts as unchanged, so it
            // may still be replaced by a unique variant at the end of the constructor.
            _componentNameChangedByUser = _componentName != defaultComponentName;
            _selectedTarget = options.SelectedTarget;
            // When the target is not read-only and at least one target qualifies, this replaces
            // the supplied target with the first choice.
            RefreshTargetChoices();
            // Subtypes are filtered by target and base type, so this must run after both are set.
            RefreshComponentSubtypeChoices();

            _defaultConfigurationName = options.DefaultConfigurationName;
            // Goes through the setter, so the root namespace validity notifications are raised;
            // options default this to an empty string.
            RootNamespaceName = options.DefaultRootNamespace;

            // Runs after the namespace is set, so the check that the namespace equals the
            // component name sees final values. With the default empty namespace that check fails,
            // and the namespace is left alone.
            RefreshDefaultComponentNameIfNecessary();
            // The dependency checkbox starts checked exactly when it is shown; a hidden option
            // yields false.
            _includeDependencies = options.ShowIncludeDependencies;
        }

        /// <summary>
        /// The configuration options the dialog is using.
        /// </summary>
        public AddNewComponentDialogOptions Options { get; }

        /// <summary>
        /// Gets or sets the base type for the component subtype choices.
        /// </summary>
        public ComponentType ComponentBaseType
        {
            get { return _componentBaseType; }
            set
            {
                // Asserts only; execution continues with the value even if the assertion fails.
                Log.AssertIsNotNull(1813696122, value, "Do not pass null to ComponentBaseType");
                if (_componentBaseType != value)
                {
                    _componentBaseType = value;

                    // Subtypes are refreshed before the name, and the default name then follows
                    // the new base type through GetDefaultComponentName.
                    RefreshComponentSubtypeChoices();

                    RefreshDefaultComponentNameIfNecessary();

                    OnPropertyChanged("ComponentBaseType");
                }
            }
        }

        /// <summary>
        /// Gets the choices for <see cref="SelectedComponentSubtype"/>.
        /// </summary>
        public IEnumerable<string> ComponentSubtypeChoices
        {
            get
            {
                // The projection is re-evaluated on each enumeration, so it reflects the current
                // set; the set's enumeration order is not guaranteed.
                return _componentSubtypeChoices.Select(componentSubtype => componentSubtype.DisplayName);
            }
        }

        /// <summary>
        /// Gets or sets the selected component subtype name.
        /// </summary>
        public string SelectedComponentSubtype
        {
            get
            {
                if (_selectedComponentSubtype != null)
                {
                    return _selectedComponentSubtype.DisplayName;
                }

                // Shows a placeholder instead of null, so the view always has text even when no
                // subtype fits the target.
                return LocalizedStrings.AddNewComponentDialog_NoComponentSubtypesAvailable;
            }
            set
            {
                if (_selectedComponentSubtype == null || value != _selectedComponentSubtype.DisplayName)
                {
                    var prevSubType = _selectedComponentSubtype;

                    // Lookup is by display name and takes the first match. An unknown string, such
                    // as the placeholder, sets the selection to null and makes
                    // IsValidConfiguration false.
                    _selectedComponentSubtype = _componentSubtypeChoices.FirstOrDefault(
                        (componentSubtype) => componentSubtype.DisplayName == value);

                    // Notifies only when the instance actually changed, so picking the same
                    // subtype again raises nothing.
                    if (!object.ReferenceEquals(prevSubType, _selectedComponentSubtype))
                    {
                        // The 'ComponentSubtypeChoices' are a dependent property such that
                        // the choices require updating when the selected subtype changes.
                        OnPropertyChanged("SelectedComponentSubtype");
                        OnPropertyChanged("ComponentSubtypeChoices");
                        OnPropertyChanged("IsValidConfiguration");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected target name.
        /// </summary>
        public string SelectedTarget
        {
            get
            {
                if (_selectedTarget == null)
                {
                    return LocalizedStrings.AddNewComponentDialog_NoTargets;
                }

                // The full scope display name is also the key the setter uses to find a target in
                // _targetChoices.
                return _selectedTarget.GetFullScopeDisplayName();
            }
            set
            {
                // Null leaves the current target untouched, unlike the subtype setter, where an
                // unmatched value clears the selection.
                if (value != null)
                {
                    var prevTarget = _selectedTarget;

                    // A non-null name that matches no choice sets the target to null. When the
                    // target is read-only the list is empty, so any non-null value clears the
                    // target.
                    _selectedTarget = _targetChoices.FirstOrDefault(
                        (target) => target.GetFullScopeDisplayName() == value);

                    if (!object.ReferenceEquals(prevTarget, _selectedTarget))
                    {
                        // The 'ComponentSubtypeChoices' are a dependent property such that
                        // the choices require updating when the selected target changes.
                        OnPropertyChanged("SelectedTarget");
                        // A new target can drop the selected subtype from the filtered set, so
                        // this may also pick a new default subtype.
                        RefreshComponentSubtypeChoices();
                        OnPropertyChanged("TargetChoices");
                        OnPropertyChanged("IsValidConfiguration");
                    }
                }
            }
        }

        /// <summary>
        /// Gets the choices for <see cref="SelectedTarget"/>.
        /// </summary>
        public IEnumerable<string> TargetChoices => _targetChoices.Select(target => target.GetFullScopeDisplayName());

        /// <summary>
        /// Gets or sets property for the component name value.
        /// </summary>
        public string ComponentName
        {
            get { return _componentName; }
            set
            {
                if (_componentName != value)
                {
                    // The comparison uses the old name. For example, with the name and namespace
                    // both "Library", typing "Foo" sets both to "Foo". If the namespace had been
                    // edited to "Bar", only the name changes.
                    if (_componentName == RootNamespaceName)
                    {
                        // The root namespace and component name are synonymous in the default case.
                        // We want to keep them that way as long as possible.
                        RootNamespaceName = value;
                    }
                    _componentName = value;
                    // Make sure we don't overwrite the user's choice
                    _componentNameChangedByUser = true;
                    OnPropertyChanged("ComponentName");
                    OnPropertyChanged("IsValidComponentName");
                    OnPropertyChanged("IsValidConfiguration");
                }
            }
        }

        /// <summary>
        /// Gets or sets the root namespace property for the new component configuration.
        /// </summary>
        public string RootNamespaceName
        {
            get { return _rootNamespaceName; }
            set
            {
                if (_rootNamespaceName != value)
                {
                    _rootNamespaceName = value;

                    OnPropertyChanged("RootNamespaceName");
                    OnPropertyChanged("IsValidRootNamespace");
                    OnPropertyChanged("IsValidConfiguration");
                }
            }
        }

        /// <summary>
        /// Gets or sets the default configuration property for the new component configuration.
        /// </summary>
        public string DefaultConfigurationName
        {
            get { return _defaultConfigurationName; }
            set
            {
                if (_defaultConfigurationName != value)
                {
                    _defaultConfigurationName = value;

                    OnPropertyChanged("DefaultConfigurationName");
                    OnPropertyChanged("IsValidDefaultConfigurationName");
                    OnPropertyChanged("IsValidConfiguration");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user wants to include dependencies.
        /// </summary>
        public bool IncludeDependencies
        {
            get { return _includeDependencies; }
            set
            {
                if (_includeDependencies != value)
                {
                    _includeDependencies = value;
                    OnPropertyChanged("IncludeDependencies");
                }
            }
        }

        /// <summary>
        /// Returns true if the component name is valid.
        /// </summary>
        public bool IsValidComponentName
        {
            // Trim throws if the name is null. The check runs again, with storage lookups, on
            // every read.
            get { return CheckValidComponentName(ComponentName.Trim()); }
        }

        /// <summary>
        /// Returns true if the root namespace is valid.
        /// </summary>
        public bool IsValidRootNamespace
        {
            // Trim throws if the namespace is null, for example when the options passed a null
            // default namespace.
            get { return CheckValidRootNamespace(RootNamespaceName.Trim()); }
        }


        /// <summary>
        /// Returns true if the default configuration name is valid.
        /// </summary>
        public bool IsValidDefaultConfigurationName
        {
            get { return !string.IsNullOrWhiteSpace(_defaultConfigurationName); }
        }

        /// <summary>
        /// Returns true if the new component configuration is valid.
        /// </summary>
        public bool IsValidConfiguration
        {
            get
            {
                // Short-circuits left to right, so the cheap configuration-name test runs before
                // the namespace and name checks, which query the project.
                return IsValidDefaultConfigurationName &&
                       IsValidRootNamespace &&
                       IsValidComponentName &&
                       _selectedComponentSubtype != null &&
                       _selectedTarget != null;
            }
        }

        private bool CheckValidComponentName(string componentName)
        {
            var docManager = _host.GetSharedExportedValue<IDocumentManager>();

            // The ordinal suffix test keeps "X.gcomp" unchanged and turns "X" into "X.gcomp".
            string fileName = componentName.EndsWith(ComponentPackageExtension, StringComparison.Ordinal) ? componentName : componentName + ComponentPackageExtension;
            // The name is rejected first if it is not a legal file or folder name for the
            // project's storage.
            if (docManager.ActiveProject.StorageManager.ValidateFileOrFolderName(fileName) != StoragePathValidationResult.Valid)
            {
                return false;
            }

            // The name counts as taken unless the generated unique name's last segment equals
            // fileName. While the user has not edited the name, GetQualifiedNameForComponentName
            // substitutes the default name for the argument.
            if (docManager.ActiveProject.EnvoyManagerRootEnvoy.GenerateUniqueName(GetQualifiedNameForComponentName(componentName)).Last != fileName)
            {
                return false;
            }

            // An unsaved project has no storage directory yet, so the folder check applies only to
            // saved projects.
            if (docManager.ActiveProject.IsNewAndUnsaved == false)
            {
                // we want to make sure that the component folder does not already exist
                string tentativeComponentFolder = LongPath.Combine(LongPath.GetDirectoryName(docManager.ActiveProjectStoragePath), fileName);
                if (docManager.ActiveProject.StorageManager.DirectoryExists(tentativeComponentFolder))
                {
                    return false;
                }
            }

            return true;
        }

        private bool CheckValidRootNamespace(string rootNamespace)
        {
            QualifiedName quarkName;
            NamespaceValidationResult validationResult;
            // Returns only the success flag of TryCreateValidRootNamespace; the parsed name and
            // the detailed result are discarded.
            return NamespaceValidation.TryCreateValidRootNamespace(
                    rootNamespace,
                    _host.GetSharedExportedValue<IDocumentManager>().ActiveProject.StorageManager,
                    out quarkName,
                    out validationResult);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "This method is deliberate and not over-complex")]
        private void RefreshDefaultComponentNameIfNecessary()
        {
            // Runs only while the user has not typed a name, so an edited name is never
            // overwritten.
            if (!_componentNameChangedByUser)
            {
                // the root namespace and component name are synonymous in the default case
                bool isRootNamespaceDefault = this.ComponentName == this.RootNamespaceName;

                // GetQualifiedNameForComponentName builds this from the default name for the
                // current base type, not from the stored name.
                QualifiedName uniqueComponentName = _host.GetSharedExportedValue<IDocumentManager>().ActiveProject.EnvoyManagerRootEnvoy.GenerateUniqueName(GetQualifiedNameForComponentName(ComponentName));
                // Writes the field directly, bypassing the setter, so _componentNameChangedByUser
                // stays false and later refreshes can still rename. The extension is stripped from
                // the unique last segment.
                _componentName = LongPath.GetFileNameWithoutExtension(uniqueComponentName.Last);

                if (isRootNamespaceDefault)
                {
                    RootNamespaceName = this.ComponentName;
                    OnPropertyChanged("RootNamespaceName");
                }

                OnPropertyChanged("ComponentName");
                OnPropertyChanged("IsValidComponentName");
                OnPropertyChanged("IsValidConfiguration");
            }
        }

        private QualifiedName GetQualifiedNameForComponentName(string componentName)
        {
            bool selectedDefaultComponentName = !_componentNameChangedByUser;
            // While the name is untouched, the argument is ignored and the default name for the
            // current base type is used.
            var proposedName = selectedDefaultComponentName ? GetDefaultComponentName() : componentName;
            // Appends the package suffix unless it is already present, so the unique-name
            // generation works on file names.
            return new QualifiedName(proposedName.EndsWith(ComponentPackageExtension) ? proposedName : proposedName + ComponentPackageExtension);
        }

        private string GetDefaultComponentName()
        {
            // Reads the property rather than the field; both return the same value.
            if (ComponentBaseType == ComponentType.Library)
            {
                return LocalizedStrings.AddNewComponentDialog_DefaultLibraryComponentName;
            }
            else
            {
                return LocalizedStrings.AddNewComponentDialog_DefaultApplicationComponentName;
            }
        }

        private void RefreshComponentSubtypeChoices()
        {
            // The whole set is replaced. The current selection is kept below only if the new set
            // contains the same subtype.
            _componentSubtypeChoices = GetTargetAndTypeFilteredComponentSubtypes();

            if (_selectedComponentSubtype == null || !_componentSubtypeChoices.Contains(_selectedComponentSubtype))
            {
                if (ComponentBaseType == ComponentType.Library)
                {
                    // We prefer to select source libraries by default.
                    var prefTargetTypes = _componentSubtypeChoices.FirstOrDefault(
                        distType => distType.GetType() == typeof(SourceLibraryComponentSubtype));
                    // An empty set leaves the selection null, so the getter shows the placeholder
                    // and IsValidConfiguration is false.
                    _selectedComponentSubtype = prefTargetTypes ?? _componentSubtypeChoices.FirstOrDefault();
                }
                else
                {
                    // The first option is probably the best thing to use by default for apps.
                    _selectedComponentSubtype = _componentSubtypeChoices.FirstOrDefault();
                }
                OnPropertyChanged("SelectedComponentSubtype");
                OnPropertyChanged("IsValidConfiguration");
            }
            // Raised on every refresh, even when the selection is kept, because the set itself was
            // rebuilt.
            OnPropertyChanged("ComponentSubtypeChoices");
        }

        private HashSet<IComponentSubtype> GetTargetAndTypeFilteredComponentSubtypes()
        {
            // Keeps only the Value of each entry the helper returns; the HashSet removes duplicate
            // instances.
            return ComponentSubtypeHelpers.GetComponentSubtypesSupportedOnTarget(_host, _componentBaseType, _selectedTarget)
                .Select(distType => distType.Value).ToHashSet();
        }

        private void RefreshTargetChoices()
        {
            // A read-only target keeps whatever target the options supplied and offers no
            // alternatives.
            if (!Options.SelectedTargetReadOnly)
            {
                var project = _host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
                // Pseudo and default targets are requested, then filtered to targets that accept
                // component definitions. Targets whose definition is a DefaultTarget are dropped.
                _targetChoices = project.GetTargets(GetTargetsOptions.IncludePseudoTargets | GetTargetsOptions.IncludeDefaultTarget)
                    .Where(target => CreateItemsInScopeRulesHelper.IsSupportedUnderScope(
                        target, ComponentDefinition.ModelDefinitionTypeKeyword))
                    .Where(target => !(target.Envoy.ReferenceDefinition is DefaultTarget)).ToHashSet();

                // Selects the first qualifying target, replacing any target from the options. With
                // no qualifying target, the earlier selection remains.
                if (_targetChoices.Count >= 1)
                {
                    _selectedTarget = _targetChoices.First();
                    OnPropertyChanged("SelectedTarget");
                    OnPropertyChanged("IsValidConfiguration");
                }

                OnPropertyChanged("TargetChoices");
            }
        }

        internal AddNewComponentDialogResults CreateResults()
        {
            // Trim throws on a null name or namespace. The trimmed values are what the caller
            // receives.
            string componentName = this.ComponentName.Trim(), rootNamespace = this.RootNamespaceName.Trim();
            // Canceled is left at false here; the dialog sets it after this call. For example, "
            // MyApp " becomes "MyApp.gcomp".
            AddNewComponentDialogResults results = new AddNewComponentDialogResults()
            {
                ComponentName = componentName.EndsWith(ComponentPackageExtension, StringComparison.Ordinal) ? componentName : componentName + ComponentPackageExtension,
                ComponentSubtype = _selectedComponentSubtype,
                Target = _selectedTarget,
                RootNamespaceName = rootNamespace,
                DefaultConfigurationName = this.DefaultConfigurationName,
                IncludeDependencies = this.IncludeDependencies
            };

            return results;
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, nothing is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
