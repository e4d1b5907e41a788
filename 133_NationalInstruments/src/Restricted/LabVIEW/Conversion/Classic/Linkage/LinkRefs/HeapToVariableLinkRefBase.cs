namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Conversion.Classic.Linker;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    /// <summary>
    /// Common link ref information between variables.
    /// </summary>
    internal class VariableSaveInfoImplementation 
    {
        /// <summary>
        /// Gets or sets the <see cref="VariableLinkerInfo"/>.
        /// </summary>
        public VariableLinkerInfo VariableLinkerInfo { get; set; }

        /// <summary>
        /// Unflatten function for variable save info impl
        /// </summary>
        /// <param name="reader">Reader</param>
        /// <param name="vi">Current VI</param>
        [ClassicSource("//labview/branches/2013/dev/source/variable/VariableLinkRef.h", Symbol="VariableSaveInfoImpl<_Super>::UnFlattenInternal")]
        public void Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName, IMessageLog errorLog)
        {
            // The linker info comes first in this block and is read before the edge count.
            this.VariableLinkerInfo = new VariableLinkerInfo();
            this.VariableLinkerInfo.Unflatten(reader, vi, referName, errorLog);

            // A count of zero or below reads no edges, so a negative count is treated the same as
            // an empty list.
            int count = reader.ReadInt32();
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    // Four bytes before each edge are skipped unread; they must still be consumed
                    // to keep the stream aligned with the following fields.
                    reader.ReadBytes(4);
                    // Each edge is parsed only to advance the reader; the result is not stored.
                    var nameEdge = new NonVINonHeapToTypedefSaveInfo(errorLog);
                    nameEdge.Unflatten(reader, vi, referName);
                }
            }
        }

        /// <summary>
        /// The non VI non intermediate.
        /// </summary>
        [ClassicSource("//labview/branches/2013/dev/source/linker/NonVINonHeapToTypedefLinkRef.cpp#1", Symbol="NonVINonHeapToTypedefSaveInfo")]
        private class NonVINonHeapToTypedefSaveInfo : BasicLinkSaveInfo
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="NonVINonHeapToTypedefSaveInfo"/> class.
            /// </summary>
            public NonVINonHeapToTypedefSaveInfo(IMessageLog errorLog)
                : base(errorLog)
            {
            }

            /// <summary>
            /// Unflatten non VI non intermediate.
            /// </summary>
            [ClassicSource("//labview/branches/2013/dev/source/linker/NonVINonHeapToTypedefLinkRef.cpp#1", Symbol="NonVINonHeapToTypedefSaveInfo::UnFlatten")]
            public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
            {
                // The basic name and path come before the type descriptor in each edge.
                var result = base.Unflatten(reader, vi, referName);
                // The parsed type is discarded, but parsing it is what moves the reader past the
                // descriptor; it uses the VI's version and type list, so vi must not be null.
                var typeParser = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.TypeParser.ParseOneType(reader, new NationalInstruments.Conversion.Classic.VersionFeatures(vi.Version), vi.ConsolidatedTypes, this.ErrorLog);
                return result;
            }
        }
    }

    /// <summary>
    /// Variable Save Info interfaces.
    /// </summary>
    internal class VariableSaveInfoImplementation_HeapToCItemSaveInfo : HeapToCItemSaveInfo
    {
        /// <summary>
        /// Gets or sets the current save info implementation.
        /// </summary>
        public VariableSaveInfoImplementation VariableSaveInfoImplementation { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VariableSaveInfoImplementation_HeapToCItemSaveInfo"/> class. Creates a new instance of the <see cref="VariableSaveInfoImplementation_HeapToCItemSaveInfo"/> class.
        /// </summary>
        public VariableSaveInfoImplementation_HeapToCItemSaveInfo(IMessageLog errorLog)
            : base(errorLog)
        {
        }

        /// <summary>
        /// Unflatten HeapToCItemSaveInfo + custom save data.
        /// </summary>
        [ClassicSource("//labview/branches/2013/dev/source/variable/VariableLinkRef.h", Symbol="VariableSaveInfoImpl<_Super>::UnFlattenInternal")]
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The C-item fields and offsets precede the variable-specific data.
            var result = base.Unflatten(reader, vi, referName);
            this.VariableSaveInfoImplementation = new VariableSaveInfoImplementation();
            // The error log is passed explicitly because VariableSaveInfoImplementation does not
            // hold one.
            this.VariableSaveInfoImplementation.Unflatten(reader, vi, referName, this.ErrorLog);
            return result;
        }
    }

    /// <summary>
    /// Provides shared base implementation for heap to variable link refs.
    /// </summary>
    internal abstract class HeapToVariableLinkRefBase : VariableLinkRefImplementation_HeapToContainerItem, IOffsetList
    {
        /// <summary>
        /// Gets or sets the current save info implementation.
        /// </summary>
        internal VariableSaveInfoImplementation_HeapToCItemSaveInfo VariableSaveInfoImplementation { get; set; }

        /// <summary>
        /// Gets or sets the object ids.
        /// </summary>
        public HeapObjectIdCollection ObjectIds { get; protected set; }
    }

    /// <summary>
    /// Variable link ref implementation.
    /// </summary>
    internal abstract class VariableLinkRefImplementation_HeapToContainerItem : HeapToContainerItemLinkRefShim
    {
    }
}
