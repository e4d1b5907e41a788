/*
 * Defines the "C Library" library component subtype, exported as a shared part. It creates new
 * CLibraryComponentSubtypeProperties for configurations and adds one extra binding keyword for C
 * Library component execution. It allows user-defined compiler symbols and leaves Initialize and
 * Cleanup empty. The output file extension comes from the TARGET_TYPE symbol, which is looked up
 * in inherited target-level symbol tables of the configuration's scoping envoy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;

namespace NationalInstruments.NativeTarget.SourceModel
{
    [ExportComponentSubtype(CLibraryComponentSubtype.Identifier, ComponentType.Library)]
    [Export(typeof(CLibraryComponentSubtype))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "{0f1cc890-7d17-4d22-84bb-ca94a1635627}")]
    public class CLibraryComponentSubtype : NativeBuildableComponentSubtype
    {
        /// <summary>
        /// CLibraryBatchRule compares a configuration's subtype identifier against this same
        /// literal, so the two strings must stay equal.
        /// </summary>
        public const string Identifier = "C Library";
        public const string CLibraryComponentExecutionKeywordString = "ComponentExecution_CLibrary";
        public static readonly BindingKeyword CLibraryComponentExecutionKeyword = new BindingKeyword(CLibraryComponentExecutionKeywordString, "http://www.ni.com/LabVIEW.NativeBackEndCompiler");
        private const string WindowsTarget = "Windows";
        private const string UnknownTarget = "UnknownTarget";
        private const string WindowsCLibraryFileExtension = ".dll";

        public override string XmlName => Identifier;

        public override IProvideComponentProperties CreateComponentSubtypeProperties() => CLibraryComponentSubtypeProperties.Create(ElementCreateInfo.ForNew);

        public override void Initialize(ComponentConfiguration componentConfiguration)
        {}

        public override void Cleanup(ComponentConfiguration componentConfiguration)
        {}

        public override bool SupportsUserDefinedCompilerSymbols => true;

        public override ComponentType ComponentType => ComponentType.Library;

        public override IEnumerable<BindingKeyword> AdditionalBindingKeywords => CLibraryComponentExecutionKeyword.ToEnumerable();

        protected override string GetOutputFileExtension(ComponentConfiguration componentConfiguration)
        {
            // Only a TARGET_TYPE of exactly "Windows" gives ".dll". Any other value gives an empty
            // extension, including UnknownTarget when no table defines the symbol.
            return (GetTargetType(componentConfiguration.ServiceScopingEnvoy) == WindowsTarget) ? WindowsCLibraryFileExtension : String.Empty;
        }

        private static string GetTargetType(Envoy componentEnvoy)
        {
            // Scans target-level providers in the order the inherited query yields them and
            // returns the first TARGET_TYPE value found.
            foreach (ISymbolTableProvider providerSymbolTable in componentEnvoy.QueryInheritedService<ISymbolTableProvider>().Where(p => p.Level == SymbolTableProviderLevel.Target))
            {
                if (providerSymbolTable.SymbolTableForAssociatedEnvoy.ContainsSymbol("TARGET_TYPE"))
                {
                    return providerSymbolTable.SymbolTableForAssociatedEnvoy["TARGET_TYPE"].Value;
                }
            }
            return UnknownTarget;
        }
        /// <summary>
        /// Created once per subtype instance and returned for every query.
        /// </summary>
        public override IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties { get; } = new CLibraryComponentSubtypeSemanticProperties();
    }
}
