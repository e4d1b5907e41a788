using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// XDiagram
    /// </summary>
    /// <remarks>
    /// <para>
    /// The XDiagram looks like this:
    ///
    /// <list type="bullet">
    ///     <item>Version</item>
    ///     <item>Diagram</item>
    ///     <item>XFlags</item>
    ///     <item>State</item>
    ///     <item>RemoveMe - this is needed to offset the Xflags_UseReplacementForEmbedded data so that it gets read correctly. No Idea why the heap is writtin in such a way.</item>
    ///     <item>UserDiagram (optional)</item>
    /// </list>
    ///
    /// </para>
    /// </remarks>
    [ClassID(ClassID.XDiagram)]
    public class XDiagram : Diagram
    {
        /// <summary>
        /// Gets or sets the version that the data refers to.
        /// </summary>
        [HeapTagName(HeapTagName.Version)]
        [TagDataType(TagDataType.Int32)]
        public int Version { get; set; }

        /// <summary>
        /// Gets or sets the xflags.
        /// </summary>
        [HeapTagName(HeapTagName.XFlags)]
        [TagDataType(TagDataType.Int32)]
        public int Xflags { get; set; }

        // State into
        [HeapTagName(HeapTagName.State)]
        [TagDataType(TagDataType.String)]
        public string State { get; set; }

        /// <summary>
        /// Gets or sets the user diagram.  This belongs in XDiagram and not the X-Node.
        /// </summary>
        [HeapTagName(HeapTagName.UserDiagram)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject UserDiagram { get; set; }
    }
}
