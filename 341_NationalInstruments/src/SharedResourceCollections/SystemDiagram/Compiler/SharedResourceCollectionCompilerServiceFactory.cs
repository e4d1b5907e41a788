/*
 * Supplies the compiler service for shared resource collections that are bound by their keyword.
 * The factory asks the composition host for an instance of the nested service. Once that
 * instance's imports are satisfied, it builds a delegating MOC plugin from shared host services
 * and the collection-specific root initializer and transaction filter. The base compiler service
 * reads that plugin through the MocPlugin override.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Compiler;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using Foundation;

namespace NationalInstruments.SharedResourceCollections.SystemDiagram.Compiler
{
	[NationalInstruments.Core.BindsToKeyword("NationalInstruments.SharedResourceCollection.Moc")]
    [NationalInstruments.SourceModel.Envoys.BindOnTargeted]
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [Preserve(AllMembers = true)]
    internal class SharedResourceCollectionCompilerServiceFactory : CompilerServiceFactory
    {
        protected override CompilerService CreateCompilerService()
        {
            // The host creates the instance, not a plain constructor, so the service gets its
            // imports and Host before OnImportsSatisfied builds the plugin.
            return Host.CreateInstance<SharedResourceCollectionCompilerService>();
        }

        private class SharedResourceCollectionCompilerService : CompilerService, IPartImportsSatisfiedNotification
        {
            private MocPlugin _mocPlugin;

            /// <summary>
            /// The plugin is built here rather than in a constructor because CreateMocPlugin needs
            /// Host and its shared exports, which are only usable after composition.
            /// </summary>
            public void OnImportsSatisfied()
            {
                _mocPlugin = CreateMocPlugin();
            }

            private MocPlugin CreateMocPlugin()
            {
                var scheduledActivityManager = Host.GetSharedExportedValue<IScheduledActivityManager>();
                var descriptorTranslator = Host.GetSharedExportedValue<NationalInstruments.SourceModel.IMessageDescriptorTranslator>();
                // The scheduled activity manager is shared by the reflector factory and the
                // transform manager factory, so both schedule work through the same instance.
                var reflectorFactory = new SimpleMocReflectorFactory(scheduledActivityManager, descriptorTranslator);
                var dfirRootInitializer = new SharedResourceCollectionDfirRootInitializer();
                var transformFactory = new MinimalMocTransformManagerFactory(scheduledActivityManager);
                var filter = new SharedResourceCollectionTransactionFilter();

                // Passing this lets the plugin call back into this compiler service; the runtime
                // type ties it to the collection runtime.
                return new DelegatingMocPlugin(
                    Host,
                    this,
                    reflectorFactory,
                    dfirRootInitializer,
                    transformFactory,
                    filter,
                    SharedResourceCollectionRuntimeTypes.CollectionRuntimeType);
            }

            /// <summary>
            /// Returns null until OnImportsSatisfied has run.
            /// </summary>
            protected override MocPlugin MocPlugin
            {
                get { return _mocPlugin; }
            }
            
        }
    }
}
