using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
	/// <summary>
	/// Base implementation of the <see cref="IComponentMocPluginPlugin"/> interface.
	/// </summary>
	public abstract class ComponentMocPluginPluginBase : IComponentMocPluginPlugin
	{
		/// <summary>The service that is used to schedule work so that there are no
		/// context switches during blocking periods on other threads.</summary>
		[Import]
		protected IScheduledActivityManager ScheduledActivityManager { get; private set; }

		/// <summary>
		/// Service that is used to retrieve additional error texts to associate with
		/// errors and warnings.
		/// </summary>
		[Import]
		protected IMessageDescriptorTranslator AdditionalErrorTexts { get; private set; }

		/// <summary>
		/// The MoC's component subtype identifier.
		/// </summary>
		public abstract string ComponentSubtypeIdentifier { get; }

		/// <summary>
		/// The runtime type of the build packages produced by this MoC.
		/// </summary>
		public abstract DfirRootRuntimeType RuntimeType { get; }

		/// <summary>
		/// Creates and initializes an MoC reflector.
		/// </summary>
		/// <param name="source">The source model being compiled.</param>
		/// <param name="reflectionCancellationToken">The cancellation token to use during reflection.</param>
		/// <param name="buildSpecSource">The envoy of the build spec source.</param>
		/// <param name="specAndQName">The simple name of the build spec currently being built and the root HU's qualified name.</param>
		/// <returns>An <see cref="MocReflector"/> to perform metadata and semantic analysis of
		/// entities within the MoC's problem space.</returns>
		public abstract MocReflector CreateMocReflector(
			ICompilableModel source,
			ReflectionCancellationToken reflectionCancellationToken,
			Envoy buildSpecSource,
			SpecAndQName specAndQName);

		/// <summary>
		/// Used to create transformations operating on semantic data within the DFIR tree.
		/// </summary>
		/// <param name="buildSpec">The build specification currently being built.</param>
		/// <returns>
		/// An enumeration of the <see cref="IDfirTransformBase"/> instances which must be
		/// performed to lower semantic MoC-specific information into the DFIR tree for the specified
		/// build specification.
		/// </returns>
		public abstract IEnumerable<IDfirTransformBase> GetSemanticTransforms(BuildSpec buildSpec);

		/// <summary>
		/// Called after semantic transforms to perform lower-level transforms.
		/// </summary>
		/// <param name="buildSpec">The build specification currently being built.</param>
		/// <returns>
		/// An enumeration of the <see cref="IDfirTransformBase"/> instances which must be
		/// performed to lower semantic MoC-specific information into the DFIR tree for the specified
		/// build specification.
		/// </returns>
		public virtual IEnumerable<IDfirTransformBase> GetLoweringTransforms(BuildSpec buildSpec)
		{
			// By default there are no lowering transforms; derived plug-ins override this to add
			// some.
			return System.Linq.Enumerable.Empty<IDfirTransformBase>();
		}

		/// <summary>
		/// Creates the IR builder to be used by the MoC.
		/// </summary>
		/// <returns>The IR builder to be used by the MoC.</returns>
		public abstract IComponentIRBuilder CreateIRBuilder();
	}
}
