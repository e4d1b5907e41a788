using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Heap;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage
{
    /// <summary>
	/// A link ref from a front panel or block diagram to another VI.
	/// </summary>
    public interface IOffsetList : ILinkRef, IEquatable<ILinkRef>
    {
        /// <summary>
        /// All the heap objects this call by ref will need when the object on the other side of the link is created.
        /// </summary>
        HeapObjectIdCollection ObjectIds { get; }
    }
}
