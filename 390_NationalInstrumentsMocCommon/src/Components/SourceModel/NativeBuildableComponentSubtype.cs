/*
 * An abstract buildable component subtype that leaves only the output file extension to its
 * subclasses. It reports its supported file types as three parts joined together: model definition
 * types the host registers for this subtype, which are looked up lazily, then the base class's
 * types, then a fixed static list. When component symbols are added, it takes the active
 * configuration of the definition envoy, builds the output file path from the component name and
 * the subclass's extension, and records that path as a file symbol under "DiskPath". It supports
 * the build monitor API and reports no debugging support.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    public abstract class NativeBuildableComponentSubtype : BuildableComponentSubtype
    {
        private const string DiskPathSymbolKey = "DiskPath";

        /// <summary>
        /// The lambda reads Host only on the first access of SupportedFileTypes, not during
        /// construction, and ToList materializes the lookup so it runs once per instance.
        /// </summary>
        private readonly Lazy<IEnumerable<BindingKeyword>> _supportedFileTypes;

        public const string NativeBuildableComponentSubtypeIdentifier = "Native Buildable Component";

        protected NativeBuildableComponentSubtype()
        {
            _supportedFileTypes = new Lazy<IEnumerable<BindingKeyword>>(() =>
                {
                    return ComponentSubtypeHelpers.GetSupportedModelDefinitionTypesForComponentSubtype(Host, NativeBuildableComponentSubtypeIdentifier).ToList();
                });
        }

        /// <summary>
        /// Each access builds a fresh concatenation in a fixed order (host types, then base types,
        /// then the static list), and duplicates across the three sources are not removed.
        /// </summary>
        public override IEnumerable<BindingKeyword> SupportedFileTypes => _supportedFileTypes.Value.Concat(base.SupportedFileTypes).Concat(_nativeTargetBuildableFileTypes);

        private static readonly List<BindingKeyword> _nativeTargetBuildableFileTypes = new List<BindingKeyword>()
        {
            MenuDefinition.ModelDefinitionTypeEnvoyKeyword,
            (BindingKeyword)"NationalInstruments.SourceModel.PaletteDocument",
            (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition",
            (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument",
            (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.ProtectedVirtualInstrument",
            (BindingKeyword)"SharedResourceCollection",
            (BindingKeyword)"{http://www.ni.com/LabVIEW.VI}UdrDefinition",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.AnalogInput",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.AnalogOutput",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.CounterInput",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.CounterOutput",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.DigitalInput",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.DigitalOutput",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.Dmm",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.Scope",
            (BindingKeyword)"NationalInstruments.InstrumentFramework.Vps"
        };

        public override bool SupportsBuildMonitorApi => true;
        /// <summary>
        /// The returned text is appended straight to the component name with no separator, so a
        /// name "Foo" and an extension ".bin" give "Foo.bin".
        /// </summary>
        protected abstract string GetOutputFileExtension(ComponentConfiguration componentConfiguration);
        
        protected override void AddComponentSubtypeSpecificComponentSymbols(SymbolTable symbolTable, Envoy componentDefinitionEnvoy)
        {
            AddDiskPathToSymbolTable(symbolTable, componentDefinitionEnvoy);
        }
        
        internal void AddDiskPathToSymbolTable(SymbolTable symbolTable, Envoy componentDefinitionEnvoy)
        {
            var activeComponentConfiguration = componentDefinitionEnvoy.GetActiveComponentConfiguration();
            var outputFilePath = GetOutputTopLevelFilePath(activeComponentConfiguration);
            // The symbol always reflects the active configuration of the envoy, whatever
            // configuration a caller may be building.
            symbolTable.Add(new Symbol(DiskPathSymbolKey, outputFilePath, SymbolType.File));
        }

        public override string GetOutputTopLevelFilePath(ComponentConfiguration componentConfiguration)
        {
            var fileName = componentConfiguration.ComponentDefinition.ComponentName + GetOutputFileExtension(componentConfiguration);
            // The file name is passed twice, so the file sits inside a folder of the same name:
            // for example, an output directory D gives D/Foo.bin/Foo.bin.
            return LongPath.Combine(componentConfiguration.GetOutputDirectory(), fileName, fileName);
        }

        public override bool SupportsDebugging
        {
            get
            {
                return false;
            }
        }
    }
}
