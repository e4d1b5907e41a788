using NationalInstruments.SystemManagement;
using System;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// Comparer for PXI controllers for Hardware Match
    /// </summary>
    internal class PxiControllerMatchComparer : HardwareMatchComparer
    {
        /// <summary>
        /// The comparison method used for string symbols
        /// </summary>
        protected override StringComparison StringSymbolComparison => StringComparison.OrdinalIgnoreCase;
    }
}
