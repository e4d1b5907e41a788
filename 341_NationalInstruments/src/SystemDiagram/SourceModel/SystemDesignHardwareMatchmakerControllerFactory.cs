/*
 * Provides the shared MEF export that builds hardware matchmaker controllers for system diagram
 * definitions. Each Create call pairs the discovery catalog's root tree with the facade's root
 * tree in a new HardwareMatchmakerAlgorithm. It then wraps that algorithm, the catalog and the
 * observer in a PassiveDetectionHardwareMatchmakerController.
 */
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Export factory for HardwareMatchmakerController export.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartMetadata("ExportIdentifier", "{580C65F2-E222-4B98-AA04-07C3BA22FAD2}")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IHardwareMatchmakerControllerFactory))]
    [BindsToKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    internal sealed class SystemDesignHardwareMatchmakerControllerFactory : IHardwareMatchmakerControllerFactory
    {
        /// <summary>
        /// Injected once through the importing constructor and reused by every controller this
        /// factory creates.
        /// </summary>
        private readonly IDiscoveryCatalog _discoveryCatalog;

        /// <summary>
        /// Constructor method for the factory
        /// </summary>
        [ImportingConstructor]
        public SystemDesignHardwareMatchmakerControllerFactory(IDiscoveryCatalog discoveryCatalog)
        {
            _discoveryCatalog = discoveryCatalog;
        }

        public IHardwareMatchmakerController Create(IFacade facade, IMatchedHardwareUpdateObserver observer)
        {
            // The catalog tree goes first and the facade tree second, and a fresh algorithm is
            // built per call, so controllers never share one.
            var algorithm = new HardwareMatchmakerAlgorithm(_discoveryCatalog.RootTree, facade.RootTree);

            return new PassiveDetectionHardwareMatchmakerController(_discoveryCatalog, algorithm, observer);
        }
    }
}
