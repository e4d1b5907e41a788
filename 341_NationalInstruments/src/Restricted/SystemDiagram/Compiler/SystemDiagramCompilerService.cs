using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Compiler;
using NationalInstruments.MultiTargetTarget.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.DfirBuilder;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SystemDiagram.Compiler;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    // The kind registration is required to bind the component to the definition.
    [BindsToKeyword("NationalInstruments.SystemDesigner.SystemDiagram.Moc")]
    // Hard-coded unique name of the Envoy service. It is used to distinguish component level services provided by
    // different plug-ins. We expect to be the only factory providing a service with this name - there is only one
    // instance of the system diagram in any given VI
    [PartMetadata("ExportIdentifier", "{ADA31FDC-A199-4F54-98AA-8D6507AB1198}")]
    [ImmediateBind]
    internal class SystemDiagramCompilerServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<SystemDiagramCompilerService>();
        }

        /// <summary>
        /// Compiler service for the single system diagram in a VI. It tracks embedded definition
        /// references so that changes to their definitions reach the build.
        /// </summary>
        private class SystemDiagramCompilerService : CompilerService, IPartImportsSatisfiedNotification
        {
            /// <summary>
            /// Embedded definition references seen while walking the project. ComponentRemoved
            /// consults this set before detaching the observer and dropping the entry.
            /// </summary>
            private readonly HashSet<Envoy> _buildSpecReferences = new HashSet<Envoy>();
            private MocPlugin _mocPlugin;

            /// <summary>
            /// MEF calls this after imports are satisfied, so Host is usable here. Building the
            /// plugin in the constructor would be too early.
            /// </summary>
            public void OnImportsSatisfied()
            {
                _mocPlugin = CreateMocPlugin();
            }

            private MocPlugin CreateMocPlugin()
            {
                var scheduledActivityManager = Host.GetSharedExportedValue<IScheduledActivityManager>();
                var messageDescriptorTranslator = Host.GetSharedExportedValue<IMessageDescriptorTranslator>();

                // Reflector, transform manager and DFIR generator share one scheduled activity
                // manager, so their work is scheduled together.
                var mocPlugin = new DelegatingMocPlugin(
                    Host,
                    this,
                    new SystemDiagramMocReflectorFactory(scheduledActivityManager, messageDescriptorTranslator),
                    CreateDfirGenerator(),
                    new MinimalMocTransformManagerFactory(scheduledActivityManager),
                    new SystemDiagramMocPluginTransactionItemFilter())
                {
                    BuildSpecBasedTransactionItemFilter = new SubsystemTransactionItemFilter()
                };

                return mocPlugin;
            }

            private DfirGeneratorDispatcher CreateDfirGenerator()
            {
                // Every generated DFIR passes through ErrorDetectorRunner. Subsystem generation is
                // only added for build specs that SubsystemBuildSpecFilter accepts.
                var generatorDispatcher = new DfirGeneratorDispatcher(new ErrorDetectorRunner());

                generatorDispatcher.Add(
                    new SubsystemDfirGenerator(Host.GetSharedExportedValue<IDfirBuilderRegistry>()),
                    new SubsystemBuildSpecFilter());

                return generatorDispatcher;
            }

            protected override MocPlugin MocPlugin
            {
                get { return _mocPlugin; }
            }

            protected override SourceFile SourceFile
            {
                // There is no backing source file for the system diagram, so this always returns
                // null.
                get { return null; }
            }

            protected override TargetCompiler GetOrCreateTargetCompiler()
            {
                // Targets are compiled through the project's multi-target compiler rather than
                // through a compiler of their own.
                return MultiTargetCompilerHelpers.GetMultiTargetCompiler(AssociatedEnvoy.Project);
            }

            protected override void OnConnectToCompilableModel(ICompilableModel compilableModel)
            {
                // The base connection must run before the observers are attached.
                base.OnConnectToCompilableModel(compilableModel);

                // Observe the project for embedded definition references being added/removed
                var project = (Element)compilableModel.ModelReference.Project;
                project.AddObserver(this);

                // Each embedded definition reference needs it's own observer in order to track changes to
                // the associated definition. It also needs to be added to the list of available build spec refs.
                var embeddedRefs = project.GetDescendantsBreadthFirst();
                // Only elements that are embedded definition references are recorded and observed.
                // All other descendants are skipped.
                foreach (var element in embeddedRefs)
                {
                    var envoy = element.AsContentReference();
                    if ((element as Envoy)?.IsEmbeddedDefinitionReferenceEnvoy() == true)
                    {
                        _buildSpecReferences.Add(envoy);
                        element.AddObserver(this);
                    }
                }
            }

            public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex,
                TransactionItem transactionItem)
            {
                // References added later get an observer here. They are not put into the build
                // spec set.
                base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

                // New embedded definition references need to get an observer
                if ((newComponent as Envoy)?.IsEmbeddedDefinitionReferenceEnvoy() == true)
                {
                    newComponent.AddObserver(this);
                }
            }

            public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
            {
                base.ComponentRemoved(owner, oldComponent, transactionItem);

                // Remove the observer from removed embedded definition references.
                if ((oldComponent as Envoy)?.IsEmbeddedDefinitionReferenceEnvoy() == true)
                {
                    oldComponent.RemoveObserver(this);
                }

                // Remove the removed build spec ref from the available refs list and remove it's observer.
                var envoy = oldComponent.AsContentReference();
                // The set entry is dropped only while the envoy still has a reference definition.
                // A removed reference can therefore have RemoveObserver called twice.
                if (envoy?.ReferenceDefinition != null && _buildSpecReferences.Contains(envoy))
                {
                    oldComponent.RemoveObserver(this);
                    _buildSpecReferences.Remove(envoy);
                }
            }
        }
    }
}
