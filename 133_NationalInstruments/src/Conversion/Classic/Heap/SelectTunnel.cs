using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.SelectTunnel)]
    public class SelectTunnel : AbstractConditionalTunnel, ISelectTunnel
    {
        /// <summary>
        /// Gets a value indicating whether use default or
        /// pass through original input data if select unconnected.
        /// </summary>
        public bool UseDefaultIfUnwired
        {
            // Reads the flag bit stored under this mask; the mask name does not describe the
            // meaning for select tunnels.
            get { return GetFlag(BasicObjectFlag.ClusterAutoSizeHorizontalMask); }
        }
    }
}
