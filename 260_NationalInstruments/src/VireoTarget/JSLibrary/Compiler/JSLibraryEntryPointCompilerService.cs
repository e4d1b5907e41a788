/*
 * Registers a compiler service for JavaScript library entry points, which is available only behind
 * the JSLibrary feature toggle. The service builds its MOC plugin once its imports are satisfied.
 * The plugin marks each entry point root as a function type and builds a JavaScript method type
 * from the entry point's parameters. It keeps parameter types unchanged. When wiring a data
 * accessor to a terminal, it adds a coercion node if the two JavaScript types differ only by
 * attributes.
 */
using System;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.Compiler;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Vireo.Compiler;
using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.VireoTarget.JSLibrary.Compiler
{
    /// <summary>
    /// The factory binds to the entry point MOC keyword and namespace, and it exports only when the
    /// named feature toggle is enabled.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword("JavaScriptLibraryEntryPoint.Moc", "http://www.ni.com/JavaScriptLibrary")]
    [BindOnTargeted]
    [PartMetadata("RequiredFeatureToggle", "VireoTarget.FeatureToggle.JSLibrary")]
    [PartMetadata("ExportIdentifier", "{9D98408F-E838-4038-B56C-858C50F4326E}")]
    public class JSLibraryEntryPointCompilerServiceInitialization : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            // The composition host creates the service. Its plugin is built in OnImportsSatisfied,
            // not in a constructor.
            return Host.CreateInstance<JSLibraryEntryPointCompilerService>();
        }
    }

    /// <summary>
    /// This class just returns the custom MocPlugin. Everything else is the same as ExternalLibraryMocPlugin
    /// </summary>
    internal class JSLibraryEntryPointCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// The field is null until OnImportsSatisfied runs, so MocPlugin returns null if it is read
        /// earlier.
        /// </summary>
        private MocPlugin _mocPlugin;

        // this function will be called by MEF once all the service's dependencies have been satisfied
        public void OnImportsSatisfied()
        {
            _mocPlugin = new JSLibraryEntryPointMocPlugin(Host, this);
        }

        /// <summary>
        /// This is the only override. Everything else comes from CompilerService.
        /// </summary>
        protected override MocPlugin MocPlugin { get { return _mocPlugin; } }
    }

    /// <summary>
    /// Handles building the Entry Point DFIR from the plugin
    /// </summary>
    internal class JSLibraryEntryPointMocPlugin : ExternalLibraryEntryPointMocPlugin
    {
        public JSLibraryEntryPointMocPlugin(ICompositionHost host, CompilerService compilerService) : base(host, compilerService) { }

        /// <summary>
        /// Every entry point root is a function type, whatever the symbol table holds.
        /// </summary>
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            return DfirRootRuntimeType.FunctionType;
        }

        /// <inheritdoc />
        protected override ValriTor GetMethodCallType(ExternalLibraryEntryPoint entryPoint)
        {
            var typeBuilder = new JavaScriptMethodTypeBuilder(entryPoint.Symbol);
            // A missing return parameter gives a return type of JSTypes.Undefined.
            typeBuilder.ReturnType = entryPoint.ReturnParameter?.DataType ?? JSTypes.Undefined;

            foreach (var parameter in entryPoint.Parameters)
            {
                // The return parameter already set ReturnType above, so it is skipped here to keep
                // it out of the parameter list.
                if (parameter.IsReturnParameter)
                    continue;

                // A direction a parameter lacks keeps Unknown. For example, an input-only
                // parameter gets a real input rule and an Unknown output rule.
                var inputParameterPassingRule = NIParameterPassingRule.Unknown;
                var outputParameterPassingRule = NIParameterPassingRule.Unknown;

                // The parameter's call usage becomes its passing rule through PFTypes.
                if (parameter.Input != null)
                    inputParameterPassingRule = PFTypes.ParameterCallUsageToParameterPassingRule(parameter.Input.CallUsage);

                if (parameter.Output != null)
                    outputParameterPassingRule = PFTypes.ParameterCallUsageToParameterPassingRule(parameter.Output.CallUsage);

                // Parameters are added in the order of entryPoint.Parameters, and the return
                // parameter is left out.
                typeBuilder.AddParameter(parameter.DataType, parameter.Name, inputParameterPassingRule, outputParameterPassingRule);
            }
            return typeBuilder.CreateJavaScriptMethodType();
        }

        protected override ValriTor TranslateComplexParameterTypes(ValriTor sourceModelParameterType)
        {
            // The type passes through unchanged. No translation happens for this target.
            return sourceModelParameterType;
        }

        protected override void WireTogetherWithCorrectConversion(DataAccessor dataAccessor, Terminal terminal, ParameterDataType parameterDataType)
        {
            // If either side is null, nothing is wired and no error is raised.
            if (terminal == null || dataAccessor == null)
            {
                return;
            }

            // Create and wire coercion nodes as needed for JavaScriptType conversions.
            var terminalToConvert = terminal.IsInput ? dataAccessor.OutputTerminals.First() : terminal;
            // Data flows from terminalToConvert to otherTerminal. For an input terminal, the
            // source is the accessor's first output. For an output terminal, the destination is
            // the accessor's first input.
            var otherTerminal = terminal.IsInput ? terminal : dataAccessor.InputTerminals.First();

            var terminalDataType = terminalToConvert.DataType;
            var otherTerminalDataType = otherTerminal.DataType;

            // A coercion is considered only when the two types differ and at least one side is a
            // JavaScript type with exactly one attribute value. Non-JavaScript mismatches, and
            // JavaScript types with zero or several attribute values, fall through to the direct
            // wire below.
            if (!terminalDataType.Equals(otherTerminalDataType) &&
                (JSTypes.IsJavaScriptType(terminalDataType) && terminalDataType.GetAttributeValues().Count() == 1 ||
                 JSTypes.IsJavaScriptType(otherTerminalDataType) && otherTerminalDataType.GetAttributeValues().Count() == 1))
            {
                // Example: the source is a JavaScript type with one attribute, and the destination
                // is the same namespaced type without it. The node then converts source to
                // destination. If the namespaced types differ, neither branch wires anything.
                if (terminalDataType.EqualsNamespacedTypeWithoutAttributes(otherTerminalDataType))
                {
                    var coercionNode = CoercionNode.Create(dataAccessor.ParentDiagram, terminalDataType, otherTerminalDataType);

                    // The coercion input takes the source side, and its output feeds the
                    // destination below.
                    WiringHelpers.WireTogether(
                        coercionNode.InputTerminal,
                        terminalToConvert,
                        SourceModelIdSource.NodeCopy);

                    WiringHelpers.WireTogether(
                        coercionNode.OutputTerminal,
                        otherTerminal,
                        SourceModelIdSource.NodeCopy);
                }
            }
            else
            {
                // When the types are equal or the coercion conditions don't hold, the source and
                // destination terminals are joined directly.
                WiringHelpers.WireTogether(
                    terminalToConvert,
                    otherTerminal,
                    SourceModelIdSource.NodeCopy);
            }
        }
    }
}
