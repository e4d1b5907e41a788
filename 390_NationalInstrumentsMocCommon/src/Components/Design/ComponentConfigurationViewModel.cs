using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Represents a <see cref="ComponentConfiguration"/>'s view model.
    /// </summary>
    public class ComponentConfigurationViewModel :
        ElementViewModel,
        IProvideIconData
    {
        private UserDefinedCompilerSymbolTableViewModel _symbolTableViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentConfigurationViewModel"/> class.
        /// </summary>
        /// <param name="configuration">The corresponding <see cref="ComponentConfiguration"/>.</param>
        public ComponentConfigurationViewModel(ComponentConfiguration configuration)
            : base(configuration)
        {
        }

        /// <summary>
        /// Gets the corresponding configuration.
        /// </summary>
        public ComponentConfiguration ComponentConfiguration => (ComponentConfiguration)Model;

        /// <summary>
        /// Gets the parent <see cref="ComponentViewModel"/>.
        /// </summary>
        /// <value>The parent <see cref="ComponentViewModel"/>.</value>
        public ComponentViewModel ComponentViewModel => (ComponentViewModel)ParentViewModel;

        /// <summary>
        /// Gets the <see cref="UserDefinedCompilerSymbolTable"/> view model.
        /// </summary>
        public UserDefinedCompilerSymbolTableViewModel CompilerSymbolTable
        {
            get
            {
                // Created lazily on first access, such as from the configuration pane, and then
                // cached for the life of this view model.
                if (_symbolTableViewModel == null)
                {
                    _symbolTableViewModel = (UserDefinedCompilerSymbolTableViewModel)FindOrCreateChildViewModel(ComponentConfiguration.CompilerSymbolTable);
                }

                return _symbolTableViewModel;
            }
        }

        /// <inheritdoc />
        public override bool Reparentable => false;
        
        /// <inheritdoc />
        public override bool CanCopy => false;

        /// <inheritdoc />
        public override bool CanDelete => false;

        #region Bindable Properties

        /// <summary>
        /// Gets or sets a value indicating whether in edit.
        /// </summary>
        /// <value>
        /// <c>true</c> if [in edit]; otherwise, <c>false</c>.
        /// </value>
        public bool IsInEdit
        {
            get => ComponentViewModel.InEditConfigurationViewModel == this;
            set
            {
                // Setting false is ignored; a configuration leaves edit mode only when another one
                // is put into edit, so exactly one per component is in edit at a time.
                if (value && !IsInEdit)
                {
                    ComponentViewModel.InEditConfigurationViewModel = this;
                    // Only this instance is notified here; the configuration that was previously
                    // in edit is not notified by this setter.
                    NotifyPropertyChanged(nameof(IsInEdit));
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the configuration.
        /// </summary>
        /// <value>The name of the configuration.</value>
        public string ConfigurationName
        {
            get => ComponentConfiguration.Name;
            set
            {
                using (var transaction = TransactionManager.BeginTransaction("Set Configuration Name"))
                {
                    ComponentConfiguration.Name = value;
                    transaction.Commit();
                }

                // Raised directly as well as through ModelPropertyChanged, so the binding updates
                // even when the model reports no change, for example when the value is unchanged.
                NotifyPropertyChanged(nameof(ConfigurationName));
            }
        }

        /// <summary>
        /// Gets and sets the type of the selected component type and corresponding dependent properties
        /// for this <see cref="ComponentConfiguration"/>.
        /// </summary>
        public IComponentSubtype ComponentSubtype
        {
            get => ComponentConfiguration.ComponentSubtype;
            set
            {
                using (var transaction = TransactionManager.BeginTransaction("Set Component Subtype"))
                {
                    ComponentConfiguration.SetComponentSubtype(value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets or sets if the component will get built into a plugin library.
        /// </summary>
        public bool? IsPluginLibrary
        {
            get
            {
                // An unrooted definition gives null, so the bound control shows no definite value
                // instead of reading stale subtype properties.
                if (!ComponentConfiguration.ComponentDefinition.Rooted)
                {
                    return null;
                }

                // Plugin state applies only to G library components whose subtype properties are
                // GLibraryProperties; any other combination reports null.
                if (ComponentConfiguration.ComponentDefinition.ComponentType == ComponentType.G_Library
                    && ComponentConfiguration.ComponentSubtypeProperties is GLibraryProperties libraryProperties)
                {
                    return libraryProperties.IsPlugin;
                }

                return null;
            }
            set
            {
                // Null writes and non-library configurations are ignored, so a null from the
                // getter never round-trips into a change.
                if (ComponentConfiguration.ComponentDefinition.ComponentType == ComponentType.G_Library
                    && value.HasValue
                    && ComponentConfiguration.ComponentSubtypeProperties is GLibraryProperties libraryProperties)
                {
                    using (var transaction = TransactionManager.BeginTransaction("Set Plugin"))
                    {
                        libraryProperties.IsPlugin = value.Value;
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the collection of associated palette file <see cref="Envoy"/>s.
        /// </summary>
        public IEnumerable<Envoy> AssociatedPalettes => ComponentConfiguration.AssociatedPalettes;

        /// <summary>
        /// Returns whether the given file is a top-level view.
        /// </summary>
        /// <remarks>
        /// Top-level views show up in the Project tree.
        /// </remarks>
        public bool IsTopLevel(Envoy envoy)
        {
            return ComponentConfiguration.IsTopLevelEnvoy(envoy);
        }

        /// <summary>
        /// Returns whether the given file is exported.
        /// </summary>
        /// <remarks>
        /// A top-level view's dependencies are also exported, but not shown in the Project tree.
        /// </remarks>
        public bool IsExported(Envoy envoy)
        {
            return ComponentConfiguration.IsExportedEnvoy(envoy);
        }

        /// <summary>
        /// Returns whether the given file is always included.
        /// </summary>
        /// <remarks>
        /// Always included files are also top-level views, so they show up in the Project tree, but are
        /// also exported like dependencies.
        /// </remarks>
        public bool IsAlwaysIncluded(Envoy envoy)
        {
            return ComponentConfiguration.IsAlwaysIncludedEnvoy(envoy);
        }

        #endregion Bindable Properties

        /// <inheritdoc/>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Subtype properties can be null; a child view model is created only when they exist.
            var properties = ComponentConfiguration.ComponentSubtypeProperties;
            if (properties != null)
            {
                // The returned view model is not kept; the call only makes sure the child exists
                // in the view model tree.
                FindOrCreateChildViewModel((Element)properties);
            }
        }

        /// <inheritdoc />
        /// <remarks>
        /// Relays name and subtype changes to the bound properties.
        /// </remarks>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Changes on elements no longer rooted are not relayed, which avoids binding refreshes
            // while an element is being removed.
            if (!modelElement.Rooted)
            {
                return;
            }

            // Compares against the name of this view model's own Name member; the relay assumes
            // that member shares its name with the model property.
            if (propertyName == nameof(Name))
            {
                NotifyPropertyChanged(nameof(ConfigurationName));
            }

            if (propertyName == ComponentConfiguration.ComponentSubtypeIdentifierPropertyName)
            {
                NotifyPropertyChanged(nameof(ComponentSubtype));
            }
        }

        /// <summary>
        /// Shared by every instance; the unique id keeps this group distinct from other
        /// configuration-pane groups in the shell.
        /// </summary>
        private static readonly ICommandEx AssociatedPaletteConfigurationGroup = new ShellRelayCommand
        {
            UniqueId = $"NI.ComponentEditor.ComponentConfiguration:{nameof(AssociatedPaletteConfigurationGroup)}",
            LabelTitle = LocalizedStrings.ComponentConfiguration_AssociatedPaletteConfigurationGroup
        };

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                // The compiler symbol table content is added only when its feature toggle is on;
                // the palette group is always added.
                if (ComponentEditorFeatureToggles.IsConditionalCompileSymbolEditingEnabled)
                {
                    CompilerSymbolTable.AddConfigurationPaneContent(context);
                }

                using (context.AddGroup(AssociatedPaletteConfigurationGroup))
                {
                    ComponentCommandUtilities.CreatePaletteConfigurationPaneContent(context, this);
                }
            }
        }

        /// <summary>
        /// Refreshes the "When In View" category properties in the configuration pane.
        /// </summary>
        internal void RefreshView()
        {
            // Raises every value that depends on the in-edit state, the name or the referencing
            // envoy, so the pane and icons refresh together.
            NotifyPropertyChanged(nameof(IsInEdit));
            NotifyPropertyChanged(nameof(ConfigurationName));
            NotifyPropertyChanged(nameof(LargeIconUri));
            // Uses the interface member's name, because the icon source is implemented explicitly
            // and has no public property of its own.
            NotifyPropertyChanged(nameof(IProvideIconData.IconDataSource));
        }

        /// <summary>
        /// Removes the palette in three steps: from the configuration, from the project, then from
        /// disk. Only the first step runs inside the undo transaction, so undoing restores the
        /// association but not the project item or the deleted file. A null envoy does nothing.
        /// </summary>
        internal void RemoveAssociatedPalette(Envoy paletteEnvoy)
        {
            if (paletteEnvoy is not null)
            {
                using (var transaction = TransactionManager.BeginTransaction("Remove .gpal from its owning configuration and from project, and from disk."))
                {
                    ComponentConfiguration.RemoveAssociatedPalette(paletteEnvoy);
                    transaction.Commit();
                }

                // Project removal and file deletion follow the commit, so the configuration no
                // longer references the palette when the file disappears.
                paletteEnvoy.RemoveFromProject();
                paletteEnvoy.GetStorageManager().DeleteEnvoy(paletteEnvoy, PlatformDispatcher.EmptyDispatcher, null);
            }
        }

        #region IIconProvider Members

        private ResourceUri LargeIconUri => new ResourceUri(typeof(ComponentConfigurationViewModel), LargeIconResourcePath);

        /// <summary>
        /// With no referencing envoy both icon paths are empty strings instead of null.
        /// </summary>
        private string SmallIconResourcePath =>
            ReferencingEnvoy is null
            ? string.Empty
            : ComponentIconPathProvider.GetSmallComponentIconResourcePath(ReferencingEnvoy);

        private string LargeIconResourcePath =>
            ReferencingEnvoy is null
            ? string.Empty
            : ComponentIconPathProvider.GetLargeComponentIconResourcePath(ReferencingEnvoy);

        /// <summary>
        /// Read from the parent component view model, so this throws if the parent is not yet a
        /// ComponentViewModel.
        /// </summary>
        private Envoy ReferencingEnvoy => ComponentViewModel.ComponentDefinition.ReferencingEnvoy;

        /// <inheritdoc cref="IProvideIconData.SmallImageSource" />
        public string SmallImageSource => ResourceHelpers.MakeResourceString(typeof(ComponentConfigurationViewModel), SmallIconResourcePath);

        /// <summary>
        /// Gets the icon data source.
        /// </summary>
        /// <value>The icon data source.</value>
        RenderDataCollection IProvideIconData.IconDataSource => CreateIconDataSource();

        /// <summary>
        /// The icon name follows the configuration name, so a rename changes the shown label as
        /// well.
        /// </summary>
        string IProvideIconData.Name => ConfigurationName;

        /// <summary>
        /// Creates icon data source.
        /// </summary>
        /// <returns>The icon data source.</returns>
        private RenderDataCollection CreateIconDataSource()
        {
            var iconData = new ViewModelIconData(this)
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                ImageUri = LargeIconUri
            };

            // Wraps a single centered large icon as the only render entry.
            return new RenderDataCollection(iconData.ToEnumerable<RenderData>());
        }
        #endregion
    }
}
