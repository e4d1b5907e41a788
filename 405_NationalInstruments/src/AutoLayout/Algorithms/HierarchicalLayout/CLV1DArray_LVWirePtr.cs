using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.AutoLayout.Algorithms.HierarchicalLayout
{
    /// <summary>
    /// Structure for a one dimensional array which resides in LV memory space.
    /// </summary>
    /// <remarks>The order of member variables affects the marshalling operation, and should
    /// not be altered.</remarks>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct CLV1DArray_LVWirePtr
    {
        /// <summary>
        /// The size of the array in Elements.
        /// </summary>
        internal int Size;

        /// <summary>
        /// A pointer to the data inside of the array
        /// </summary>
        internal IntPtr Data;
    }
}
