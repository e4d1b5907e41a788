using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Implementation of <see cref="IHardwareMatchmakerControllerFactory"/>. This implementation creates and attaches an instance of a <see cref="PassiveDetectionHardwareMatchmakerController"/>.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IHardwareMatchmakerControllerFactory))]
    [BindsToKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    internal class SystemDesignHardwareMatchmakerControllerFactory : IHardwareMatchmakerControllerFactory
    {
        /// <summary>
        /// Shared across every controller this factory creates.
        /// </summary>
        private readonly IDiscoveryCatalog _discoveryCatalog;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDesignHardwareMatchmakerControllerFactory"/> class.
        /// </summary>
        /// <param name="discoveryCatalog">The disocvery catalog.</param>
        [ImportingConstructor]
        public SystemDesignHardwareMatchmakerControllerFactory(IDiscoveryCatalog discoveryCatalog)
        {
            // Supplied by MEF. With the Shared creation policy, one factory instance serves the
            // container.
            _discoveryCatalog = discoveryCatalog;
        }

        /// <summary>
        /// Creates a hardware matchmaker controller for the system design.
        /// </summary>
        /// <param name="facade">The source model facade specialized for the system design.</param>
        /// <param name="observer">The object to notify when hardware is matched or the match is broken.</param>
        /// <returns>An instance of <see cref="PassiveDetectionHardwareMatchmakerController"/>.</returns>
        public IHardwareMatchmakerController Create(IFacade facade, IMatchedHardwareUpdateObserver observer)
        {
            // Matches the detected hardware tree from the catalog against the design's tree from
            // the facade. A new algorithm is built on each call.
            var algorithm = new HardwareMatchmakerAlgorithm(_discoveryCatalog.RootTree, facade.RootTree);

            // Each call returns a separate controller bound to the given observer.
            return new PassiveDetectionHardwareMatchmakerController(_discoveryCatalog, algorithm, observer);
        }
    }
}
