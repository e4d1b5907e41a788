using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// This class contributes services to the System Model Core for unknown kinds.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModelCore")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class UnknownContentServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Builds new services for this process.
        /// </summary>
        /// <param name="helper">An IProcessServiceBuilderHelper that is used to initialize the builder.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Both services are keyed to UnknownKind, so they apply only to content whose kind is
            // unknown.
            helper.RegisterService<ISystemHardwareContentService, UnknownKind>(new SystemHardwareUnknownContentService());
            // The checker runs as an error detector over unknown content.
            helper.RegisterService<ErrorDetector, UnknownKind>(new UnknownContentChecker());
        }
    }
}
