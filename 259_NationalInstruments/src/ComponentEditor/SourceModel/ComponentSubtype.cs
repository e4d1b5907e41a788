using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// This class provides the interface for specifying the different capabilities of
    /// each type of component (Hybrid, Palette, Statechart, but extensible) and provide
    /// extension and customization for anything related to the component subtype.
    /// </summary>
    public abstract class ComponentSubtype : IComponentSubtype
    {
        /// <summary>
        /// Gets the semantic properties for the component subtype, that is the properties
        /// that govern how the component editor handles the component subtype.
        /// This is data-driven and defined by each extension in code.
        /// </summary>
        /// <value>
        /// The component subtype semantic properties.
        /// </value>
        public abstract IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties { get; }

        /// <summary>
        /// Gets the type of the component supported by the component subtype.
        /// </summary>
        /// <value>
        /// The type of the component.
        /// </value>
        public abstract ComponentType ComponentType { get; }

        /// <summary>
        /// A unique name that represents the component subtype in the component editor.
        /// This name is the component semantic configuration file name.
        /// </summary>
        public abstract string XmlName { get; }

        /// <summary>
        /// Adds the component subtype-specific commands.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="componentConfiguration">The component configuration.</param>
        public abstract void AddRightRailContent(ICommandPresentationContext context, ComponentConfiguration componentConfiguration);

        /// <summary>
        /// The the document type for the ComponentFeatures file.
        /// </summary>
        /// <value>
        /// The document type.
        /// </value>
        public abstract IDocumentType CustomPropertiesDocument { get; }

        /// <summary>
        /// Creates the component subtype's override for the <see cref="IProvideComponentProperties"/> service leveraged
        /// by features such as Source Control to determine included files for a given CED.
        /// </summary>
        /// <returns>The Component Subtype's Provide Component Properties Service.</returns>
        public abstract IProvideComponentProperties CreateComponentSubtypeProperties();

        /// <summary>
        /// Initializes any subtype specific properties. Will be called once when the
        /// Component Definition is first loaded.
        /// </summary>
        public abstract void Init(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Cleans up any subtype specific properties. Will be called when the
        /// Component Definition is closed.
        /// </summary>
        public abstract void Cleanup(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Gets a value indicating whether this <see cref="ComponentSubtype"/> supports user defined compiler symbols.
        /// </summary>
        public abstract bool SupportsUserDefinedCompilerSymbols { get; }

        /// <summary>
        /// Adds the component subtype-specific component symbols.
        /// </summary>
        /// <param name="symbolTable">The symbol table used to store the extra symbols.</param>
        /// <param name="componentDefinitionEnvoy">The envoy for the Component Definition item.</param>
        protected abstract void AddComponentSubtypeSpecificComponentSymbols(SymbolTable symbolTable, Envoy componentDefinitionEnvoy);

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public string DisplayName
        {
            // Display name, cardinalities, platform and export checks all forward to the semantic
            // properties, so a subtype changes them through its data rather than by overriding
            // these members.
            get { return ComponentSubtypeSemanticProperties.ComponentSubtypeDisplayName; }
        }

        /// <summary>
        /// Gets the export cardinality.
        /// </summary>
        /// <value>
        /// The export cardinality.
        /// </value>
        public ComponentCardinality ExportCardinality
        {
            get { return ComponentSubtypeSemanticProperties.ExportCardinality; }
        }

        /// <summary>
        /// Gets the Top-Level cardinality.
        /// </summary>
        /// <value>
        /// The Top-Level cardinality.
        /// </value>
        public ComponentCardinality TopLevelCardinality
        {
            get { return ComponentSubtypeSemanticProperties.TopLevelCardinality; }
        }

        /// <summary>
        /// Gets a value indicating whether this component subtype supports creation of custom palette file.
        /// </summary>
        public virtual bool SupportsPaletteFileCreation { get { return false; } }

        /// <summary>
        /// Returns the file types that are supported as additions to the component definition.
        /// </summary>
        /// <value>
        /// The file types that are supported as additions to the component definition.
        /// </value>
        public virtual IEnumerable<BindingKeyword> SupportedFileTypes
        {
            // Empty by default, so a subtype that does not override this supports no additional
            // file types.
            get { return Enumerable.Empty<BindingKeyword>(); }
        }

        /// <summary>
        /// Determines whether the component editor definition supports the specified platform.
        /// </summary>
        /// <param name="platformXName">Name of the platform XML.</param>
        /// <returns>
        ///   <c>true</c> if the component editor definition supports the specified platform and should be exported to that
        ///   platform; otherwise, <c>false</c>.
        /// </returns>
        public bool SupportsPlatform(XName platformXName)
        {
            // Decides whether the definition is exported to the named platform, not only whether
            // it is shown.
            return ComponentSubtypeSemanticProperties.SupportsPlatform(platformXName);
        }

        /// <summary>
        /// Determines whether the model definition can be exported.
        /// </summary>
        /// <param name="modelDefinitionType">Type of the model definition.</param>
        /// <returns>Whether the model definition can be exported.</returns>
        public bool CanBeExported(BindingKeyword modelDefinitionType)
        {
            return ComponentSubtypeSemanticProperties.CanBeExported(modelDefinitionType);
        }

        /// <summary>
        /// Determines whether the model definition can be a Top-Level item.
        /// </summary>
        /// <param name="modelDefinitionType">Type of the model definition.</param>
        /// <returns>Whether the model definition can be a Top-Level item.</returns>
        public bool CanBeTopLevel(BindingKeyword modelDefinitionType)
        {
            return ComponentSubtypeSemanticProperties.CanBeTopLevel(modelDefinitionType);
        }

        /// <summary>
        /// Determines whether the model definition can be always included.
        /// </summary>
        /// <param name="modelDefinitionType">Type of the model definition.</param>
        /// <returns>Whether the model definition can be always included.</returns>
        public bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType)
        {
            return ComponentSubtypeSemanticProperties.CanBeAlwaysIncluded(modelDefinitionType);
        }

        /// <summary>
        /// Adds right rail content for items in the Build view
        /// Derived classes which override this should call the base implementation also.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="itemProperties">The item properties for the item being shown in the right rail</param>
        /// <param name="associatedEnvoy">The envoy being shown in the right rail</param>
        public virtual void AddRightRailContentForItem(ICommandPresentationContext context, ComponentItemProperties itemProperties, Envoy associatedEnvoy)
        { }

        /// <summary>
        /// Gets the dependency export configuration changes from the specified model transaction.
        /// </summary>
        /// <param name="componentConfiguration">The ComponentConfiguration.</param>
        /// <param name="e">The transaction event arguments.</param>
        /// <returns>
        /// A collection with the item unique names that will affect the export configuration.
        /// </returns>
        public virtual IEnumerable<string> GetDependencyExportChangesFromTransaction(ComponentConfiguration componentConfiguration, TransactionEventArgs e)
        {
            // Empty by default, meaning no transaction is treated as changing the dependency
            // export configuration.
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Gets the compiler symbol table for the Component.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The Component Definition Envoy.</param>
        /// <returns>The compiler symbol table for the Component.</returns>
        public IReadOnlySymbolTable GetComponentSymbolTable(Envoy componentDefinitionEnvoy)
        {
            // The table is built fresh on each call, so callers never share or mutate a cached
            // instance.
            var symbolTable = SymbolTable.Create();

            // Configuration symbols go in before the subtype's own symbols, so a subtype adds to
            // the user-defined set rather than being added to by it.
            AddComponentConfigurationCompilerSymbols(symbolTable, componentDefinitionEnvoy);

            // This hook is what separates the component table from the member table; members never
            // receive subtype-specific symbols.
            AddComponentSubtypeSpecificComponentSymbols(symbolTable, componentDefinitionEnvoy);

            return symbolTable;
        }

        /// <summary>
        /// Gets the compiler symbol table for the member of the Component.
        /// </summary>
        /// <param name="componentDefinitionEnvoy">The Component Definition Envoy.</param>
        /// <returns>The compiler symbol table for the member of the Component.</returns>
        public IReadOnlySymbolTable GetMemberSymbolTable(Envoy componentDefinitionEnvoy)
        {
            // Members get only the user-defined configuration symbols, and nothing from the
            // subtype hook.
            var symbolTable = SymbolTable.Create();

            AddComponentConfigurationCompilerSymbols(symbolTable, componentDefinitionEnvoy);

            return symbolTable;
        }

        /// <summary>
        /// Extended method to execute any custom or unique behavior that should be performed after the
        /// specified file Envoy is removed from the CED. This method is called after the envoy is removed and
        /// the restored CED has processed all other post-restore callbacks.
        /// </summary>
        /// <param name="componentEnvoy">The component envoy.</param>
        /// <param name="deletedEnvoy">The removed envoy.</param>
        public virtual void OnFileRemoved(Envoy componentEnvoy, Envoy deletedEnvoy)
        { }

        /// <summary>
        /// Extended method to execute any custom or unique behavior that should be performed after the
        /// specified file Envoy has been refactored for the CED. This method is called after the envoy
        /// reference is updated and the restored CED has processed all other post-restore callbacks.
        /// </summary>
        /// <param name="componentEnvoy">The component envoy.</param>
        /// <param name="originalEnvoyBeforeRefactor">The original envoy that was used to configure the exclusion settings.</param>
        /// <param name="newEnvoyForRefactor">The new CED with references that were refactored from the deleted CED.</param>
        public virtual void OnFileRefactored(Envoy componentEnvoy, Envoy originalEnvoyBeforeRefactor, Envoy newEnvoyForRefactor)
        { }

        /// <summary>
        /// Add any user defined compiler symbols from the Compiler Symbol Table to this symbol table.
        /// </summary>
        /// <param name="symbolTable">The compiler symbol table used to store the extra symbols.</param>
        /// <param name="componentDefinitionEnvoy">The envoy for the Component Definition item.</param>
        private void AddComponentConfigurationCompilerSymbols(SymbolTable symbolTable, Envoy componentDefinitionEnvoy)
        {
            // The active configuration is read through the envoy each time, so symbols follow
            // whichever configuration is currently active.
            var componentConfiguration = componentDefinitionEnvoy.GetActiveComponentConfiguration();
            // User-defined symbols are added only when the subtype opts in and a compiler symbol
            // table exists; otherwise the table is left as it was and no error is raised.
            if (SupportsUserDefinedCompilerSymbols && componentConfiguration.CompilerSymbolTable != null)
            {
                // The stored compiler symbol table is converted first because its type is not the
                // table being filled here.
                symbolTable.AddRange(componentConfiguration.CompilerSymbolTable.ConvertToSymbolTable());
            }
        }
    }
}
