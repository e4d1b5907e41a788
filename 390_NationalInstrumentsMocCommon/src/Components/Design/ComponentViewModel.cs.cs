using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary> View model for the component root. </summary>
    public class ComponentViewModel : ElementViewModel, IDesignerParent, IChainedService, IWeightedService, IInteractiveTransactionOwner
    {
        private ComponentConfigurationViewModel _inEditConfiguration;
        private UserDefinedCompilerSymbolTableViewModel _symbolTableViewModel;
        private ComponentSourceTableViewModel _sourceTableViewModel;
        private ComponentSctToolBarViewModel _sctToolBarViewModel;
        private bool _showSctToolBar;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentViewModel"/> class.
        /// </summary>
        /// <param name="definition">The component definition.</param>
        public ComponentViewModel(ComponentDefinition definition)
            : base(definition)
        {
        }

        #endregion

        #region Filtering Implementation

        /// <summary>
        /// Called to filter rows in the component table.
        /// </summary>
        public void Filter()
        {
            ComponentSourceTableViewModel.FilterAndKeepHierarchyIfNeeded(ComponentSctToolBarViewModel.CreateFilterDescriptions());
        }

        #endregion

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Configuration view models are built after base initialization so
            // FindOrCreateChildViewModel can attach them as children; configurations added later
            // arrive through ComponentAdded instead.
            _configurationViewModels.AddRange(ComponentDefinition.Configurations.Select(config => (ComponentConfigurationViewModel)FindOrCreateChildViewModel(config)));
        }

        /// <inheritdoc />
        public override void Removed()
        {
            base.Removed();
            ComponentSourceTableViewModel.NotifyViewModelRemoved();
        }

        #region Public Properties

        /// <summary>
        /// Gets the document edit control.
        /// </summary>
        public new ComponentDocumentEditControl DocumentEditor => (ComponentDocumentEditControl)base.DocumentEditor;

        /// <summary>
        /// Gets the <see cref="ComponentDefinition"/> the
        /// view model corresponds to.
        /// </summary>
        public ComponentDefinition ComponentDefinition => (ComponentDefinition)Model;

        /// <summary>
        /// Gets the component editor view model.
        /// </summary>
        public ComponentEditorViewModel ComponentEditorViewModel =>
            this.QueryInheritedService<ComponentEditorViewModel>().First();

        internal ComponentSctToolBarViewModel ComponentSctToolBarViewModel
        {
            get
            {
                if (_sctToolBarViewModel == null)
                {
                    _sctToolBarViewModel = new ComponentSctToolBarViewModel(ComponentSourceTableViewModel);
                }

                return _sctToolBarViewModel;
            }
        }

        internal ComponentSourceTableViewModel ComponentSourceTableViewModel
        {
            get
            {
                if (_sourceTableViewModel == null)
                {
                    var dataSource = new ComponentItemDataSource(this);
                    _sourceTableViewModel = new ComponentSourceTableViewModel(dataSource);
                }

                return _sourceTableViewModel;
            }
        }

        /// <summary>
        /// Gets or sets the configuration view model currently displayed in the component editor.
        /// </summary>
        public ComponentConfigurationViewModel InEditConfigurationViewModel
        {
            get
            {
                if (_inEditConfiguration == null)
                {
                    // Lazily falls back to the first configuration. RefreshView runs before the
                    // handler is attached, and it dereferences _inEditConfiguration, so this
                    // assignment must happen first. With no configurations the result stays null
                    // and is retried on the next read.
                    _inEditConfiguration = _configurationViewModels.FirstOrDefault();
                    if (_inEditConfiguration != null)
                    {
                        RefreshView();
                        _inEditConfiguration.PropertyChanged += InEditConfiguration_PropertyChanged;
                    }
                }
                return _inEditConfiguration;
            }
            set
            {
                // The handler is moved from the old item to the new one so only the configuration
                // in edit raises subtype refreshes; skipping the unsubscribe would leave stale
                // configurations driving the view.
                var oldItem = _inEditConfiguration;
                if (oldItem != null)
                {
                    oldItem.PropertyChanged -= InEditConfiguration_PropertyChanged;
                }

                _inEditConfiguration = value;
                if (_inEditConfiguration != null)
                {
                    _inEditConfiguration.PropertyChanged += InEditConfiguration_PropertyChanged;
                }

                // RefreshView refreshes the source table only while a configuration is in edit.
                RefreshView();

                // The source table gets an old-to-new transition only when both sides exist; the
                // first assignment from null relies on RefreshView above instead.
                if (oldItem != null && _inEditConfiguration != null)
                {
                    ComponentSourceTableViewModel.RefreshViewOnInEditConfigurationChanged(
                        oldItem.ComponentConfiguration, _inEditConfiguration.ComponentConfiguration);
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the selected envoys.
        /// </summary>
        public IEnumerable<Envoy> SelectedEnvoys => ComponentSourceTableViewModel.SelectedViewModels.Select(vm => vm.EnvoyForRow);

        /// <summary>
        /// Only a subtype change reshapes the view; the same configuration is passed as old and new
        /// so the table re-evaluates in place.
        /// </summary>
        private void InEditConfiguration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // view is dependent on subtype
            if (e.PropertyName == "ComponentSubtype")
            {
                NotifyPropertyChanged(nameof(InEditConfigurationViewModel));
                ComponentSourceTableViewModel.RefreshViewOnInEditConfigurationChanged(
                    _inEditConfiguration.ComponentConfiguration, _inEditConfiguration.ComponentConfiguration);
            }
        }

        /// <summary>
        /// Refreshes the view based off the in edit configuration.
        /// </summary>
        internal void RefreshView()
        {
            // Raising both notifications before refreshing children lets bindings pick up the
            // current list and selection first.
            NotifyPropertyChanged(nameof(ConfigurationViewModels));
            NotifyPropertyChanged(nameof(InEditConfigurationViewModel));

            foreach (var configurationViewModel in _configurationViewModels)
            {
                configurationViewModel.RefreshView();
            }

            // The source table refresh needs a configuration in edit; with none (the last one was
            // removed) it is skipped.
            if (_inEditConfiguration != null)
            {
                ComponentSourceTableViewModel.RefreshViewOnInEditConfigurationChanged(
                    _inEditConfiguration.ComponentConfiguration, _inEditConfiguration.ComponentConfiguration);
            }
        }

        /// <summary>
        /// Renames through the lazy getter, so with no configurations this throws.
        /// </summary>
        public void RenameInEditConfiguration(string newName)
        {
            InEditConfigurationViewModel.ConfigurationName = newName;
        }
        
        #region Component attribute properties

        /// <summary>
        /// Gets or sets the company name stored in this <see cref="ComponentDefinition"/>.
        /// </summary>
        public string Company
        {
            get
            {
                return ComponentDefinition.Company;
            }

            set
            {
                // Each metadata setter wraps its single model change in its own committed
                // transaction, making every edit one undo step.
                using (var trans = ComponentDefinition.TransactionManager.BeginTransaction("Setting company name"))
                {
                    ComponentDefinition.Company = value;
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or sets the product name stored in this <see cref="ComponentDefinition"/>.
        /// </summary>
        public string Product
        {
            get
            {
                return ComponentDefinition.Product;
            }

            set
            {
                using (var trans = ComponentDefinition.TransactionManager.BeginTransaction("Setting product name"))
                {
                    ComponentDefinition.Product = value;
                    trans.Commit();
                }
            }
        }
              
        /// <summary>
        /// Gets or sets a value indicating where the <see cref="ComponentSctToolBarViewModel"/> controls should be displayed.
        /// </summary>
        public bool ShowSctToolBar
        {
            get
            {
                return _showSctToolBar;
            }

            set
            {
                // Toggling to the same value returns early so filters are not reapplied or cleared
                // redundantly.
                if (_showSctToolBar == value)
                {
                    return;
                }

                // Showing the toolbar applies its current filters; hiding it clears them so no
                // hidden filter keeps rows out of view.
                if (value)
                {
                    Filter();
                }
                else
                {
                    ComponentSourceTableViewModel.ClearFilters();
                }

                // The field changes after filtering, so a throw from Filter or ClearFilters leaves
                // the old value.
                _showSctToolBar = value;
                NotifyPropertyChanged(nameof(ShowSctToolBar));
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Version" /> of the component. Can be overriden
        /// when the user updates the userVersion attribute of the root element.
        /// </summary>
        public Version UserVersion
        {
            get
            {
                return ComponentDefinition.UserVersion;
            }
            set
            {
                using (var trans = ComponentDefinition.TransactionManager.BeginTransaction(
                    "Update component version"))
                {
                    ComponentDefinition.UserVersion = value;
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or sets if the component should be protected upon building. 
        /// </summary>
        public bool ProtectWhenBuilt
        {
            get
            {
                return ComponentDefinition.ProtectWhenBuilt;
            }
            set
            {
                using (var trans = ComponentDefinition.TransactionManager.BeginTransaction(
                    "Toggle protect upon building"))
                {
                    ComponentDefinition.ProtectWhenBuilt = value;
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or Sets if the component version should be incremented and saved after a post build has occurred.
        /// </summary>
        public bool AutoIncrementOnBuild
        {
            get
            {
                return ComponentDefinition.AutoIncrementOnBuild;
            }
            set
            {
                using (var trans = ComponentDefinition.TransactionManager.BeginTransaction(
                    "Toggle auto-increment version upon building"))
                {
                    ComponentDefinition.AutoIncrementOnBuild = value;
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="string" /> description.
        /// </summary>
        public string Description
        {
            get
            {
                return ComponentDefinition.Description;
            }
            set
            {
                using (var trans = ComponentDefinition.TransactionManager.BeginTransaction(
                    "Update component description"))
                {
                    ComponentDefinition.Description = value;
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// The root <see cref="Envoy" /> of the Component.
        /// </summary>
        public Envoy ComponentRootEnvoy => ComponentDefinition.RootNamespace;

        /// <summary>
        /// Gets the <see cref="ComponentType" /> currently stored in the component definition.
        /// </summary>
        public ComponentType ComponentType => ComponentDefinition.ComponentType;

        /// <summary>
        /// The default <see cref="Envoy" /> that item should be placed under if no other parent is defined.
        /// </summary>
        public Envoy DefaultParentEnvoy => ComponentDefinitionExtensions.GetDefaultParentEnvoy(ComponentDefinition);

        #endregion
        
        #region Overrides

        /// <summary>
        /// Gets if the <see cref="ComponentDefinition" /> can be snip-deleted.
        /// </summary>
        public override bool CanDelete => false; // The root can't be deleted.

        /// <summary>
        /// Returns whether or not we should favor selecting child view models instead of ourselves when a child element
        /// (perhaps one we don't contain) is of interest to clients.
        /// </summary>
        /// <returns>
        /// True if we should favor selecting child view models instead of ourselves.
        /// </returns>
        public override bool FavorChildSelection => true;

        /// <summary>
        /// Holds one view model per configuration in model order; OnInitialized fills it and
        /// ComponentAdded and ComponentRemoved keep it in step with the definition.
        /// </summary>
        private readonly ObservableCollection<ComponentConfigurationViewModel> _configurationViewModels = new ObservableCollection<ComponentConfigurationViewModel>();

        /// <summary>
        /// Gets a hierarchical sequence of view models representing the <see cref="ComponentConfiguration" />(s).
        /// </summary>
        public IEnumerable<ComponentConfigurationViewModel> ConfigurationViewModels => _configurationViewModels;

        /// <summary>
        /// Gets the component configuration view models.
        /// </summary>
        public IEnumerable<ComponentConfigurationViewModel> Configurations => _configurationViewModels;

        /// <summary>
        /// The <see cref="UserDefinedCompilerSymbolTableViewModel" /> for this component instance.
        /// </summary>
        public UserDefinedCompilerSymbolTableViewModel CompilerSymbolTable
        {
            get
            {
                if (_symbolTableViewModel == null)
                {
                    _symbolTableViewModel = (UserDefinedCompilerSymbolTableViewModel)FindOrCreateChildViewModel(ComponentDefinition.CompilerSymbolTable);
                }

                return _symbolTableViewModel;
            }
        }

        #region ElementViewModel Overrides

        /// <inheritdoc />
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // The first configuration added while none is in edit becomes the one in edit. The
            // getter itself may already pick the just-added item, since it is in the collection by
            // then.
            if (newComponent is ComponentConfiguration newConfiguration)
            {
                var newConfigurationViewModel = (ComponentConfigurationViewModel)FindOrCreateChildViewModel(newConfiguration);
                _configurationViewModels.Add(newConfigurationViewModel);

                if (InEditConfigurationViewModel == null)
                {
                    InEditConfigurationViewModel = newConfigurationViewModel;
                }
            }
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
        }

        /// <inheritdoc />
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // The in-edit selection is reassigned only when the removed configuration was both
            // tracked and in edit. If it was the last one, FirstOrDefault yields null and no
            // configuration stays in edit.
            if (oldComponent is ComponentConfiguration removedConfiguration &&
                _configurationViewModels.RemoveWhere(viewModel => viewModel.Model == removedConfiguration) > 0 &&
                InEditConfigurationViewModel.ComponentConfiguration == removedConfiguration)
            {
                InEditConfigurationViewModel = _configurationViewModels.FirstOrDefault();
            }

            base.ComponentRemoved(owner, oldComponent, transactionItem);
        }

        /// <summary>
        /// This function is called on the model when its properties are changed.
        /// Refreshes the source table when the root namespace of the component definition changes.
        /// </summary>
        /// <param name="modelElement">The model which changed.</param>
        /// <param name="propertyName">The name of the property which changed.</param>
        /// <param name="transactionItem">The modelTransaction.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only root namespace changes are handled here; other model property changes are not
            // forwarded to the base.
            if (propertyName == ComponentDefinition.RootNamespacePropertyName)
            {
                ComponentSourceTableViewModel.RefreshViewOnRootNamespaceChanged();
            }
        }
        #endregion
        #endregion

        /// <inheritdoc cref="IReparentingHandler.ReparentingStyle"/>
        public ReparentingStyle ReparentingStyle => ReparentingStyle.DuplicateItems;

        /// <inheritdoc cref="IReparentingHandler.CanAddChildren"/>
        public bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Accepts the drop if any item is a source file reference or scoping envoy, even when
            // others are not.
            return infos.Any(info => 
                info.Element.IsSourceFileReference() ||
                info.Element.IsScopingEnvoy());
        }

        /// <inheritdoc cref="IReparentingHandler.CanRemoveChildren"/>
        public bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Children are never removed through reparenting; drops are duplicated per
            // ReparentingStyle and handled by HandleDropAsync.
            return false;
        }

        /// <inheritdoc cref="IReparentingHandler.AddChildren"/>
        public void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <inheritdoc cref="IReparentingHandler.RemoveChildren"/>
        public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <inheritdoc cref="IReparentingHandler.UpdatePositions"/>
        public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <inheritdoc cref="IReparentingHandler.FinishPlacement"/>     
        public virtual void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
        }

        internal static async Task HandleDropAsync(ComponentDefinition componentDefinition, List<Envoy> envoys,
            Envoy parentEnvoy, DocumentEditSite editSite)
        {
            // Empty lists and lists containing null are ignored silently rather than rejected.
            if (!envoys.Any() || envoys.Any(member => member == null))
            {
                return;
            }

            // Dropping the root namespace, or an item onto itself, is a no-op.
            if (envoys.Any(e => e == componentDefinition.RootNamespace || e == parentEnvoy))
            {
                return;
            }

            // If the envoy was dropped at the root referenced file, go to its container. 
            if (parentEnvoy.IsReferencedFileEnvoy())
            {
                parentEnvoy = (Envoy)parentEnvoy.Owner;
            }

            // Targets outside this component are a caller error and raise an argument exception
            // rather than being ignored.
            if (ComponentElementExtensions.GetOwningComponentDefinitionEnvoy(parentEnvoy) != componentDefinition.ReferencingEnvoy)
            {
                ExceptionGenerator.ThrowArgument(FormattableString.Invariant($"The new parent {parentEnvoy} for the items being reparented should be under the component {componentDefinition}."));
            }

            // Check for deleted Envoys
            var envoysThatHaveBeenDeleted = envoys.Where(envoy => envoy.IsReferencedFileEnvoy() && !envoy.IsNewAndUnsaved && 
            !NationalInstruments.Core.IO.LongPathFile.Exists(envoy.GetFilePath()));

            // The query is lazy, so the file checks run again when the message is built. One
            // missing file cancels the whole drop, and new unsaved files are exempt because they
            // have no file on disk yet.
            if (envoysThatHaveBeenDeleted.Any())
            {
                ShowErrorMessageForDeletedEnvoys(envoysThatHaveBeenDeleted);
                return;
            }

            await ReparentAndRefactorProjectItemHelper.PromptToReparentAndRefactorAsync(parentEnvoy, envoys,
                new NewEnvoysDroppedOnComponent(componentDefinition, parentEnvoy, envoys, string.Empty), editSite);
        }

        private static void ShowErrorMessageForDeletedEnvoys(IEnumerable<Envoy> envoysThatHaveBeenDeleted)
        {
            // The list of names is capped at 10 entries before display.
            var filenames = ComponentViewModelHelpers.CreateStringFromStringSeparatedByNewlinesWithEllipsis(
                envoysThatHaveBeenDeleted.Select(envoy => envoy.MakeRelativeDependencyName().ToUserVisibleString()), 10);

            NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture,
            LocalizedStrings.ComponentDocument_CantRefactorDeletedFiles,
                filenames));
        }

        /// <inheritdoc cref="IReparentingHandler.PastePositionOffset"/>
        public SMPoint PastePositionOffset => SMPoint.Empty;

        internal void AddNewComponentConfiguration()
        {
            ComponentConfiguration newConfiguration;
            // The new configuration copies the subtype of the one in edit, so this throws when
            // none is in edit.
            using (var trans = TransactionManager.BeginTransaction("Add new configuration to component"))
            {
                newConfiguration = ComponentDefinition.AddComponentConfiguration(
                    "Configuration",
                    InEditConfigurationViewModel.ComponentSubtype.XmlName);
                trans.Commit();
            }
            // The selection change happens after commit, once ComponentAdded has created the
            // matching view model.
            InEditConfigurationViewModel = ConfigurationViewModels.FirstOrDefault(config =>
                config.ComponentConfiguration == newConfiguration);
        }

        /// <summary>
        /// Duplicates the configuration selected for editing and opens the duplicate for editing
        /// (ComponentCommands.DuplicateConfigCommand; the older version's ComponentViewModel_Menu.cs holds the same).
        /// </summary>
        internal void DuplicateActiveComponentConfiguration()
        {
            ComponentConfiguration newConfiguration;
            using (var transaction = TransactionManager.BeginTransaction("Clone Configuration", TransactionPurpose.User))
            {
                newConfiguration = ComponentDefinition.CloneConfiguration(InEditConfigurationViewModel.ComponentConfiguration);
                transaction.Commit();
            }
            ComponentConfigurationViewModel newConfigVM = null;
            EditSite.FindViewModelForModelElement(newConfiguration, new FindViewModelOptions(), model => newConfigVM = (ComponentConfigurationViewModel)model);
            InEditConfigurationViewModel = newConfigVM;
            EditSite.RefreshCommandContent(RefreshCommandOption.Full);
        }

        internal void RemoveComponentConfigurations(IEnumerable<ComponentConfigurationViewModel> configurationViewModels)
        {
            using (var trans = TransactionManager.BeginTransaction("Remove active ComponentConfiguration"))
            {
                foreach (var configurationViewModel in configurationViewModels)
                {
                    // The in-edit configuration is moved off before removal. First throws if every
                    // other configuration is also being removed, or none remains.
                    if (configurationViewModel.IsInEdit)
                    {
                        InEditConfigurationViewModel = ConfigurationViewModels.First(
                            config => config != configurationViewModel);
                    }

                    ComponentDefinition.RemoveComponentConfiguration(configurationViewModel.ComponentConfiguration);
                }

                trans.Commit();
            }
        }

        #region IInteractiveTransactionOwner Implementation

        /// <inheritdoc/>
        public void CompleteTransaction(bool cancel)
        {
        }

        /// <inheritdoc/>
        public TransactionTransferPolicy NewTransactionStarting(
            IInteractiveTransactionOwner newTransaction) => TransactionTransferPolicy.Cancel;

        #endregion

        private class NewEnvoysDroppedOnComponent : ComponentReparentAndRefactorOperation
        {
            public NewEnvoysDroppedOnComponent(ComponentDefinition componentDefinition,
                Envoy parentEnvoy, IEnumerable<Envoy> envoysToReparent, string relativePathToParentEnvoy)
                : base(parentEnvoy, envoysToReparent, relativePathToParentEnvoy)
            {
                ComponentDefinition = componentDefinition;
            }

            public ComponentDefinition ComponentDefinition { get; }

            /// <summary>
            /// Only duplicated envoys owned by this component's envoy manager get per-configuration
            /// item properties; others are skipped.
            /// </summary>
            protected override async Task OnReparentAndRefactorDoneAsync(List<ILockedSourceFile> lockedSourceFilesOfDuplicatedEnvoys)
            {
                await base.OnReparentAndRefactorDoneAsync(lockedSourceFilesOfDuplicatedEnvoys);

                var envoys = lockedSourceFilesOfDuplicatedEnvoys.Select(lsf => lsf.Envoy).ToList();
                
                using (var trans =
                    ComponentDefinition.TransactionManager.BeginTransaction("Export new envoys"))
                {
                    var envoyManagerForComponent = ComponentDefinition.EnvoyManager;

                    ComponentDefinition.InitializeComponentItemPropertiesOnAllConfigurations(
                        envoys.Where(envoy => envoy.EnvoyManager == envoyManagerForComponent));

                    // The initialization is committed without keeping an undo step of its own.
                    trans.CommitAndDiscardUnsafely();
                }
            }
        }
    }
}
