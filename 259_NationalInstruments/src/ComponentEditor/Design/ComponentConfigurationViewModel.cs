using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell.ResourcesManagement;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// View model that represents a configuration within the component editor.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class ComponentConfigurationViewModel : ElementViewModel, IProvideIconData
    {
        /// <summary>
        /// The commands are static and shared by every configuration view model; the execute
        /// handlers find their target in the selection.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This enormous cctor is necessary.")]
        static ComponentConfigurationViewModel()
        {
            AssociatedPaletteConfigurationGroup = new ShellRelayCommand()
            {
                UniqueId = "NI.ComponentEditor.ComponentConfiguration:AssociatedPaletteConfigurationGroup",
                LabelTitle = LocalizedStrings.ComponentConfiguration_AssociatedPaletteConfigurationGroup,
            };

            ComponentSubtypeOptionsGroup = new ShellRelayCommand()
            {
                UniqueId = "NI.ComponentEditor.ComponentConfiguration:ComponentSubtypeOptionsGroup",
                LabelTitle = LocalizedStrings.ComponentConfiguration_ComponentSubtypeOptionsGroup,
            };

            EditConfigurationNameCommand = new ShellSelectionRelayCommand(ExecuteEditConfigurationName, CanExecuteEditConfigurationName)
            {
                UniqueId = "NI.ComponentEditor.ComponentConfiguration:EditConfigurationName",
                LabelTitle = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.DocumentCommands_DocumentNameLabel,
                SupportsMultipleSelection = false,
            };

            ChangeComponentSubtypeCommand = new ShellSelectionRelayCommand(ExecuteChangeComponentSubtype, CanExecuteChangeComponentSubtype)
            {
                UniqueId = "NI.ComponentEditor.ComponentConfiguration:ChangeComponentSubtype",
                LabelTitle = LocalizedStrings.ComponentConfiguration_ComponentSubtypeSelectorLabel,
                SupportsMultipleSelection = false,
            };
        }

        private static readonly ICommandEx AssociatedPaletteConfigurationGroup;
        private static readonly ICommandEx ComponentSubtypeOptionsGroup;
        private static readonly ICommandEx EditConfigurationNameCommand;
        private static readonly ICommandEx ChangeComponentSubtypeCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentConfigurationViewModel"/> class.
        /// </summary>
        /// <param name="configuration">The associated model.</param>
        public ComponentConfigurationViewModel(ComponentConfiguration configuration)
            : base(configuration)
        {
        }

        /// <summary>
        /// Returns the associated model as a <see cref="NationalInstruments.ComponentEditor.SourceModel.ComponentConfiguration"/>.
        /// </summary>
        public ComponentConfiguration ComponentConfiguration
        {
            get { return (ComponentConfiguration)Model; }
        }

        /// <summary>
        /// Returns the view model for the component that owns this configuration.
        /// </summary>
        public ComponentViewModel ComponentViewModel
        {
            get { return (ComponentViewModel)ParentViewModel; }
        }

        private UserDefinedCompilerSymbolTableViewModel _symbolTableViewModel;

        /// <summary>
        /// Returns the view model for the configuration's compiler symbol table.
        /// </summary>
        public UserDefinedCompilerSymbolTableViewModel CompilerSymbolTable
        {
            get
            {
                if (_symbolTableViewModel == null)
                {
                    // Created lazily on first access and then cached, so later reads return the
                    // same child view model.
                    _symbolTableViewModel = (UserDefinedCompilerSymbolTableViewModel)FindOrCreateChildViewModel(ComponentConfiguration.CompilerSymbolTable);
                }
                return _symbolTableViewModel;
            }
        }

        /// <summary>
        /// Returns false to prevent this view model from being re-parented.
        /// </summary>
        public override bool Reparentable
        {
            // Copy, delete and re-parenting are all turned off, so a configuration stays fixed
            // under its component.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the configuration file can be copied.
        /// </summary>
        public override bool CanCopy
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the configuration file can be deleted.
        /// </summary>
        public override bool CanDelete
        {
            get { return false; }
        }

        /// <summary>
        /// Gets and sets whether or not the configuration is currently being edited. There can only be a single ComponentConfigurationViewModel instance that is in edit mode of any given ComponentViewModel.
        /// </summary>
        public bool IsInEdit
        {
            get
            {
                // Edit state is held by the parent component, so at most one configuration per
                // component is in edit at a time.
                return ReferenceEquals(ComponentViewModel.InEditConfigurationViewModel, this);
            }
            set
            {
                // Setting false does nothing; a configuration leaves edit mode only when another
                // one is set in edit.
                if (value && !IsInEdit)
                {
                    ComponentViewModel.InEditConfigurationViewModel = this;
                    NotifyPropertyChanged(nameof(IsInEdit));
                }
            }
        }

        /// <summary>
        /// Gets and sets the configuration name.
        /// </summary>
        public string ConfigurationName
        {
            get { return ComponentConfiguration.Name; }
            set
            {
                // The rename is one undoable transaction; the change notice is raised after the
                // commit.
                using (var transaction = TransactionManager.BeginTransaction("Set Configuration Name"))
                {
                    ComponentConfiguration.Name = value;
                    transaction.Commit();
                }
                NotifyPropertyChanged(nameof(ConfigurationName));
            }
        }

        /// <summary>
        /// Gets and sets the component subtype. The component subtype should determine the NXG Component Type (e.g. Unknown, VirtualInstrument, etc) of the configured component, when the package is generated.
        /// </summary>
        public IComponentSubtype ComponentSubtype
        {
            get { return ComponentConfiguration.ComponentSubtype; }
            set
            {
                using (var transaction = TransactionManager.BeginTransaction("Set Component Subtype"))
                {
                    // No change notice is raised here; ModelPropertyChanged raises it when the
                    // subtype identifier property changes.
                    ComponentConfiguration.SetComponentSubtype(value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Returns the associated palette collections.
        /// </summary>
        public IEnumerable<Envoy> AssociatedPalettes
        {
            get { return ComponentConfiguration.AssociatedPalettes; }
        }

        /// <summary>
        /// This indicates whether the given <see cref="Envoy"/> is referenced as a top level file.
        /// </summary>
        /// <param name="envoy">The <see cref="Envoy"/> that is being checked for being referenced as a top level file.</param>
        /// <returns>True if the file is a top level file, and false if the file is not a top level file or is not owned by the configuration select in the component editor.</returns>
        public bool IsTopLevel(Envoy envoy)
        {
            return ComponentConfiguration.IsTopLevelEnvoy(envoy);
        }

        /// <summary>
        /// This indicates whether the given <see cref="Envoy"/> is referenced as a exported file.
        /// </summary>
        /// <param name="envoy">The <see cref="Envoy"/> that is being checked for being referenced as a exported file.</param>
        /// <returns>True if the file is a exported file, and false, if the file is not a exported file or is not owned by the configuration select in the component editor.</returns>
        public bool IsExported(Envoy envoy)
        {
            return ComponentConfiguration.IsExportedEnvoy(envoy);
        }

        /// <summary>
        /// This indicates whether the given <see cref="Envoy"/> is referenced as a always included file.
        /// </summary>
        /// <param name="envoy">The <see cref="Envoy"/> that is being checked for being referenced as a always included file.</param>
        /// <returns>True if the file is a always included file, and false, if the file is not a always included file or is not owned by the configuration select in the component editor.</returns>
        public bool IsAlwaysIncluded(Envoy envoy)
        {
            return ComponentConfiguration.IsAlwaysIncludedEnvoy(envoy);
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Changes on elements that are not rooted, such as ones being removed, raise no view
            // notices.
            if (!modelElement.Rooted) return;
            if (propertyName == nameof(ComponentConfiguration.Name))
            {
                NotifyPropertyChanged(nameof(ConfigurationName));
            }
            if (propertyName == ComponentConfiguration.ComponentSubtypeIdentifierPropertyName)
            {
                NotifyPropertyChanged(nameof(ComponentSubtype));
            }
        }

        /// <summary>
        /// Gets the commands for the View Model.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // Create the config pane - right rail
            using (context.AddConfigurationPaneContent())
            {
                // Symbol editing appears only while the feature toggle is on; the same check
                // guards the document view.
                if (FeatureToggles.ComponentEditorFeatureToggles.IsConditionalCompileSymbolEditingEnabled)
                {
                    CompilerSymbolTable.AddConfigurationPaneContent(context);
                }
                using (context.AddGroup(AssociatedPaletteConfigurationGroup))
                {
                    ComponentCommandUtilities.CreatePaletteConfigurationPaneContent(context, this);
                }
                using (context.AddGroup(ComponentSubtypeOptionsGroup))
                {
                    // A configuration without a subtype shows an empty subtype group.
                    ComponentSubtype?.AddRightRailContent(context, ComponentConfiguration);
                }
            }
        }

        /// <summary>
        /// Creates the command content for configuration view model shown in the document view.
        /// </summary>
        /// <param name="context">The context associated with creating command visuals.</param>
        public void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            // Add name and change component subtype commands
            context.Add(ChangeComponentSubtypeCommand.SetParameter(PopulateComponentSubtypeChoices()), ComboBoxItemFactory.ForConfigurationPane);

            if (FeatureToggles.ComponentEditorFeatureToggles.IsConditionalCompileSymbolEditingEnabled)
            {
                CompilerSymbolTable.AddConfigurationPaneContent(context);
            }
            ComponentCommandUtilities.CreatePaletteConfigurationPaneContent(context, this);
            ComponentSubtype?.AddRightRailContent(context, ComponentConfiguration);
        }

        /// <summary>
        /// Adds the document header content to the given document control.
        /// </summary>
        /// <param name="context">Current Context.</param>
        public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
        {
            using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, new GridLayoutFactory() { NumberOfRows = 1, NumberOfColumns = 1 }))
            {
                using (context.AddGroup(ConfigurationPaneCommands.HeaderCommand, GridLayoutFactory.ForConfigurationPaneHeader))
                {
                    context.AddHeaderIconCommand(IconCommand);
                    context.Add(TopLabelPlaceholderCommand, new StaticTextFactory { Text = EditConfigurationNameCommand.LabelTitle, CreateLabel = false, TextVerticalAlignment = System.Windows.VerticalAlignment.Center });
                    context.Add(EditConfigurationNameCommand, new TextBoxFactory { CreateLabel = false });
                    context.Add(BottomLabelPlaceholderCommand, new StaticTextFactory { Text = ChangeComponentSubtypeCommand.LabelTitle, CreateLabel = false, TextVerticalAlignment = System.Windows.VerticalAlignment.Center });
                    context.Add(ChangeComponentSubtypeCommand.SetParameter(PopulateComponentSubtypeChoices()), new ChoiceComboBoxFactory { CreateLabel = false });
                }
            }
        }

        private static void ExecuteEditConfigurationName(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The command allows no multiple selection, so the first configuration in the
            // selection is the one renamed.
            selection.OfType<ComponentConfigurationViewModel>().First().ConfigurationName = TextCommandParameter.GetText(parameter);
        }

        private static bool CanExecuteEditConfigurationName(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var parameterOwner = selection.OfType<ComponentConfigurationViewModel>().FirstOrDefault();
            if (parameterOwner != null)
            {
                // Fills the text box with the current name each time the command state is queried.
                TextCommandParameter.SetText(parameter, parameterOwner.ConfigurationName);
                return true;
            }
            return false;
        }

        private static void ExecuteChangeComponentSubtype(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var parameterOwner = selection.OfType<ComponentConfigurationViewModel>().First();
            var choiceParameter = (ChoiceCommandParameter)parameter;
            parameterOwner.ComponentSubtype = (IComponentSubtype)choiceParameter.Chosen;
            // Other parts depend on the subtype, so the command content is rebuilt after a change.
            site.RefreshCommandContent();
        }

        private static bool CanExecuteChangeComponentSubtype(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var parameterOwner = selection.OfType<ComponentConfigurationViewModel>().FirstOrDefault();
            if (parameterOwner != null)
            {
                ((ChoiceCommandParameter)parameter).Chosen = parameterOwner.ComponentSubtype;
                return true;
            }
            return false;
        }

        internal ChoiceCommandParameter PopulateComponentSubtypeChoices()
        {
            // The subtypes offered depend on the target that owns the configuration's file as well
            // as the component type.
            var scope = ComponentConfiguration.ElementServices.ReferencingEnvoy.GetOwningTrueTargetScope();
            var choices = from choice in ComponentSubtypeHelpers.GetComponentSubtypesSupportedOnTarget(Host, ComponentViewModel.ComponentType, scope)
                          select new ChoiceCommandParameterChoice(choice.Value, PlatformImage.NullImage, choice.Value.DisplayName);
            return new ChoiceCommandParameter()
            {
                Choices = choices,
                Parameter = this,
            };
        }

        internal void RefreshView()
        {
            NotifyPropertyChanged(nameof(IsInEdit));
            NotifyPropertyChanged(nameof(ConfigurationName));
            NotifyPropertyChanged(nameof(LargeIconUri));
            NotifyPropertyChanged(nameof(IconDataSource));
        }

        /// <summary>
        /// Removes the palette supplied envoy from the configuration, project, and disk.
        /// </summary>
        /// <param name="paletteEnvoy">The palette envoy to be removed.</param>
        internal void RemoveAssociatedPalette(Envoy paletteEnvoy)
        {
            // A null envoy is ignored and nothing is removed.
            if (paletteEnvoy != null)
            {
                // Remove the .gpal from its owning configuration
                using (var transaction = TransactionManager.BeginTransaction("Remove .gpal from its owning configuration and from project, and from disk."))
                {
                    // The order is configuration, then project, then disk; only the configuration
                    // change is inside the transaction, so undo does not restore the project entry
                    // or the file.
                    ComponentConfiguration.RemoveAssociatedPalette(paletteEnvoy);

                    transaction.Commit();
                }

                // remove it from the project
                paletteEnvoy.RemoveFromProject();

                // delete it from the disk
                paletteEnvoy.GetStorageManager().DeleteEnvoy(paletteEnvoy, PlatformDispatcher.EmptyDispatcher);
            }
        }

        private ResourceUri LargeIconUri
        {
            get
            {
                return new ResourceUri(typeof(ComponentConfigurationViewModel), IconResourcePath + LocalizationHelpers.NotLocalized(@"_32x32.png"));
            }
        }

        /// <summary>
        /// Returns the icon resource path for the parent component's source file.
        /// </summary>
        private string IconResourcePath
        {
            // With no referencing envoy the path is empty, so the icon names fall back to just the
            // size suffix, for example "_32x32.png".
            get { return ComponentViewModel.ComponentDefinition.ReferencingEnvoy?.GetComponentIconResourcePath() ?? string.Empty; }
        }

        /// <summary>
        /// Return the Small Icon (16x16) for the configuration.
        /// </summary>
        public string SmallImageSource
        {
            get { return ResourceHelpers.MakeResourceString(typeof(ComponentConfigurationViewModel), IconResourcePath + LocalizationHelpers.NotLocalized(@"_16x16.png")); }
        }

        /// <summary>
        /// The large icon source to use for generating thumbnail icons and previewing in DSTM.
        /// </summary>
        RenderDataCollection IProvideIconData.IconDataSource
        {
            get
            {
                var iconData = new ViewModelIconData(this)
                {
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center,
                    ImageUri = LargeIconUri
                };
                return new RenderDataCollection(iconData.ToEnumerable());
            }
        }

        /// <summary>
        /// This is just here because IProvideIconData has a method called Name. Display name was not used because it could be localized.
        /// </summary>
        string IProvideIconData.Name
        {
            // Uses the configuration name and not a display name, because a display name could be
            // localized.
            get { return ConfigurationName; }
        }
    }
}
