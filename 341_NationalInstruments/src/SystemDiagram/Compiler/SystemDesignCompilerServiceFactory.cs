/*
 * Supplies the compiler service for system diagrams and accepts every envoy offered for binding.
 * The nested service builds its moc plugin once imports are satisfied. It wires in a reflector
 * factory, a DFIR generator dispatcher holding the subsystem generator, a transform manager
 * factory and transaction item filters. On connecting to a compilable model it observes the
 * project and each embedded definition reference envoy. The component added and removed callbacks
 * then keep those observer subscriptions in step with the project's contents.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MetaDiagram.Compiler;
using NationalInstruments.MultiTargetTarget.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.Compiler
{
	/// <summary>
	/// Provides the compiler service for SystemDiagrams. Following MetaDiagram conventions, this also actually contains the MocPlugin implementation.
	/// </summary>
	[ExportEnvoyServiceFactory(typeof(CompilerService))]
	[BindsToKeyword("NationalInstruments.SystemDesigner.SystemDiagram.Moc")]
	[PartMetadata("ExportIdentifier", "{ADA31FDC-A199-4F54-98AA-8D6507AB1198}")]
	[ImmediateBind]
	internal sealed class SystemDesignCompilerServiceFactory : CompilerServiceFactory
	{
		/// <summary>
		/// CreateCompilerService
		/// </summary>
		/// <returns>The CompilerService.</returns>
		protected override CompilerService CreateCompilerService()
		{
			return Host.CreateInstance<SystemDesignCompilerService>();
		}

		/// <summary>
		/// Verify the binding of the envoy.
		/// </summary>
		/// <param name="envoy">The envoy.</param>
		/// <returns>Always true.</returns>
		protected override bool VerifyBinding(Envoy envoy)
		{
			// Accepts every envoy without inspecting it.
			return true;
		}

		/// <summary>
		/// System design compiler service.
		/// </summary>
		private sealed class SystemDesignCompilerService : CompilerService, IPartImportsSatisfiedNotification
		{
			private MocPlugin _mocPlugin;

			/// <summary>
			/// <see cref="IPartImportsSatisfiedNotification.OnImportsSatisfied"/>
			/// </summary>
			public void OnImportsSatisfied()
			{
				// MEF calls this once the part's imports are satisfied; until then the MocPlugin
				// property returns null.
				_mocPlugin = CreateMocPlugin();
			}

			private MocPlugin CreateMocPlugin()
			{
				var scheduler = Host.GetSharedExportedValue<IScheduledActivityManager>();
				var messageDescriptorTranslator = Host.GetSharedExportedValue<IMessageDescriptorTranslator>();
				// One shared scheduler feeds both the reflector factory and the transform manager
				// factory. The subsystem item filter is attached as the build-spec based
				// transaction item filter.
				return new DelegatingMocPlugin(Host, this, new SystemDiagramMocReflectorFactory(scheduler, messageDescriptorTranslator),
					CreateDfirGenerator(), new MinimalMocTransformManagerFactory(scheduler), new SystemDiagramMocPluginTransactionItemFilter(),
					DfirRootRuntimeType.FunctionType)
				{
					BuildSpecBasedTransactionItemFilter = new SubsystemTransactionItemFilter()
				};
			}

			private DfirGeneratorDispatcher CreateDfirGenerator()
			{
				// The subsystem generator is paired with the subsystem build spec filter, which
				// accepts only specs carrying the subsystem symbol.
				var generator = new DfirGeneratorDispatcher(new ErrorDetectorRunner());
				generator.Add(new SubsystemDfirGenerator(Host.GetSharedExportedValue<NationalInstruments.SystemModel.DfirBuilder.IDfirBuilderRegistry>()),
					new SubsystemBuildSpecFilter());
				return generator;
			}

			/// <summary>
			/// CompilerService override.
			/// </summary>
			protected override MocPlugin MocPlugin
			{
				get
				{
					return _mocPlugin;
				}
			}

			/// <summary>
			/// CompilerService override.
			/// </summary>
			protected override SourceFile SourceFile
			{
				get
				{
					return null;
				}
			}

			/// <summary>
			/// CompilerService override.
			/// </summary>
			protected override TargetCompiler GetOrCreateTargetCompiler()
			{
				// Uses the same multi-target compiler lookup, on the associated envoy's project,
				// that subsystem compile specifications use.
				return MultiTargetCompilerHelpers.GetMultiTargetCompiler(AssociatedEnvoy.Project);
			}

			#region SystemDiagramMocPlugInFactory
			/// <summary>
			/// Connects to the compilable model and observes its project and embedded definition references.
			/// </summary>
			/// <param name="compilableModel">The compilable source model to hook into the compiler service.</param>
			protected override void OnConnectToCompilableModel(ICompilableModel compilableModel)
			{
				base.OnConnectToCompilableModel(compilableModel);

				// Subscribe to when the project changes in the future.
				var project = ((IReflectableModel)compilableModel).ModelReference.Project;
				project.AddObserver(this);
				// A breadth-first walk over the whole project records each existing embedded
				// definition reference envoy in the set and observes it.
				foreach (var element in project.GetDescendantsBreadthFirst())
				{
					var reference = element.AsContentReference();
					if ((element as Envoy)?.IsEmbeddedDefinitionReferenceEnvoy() == true)
					{
						_buildSpecReferences.Add(reference);
						element.AddObserver(this);
					}
				}
			}

			/// <inheritdoc/>
			public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
			{
				base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
				if ((newComponent as Envoy)?.IsEmbeddedDefinitionReferenceEnvoy() == true)
				{
					newComponent.AddObserver(this);
				}
			}

			/// <inheritdoc/>
			public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
			{
				base.ComponentRemoved(owner, oldComponent, transactionItem);
				if ((oldComponent as Envoy)?.IsEmbeddedDefinitionReferenceEnvoy() == true)
				{
					oldComponent.RemoveObserver(this);
				}

				var reference = oldComponent.AsContentReference();
				// Envoys recorded at connect time are also dropped from the set, but only while
				// the associated envoy has a reference definition.
				if (!(AssociatedEnvoy?.ReferenceDefinition is null) && _buildSpecReferences.Contains(reference))
				{
					oldComponent.RemoveObserver(this);
					_buildSpecReferences.Remove(reference);
				}
			}
			#endregion

			/// <summary>
			/// Holds the embedded definition reference envoys found when connecting;
			/// ComponentRemoved takes entries out.
			/// </summary>
			private readonly System.Collections.Generic.HashSet<Envoy> _buildSpecReferences = new System.Collections.Generic.HashSet<Envoy>();
		}
	}
}
