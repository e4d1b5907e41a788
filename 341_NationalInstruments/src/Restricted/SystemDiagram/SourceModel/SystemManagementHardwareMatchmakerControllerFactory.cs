/*
 * Supplies hardware matchmaker controllers for system management definitions. MEF creates one
 * shared instance and injects a discovery catalog into it. Each Create call then builds a new
 * synchronizing controller from that catalog together with the caller's facade and observer.
 */
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Exports an implementation of the IHardwareMatchmakerControllerFactory interface for SystemManagement projects.
    /// </summary>
    [PreserveAttribute(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IHardwareMatchmakerControllerFactory))]
    [BindsToKeyword("SystemManagementDefinition")]
    internal class SystemManagementHardwareMatchmakerControllerFactory : IHardwareMatchmakerControllerFactory
    {
        /// <summary>
        /// Set once by the importing constructor and passed to every controller, so all controllers
        /// made by this factory share the same catalog.
        /// </summary>
        private readonly NationalInstruments.SystemManagement.IDiscoveryCatalog _discoveryCatalog;

        [ImportingConstructor]
        public SystemManagementHardwareMatchmakerControllerFactory(NationalInstruments.SystemManagement.IDiscoveryCatalog discoveryCatalog)
        {
            _discoveryCatalog = discoveryCatalog;
        }

        /// <summary>
        /// Creates and initializes an IHardwareMatchmakerController.
        /// </summary>
        /// <param name="facade">Facade</param>
        /// <param name="observer">Observer</param>
        /// <returns>A matchmaker controller</returns>
        public IHardwareMatchmakerController Create(IFacade facade, IMatchedHardwareUpdateObserver observer)
        {
            // Each call returns a new controller, and the factory keeps no reference to it.
            return new SynchronizingHardwareMatchmakerController(_discoveryCatalog, facade, observer);
        }
    }
}
