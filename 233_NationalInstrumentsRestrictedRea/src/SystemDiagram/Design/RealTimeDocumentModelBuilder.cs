using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.RealTime.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.RealTime.SystemDiagram.Design
{
    /// <summary>
    /// Document Model Builder for the Real-Time system definition.
    /// </summary>
    #pragma warning disable 618
    [NationalInstruments.SourceModel.ProcessServiceBuilder(RealTimeConstants.RealTimeNamespace)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class RealTimeDocumentModelBuilder : IProcessServiceBuilder
    #pragma warning restore 618
    {
        /// <summary>
        /// Builds the model designs into the source model.
        /// </summary>
        /// <param name="helper">Helper interface.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            BuildRealTimeTargetServices(helper);
        }

        /// <summary>
        /// Adds and configures services specific to RealTime devices to the system model builder.
        /// </summary>
        /// <param name="helper"> Source model helper interface. </param>
        private void BuildRealTimeTargetServices(IProcessServiceBuilderHelper helper)
        {
            // A null-object hardware service, so lookups for this target kind still find a
            // service.
            helper.RegisterService<ISystemHardwareContentService, RealTimeTargetKind>(
                NullSystemHardwareContentService.Instance);

            // The factory is given only the kinds returned below, and TargetFactorySoftwareFilter
            // narrows what it actually creates.
            helper.RegisterService<IProcessFactoryService, RealTimeTargetKind>(new ProcessFactoryService(
                new TargetFactorySoftwareFilter(), GetRealTimeTargetAdoptableKinds(helper)));
        }

        /// <summary>
        /// Returns a collection of <see cref="KindInfo"/> objects that describe the kinds that can be adopted by
        /// the Real-Time target. TargetFactorySoftwareFilter will filter the kinds that are actually
        /// created by the factory service.
        /// </summary>
        /// <param name="helper">
        /// The helper that can be used to return a particular kind from
        /// the builder's application definition kind catalog.
        /// </param>
        /// <returns>
        /// Kinds supported by Real-Time target.
        /// </returns>
        private static IEnumerable<KindInfo> GetRealTimeTargetAdoptableKinds(IProcessServiceBuilderHelper helper)
        {
            // SoftwareKind is the only adoptable kind; adding a kind here widens what the target
            // can adopt, subject to the filter.
            return new[]
            {
                helper.GetKind<SoftwareKind>()
            };
        }
    }
}
