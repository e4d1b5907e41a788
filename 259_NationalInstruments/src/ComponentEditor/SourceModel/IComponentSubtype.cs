using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Determines the behavior of an explicit component. This interface is implemented by
    /// modules and can be extended by anyone wishing to provide new explicit component types.
    /// </summary>
    public interface IComponentSubtype
    {
        /// <summary>
        /// The semantic properties of the component.
        /// </summary>
        IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties { get; }

        /// <summary>
        /// The user visible designation of the explicit component.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// The identifier that links components in the package format.
        /// </summary>
        string XmlName { get; }

        /// <summary>
        /// Component behavior.
        /// </summary>
        ComponentType ComponentType { get; }

        /// <summary>
        /// Gets the component cardinality of this component.
        /// </summary>
        ComponentCardinality ExportCardinality { get; }

        /// <summary>
        /// Gets the component cardinality of this component.
        /// </summary>
        ComponentCardinality TopLevelCardinality { get; }

        /// <summary>
        /// Gets this components supported importer/editor types.
        /// </summary>
        IEnumerable<BindingKeyword> SupportedFileTypes { get; }

        /// <summary>
        /// Determines whether a platform is supported.
        /// </summary>
        /// <param name="platformXName">The XML name for the platform.</param>
        /// <returns>True if supported; otherwise false.</returns>
        bool SupportsPlatform(XName platformXName);

        /// <summary>
        /// Determines whether this component subtype is compatible with the give model definition type.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <returns>True if compatible, false otherwise.</returns>
        bool CanBeExported(BindingKeyword modelDefinitionType);

        /// <summary>
        /// Determines whether this component subtype is compatible with the give model definition type.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <returns>True if compatible, false otherwise.</returns>
        bool CanBeTopLevel(BindingKeyword modelDefinitionType);

        /// <summary>
        /// Determines whether this component subtype is compatible with the give model definition type.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <returns>True if compatible, false otherwise.</returns>
        bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType);

        /// <summary>
        /// Adds any component-subtype specific items to the right-rail for the components.
        /// </summary>
        /// <param name="context">The context into which to add the stuff.</param>
        /// <param name="componentConfiguration">The configuration from which to gather contents.</param>
        void AddRightRailContent(ICommandPresentationContext context, ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Adds context menu and right rail items to the command context.
        /// </summary>
        /// <param name="context">The context into which to add the stuff.</param>
        /// <param name="itemProperties">The selected items from which to gather contents.</param>
        /// <param name="associatedEnvoy">The envoy associated with the document that is currently active.</param>
        void AddRightRailContentForItem(ICommandPresentationContext context, ComponentItemProperties itemProperties, Envoy associatedEnvoy);

        /// <summary>
        /// Gets the document type used for the components custom properties.
        /// </summary>
        IDocumentType CustomPropertiesDocument { get; }

        /// <summary>
        /// Factory that yields an <see cref="IProvideComponentProperties"/> interface that provides defaults for the component.
        /// </summary>
        /// <returns>The <see cref="IProvideComponentProperties"/> interface for this type of component.</returns>
        IProvideComponentProperties CreateComponentSubtypeProperties();

        /// <summary>
        /// Gets a list of target names that should be reset when the component configuration changes.
        /// </summary>
        /// <param name="componentConfiguration">The configuration of this component.</param>
        /// <param name="e">The transaction event arguments from the component configuration.</param>
        /// <returns>Returns a list of target export names that should be reset when the component configuration changes.</returns>
        IEnumerable<string> GetDependencyExportChangesFromTransaction(ComponentConfiguration componentConfiguration, TransactionEventArgs e);

        /// <summary>
        /// Initializes the component configuration for this subtype.
        /// </summary>
        /// <param name="componentConfiguration">The configuration of this component.</param>
        void Init(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Performs clean-up for the component configuration for this subtype.
        /// </summary>
        /// <param name="componentConfiguration">The configuration of this component.</param>
        void Cleanup(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Gets the symbol table for the component.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The envoy for the component definition file.</param>
        /// <returns>The component symbol table.</returns>
        IReadOnlySymbolTable GetComponentSymbolTable(Envoy componentDefinitionEnvoy);

        /// <summary>
        /// Gets the symbol table for the component members.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The envoy for the component definition file.</param>
        /// <returns>The component member symbol table.</returns>
        IReadOnlySymbolTable GetMemberSymbolTable(Envoy componentDefinitionEnvoy);

        /// <summary>
        /// Gets a value indicating if this subtype supports user-defined compiler symbols in the Description/Properties editor.
        /// </summary>
        bool SupportsUserDefinedCompilerSymbols { get; }

        /// <summary>
        /// Gets whether the a palette file should be created when a new component model is added to a palette.
        /// </summary>
        bool SupportsPaletteFileCreation { get; }

        /// <summary>
        /// Called when a text file is removed from the component.
        /// </summary>
        /// <param name="componentEnvoy">The envoy for the component definition file.</param>
        /// <param name="deletedEnvoy">The envoy for the file being deleted.</param>
        void OnFileRemoved(Envoy componentEnvoy, Envoy deletedEnvoy);

        /// <summary>
        /// Called when a text file pointed by the component definition is refactored.
        /// </summary>
        /// <param name="componentEnvoy">The envoy for the component definition file.</param>
        /// <param name="originalEnvoyBeforeRefactor">The original envoy for the file that is being refactored.</param>
        /// <param name="newEnvoyForRefactor">The new envoy of the file that has been refactored.</param>
        void OnFileRefactored(Envoy componentEnvoy, Envoy originalEnvoyBeforeRefactor, Envoy newEnvoyForRefactor);
    }
}
