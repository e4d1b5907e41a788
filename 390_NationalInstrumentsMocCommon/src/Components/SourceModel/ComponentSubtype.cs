using Foundation;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Base class for all component subtype types.
    /// </summary>
    public abstract class ComponentSubtype : IComponentSubtype, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// XmlName
        /// </summary>
        public abstract string XmlName { get; }

        /// <summary>
        /// Component type of the component subtype
        /// </summary>
        public abstract ComponentType ComponentType { get; }

        /// <summary>
        /// Backing object to provide semantic properties for this component subtype
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Returns an object that provides semantic properties about the component subtype
        /// </summary>
        public abstract NationalInstruments.Dfir.Component.IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties { get; }

        /// <summary>
        /// Returns an object that provides the various subtype specific properties.
        /// </summary>
        public abstract IProvideComponentProperties CreateComponentSubtypeProperties();

        /// <summary>
        /// <see cref="NationalInstruments.Dfir.Component.IComponentSubtypeSemanticProperties.DisplayName"/>
        /// </summary>
        public string DisplayName => ComponentSubtypeSemanticProperties.ComponentSubtypeDisplayName;

        /// <inheritdoc />
        public bool SupportsPlatform(System.Xml.Linq.XName platformXName) => ComponentSubtypeSemanticProperties.SupportsPlatform(platformXName);

        /// <inheritdoc />
        public bool CanBeExported(BindingKeyword modelDefinitionType) => ComponentSubtypeSemanticProperties.CanBeExported(modelDefinitionType);

        /// <inheritdoc />
        public bool CanBeTopLevel(BindingKeyword modelDefinitionType) => ComponentSubtypeSemanticProperties.CanBeTopLevel(modelDefinitionType);

        /// <inheritdoc />
        public bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType) => ComponentSubtypeSemanticProperties.CanBeAlwaysIncluded(modelDefinitionType);

        /// <summary>
        /// <see cref="NationalInstruments.Dfir.Component.IComponentSubtypeSemanticProperties.ExportCardinality"/>
        /// </summary>
        public NationalInstruments.Dfir.Component.ComponentCardinality ExportCardinality => ComponentSubtypeSemanticProperties.ExportCardinality;

        /// <summary>
        /// <see cref="NationalInstruments.Dfir.Component.IComponentSubtypeSemanticProperties.TopLevelCardinality"/>
        /// </summary>
        public NationalInstruments.Dfir.Component.ComponentCardinality TopLevelCardinality => ComponentSubtypeSemanticProperties.TopLevelCardinality;

        /// <summary>
        /// Gets a list of the file extensions that the component subtype supports.
        /// The element editor for these components will be visible when a file with one of these extensions is opened.
        /// </summary>
        /// <remarks>This list may add to, but should not remove, the file extensions provided by <see cref="ComponentSubtypeHelpers.GetSupportedModelDefinitionTypesForComponentSubtype(ICompositionHost, string)"/>.</remarks>
        public virtual IEnumerable<BindingKeyword> SupportedFileTypes => _supportedFileTypes.Value;

        /// <summary>
        /// Initializes the component subtype, given the provided <see cref="ComponentConfiguration"/>.
        /// </summary>
        /// <param name="componentConfiguration">Represents the current ComponentConfiguration</param>
        public abstract void Initialize(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Cleans up the component subtype, given the provided <see cref="ComponentConfiguration"/>.
        /// </summary>
        /// <param name="componentConfiguration">Represents the current ComponentConfiguration</param>
        public abstract void Cleanup(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Gets all dependency paths contained within the transaction.
        /// </summary>
        public virtual IEnumerable<string> GetDependencyExportChangesFromTransaction(
            ComponentConfiguration componentConfiguration,
            TransactionEventArgs e)
        {
            // By default a transaction reports no dependency export changes; subtypes override
            // this when their members can change exported dependencies.
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Gets the symbol table of the parent Component for a component member envoy.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The component definition envoy to retrieve the symbol table for.</param>
        /// <returns>A readonly symbol table representing the parent Component of the member envoy.</returns>
        public IReadOnlySymbolTable GetComponentSymbolTable(Envoy componentDefinitionEnvoy)
        {
            // Each call builds a fresh table, so callers may hold the result without it changing
            // under later configuration edits.
            SymbolTable symbolTable = SymbolTable.Create();
            // Configuration symbols go in first and subtype-specific symbols after them, so the
            // subtype sees the configuration symbols already present when it adds its own.
            AddComponentConfigurationCompilerSymbols(symbolTable, componentDefinitionEnvoy);
            AddComponentSubtypeSpecificComponentSymbols(symbolTable, componentDefinitionEnvoy);

            return symbolTable;
        }

        /// <summary>
        /// Gets the symbol table of the parent Component for a component member envoy.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The component definition envoy to retrieve the symbol table for.</param>
        /// <returns>A readonly symbol table representing the parent Component of the member envoy.</returns>
        public IReadOnlySymbolTable GetMemberSymbolTable(Envoy componentDefinitionEnvoy)
        {
            // Unlike GetComponentSymbolTable, members get only the configuration symbols, never
            // the subtype-specific component symbols.
            SymbolTable symbolTable = SymbolTable.Create();
            AddComponentConfigurationCompilerSymbols(symbolTable, componentDefinitionEnvoy);

            return symbolTable;
        }

        /// <summary>
        /// Notification that a file in the component has been removed.
        /// </summary>
        /// <param name="componentEnvoy">The component definition envoy</param>
        /// <param name="deletedEnvoy">The envoy of the member of the component that has been deleted</param>
        public virtual void OnFileRemoved(Envoy componentEnvoy, Envoy deletedEnvoy)
        {
        }

        /// <summary>
        /// Notification that a file envoy in the component has been renamed or moved.
        /// This is called before the operation is executed, so no model changes have occurred.
        /// </summary>
        /// <param name="componentEnvoy">The component definition envoy</param>
        /// <param name="originalEnvoyBeforeRefactor">The envoy of the member of the component before it was moved or renamed.</param>
        /// <param name="newEnvoyForRefactor">The new envoy that will correspond to the member of the component after it is moved or renamed.</param>
        public virtual void OnFileRefactored(Envoy componentEnvoy, Envoy originalEnvoyBeforeRefactor, Envoy newEnvoyForRefactor)
        {
        }

        /// <summary>
        /// Defines whether a subtype supports the palette file toggle.
        /// </summary>
        public virtual bool SupportsPaletteFileCreation => false;

        /// <summary>
        /// Additional binding keywords applicable to this component subtype
        /// </summary>
        public virtual IEnumerable<BindingKeyword> AdditionalBindingKeywords => Enumerable.Empty<BindingKeyword>();

        /// <summary>
        /// Whether or not the subtype supports user-defined compiler symbols.
        /// </summary>
        public abstract bool SupportsUserDefinedCompilerSymbols { get; }

        /// <summary>
        /// Adds user defined compiler symbols to the provided symbol table.
        /// </summary>
        /// <param name="symbolTable">Symbol table to update with compiler symbols.</param>
        /// <param name="componentDefinitionEnvoy">Component definition envoy to gather compiler symbol information from.</param>
        private void AddComponentConfigurationCompilerSymbols(
            SymbolTable symbolTable,
            Envoy componentDefinitionEnvoy)
        {
            // Can be null when the envoy is not rooted, is under the null target, or has no owning
            // component definition.
            var componentConfiguration = componentDefinitionEnvoy.GetActiveComponentConfiguration();

            // Symbols are added only when the subtype opts in and the configuration carries a
            // symbol table; otherwise the table stays as it was.
            if (SupportsUserDefinedCompilerSymbols && componentConfiguration?.CompilerSymbolTable != null)
            {
                symbolTable.AddRange(componentConfiguration.CompilerSymbolTable.ConvertToSymbolTable());
            }
        }

        /// <summary>
        /// Called after configuration symbols are added, on the same table, for every component
        /// symbol table request.
        /// </summary>
        protected abstract void AddComponentSubtypeSpecificComponentSymbols(
            SymbolTable symbolTable, Envoy componentDefinitionEnvoy);

        /// <summary>
        /// Runs once MEF has set Host, so the semantic properties object receives its imports from
        /// the same container before any of its values are read.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // DisplayName, ExportCardinality and TopLevelCardinality all read this object, so its
            // imports must be satisfied before they are used.
            Host.SatisfyImportsOnce(ComponentSubtypeSemanticProperties);
        }

        protected ComponentSubtype()
        {
            // Deferred because Host and the abstract XmlName are not usable inside the base
            // constructor; ToList makes the query run once and be cached.
            _supportedFileTypes = new Lazy<IEnumerable<BindingKeyword>>(
                 () => ComponentSubtypeHelpers.GetSupportedModelDefinitionTypesForComponentSubtype(Host, XmlName).ToList());
        }

        private Lazy<IEnumerable<BindingKeyword>> _supportedFileTypes;
    }
}
