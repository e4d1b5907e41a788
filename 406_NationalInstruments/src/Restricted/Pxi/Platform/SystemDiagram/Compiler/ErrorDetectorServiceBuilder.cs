using System.ComponentModel.Composition;
using NationalInstruments.Pxi.Platform.SystemManagement;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemDiagram.Compiler
{
    /// <summary>
    /// This class builds the kind-specific services for Pxi.Platform kinds.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel")]
    internal class ErrorDetectorServiceBuilder : IProcessServiceBuilder
    {
        #region IProcessServiceBuilder Implementation

        /// <summary>Builds scoped kind services per kind.</summary>
        /// <param name="helper">An instance of <see cref="IProcessServiceBuilderHelper" /> which is an argument that gets passed to help you build.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The checker is attached only to Ethernet modules, so it runs once per Ethernet
            // module process.
            helper.RegisterService<ErrorDetector, PxiEthernetModuleKind>(new PxiEthernetHostOperatingSystemChecker());
        }
        #endregion
    }
}
