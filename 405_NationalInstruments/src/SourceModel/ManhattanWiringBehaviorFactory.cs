/*
 * Exports a non-shared project service factory for IWiringBehavior, whose service is a
 * ManhattanWiringBehavior that the factory's Host creates.
 */
using Foundation;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Factory class for Creating <see cref="ManhattanWiringBehavior"/>.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportProjectServiceFactory(typeof(IWiringBehavior))]
    public class ManhattanWiringBehaviorFactory : ProjectServiceFactory
    {
        /// <inheritdoc />
        public override IProjectServiceFactory Clone()
        {
            // Clone asks the Host for a fresh factory instead of reusing this instance.
            return Host.CreateInstance<ManhattanWiringBehaviorFactory>();
        }

        /// <inheritdoc />
        protected override IProjectService CreateService()
        {
            // Each call asks the Host for a new ManhattanWiringBehavior.
            return Host.CreateInstance<ManhattanWiringBehavior>();
        }
    }
}
