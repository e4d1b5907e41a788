using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Base class for subtypes that support building native GLLs or DLLs
    /// </summary>
    public abstract class NativeBuildableComponentSubtype : BuildableComponentSubtype
    {
        /// <summary>
        /// The set of file types that can be in a target-buildable component.
        /// </summary>
        private static readonly List<BindingKeyword> _nativeTargetBuildableFileTypes = new List<BindingKeyword>
        {
            MenuDefinition.ModelDefinitionTypeEnvoyKeyword,
            (BindingKeyword)"NationalInstruments.SourceModel.PaletteDocument",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.AnalogInput",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.AnalogOutput",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.CounterInput",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.CounterOutput",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.DigitalInput",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.DigitalOutput",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.Dmm",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.Document.Compiler.AggregateTask",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.Scope",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.Vps",
            (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument",
            (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition",
            (BindingKeyword)"SharedResourceCollection",
            (BindingKeyword)"SharedLibrary",
            (BindingKeyword)"FakeDaqResource",
            (BindingKeyword)"DotNetInterface",
            (BindingKeyword)"MatlabDefinition"
        };

        /// <summary>
        /// Gets the set of file and component definition types whose envoys it's valid to add under a component with this subtype.
        /// </summary>
        public override IEnumerable<BindingKeyword> SupportedFileTypes => _nativeTargetBuildableFileTypes;
        
        #region BuildableComponentSubtype

        /// <inheritdoc/>
        public override bool SupportsBuildMonitorApi => true;

        /// <inheritdoc/>
        protected override void AddComponentSubtypeSpecificComponentSymbols(
            SymbolTable symbolTable,
            Envoy componentDefinitionEnvoy)
        {
            // DiskPath is the only symbol this subtype adds. Its value is the same path that
            // CreateBuildId uses, so the symbol and the build id always name the same file.
            AddDiskPathToSymbolTable(symbolTable, componentDefinitionEnvoy);
        }
        #endregion

        /// <summary>
        /// Adds the DiskPath symbol, set to the location of the output component file, to the symbol table
        /// </summary>
        internal void AddDiskPathToSymbolTable(SymbolTable symbolTable, Envoy componentDefinitionEnvoy)
        {
            // The path comes from the active configuration, so switching configurations changes
            // DiskPath.
            var componentConfiguration = componentDefinitionEnvoy.GetActiveComponentConfiguration();
            var outputFilePath = GetOutputTopLevelFilePath(componentConfiguration);
            symbolTable.Add(new Symbol("DiskPath", outputFilePath));
        }

        /// <summary>
        /// Returns a path to the location of the output component file, used to set the DiskPath symbol
        /// </summary>
        public override string GetOutputTopLevelFilePath(ComponentConfiguration componentConfiguration)
        {
            var definition = componentConfiguration.ComponentDefinition;
            var componentFileName = definition.ComponentName + GetOutputFileExtension(componentConfiguration);

            // When the new GLL dependency layout toggle is on, the output file sits in a folder
            // with the file's own name. For component Foo with extension ".gll", the path is
            // <out>\Foo.gll\Foo.gll with the toggle on and <out>\Foo.gll with it off.
            return ComponentEditorFeatureToggles.IsNewGllDependencyLayoutEnabled
                ? Core.IO.LongPath.Combine(componentConfiguration.GetOutputDirectory(), componentFileName, componentFileName)
                : Core.IO.LongPath.Combine(componentConfiguration.GetOutputDirectory(), componentFileName);
        }

        /// <inheritdoc/>
        public override BuildId CreateBuildId(ComponentConfiguration componentConfiguration)
        {
            // The build id is keyed on the output path, so flipping the layout toggle also changes
            // the id for the same configuration.
            var outputFilePath = GetOutputTopLevelFilePath(componentConfiguration);
            return new BuildId(XmlName, outputFilePath);
        }

        /// <summary>
        /// Gets the output file extension for the component configuration.
        /// </summary>
        protected abstract string GetOutputFileExtension(ComponentConfiguration componentConfiguration);

    }
}
