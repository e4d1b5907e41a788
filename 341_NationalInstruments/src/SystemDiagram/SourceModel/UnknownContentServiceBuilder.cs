/*
 * Registers, for UnknownKind, the hardware content service and the error detector that handle
 * unknown content.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// The part is bound to the system model core namespace and created once, then shared.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModelCore")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class UnknownContentServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ISystemHardwareContentService, UnknownKind>(new SystemHardwareUnknownContentService());
            helper.RegisterService<ErrorDetector, UnknownKind>(new UnknownContentChecker());
        }
    }
}
