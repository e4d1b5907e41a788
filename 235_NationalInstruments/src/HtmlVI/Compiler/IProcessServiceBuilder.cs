using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Compiler;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.HtmlVI.Compiler
{
    /// <summary>
    /// The service that exports the HTML VI's compiler service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword("HtmlVICompilerService", "http://www.ni.com/NationalInstruments.LabVIEW.HtmlVI")]
    [BindOnTargeted]
    public class HtmlVICompilerServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Service creation method
        /// </summary>
        /// <returns>A compiler service for the HTML VI programming language.</returns>
        protected override EnvoyService CreateService()
        {
            // Created through Host so that composition runs; the MoC plugin is built when the service is attached to its
            // envoy.
            return Host.CreateInstance<HtmlVICompilerService>();
        }
    }

    /// <summary>
    /// The service that exports the HTML VI's execution service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IFunctionExecutionService))]
    [BindsToKeyword("HtmlVICompilerService", "http://www.ni.com/NationalInstruments.LabVIEW.HtmlVI")]
    [BindOnTargeted]
    public class HtmlVIExecutionServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Service creation method
        /// </summary>
        /// <returns>A VIExecutionService.</returns>
        protected override EnvoyService CreateService()
        {
            // The execution side reuses VIExecutionService unchanged.
            return new VIExecutionService();
        }
    }

    /// <summary>
    /// Compiler service implementation for the HTML VI programming language.
    /// </summary>
    public class HtmlVICompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// The local name and namespace must match the BindsToKeyword attributes on both factories.
        /// </summary>
        internal const string BindingKeywordLocalName = "HtmlVICompilerService";

        /// <inheritdoc/>
        public static readonly BindingKeyword BindingKeyword = new BindingKeyword(BindingKeywordLocalName, "http://www.ni.com/NationalInstruments.LabVIEW.HtmlVI");

        private MocPlugin _mocPlugin;

        /// <inheritdoc/>
        public void OnImportsSatisfied()
        {
        }

        /// <summary>
        /// MocPlugin stays null until the service is attached: the plug-in needs the project's AnyMoc compiler.
        /// </summary>
        protected override void OnAttachedCore(Envoy associatedEnvoy)
        {
            _mocPlugin = new HtmlVIMocPlugin(Host, this, associatedEnvoy.Project.GetAnyMocCompiler());
            base.OnAttachedCore(associatedEnvoy);
        }

        /// <inheritdoc/>
        protected override MocPlugin MocPlugin => _mocPlugin;
    }

    /// <summary>
    /// MoC plugin for the HTML VI programming language.
    /// </summary>
    public class HtmlVIMocPlugin : VIMocPluginBase
    {
        /// <summary>
        /// Initializes a new instance of HtmlVIMocPlugin.
        /// </summary>
        public HtmlVIMocPlugin(ICompositionHost host, CompilerService compilerService, IAnyMocCompiler anyMocCompiler)
            : base(host, compilerService, anyMocCompiler)
        {
        }

        /// <inheritdoc/>
        protected override IEnumerable<IDfirTransformBase> GetAdditionalBeforeSemanticAnalysisTransforms(BuildSpec buildSpec)
        {
            // Runs before semantic analysis.
            yield return new HtmlVISetDocumentTypeTransform();
        }

        /// <inheritdoc/>
        protected override IEnumerable<IDfirTransformBase> GetAdditionalAfterSemanticAnalysisTransforms(BuildSpec buildSpec)
        {
            // After semantic analysis, supported configurations are handled first, then
            // unsupported controls are flagged.
            yield return new HtmlVISupportedConfigurationsTransform();
            yield return new HtmlVIUnsupportedControlsTransform();
        }

        /// <inheritdoc/>
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            // HTML VIs always compile to the function runtime type.
            return DfirRootRuntimeType.FunctionType;
        }
    }
}
