/*
 * Registers the process factory service for VireoTargetKind, built from a
 * TargetFactorySoftwareFilter and the kinds a Vireo browser process may adopt.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.VireoTarget.SystemModel;

namespace NationalInstruments.Restricted.VireoTarget.SystemModel
{
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class VireoProcessFactoryServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Looks the kind up through the helper, so the result comes from what the helper knows at
        /// Build time; SoftwareKind is the only kind supplied.
        /// </summary>
        private static IEnumerable<KindInfo> GetVireoBrowserAdoptableKinds(IProcessServiceBuilderHelper helper)
        {
            return helper.GetKind<SoftwareKind>().ToEnumerable();
        }

        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The adoptable kinds are computed during Build and passed to the factory's
            // constructor.
            helper.RegisterService<IProcessFactoryService, VireoTargetKind>(new ProcessFactoryService(
                new TargetFactorySoftwareFilter(), GetVireoBrowserAdoptableKinds(helper)));
        }
    }
}
