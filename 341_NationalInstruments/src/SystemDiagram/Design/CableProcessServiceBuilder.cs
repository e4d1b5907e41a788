using System.ComponentModel.Composition;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A singleton process service builder used to build the CableWireService
    /// which is used to get the AllowBreakpoint and AllowEndpointCreation values for a Cable.
    /// Cables are not allowed to have breakpoints or endpoint creation, so a wire service
    /// that always returns false is registered so that the default is NOT picked up.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    internal sealed class CableProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Registered for CableKind only, so other wire kinds still get the default service.
            helper.RegisterService<ISystemDiagramWireService, CableKind>(new CableWireService());
        }
    }
}
