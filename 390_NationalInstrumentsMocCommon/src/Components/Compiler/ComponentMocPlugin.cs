using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// The plugin for component type definition support for the host
    /// </summary>
    public abstract class ComponentMocPluginPlugin
    {
        /// <summary>
        /// Host services
        /// </summary>
        [Import]
        protected IScheduledActivityManager ScheduledActivityManager { get; private set; }

        /// <summary>
        /// IDescriptorTranslator for getting proper finding additional error texts.
        /// </summary>
        [Import]
        protected IMessageDescriptorTranslator AdditionalErrorTexts { get; private set; }

        /// <summary>
        /// Semantic transforms of the ComponentHost high-level intermediate representation (HLIR)
        /// </summary>
        protected static IEnumerable<IDfirTransformBase> DefaultSemanticTransforms
        {
            // The order matters: errors are computed before ReflectErrorsTransform reflects them
            // in the Reflection phase.
            get
            {
                yield return new SemanticallyAnalyzeComponentSubtypeTransform();
                yield return new CompilerSymbolsSemanticTransform();
                yield return new ComputeErrorsToReflectTransform();
                yield return new ReflectErrorsTransform(CompilePhase.Reflection);
            }
        }

        /// <summary>
        /// The unique identifier of the ComponentSubtype that identifies the name of the <see cref="IComponentSubtype"/>.
        /// </summary>
        public abstract string ComponentSubtypeIdentifier { get; }

        /// <summary>
        /// The DfirRootRuntimeType for the language
        /// </summary>
        public abstract DfirRootRuntimeType RuntimeType { get; }

        /// <summary>
        /// Returns a MocReflector for the given model and set of options
        /// </summary>
        /// <param name="source">The model source, i.e. the document</param>
        /// <param name="reflectionCancellationToken">A token for cancelling a compile / rebuild</param>
        /// <param name="buildSpecSource">The MocBuildSpecification envoy</param>
        /// <param name="compileSpecification">The CompileSpecification for the document</param>
        /// <returns>A new MocReflector instance</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Hot loop")]
        public abstract MocReflector CreateMocReflector(ICompilableModel source, ReflectionCancellationToken reflectionCancellationToken, Envoy buildSpecSource, CompileSpecification compileSpecification);

        /// <summary>
        /// Gets the semantic analysis transforms that this MOC contributes to semantic analysis.
        /// </summary>
        /// <returns>The sequence of transform classes that this MOC contributes to semantic analysis.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "Marked as abstract method to ensure plugin implementers are reminded to fill in the semantic transforms.")]
        public abstract IEnumerable<IDfirTransformBase> GetSemanticTransforms();

        /// <summary>
        /// Gets the final transforms that this MOC contributes to come up with a complete IR.
        /// </summary>
        /// <returns>The sequence of transform classes that this MOC contributes to semantic analysis.</returns>
        public virtual IEnumerable<IDfirTransformBase> GetToTargetTransforms()
        {
            // By default no extra transforms are contributed; derived plugins override this to add
            // their own.
            return Enumerable.Empty<IDfirTransformBase>();
        }

        /// <summary>
        /// Creates the IR builder for this MOC
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "Marked as abstract method to ensure plugin implementers are reminded to create an IR builder.")]
        public abstract ComponentIRBuilder CreateIRBuilder();
    }

    /// <summary>
    /// Factory that provides the symbol table service for build specifications.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ISymbolTableProvider))]
    [BindsToKeyword("BuildSpecification")]
    [BindOnTargeted]
    [Foundation.Preserve(AllMembers = true)]
    public class BuildSpecificationSymbolTableProviderServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// This is implemented by derived classes to create an instance of the specific service.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // A new provider is created for each call; the attributes bind it to envoys with the
            // BuildSpecification keyword.
            return new BuildSpecificationSymbolTableProvider();
        }
    }
}
