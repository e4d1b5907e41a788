using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// XControl.
    /// </summary>
    [ClassID(ClassID.XControl)]
    public class XControl : StdSubPanel
    {
        /// <summary>
        /// Gets or sets the data space type index.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        /// <summary>
        /// Gets or sets the version used.
        /// </summary>
        [HeapTagName(HeapTagName.LibraryVersion)]
        [TagDataType(TagDataType.LibraryVersion)]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the XControl version, but X-Controls are always version zero
        /// </summary>
        [HeapTagName(HeapTagName.Version)]
        [TagDataType(TagDataType.Int32)]
        public int OldVersion
        {
            // Always reads 0, and any value written is discarded, so the stored tag is accepted
            // but ignored.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Gets or sets the state type descriptor.
        /// </summary>
        [HeapTagName(HeapTagName.StateType)]
        [TagDataType(TagDataType.TypeID)]
        public BaseType StateTD { get; set; }

        /// <summary>
        /// Gets or sets the data space size.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceOffset
        {
            // Always reads 0, and writes are discarded, whatever size was stored.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Gets or sets the last saved state.
        /// </summary>
        [HeapTagName(HeapTagName.XCtlState)]
        [TagDataType(TagDataType.String)]
        public string LastSavedState { get; set; }
    }
}
