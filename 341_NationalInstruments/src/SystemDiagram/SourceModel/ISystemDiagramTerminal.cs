using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A terminal of a system diagram's hardware, standing for one of its ports (written new:
    /// SystemHardwareMoveableTerminal implements it; the cabling reads the port behind each terminal).
    /// </summary>
    public interface ISystemDiagramTerminal : ISystemDocumentContent
    {
        /// <summary>Gets the port this terminal stands for.</summary>
        IPort BackingPort { get; }
    }
}
