/*
 * Presents one component definition in the designer: a child view model for each of its
 * configurations, one of which is the configuration in edit, plus a lazily built source table and
 * compiler symbol table. ComponentAdded and ComponentRemoved keep the configuration list in step
 * with the model. Changing the in-edit configuration moves the PropertyChanged subscription to the
 * new one and refreshes the source table. The definition-level properties write to the model
 * inside committed user transactions. The static drop handler checks the dropped envoys and then
 * hands them to the reparent-and-refactor helper, whose completion step marks the duplicated
 * envoys as exported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    public partial class ComponentViewModel : ElementViewModel, IDesignerParent
    {
        /// <summary>
        /// Holds the configuration currently being edited, or null until the getter picks a default
        /// or the setter assigns one. InEditConfiguration_PropertyChanged is attached to whichever
        /// instance this field holds.
        /// </summary>
        private ComponentConfigurationViewModel _inEditConfiguration;
        /// <summary>
        /// Holds one view model per model configuration. OnInitialized fills it, and ComponentAdded
        /// and ComponentRemoved keep it in step, so its first entry is the default in-edit
        /// configuration.
        /// </summary>
        private readonly ObservableCollection<ComponentConfigurationViewModel> _configurationViewModels =
            new ObservableCollection<ComponentConfigurationViewModel>();
        /// <summary>
        /// Created on first read of CompilerSymbolTable.
        /// </summary>
        private UserDefinedCompilerSymbolTableViewModel _symbolTableViewModel;
        /// <summary>
        /// Created on first read of the ComponentSourceTableViewModel property. Every caller goes
        /// through that property, so the table exists whenever it is used.
        /// </summary>
        private ComponentSourceTableViewModel _sourceTableViewModel;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="definition">Definition of the component.</param>
        public ComponentViewModel(ComponentDefinition definition)
            : base(definition)
        {
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Child view models are created in the order of ComponentDefinition.Configurations,
            // after base initialization has finished.
            _configurationViewModels.AddRange(ComponentDefinition.Configurations
                .Select(config => (ComponentConfigurationViewModel)FindOrCreateChildViewModel(config)));
        }

        /// <inheritdoc />
        public override void Removed()
        {
            base.Removed();
            // This goes through the lazy getter, so a source table that was never opened is
            // created here just to receive the removal notice.
            ComponentSourceTableViewModel.NotifyViewModelRemoved();
        }

        #region Data

        /// <summary>
        /// Gets the component document edit control.
        /// </summary>
        public ComponentDocumentEditControl DocumentEditor
        {
            get { return (ComponentDocumentEditControl)base.DocumentEditor; }
        }

        /// <summary>
        /// Gets the component definition for this component.
        /// </summary>
        public ComponentDefinition ComponentDefinition => (ComponentDefinition)Model;

        /// <summary>
        /// Gets the editor view model that hosts this component.
        /// </summary>
        public ComponentEditorViewModel ComponentEditorViewModel
        {
            get
            {
                // First() throws InvalidOperationException when no ComponentEditorViewModel is
                // reachable through the inherited services.
                return this.QueryInheritedService<ComponentEditorViewModel>().First();
            }
        }

        /// <summary>
        /// Gets the source table view model
        /// </summary>
        public ComponentSourceTableViewModel ComponentSourceTableViewModel
        {
            get
            {
                if (_sourceTableViewModel == null)
                {
                    // The data source is given this view model, so the source table reads the
                    // component through it.
                    var itemDataSource = new ComponentItemDataSource(this);
                    _sourceTableViewModel = new ComponentSourceTableViewModel(itemDataSource);
                }
                return _sourceTableViewModel;
            }
        }

        /// <summary>
        /// Gets or sets the in edit configuration view model
        /// </summary>
        public ComponentConfigurationViewModel InEditConfigurationViewModel
        {
            get
            {
                // This is a lazy default. On a read with nothing set, the first configuration
                // becomes the one in edit. With no configurations the field stays null, and each
                // later read tries again.
                if (_inEditConfiguration == null)
                {
                    _inEditConfiguration = _configurationViewModels.FirstOrDefault();
                    if (_inEditConfiguration != null)
                    {
                        // The field is already set when RefreshView runs, so the source table
                        // refreshes for this configuration. The NotifyPropertyChanged for this
                        // property inside RefreshView does not re-enter the lazy branch.
                        RefreshView();
                        _inEditConfiguration.PropertyChanged += InEditConfiguration_PropertyChanged;
                    }
                }
                return _inEditConfiguration;
            }
            set
            {
                // The previous view model is kept so its handler can be detached and the source
                // table can be told which configuration it is leaving.
                var oldViewModel = _inEditConfiguration;
                if (oldViewModel != null)
                {
                    // The handler is detached so that later edits to a configuration no longer in
                    // edit do not refresh the table.
                    oldViewModel.PropertyChanged -= InEditConfiguration_PropertyChanged;
                }
                _inEditConfiguration = value;
                if (_inEditConfiguration != null)
                {
                    _inEditConfiguration.PropertyChanged +=
                        InEditConfiguration_PropertyChanged;
                }
                // RefreshView reads _inEditConfiguration.ComponentConfiguration only when it is
                // not null.
                RefreshView();
                // The old-to-new transition refresh runs only when both ends exist. For example,
                // going from null to a configuration, or from a configuration to null, relies on
                // RefreshView alone.
                if (oldViewModel != null && _inEditConfiguration != null)
                {
                    ComponentSourceTableViewModel.RefreshViewOnInEditConfigurationChanged(
                        oldViewModel.ComponentConfiguration,
                        _inEditConfiguration.ComponentConfiguration);
                }
            }
        }

        /// <summary>
        /// Gets the currently selected view models in the designer.
        /// </summary>
        public IEnumerable<ComponentSourceTableRowViewModel> SelectedViewModels
            => ComponentSourceTableViewModel.SelectedViewModels;

        private void InEditConfiguration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only ComponentSubtype changes are acted on. Passing the same configuration as both
            // old and new makes the table refresh in place.
            if (e.PropertyName == "ComponentSubtype")
            {
                NotifyPropertyChanged(nameof(InEditConfigurationViewModel));
                ComponentSourceTableViewModel.RefreshViewOnInEditConfigurationChanged(
                    _inEditConfiguration.ComponentConfiguration,
                    _inEditConfiguration.ComponentConfiguration);
            }
        }

        /// <summary>
        /// Refreshes the source table only while an in-edit configuration is set, because that
        /// refresh dereferences it.
        /// </summary>
        internal void RefreshView()
        {
            // Raises notifications for the list and for the in-edit property, then refreshes every
            // configuration view model.
            NotifyPropertyChanged(nameof(ConfigurationViewModels));
            NotifyPropertyChanged(nameof(InEditConfigurationViewModel));
            foreach (ComponentConfigurationViewModel config in _configurationViewModels)
            {
                config.RefreshView();
            }
            if (_inEditConfiguration != null)
            {
                ComponentSourceTableViewModel.RefreshViewOnInEditConfigurationChanged(
                    _inEditConfiguration.ComponentConfiguration,
                    _inEditConfiguration.ComponentConfiguration);
            }
        }

        /// <summary>
        /// Renames the in-edit configuration
        /// </summary>
        /// <param name="newName"></param>
        public void RenameInEditConfiguration(string newName)
        {
            // This reads through the getter, so with nothing set it first picks the first
            // configuration. If no configuration exists, the getter returns null and this line
            // throws NullReferenceException.
            InEditConfigurationViewModel.ConfigurationName = newName;
        }
        #endregion

        #region Projectif Properties

        /// <summary>
        /// Gets or sets the new company name
        /// </summary>
        public string Company
        {
            get => ComponentDefinition.Company;
            set
            {
                // This setter and the ones below each make their single model write inside its own
                // user transaction, named after the edit, and commit it before the using block
                // disposes it.
                using (var transaction = ComponentDefinition.TransactionManager.BeginTransaction(
                    "Setting company name",
                    TransactionPurpose.User))
                {
                    ComponentDefinition.Company = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or sets the new product name
        /// </summary>
        public string Product
        {
            get => ComponentDefinition.Product;
            set
            {
                using (var transaction = ComponentDefinition.TransactionManager.BeginTransaction(
                    "Setting product name",
                    TransactionPurpose.User))
                {
                    ComponentDefinition.Product = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or sets the new user version
        /// </summary>
        public Version UserVersion
        {
            // The setter records the user version as a System.Version inside a committed
            // transaction.
            get => ComponentDefinition.UserVersion;
            set
            {
                using (var transaction = ComponentDefinition.TransactionManager.BeginTransaction(
                    "Update component version",
                    TransactionPurpose.User))
                {
                    ComponentDefinition.UserVersion = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or sets the the way the component should be protected at build time.
        /// </summary>
        public bool ProtectWhenBuilt
        {
            get => ComponentDefinition.ProtectWhenBuilt;
            set
            {
                using (var transaction = ComponentDefinition.TransactionManager.BeginTransaction(
                    "Toggle protect upon building",
                    TransactionPurpose.User))
                {
                    ComponentDefinition.ProtectWhenBuilt = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or sets the automatic version incrementing at build time.
        /// </summary>
        public bool AutoIncrementOnBuild
        {
            get => ComponentDefinition.AutoIncrementOnBuild;
            set
            {
                using (var transaction = ComponentDefinition.TransactionManager.BeginTransaction(
                    "Toggle auto-increment version upon building",
                    TransactionPurpose.User))
                {
                    ComponentDefinition.AutoIncrementOnBuild = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        public string Description
        {
            get => ComponentDefinition.Description;
            set
            {
                using (var transaction = ComponentDefinition.TransactionManager.BeginTransaction(
                    "Update component description",
                    TransactionPurpose.User))
                {
                    ComponentDefinition.Description = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets the root namespace envoy.
        /// </summary>
        public Envoy ComponentRootEnvoy => ComponentDefinition.RootNamespace;

        /// <summary>
        /// Gets the types of component this object wraps.
        /// </summary>
        public ComponentType ComponentType => ComponentDefinition.ComponentType;

        /// <summary>
        /// Gets the envoy that is the default parent for imported envoys
        /// </summary>
        public Envoy DefaultParentEnvoy => ComponentDefinition.GetDefaultParentEnvoy();

        #endregion
        #region DesignerElementUtilities

        /// <inheritdoc />
        public override bool CanDelete => false;

        /// <inheritdoc />
        public override bool FavorChildSelection => true;

        /// <summary>
        /// Gets the configuration view models for this component.
        /// </summary>
        public IEnumerable<ComponentConfigurationViewModel> ConfigurationViewModels => _configurationViewModels;

        /// <summary>
        /// Gets configuration view models for this component.
        /// </summary>
        public IEnumerable<ComponentConfigurationViewModel> Configurations => _configurationViewModels;

        /// <summary>
        /// Gets the compiler symbol table view model.
        /// </summary>
        public UserDefinedCompilerSymbolTableViewModel CompilerSymbolTable
        {
            get
            {
                if (_symbolTableViewModel == null)
                {
                    // The cast requires the child view model found for the model's symbol table to
                    // be a UserDefinedCompilerSymbolTableViewModel; otherwise InvalidCastException
                    // is thrown.
                    _symbolTableViewModel = (UserDefinedCompilerSymbolTableViewModel)FindOrCreateChildViewModel(ComponentDefinition.CompilerSymbolTable);
                }
                return _symbolTableViewModel;
            }
        }

        /// <inheritdoc />
        public override void ComponentAdded(
            Element owner,
            Element newComponent,
            int insertedAtIndex,
            TransactionItem transactionItem)
        {
            // Only configurations are handled here. Every other added component goes straight to
            // the base implementation.
            if (newComponent is ComponentConfiguration addedConfig)
            {
                var newConfigViewModel = (ComponentConfigurationViewModel)FindOrCreateChildViewModel(addedConfig);
                _configurationViewModels.Add(newConfigViewModel);
                // Reading the getter triggers its lazy default. If nothing was in edit, it picks
                // the first list entry, which is the new view model when the list was empty before
                // the Add.
                if (InEditConfigurationViewModel == null)
                {
                    InEditConfigurationViewModel = newConfigViewModel;
                }
            }
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
        }

        /// <inheritdoc />
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // The conditions short-circuit. The in-edit comparison runs only when RemoveWhere
            // reports that a view model for the removed configuration was taken out of the list.
            if (oldComponent is ComponentConfiguration removedConfiguration &&
                _configurationViewModels.RemoveWhere(viewModel => viewModel.Model == removedConfiguration) &&
                InEditConfigurationViewModel.ComponentConfiguration == removedConfiguration)
            {
                // Falls back to the first remaining configuration. When none remain this is null,
                // which the setter accepts: it detaches the old handler and only calls
                // RefreshView.
                InEditConfigurationViewModel = _configurationViewModels.FirstOrDefault();
            }
            base.ComponentRemoved(owner, oldComponent, transactionItem);
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a change of the root namespace property refreshes the source table. Every other
            // property name is ignored, and the base implementation is not called.
            if (propertyName == ComponentDefinition.RootNamespacePropertyName)
            {
                ComponentSourceTableViewModel.RefreshViewOnRootNamespaceChanged();
            }
        }
        #endregion

        #region IDesignerParent implementation

        /// <inheritdoc />
        public ReparentingStyle ReparentingStyle => ReparentingStyle.Managed;

        /// <inheritdoc />
        public bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Any() accepts the whole drop if at least one element is a source file reference or a
            // scoping envoy, even if the others are neither. An empty sequence gives false.
            return infos.Any(
                info => info.Element.IsSourceFileReference() || info.Element.IsScopingEnvoy());
        }

        /// <inheritdoc />
        public bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Children are never removed through the designer's reparenting path. The add, remove
            // and position callbacks below do nothing.
            return false;
        }

        /// <inheritdoc />
        public void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <inheritdoc />
        public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <inheritdoc />
        public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <inheritdoc />
        public virtual void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
            
        }

        /// <inheritdoc />
        public SMPoint PastePositionOffset => SMPoint.Empty;

        #endregion


        /// <summary>
        /// Checks a drop of envoys onto parentEnvoy inside componentDefinition. It returns early on
        /// bad input or on files missing from disk; otherwise it prompts to reparent and refactor.
        /// </summary>
        internal static async Task HandleDropAsync(
            ComponentDefinition componentDefinition,
            List<Envoy> envoys,
            Envoy parentEnvoy,
            DocumentEditSite editSite)
        {
            // An empty list, or a list with any null entry, is ignored without a message.
            if (envoys.Count == 0 || envoys.Any(member => member == null))
            {
                return;
            }

            // Dropping the root namespace, or dropping the target onto itself, is ignored.
            if (envoys.Any(e => e == componentDefinition.RootNamespace || e == parentEnvoy))
            {
                // Reparenting an envoy into itself
                return;
            }

            // A referenced or external file cannot act as the parent, so the target moves one
            // level up to that file's owner.
            if (parentEnvoy.IsReferencedFileEnvoy() || parentEnvoy.IsExternalFile())
            {
                parentEnvoy = (Envoy)parentEnvoy.Owner;
            }

            // The resolved target must belong to this component's definition envoy; otherwise
            // ExceptionGenerator.ThrowArgument is called with both names.
            if (parentEnvoy.GetOwningComponentDefinitionEnvoy() != componentDefinition.ReferencingEnvoy)
            {
                ExceptionGenerator.ThrowArgument(FormattableString.Invariant(
                    $"The new parent {parentEnvoy} for the items being reparented should be under the component {componentDefinition}."));
            }
            // This query is deferred. It picks file-backed envoys that have been saved but whose
            // path no longer exists, and it checks the disk again each time it is enumerated, here
            // by Any and again when the message is built.
            var envoysThatHaveBeenDeletedFromDisk = envoys
                .Where(
                    envoy =>
                        envoy.IsReferencedFileEnvoy() || envoy.IsExternalFile())
                .Where(
                    envoy => !envoy.IsNewAndUnsaved && !LongPathFile.Exists(envoy.GetFilePath()));
            // If any dropped file is gone from disk, nothing is reparented and the user gets the
            // list of missing files.
            if (envoysThatHaveBeenDeletedFromDisk.Any())
            {
                ShowErrorMessageForDeletedEnvoys(envoysThatHaveBeenDeletedFromDisk);
                return;
            }

            // NewEnvoysDroppedOnComponent is passed in with an empty relative path and false for
            // doNotSetReparentedEnvoysToExported, so its completion step runs after the reparent
            // and refactor.
            await ReparentAndRefactorProjectItemHelper.PromptToReparentAndRefactorAsync(parentEnvoy, envoys,
                new NewEnvoysDroppedOnComponent(componentDefinition, parentEnvoy, envoys, string.Empty, false), editSite);

        }

        private static void ShowErrorMessageForDeletedEnvoys(IEnumerable<Envoy> envoysThatHaveBeenDeleted)
        {
            // The helper gets the user-visible relative dependency name of each missing envoy and
            // the limit 10. Its result is put into the localized message.
            string stringOfEnvoys = ComponentViewModelHelpers.CreateStringFromStringSeparatedByNewlinesWithEllipsis(
                envoysThatHaveBeenDeleted.Select(envoy => envoy.MakeRelativeDependencyName().ToUserVisibleString()), 10);
            NIMessageBox.Show(
                string.Format(
                    System.Globalization.CultureInfo.CurrentCulture,
                    LocalizedStrings.ComponentDocument_CantRefactorDeletedFiles,
                    stringOfEnvoys));
        }

        /// <summary>
        /// A reparent operation that remembers the target definition so that, once it is done, the
        /// duplicated envoys can be marked as exported.
        /// </summary>
        private class NewEnvoysDroppedOnComponent : ComponentReparentAndRefactorOperation
        {
            public NewEnvoysDroppedOnComponent(ComponentDefinition componentDefinition, Envoy parentEnvoy, IEnumerable<Envoy> envoysToReparent, string relativePathToParentEnvoy, bool doNotSetReparentedEnvoysToExported)
                : base(parentEnvoy, envoysToReparent, relativePathToParentEnvoy, doNotSetReparentedEnvoysToExported)
            {
                ComponentDefinition = componentDefinition;
            }

            public ComponentDefinition ComponentDefinition { get; }

            protected override async Task OnReparentAndRefactorDoneAsync(List<ILockedSourceFile> lockedSourceFilesOfDuplicatedEnvoys)
            {
                // The base completion runs first, and the export transaction below follows it.
                await base.OnReparentAndRefactorDoneAsync(lockedSourceFilesOfDuplicatedEnvoys);

                // The envoys come from the locked source files of the duplicated envoys that the
                // base operation passes in.
                var envoysToExport = lockedSourceFilesOfDuplicatedEnvoys.Select(lsf => lsf.Envoy).ToList();

                using (var transaction = ComponentDefinition.TransactionManager.BeginTransaction("Export new envoys", TransactionPurpose.User))
                {
                    var envoyManagerForComponent = ComponentDefinition.EnvoyManager;
                    // Only envoys whose EnvoyManager is this component's envoy manager are passed
                    // in. Envoys managed elsewhere are left untouched.
                    ComponentDefinition.SetOwnedSourceFilesAsExportedAndOwnedSupportFilesAsAlwaysIncludeOnAllConfigurations(
                        envoysToExport.Where(envoy => envoy.EnvoyManager == envoyManagerForComponent));

                    transaction.CommitAndDiscardUnsafely();
                }
            }
        }
    }
}
