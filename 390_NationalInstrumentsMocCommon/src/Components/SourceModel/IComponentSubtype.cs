using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Defines the behavior for a component subtype.
    /// </summary>
    public interface IComponentSubtype
    {
        /// <summary>
        /// Retrieves data that is shared between a specific component subtype and parts of the component represented by
        /// the DFIR. This does not ever return null.
        /// </summary>
        IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties { get; }

        #region Properties

        /// <summary>
        /// Gets the component subtype name used by the UI.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// The component subtype name used when saving as Xml
        /// </summary>
        string XmlName { get; }

        /// <summary>
        /// The component type
        /// </summary>
        ComponentType ComponentType { get; }

        /// <summary>
        /// Export capability of a Component -- how many instances are allowed in export pool.
        /// </summary>
        ComponentCardinality ExportCardinality { get; }

        /// <summary>
        /// Export capability of a Component -- how many instances are allowed in top level.
        /// </summary>
        ComponentCardinality TopLevelCardinality { get; }

        /// <summary>
        /// Gets the set of supported file types this subtype supports.
        /// </summary>
        IEnumerable<BindingKeyword> SupportedFileTypes { get; }

        /// <summary>
        /// Gets the a additional set of binding keywords that must be added to a component before it is saved.
        /// </summary>
        IEnumerable<BindingKeyword> AdditionalBindingKeywords { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Creates an instance of the <see cref="IProvideComponentProperties"/> that this component subype candidate specific.
        /// </summary>
        /// <returns>The created component properties</returns>
        IProvideComponentProperties CreateComponentSubtypeProperties();

        /// <summary>
        /// Called when a transaction occurs.
        /// </summary>
        [Obsolete("This method is unused.")]
        IEnumerable<string> GetDependencyExportChangesFromTransaction(ComponentConfiguration componentConfiguration, TransactionEventArgs e);

        /// <summary>
        /// Initializes a component.
        /// </summary>
        /// <param name="componentConfiguration">The compilation subtype-agnostic configuration of the component being initialized.</param>
        void Initialize(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Cleans up a component.
        /// </summary>
        /// <param name="componentConfiguration">The compilation subtype-agnostic configuration of the component being cleaned up.</param>
        void Cleanup(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Gets the component symbol table for this component subtype.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The envoy for the component definition.</param>
        /// <returns>The symbol table.</returns>
        IReadOnlySymbolTable GetComponentSymbolTable(Envoy componentDefinitionEnvoy);

        /// <summary>
        /// Gets the member symbol table for this component subtype.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The envoy for the component definition.</param>
        /// <returns>The symbol table.</returns>
        IReadOnlySymbolTable GetMemberSymbolTable(Envoy componentDefinitionEnvoy);

        /// <summary>
        /// Indicates whether the component subtype supports user define compiler symbols.
        /// </summary>
        bool SupportsUserDefinedCompilerSymbols { get; }

        /// <summary>
        /// Indicates whether the component subtype supports the ability to create a palette file.
        /// </summary>
        bool SupportsPaletteFileCreation { get; }

        /// <summary>
        /// Performs subtype-specific actions when a file has been removed from a component's ownership list.
        /// </summary>
        void OnFileRemoved(Envoy componentEnvoy, Envoy deletedEnvoy);

        /// <summary>
        /// Performs subtype-specific actions when a file has been refactored.
        /// </summary>
        /// <param name="componentEnvoy">The envoy for the component definition of the component for which the component subtype should perform actions.</param>
        /// <param name="originalEnvoyBeforeRefactor">The envoy before the refactor.</param>
        /// <param name="newEnvoyForRefactor">The envoy after the refactor.</param>
        void OnFileRefactored(Envoy componentEnvoy, Envoy originalEnvoyBeforeRefactor, Envoy newEnvoyForRefactor);

        /// <summary>
        /// Determines whether a platform is supported.
        /// </summary>
        /// <param name="platformXName">The XML name for the platform.</param>
        /// <returns>True if supported; otherwise false.</returns>
        bool SupportsPlatform(System.Xml.Linq.XName platformXName);

        /// <summary>
        /// Determines whether a member of the model definition type can be exported from a component of this subtype.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <returns>True if it can, false otherwise.</returns>
        bool CanBeExported(BindingKeyword modelDefinitionType);

        /// <summary>
        /// Determines whether a member of the model definition type can be a top-level item of a component of this subtype.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <returns>True if it can, false otherwise.</returns>
        bool CanBeTopLevel(BindingKeyword modelDefinitionType);

        /// <summary>
        /// Determines whether a member of the model definition type can be always included in a component of this subtype.
        /// </summary>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <returns>True if it can, false otherwise.</returns>
        bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType);

        #endregion
    }
}
