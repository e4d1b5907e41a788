using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Heap class for sequence tunnels.
    /// </summary>
    [ClassID(ClassID.SequenceTunnel)]
    [ClassID(ClassID.ExternalTun)]
    public class SequenceTunnel : Tunnel
    {
    }
}
