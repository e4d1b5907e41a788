/*
 * Builds the compile pipeline for a VirtualInstrument. The envoy factory creates a
 * VICompilerService, and that service creates a VIMocPlugin once its imports are satisfied.
 * VIMocPluginBase turns the model into a DfirRoot with VIDfirBuilder, then assembles a
 * StandardMocTransformManager from two ordered lists of transforms. The first list runs around
 * semantic analysis and the second carries instrumentation, dispatch and target steps, with
 * virtual hooks at three fixed points. VIMocPlugin fills the last hook with a session preamble
 * transform. The base also decides which edit transactions dirty a VI and force a recompile.
 */
using NationalInstruments.Utility;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI;
using NationalInstruments.VI.ExecutionFramework;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SourceModel.Internal;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.Compiler;
using NationalInstruments.VI.Interop.Internal;
using NationalInstruments.VI.Interop.Internal.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core.DynamicApi;
using NationalInstruments.CAPI.Internal.SourceModel;
using NationalInstruments.Restricted.LabVIEW.VI.LL;
using NationalInstruments.SourceModel;
using NationalInstruments.Core.Marshalling;
using NationalInstruments.Restricted.LabVIEW.VI.Compiler;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.Controls.Runtime.CustomDataAccessors;
using NationalInstruments.Core;
using ScheduledActivityManager = NationalInstruments.Core.IScheduledActivityManager;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.InteropResolution.Internal;
using NationalInstruments.VI.Interop.Transforms;

namespace NationalInstruments.VI.Compiler
{
	/// <summary>
	/// Concrete VI plugin: it adds one to-target transform and fixes the runtime type as a
	/// function.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Attributed cctor does not depend on constructors ordering.")]
	public sealed class VIMocPlugin : VIMocPluginBase
	{
		/// <summary>
		/// Shared manager taken from the host once, in the constructor; each pipeline assembly
		/// reads its Preambles.
		/// </summary>
		private NativeMethodCallPreambleDfirTransformManager _nativeMethodCallPreambleManager;
		public VIMocPlugin(ICompositionHost host, CompilerService compilerService)
			: base(host, compilerService)
		{
			_nativeMethodCallPreambleManager = host.GetSharedExportedValue<NativeMethodCallPreambleDfirTransformManager>();
		}

		protected override IEnumerable<IDfirTransformBase> GetAdditionalToTargetDfirTransforms(BuildSpec buildSpec)
		{
			// Only each entry's Value is passed on. Select is deferred, so the values are
			// projected when the transform enumerates them.
			yield return new RegisterSessionPreambleDfirTransform(_nativeMethodCallPreambleManager.Preambles.Select(t => t.Value));
		}

		public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
		{
			return DfirRootRuntimeType.FunctionType;
		}
	}

	/// <summary>
	/// Envoy factory for compiler services bound to the VI Moc keyword; each CreateService call
	/// makes a new VICompilerService through Host.
	/// </summary>
	[Foundation.Preserve(AllMembers = true)]
	[ExportEnvoyServiceFactory(typeof(CompilerService))]
	[BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument.Moc")]
	[PartMetadata("ExportIdentifier", "{6F52FB88-C5E4-47D0-8FFB-C1F407A84A93}")]
	[BindOnTargeted]
	public class VICompilerServiceInitialization : EnvoyServiceFactory
	{
		protected override EnvoyService CreateService()
		{
			return Host.CreateInstance<VICompilerService>();
		}
	}

	/// <summary>
	/// Compiler service for VIs. It owns the VIMocPlugin and chooses which target properties are
	/// watched for signature changes.
	/// </summary>
	public class VICompilerService : CompilerService, IPartImportsSatisfiedNotification
	{
		private MocPlugin _mocPlugin;
		/// <summary>
		/// Observer properties used instead of the base set when the call target is this envoy's
		/// declaring type: the cache signature plus three type-definition properties.
		/// </summary>
		private static readonly string[] _declaringTypeSignatureObserverProperties =
	  {
		BasicModelCache.CacheSignaturePropertyName.NotLocalized(),
		"TypeDefinitionMustOverride".NotLocalized(),
		"TypeDefinitionMustCallParent".NotLocalized(),
		"TypeDefinitionMemberFunction".NotLocalized()
		};

		/// <summary>
		/// The plugin is built here, where Host is available; until then MocPlugin returns null.
		/// </summary>
		public void OnImportsSatisfied()
		{
			_mocPlugin = new VIMocPlugin(Host, this);
		}

		protected override MocPlugin MocPlugin
		{
			get { return _mocPlugin; }
		}

		protected override IEnumerable<string> GetSignatureObserverProperties(IMethodCallTarget methodCallTarget)
		{
			// Prefix test on names: a target named A matches a relative dependency name such as
			// A:B, so the declaring-type list is returned.
			if (AssociatedEnvoy.MakeRelativeDependencyName().BeginsWith(methodCallTarget.Name))
			{
				return _declaringTypeSignatureObserverProperties;
			}

			return base.GetSignatureObserverProperties(methodCallTarget);
		}
	}


	/// <summary>
	/// Shared VI plugin logic. It builds DFIR from a VirtualInstrument, assembles the ordered
	/// transform pipeline, and filters transactions that should trigger recompiles.
	/// </summary>
	public abstract class VIMocPluginBase : MocPlugin
	{
		private ICompositionHost _host;
		/// <summary>
		/// Shared host exports fetched once per plugin and reused by every compile this plugin
		/// starts.
		/// </summary>
		private ScheduledActivityManager _scheduledActivityManager;
		private IAnyMocCompiler _anyMocCompiler;

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "ScheduledActivityManager managers all have empty constructors. The potential danger scenario can't ever happen.")]
		protected VIMocPluginBase(ICompositionHost host, CompilerService compilerService)
			: base(host, compilerService)
		{
			_host = host;
			_scheduledActivityManager = _host.GetSharedExportedValue<ScheduledActivityManager>();
			_anyMocCompiler = _host.GetSharedExportedValue<IAnyMocCompiler>();
		}

		protected ScheduledActivityManager ScheduledActivityManager
		{
			get { return _scheduledActivityManager; }
		}

		protected IAnyMocCompiler AnyMocCompiler
		{
			get { return _anyMocCompiler; }
		}

		public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(
			DfirCreationArguments creationArguments)
		{
			// The casts run before the null checks, so a non-null argument of the wrong type
			// throws InvalidCastException instead of a verifier error.
			Verifier.VerifyArgumentIsNotNull((BuildSpec)creationArguments.BuildSpec, "buildSpec");
			Verifier.VerifyArgumentIsNotNull((ICompilableModel)creationArguments.SourceModel, "sourceModel");

			// SourceModel must be a VirtualInstrument; any other model throws here.
			VirtualInstrument virtualInstrument = (VirtualInstrument)creationArguments.SourceModel;

			// Callback handed to the builder. Given the builder and its root, it makes a reflector
			// from the builder's Map and the creation arguments, then calls the caller's
			// PrebuildTransform with this plugin.
			Action<VIDfirBuilder, DfirRoot> postBuildTransform = (dfirBuilder, root) =>
			{
				VIMocReflector reflector = new VIMocReflector(virtualInstrument,
				  creationArguments.ReflectionCancellationToken,
				  _scheduledActivityManager,
				  AdditionalErrorTexts,
				  dfirBuilder.Map, creationArguments.BuildSpecSource, creationArguments.SpecAndQName);
				creationArguments.PrebuildTransform(root, reflector, this);
			};
			// The builder gets the compile cancellation token; the reflector inside the callback
			// gets the separate reflection token.
			VIDfirBuilder viDfirBuilder = new VIDfirBuilder(creationArguments.CompileCancellationToken, postBuildTransform);
			viDfirBuilder.VisitVirtualInstrument(virtualInstrument);

			DfirRoot dfirRoot = viDfirBuilder.GraphRoot;
			// Visiting must leave GraphRoot set; a null root fails here before any pipeline is
			// assembled.
			Verifier.VerifyValueIsNotNull(dfirRoot, "dfirRoot");

			return GenerateMocTransformManagerCore(creationArguments.SpecAndQName, dfirRoot, viDfirBuilder, doReflection: true);
		}

		public override MocTransformManager GenerateMocTransformManager(SpecAndQName specAndQName,
		  DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
		{
			Verifier.VerifyArgumentIsNotNull(sourceDfir, "sourceDfir");
			Verifier.VerifyArgumentIsNotNull(specAndQName.BuildSpec, "buildSpec");

			// This builder never visits a model; it only feeds overload disambiguation and
			// semantic analysis for an already built DfirRoot.
			VIDfirBuilder builderForOverloading = new VIDfirBuilder(cancellationToken);

			return GenerateMocTransformManagerCore(specAndQName, sourceDfir, builderForOverloading, doReflection: true);
		}

		/// <summary>
		/// Same as GenerateMocTransformManager but with doReflection false, so standard type
		/// reflection, overloading-conflict and compile-time error reflection transforms are left
		/// out.
		/// </summary>
		public MocTransformManager GenerateMocTransformManagerCoreWithNoErrorReflection(
		  SpecAndQName specAndQName, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
		{
			Verifier.VerifyArgumentIsNotNull(sourceDfir, "sourceDfir");
			Verifier.VerifyArgumentIsNotNull(specAndQName.BuildSpec, "buildSpec");

			VIDfirBuilder builderForOverloading = new VIDfirBuilder(cancellationToken);

			return GenerateMocTransformManagerCore(specAndQName, sourceDfir, builderForOverloading, doReflection: false);
		}

		/// <summary>
		/// Order is fixed. With empty hooks, reflection on and a debugging target, the first list
		/// is semantic analysis, standard type reflection, overloading conflicts and then error
		/// reflection. The second list is debug points, numeric profiling, profiling reflection,
		/// custom data accessors, dynamic API outlining and method-call-to-dynamic-dispatch.
		/// </summary>
		private MocTransformManager GenerateMocTransformManagerCore(SpecAndQName specAndQName,
		  DfirRoot sourceDfir, VIDfirBuilder builderForOverloading, bool doReflection)
		{
			// ToList makes a private mutable copy, so appending below never touches the hook's own
			// sequence.
			var beforeSemanticAnalysisTransforms = GetAdditionalBeforeSemanticAnalysisTransforms(specAndQName.BuildSpec).ToList();
			SemanticAnalysisTransform semanticAnalysisTransform = new SemanticAnalysisTransform(
				GetTargetInfoForSemanticAnalysis(specAndQName.BuildSpec), new VINodeOverloadDisambiguator(builderForOverloading, _host),
				builderForOverloading)
			{
				CheckTypeDefinitionSignatureDependencies = true
			};

			// Semantic analysis always follows the before-hook transforms and precedes the
			// after-hook ones.
			beforeSemanticAnalysisTransforms.Add(semanticAnalysisTransform);
			beforeSemanticAnalysisTransforms.AddRange(GetAdditionalAfterSemanticAnalysisTransforms(specAndQName.BuildSpec));

			if (doReflection)
			{
				beforeSemanticAnalysisTransforms.Add(new StandardTypeReflectionTransform());
				beforeSemanticAnalysisTransforms.Add(new OverloadingConflictsTransform());
				// Given the whole list so far, so error reflection for the compile-time phase is
				// set up after every earlier transform.
				ReflectErrorsTransform.AddErrorReflection(
				  beforeSemanticAnalysisTransforms, CompilePhase.CompileTime);
			}

			var afterSemanticAnalysisTransforms = new List<IDfirTransformBase>();
			// Debug points are inserted only when the target compiler supports debugging; the
			// other second-list transforms are always added.
			if (specAndQName.BuildSpec.TargetCompiler.SupportsDebugging)
			{
				afterSemanticAnalysisTransforms.Add(new DebugPointInsertionTransform());
			}
			afterSemanticAnalysisTransforms.Add(new NumericProfilingTransform());
			afterSemanticAnalysisTransforms.Add(new NumericProfilingReflectionTransform());
			afterSemanticAnalysisTransforms.Add(new CustomDataAccessorDfirTransform());
			afterSemanticAnalysisTransforms.Add(new Compiler.DynamicApiOutliningTransform(ScheduledActivityManager, AnyMocCompiler));
			afterSemanticAnalysisTransforms.Add(new MethodCallToDynamicDispatchTransform());
			// Target hook transforms come last; VIMocPlugin's session preamble transform lands
			// here.
			afterSemanticAnalysisTransforms.AddRange(GetAdditionalToTargetDfirTransforms(specAndQName.BuildSpec));

			// The manager receives both lists and the shared scheduled activity manager.
			return new StandardMocTransformManager(specAndQName, sourceDfir,
			  beforeSemanticAnalysisTransforms, afterSemanticAnalysisTransforms, _scheduledActivityManager);
		}

		/// <summary>
		/// Parse and dependency-update transactions never dirty the VI. Otherwise one transaction
		/// is enough: either it is semantic and not a non-user resolve, or it is a user front panel
		/// change. Because &amp;&amp; binds tighter than ||, a front panel change dirties even
		/// without the Semantic hint.
		/// </summary>
		public override bool HasAnyDirtyingTransaction(TransactionPurpose purpose,
	IEnumerable<TransactionItem> transactions)
		{
			//If this is just a parsing transaction then do not try to recompile
			if (MocPlugin.IsParseTransaction(transactions) ||
				MocPlugin.IsDependencyUpdateTransaction(transactions))
			{
				return false;
			}

            //No longer consider inline change to an FP which could be called resolve as a user change.
            return transactions.Where(
                  transaction =>
                transaction.Hints.Has(TransactionHints.Semantic) && !IsNonUserResolve(purpose, transaction) || IsUserFrontPanelChange(purpose, transaction)).Any();
		}

		/// <summary>
		/// A Commit is never treated as a resolve. Otherwise, a change counts as a resolve when it
		/// targets a MethodCall, a terminal owned by a MethodCall, or a terminal with no owner.
		/// </summary>
		private static bool IsNonUserResolve(TransactionPurpose purpose, TransactionItem transaction)
		{
			if (purpose == TransactionPurpose.Commit)
				return false;

			if (transaction.TargetElement is MethodCall)
				return true;

			NodeTerminal term = transaction.TargetElement as NodeTerminal;

			if (term == null)
				return false;

			if (term.Owner is MethodCall || term.Owner == null)
				return true;

			return false;
		}

		/// <summary>
		///   Determines if a <see cref="TransactionItem"/> is a user front panel change.
		/// </summary>
		/// <param name="purpose">The <see cref="TransactionPurpose"/>.</param>
		/// <param name="transaction">The <see cref="TransactionItem"/> being analyzed.</param>
		/// <returns>True if the TransactionItem is a User Front Panel Change, false otherwise.</returns>
		private static bool IsUserFrontPanelChange(TransactionPurpose purpose, TransactionItem transaction)
		{
			if (purpose == TransactionPurpose.SilentResolve) // changes due silent resolves aren't front panel changes
				return false;

			// front panel changes happen under the front panel
			if (transaction.TargetElement is FrontPanel)
				return true;

			// A null target is not a front panel change; any other target counts if a FrontPanel
			// is among its ancestors up to the root document.
			return transaction.TargetElement != null && transaction.TargetElement.GetAncestors(StopAtAncestor.RootDocument).OfType<FrontPanel>().Any();
		}
        #region Extender
        /// <summary>
        /// Get any additional transforms that should occur before the semantic analysis.
        /// </summary>
        /// <param name="buildSpec">The build spec.</param>
        /// <returns>IEnumerable of transforms.</returns>
        protected virtual IEnumerable<IDfirTransformBase> GetAdditionalBeforeSemanticAnalysisTransforms(BuildSpec buildSpec)
        {
            // Default hook: no extra transforms, so semantic analysis comes first in the pipeline.
            return Enumerable.Empty<IDfirTransform>();
        }

        /// <summary>
        /// Get any additional transforms that should occur after the semantic analysis.
        /// </summary>
        /// <param name="buildSpec">The build spec.</param>
        /// <returns>IEnumerable of transforms.</returns>
        protected virtual IEnumerable<IDfirTransformBase> GetAdditionalAfterSemanticAnalysisTransforms(BuildSpec buildSpec)
        {
            return Enumerable.Empty<IDfirTransform>();
        }

        /// <summary>
        /// Get any additional transforms that should occur after the target translation (Dfir to ...).
        /// </summary>
        /// <param name="buildSpec">The build spec.</param>
        /// <returns>IEnumerable of transforms.</returns>
        protected virtual IEnumerable<IDfirTransformBase> GetAdditionalToTargetDfirTransforms(BuildSpec buildSpec)
        {
            return Enumerable.Empty<IDfirTransform>();
        }

        /// <summary>
        /// Get additional semantic analysis target info.
        /// </summary>
        /// <returns>Some target info.</returns>
        protected virtual ISemanticAnalysisTargetInfo GetTargetInfoForSemanticAnalysis(BuildSpec buildSpec)
        {
            // By default the build spec's target compiler itself serves as the semantic analysis
            // target info.
            return buildSpec.TargetCompiler;
        }
        #endregion



    }
}
