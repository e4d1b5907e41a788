using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The Icon process service builder registers the system diagram icon processor services.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModelCore")]
    internal sealed class IconProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Builds the the system diagram IDiagramIcon process service.
        /// </summary>
        /// <param name="helper">Process service helper. Must not be <see langword="null" />.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // One service instance is registered per build; the builder is a shared MEF part.
            SystemDiagramIconService service = new SystemDiagramIconService();
            helper.RegisterService<SystemDiagramIconService, ProcessKind>(service);
        }
    }
}
