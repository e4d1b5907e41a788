using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Event registration item.
    /// </summary>
    [ClassID(ClassID.EventRegistrationItemBase)]
    [ClassID(ClassID.EventRegistrationItem)]
    [ClassID(ClassID.EventRegistrationCallbackItem)]
    public class EventRegistrationItem : BlockDiagramController
    {
        /// <summary>
        /// Code
        /// </summary>
        [HeapTagName(HeapTagName.Code)]
        [TagDataType(TagDataType.Int32)]
        public int Code { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is event registration configuration item.
        /// </summary>
        /// <value><c>true</c> if this instance is event registration configuration item; otherwise, <c>false</c>.</value>
        public bool IsEventRegistrationConfigurationItem
        {
            // Configuration items are told apart from event items only by this flag, which the
            // grouping in EventRegistrationNode depends on.
            get { return (Flags & BasicObjectFlag.GrpIndependentObjectsMask) != 0; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is event callback VI reference.
        /// </summary>
        /// <value><c>true</c> if this instance is event callback VI reference; otherwise, <c>false</c>.</value>
        public bool IsEventCallbackVIReference
        {
            // Callback items reuse existing flag bits rather than dedicated fields; a nonzero
            // masked value means true.
            get { return (Flags & BasicObjectFlag.GrpNoDCOMask) != 0; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is event callback VI user parameter.
        /// </summary>
        /// <value><c>true</c> if this instance is event callback VI user parameter; otherwise, <c>false</c>.</value>
        public bool IsEventCallbackVIUserParameter
        {
            get { return (Flags & BasicObjectFlag.XctlHasBkupInfo) != 0; }
        }
    }
}
