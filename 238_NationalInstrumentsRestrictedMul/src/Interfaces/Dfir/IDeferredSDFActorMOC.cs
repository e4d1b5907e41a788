using NationalInstruments.Compiler;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;


namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir
{
    /// <summary>
    /// A node that has a deferred Actor MOC computation implements this interface.  The Actor MOC is deferred until parameter analysis
    /// is complete and the device is known. This interface is used to initialize the actual SDF Actor MOC before clumping.
    /// </summary>
    public interface IDeferredSDFActorMOC
    {
        /// <summary>
        /// Calculate the actual Actor MOC for this node.
        /// </summary>
        /// <returns>The actual Actor MOC for this node</returns>
        ISDFActorMOC CalculateActorMOC(DeviceCharacteristics device, CompileCancellationToken cancellationToken);
    }
}
