using System;
using System.Linq;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// A class which represents a single Event Registration
    /// </summary>
    public class EventSpec
    {
		/// <summary>
		/// Each property is bound to its stored field by the HeapTagName attribute, not by its
		/// name, so renaming a property is harmless but changing its tag changes which field is
		/// read.
		/// </summary>
		[HeapTagName(HeapTagName.DiagramIndex)]
		[TagDataType(TagDataType.Int32)]
		[ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/eventspec.h#4", Symbol = "EventSpec")]
		public int DiagramIndex { get; set; }

        /// <summary>
        /// The tag names reused here for storage do not describe these fields; the property name is
        /// what the value means in this class.
        /// </summary>
        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(TagDataType.UInt32)]
        [ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/eventspec.h#4", Symbol = "EventSpec")]
        public uint InternalSource { get; set; }
        /// <summary>
        /// Casts the raw stored value with no range check, so a value outside 0 to 7 yields an
        /// EventSource with no named member rather than an error.
        /// </summary>
        public EventSource Source => (EventSource)InternalSource;

		[HeapTagName(HeapTagName.ActiveMarker), TagDataType(TagDataType.Int32)]
		[ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/eventspec.h#4", Symbol = "EventSpec")]
		public int RegistrationFlags { get; set; }

        /// <summary>
        /// Stored as read, with no typed view or use in this class.
        /// </summary>
        [HeapTagName(HeapTagName.ActivePlot), TagDataType(TagDataType.UInt32)]
        [ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/eventspec.h#4", Symbol = "EventSpec")]
        public uint LabVIEWEventSourceInternal { get; set; }

        [HeapTagName(HeapTagName.ActiveThumb), TagDataType(TagDataType.UInt32)]
        [ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/eventspec.h#4", Symbol = "EventSpec")]
        public uint InternalType { get; set; }
        /// <summary>
        /// Only the low 16 bits name the event type; the upper 16 bits are dropped here, so
        /// 0x00030002 reads as ValueChange (2). Those upper bits remain readable only through
        /// InternalType.
        /// </summary>
        public EventType Type => (EventType)(InternalType & 0xFFFF);

		[HeapTagName(HeapTagName.ActiveXScale), TagDataType(TagDataType.Int32)]
		[ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/eventspec.h#4", Symbol = "EventSpec")]
		public int Flags { get; set; }

		[HeapTagName(HeapTagName.ActiveYScale), TagDataType(TagDataType.Int32)]
		[ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/eventspec.h#4", Symbol = "EventSpec")]
		public int ControlSourceID { get; set; }

		/// <summary>
		/// Read as a long Pascal string, so the stored length prefix decides the string size.
		/// </summary>
		[HeapTagName(HeapTagName.AlarmName), TagDataType(TagDataType.LongPascalString)]
		[ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/eventspec.h#4", Symbol = "EventSpec")]
		public string MenuTag { get; set; }

		[HeapTagName(HeapTagName.Bary), TagDataType(TagDataType.Int32)]
		[ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/eventspec.h#4", Symbol = "EventSpec")]
		public int DynamicIndex { get; set; }

        /// <summary>
        /// Listed in the same order as the stored fields of the registration; keep that order if
        /// members are added.
        /// </summary>
        [ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/eventspec.h#4", Symbol = "EventSpec")]
        public enum Tags
        {
			DiagramIndex,
			Source,
			RegistrationFlags,
			LabVIEWEventSource,
			Type,
			Flags,
			/// <summary>
			/// The matching property is ControlSourceID; this member keeps its own name.
			/// </summary>
			DDOUID,
			MenuTag,
			DynamicIndex,
		}
        /// <summary>
        /// The source of the event to register
        /// </summary>
        [ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/eventspec.h#4", Symbol = "EventSpec")]
        public enum EventSource
        {
            /// <summary>
            /// None is the default for an unset or zero stored value.
            /// </summary>
            None = 0,
            Dynamic = 1,
            DialogControlsGroup = 2,
            Control = 3,
            ThisApp = 4,
            ThisVI = 5,
            DialogActiveXGroup = 6,
            DialogSplittersGroup = 7
        }

        /// <summary>
        /// <marker id="EventType"/>
        /// The event to register for
        /// </summary>
        public enum EventType
        {
            /// <summary>
            /// Null is zero, so a registration whose low 16 bits are all zero reads as Null and
            /// gets an empty display name.
            /// </summary>
            Null = 0,

            Timeout = 1,

            ValueChange = 2,

            /// <summary>
            /// Subject By User
            /// </summary>
            PanelClose_ = 3,

            /// <summary>
            /// Subject By User
            /// </summary>
            AppClose_ = 4,

            /// <summary>
            /// Additional Information Available
            /// </summary>
            MenuSelectedUser = 5,

            /// <summary>
            /// Additional Information Available, Subject By User
            /// </summary>
            MenuSelectedApp_ = 6,

            /// <summary>
            /// Names ending in an underscore pair with a later member without one that is described
            /// as the same event; both members of such a pair share one display name in the table
            /// below.
            /// </summary>
            MouseDown_ = 7,

            MouseUp = 8,

            /// <summary>
            /// Not Implemented
            /// </summary>
            MouseMove = 9,

            /// <summary>
            /// Triggers On Down, Up, and All Repeats, Additional Information Available, Subject By User
            /// </summary>
            KeyDown_ = 10,

            /// <summary>
            /// Triggers On All Repeats, Additional Information Available, Subject By User
            /// </summary>
            KeyRepeat_ = 11,

            /// <summary>
            /// Triggers On Up Only, Additional Information Available
            /// </summary>
            KeyUp = 12,

            /// <summary>
            /// Entries with no comment carry no extra notes in the stored definition.
            /// </summary>
            ListBoxDblClk = 13,

            /// <summary>
            /// Not Implemented
            /// </summary>
            MouseLeave = 14,

            /// <summary>
            /// Not Implemented
            /// </summary>
            MouseEnter = 15,

            /// <summary>
            /// Subject By User
            /// </summary>
            TreeItemOpen_ = 16,

            /// <summary>
            /// Subject By User
            /// </summary>
            TreeItemClose_ = 17,

            /// <summary>
            /// Same As STDEVT_MOUSEDOWN
            /// </summary>
            MouseDown = 18,

            /// <summary>
            /// Values from 1 to 84 are consecutive and must match the stored numbers exactly, so
            /// members must never be renumbered or reordered by value.
            /// </summary>
            PanelResize = 19,

            TreeDrop_ = 20,

            TreeDrag_ = 21,

            /// <summary>
            /// Same As STDEVT_LSTDBLCLK
            /// </summary>
            TreeDblClk = 22,

            /// <summary>
            /// Same As STDEVT_KEYDOWN_
            /// </summary>
            KeyDown = 23,

            /// <summary>
            /// Same As STDEVT_KEYREPEAT_
            /// </summary>
            KeyRepeat = 24,

            /// <summary>
            /// Same As STDEVT_PNLCLOSE_
            /// </summary>
            PanelClose = 25,

            /// <summary>
            /// Same As STDEVT_APCLOSE_
            /// </summary>
            AppClose = 26,

            /// <summary>
            /// Same As STDEVT_MENUSELAPP_
            /// </summary>
            MenuSelectedApp = 27,

            /// <summary>
            /// Same As STDEVT_TREEDROP_
            /// </summary>
            TreeDrop = 28,

            /// <summary>
            /// Same As STDEVT_TREEDRAG_
            /// </summary>
            TreeDrag = 29,

            /// <summary>
            /// Same As STDEVT_OPEN_
            /// </summary>
            TreeItemOpen = 30,

            /// <summary>
            /// Same As STDEVT_CLOSE_
            /// </summary>
            TreeItemClose = 31,

            /// <summary>
            /// Additional Information Available
            /// </summary>
            MenuActivation_ = 32,

            /// <summary>
            /// Subject By User A..ditional Information Available
            /// </summary>
            VIActivation = 33,

            /// <summary>
            /// VI has been placed on the stack and needs to be redrawn
            /// </summary>
            VIRedraw = 34,

            /// <summary>
            /// Subject By User
            /// </summary>
            VIScroll = 35,

            ///<summary>
            ///An editor VI is about to be unloaded (the user has closed
            ///the editor window, say.  The diagram window is gone and
            ///inaccessible now; in fact any attempt to
            ///register for events will cause the VI to crash.
            ///Do any cleanup in the
            ///callback function that the diagram interacts with.</summary>
            ///<remarks>Subject By User</remarks>
            VIWillBePurged = 36,

            /// <summary>
            /// Not supported in EventSpec, supported in Graph Events Interface
            /// </summary>
            GraphScaleRangeChanged = 37,

            /// <summary>
            /// Not supported in EventSpec, supported in Graph Events Interface
            /// </summary>
            GraphPlotAttributeChanged = 38,

            /// <summary>
            /// Subject By User
            /// </summary>
            GraphCursGrab_ = 39,

            /// <summary>
            /// Additional Information Available, Subject By User
            /// </summary>
            GraphCursGrab = 40,

            /// <summary>
            /// Additional Information Available
            /// </summary>
            GraphCursMove = 41,

            /// <summary>
            /// Additional Information Available, Subject By User
            /// </summary>
            GraphCursRelease = 42,

            /// <summary>
            /// DragStarting and DragStarting_ map to the same display name.
            /// </summary>
            DragStarting = 43,

            DragStarting_ = 44,

            DragEnded = 45,

            DragSourceUpdate = 46,

            DataChange = 47,

            DirectionChange = 48,

            DisplayStateChange = 49,

            ExecStateChange = 50,

            PopUpActivation_ = 51,

            /// <summary>
            /// Additional Information Available, Subject By User
            /// </summary>
            PopUpSelectedUser = 52,

            /// <summary>
            /// Additional Information Available, Subject By User
            /// </summary>
            PopUpSelectedApp_ = 53,

            /// <summary>
            /// Additional Information Available
            /// </summary>
            PopUpSelectedApp = 54,

            /// <summary>
            /// Subject By User
            /// </summary>
            EditCell_ = 55,

            /// <summary>
            /// Subject By User
            /// </summary>
            EditCell = 56,

            /// <summary>
            /// Additional Information Available
            /// </summary>
            DragEnter = 57,

            /// <summary>
            /// Additional Information Available
            /// </summary>
            DragOver = 58,

            /// <summary>
            /// Entries for this value and several nearby ones are read as-is, even where the editor
            /// has no matching name.
            /// </summary>
            NISecUserChange = 59,

            /// <summary>
            /// Additional Information Available
            /// </summary>
            PaneSize = 60,

            /// <summary>
            /// Additional Information Available
            /// </summary>
            DragLeave = 61,

            /// <summary>
            /// Additional Information Available
            /// </summary>
            Drop = 62,

            /// <summary>
            /// Subject By User
            /// </summary>
            BDSelectionChange = 63,

            /// <summary>
            /// Subject By User
            /// </summary>
            AppActivation = 64,

            /// <summary>
            /// Reserved for LabVIEW pane
            /// </summary>
            OSOpenDoc = 65,

            /// <summary>
            /// This member and OperateMenuDismissed have no display name entry, so Name returns the
            /// member name itself.
            /// </summary>
            OperateMenuActivation = 66,

            OperateMenuDismissed = 67,

            ShortcutMenuDismissed = 68,

            /// <summary>
            /// Reserved for LabVIEW pane Subject By User
            /// </summary>
            OSOpenDoc_ = 69,

            /// <summary>
            /// BDStartDrag and BDNodeSize have no display name entry, so Name falls back to the
            /// member name.
            /// </summary>
            BDStartDrag = 70,

            /// <summary>
            /// size of graphics node
            /// </summary>
            BDNodeSize = 71,

            ContextHelpUpdated = 72,

            SelectionChange = 73,

            /// <summary>
            /// pre-opened filter event
            /// </summary>
            WindowOpenedFilter = 74,

            /// <summary>
            /// WindowOpened and WindowOpenedFilter have no display name entry; the member name is
            /// used instead.
            /// </summary>
            WindowOpened = 75,

            /// <summary>
            /// filter only event, deliverd before autoscale, msg data is requesting
            /// graph range. If you want to provide custom range then the range should
            /// be expanded or shrunk (but the range center must stay the same) such that the value
            /// from the range can be represented in a native VI double (i.e. the passed in plots
            /// being autoscale may have significantly larger ranges then we can store in a LabVIEW
            /// 8byte double).
            /// </summary>
            GraphAutoScaleRangeChg = 76,

            /// <summary>
            /// filter event call back passes cursor index. Handler can change
            /// which menu is displayed for the popup.
            /// </summary>
            CursorPopupSelectedFilter = 77,

            /// <summary>
            /// regular (non-filter) event call back passes cursor index
            /// </summary>
            CursorPopupSelected = 78,

            /// <summary>
            /// filter event call back passes annotation index
            /// </summary>
            AnnotationPopupSelectedFilter = 79,

            /// <summary>
            /// regular (non-filter) event callback, passes annotation index
            /// </summary>
            AnnotationPopupSelected = 80,

            /// <summary>
            /// mouse wheel event
            /// </summary>
            MouseWheel = 81,

            /// <summary>
            /// bookmark/last used bookmark change
            /// </summary>
            BookmarkInfoChange = 82,

            /// <summary>
            /// VI deactivation
            /// </summary>
            VIDeactivation = 83,

            /// <summary>
            /// Auto Error Handling rising edge
            /// </summary>
            AutoErrNotification = 84,

			/// <summary>
			/// User event
			/// </summary>
			UserEvent = 1000
		}
    }

    /// <summary>
    /// An Extension class for the EventTypes
    /// </summary>
    public static class EventTypeExtensions
    {
        /// <summary>
        /// Maps event types to their localized display names. Several types share one name, for
        /// example KeyDown_ and KeyDown. Types missing here, such as MouseEnter, VIActivation or
        /// OSOpenDoc, use the fallback in Name. A duplicate key in this initializer throws when the
        /// class is first used.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<EventSpec.EventType, string> _nameDictionary =
            new System.Collections.Generic.Dictionary<EventSpec.EventType, string>()
                {
                    { EventSpec.EventType.Null, String.Empty },
                    { EventSpec.EventType.Timeout, ClassicNodeResources.EventTypeTimeout },
                    { EventSpec.EventType.ValueChange, ClassicNodeResources.EventTypeValueChange },
                    { EventSpec.EventType.PanelClose_, ClassicNodeResources.EventTypePanelClose },
                    { EventSpec.EventType.AppClose_, ClassicNodeResources.EventTypeAppClose },
                    { EventSpec.EventType.MenuSelectedUser, ClassicNodeResources.EventTypeMenuSelectedUser },
                    { EventSpec.EventType.MenuSelectedApp_, ClassicNodeResources.EventTypeMenuSelectedApp },
                    { EventSpec.EventType.MouseDown_, ClassicNodeResources.EventTypeMouseDown },
                    { EventSpec.EventType.MouseUp, ClassicNodeResources.EventTypeMouseUp },
                    { EventSpec.EventType.MouseMove, ClassicNodeResources.EventTypeMouseMove },
                    { EventSpec.EventType.KeyDown_, ClassicNodeResources.EventTypeKeyDown },
                    { EventSpec.EventType.KeyRepeat_, ClassicNodeResources.EventTypeKeyRepeat },
                    { EventSpec.EventType.KeyUp, ClassicNodeResources.EventTypeKeyUp },
                    { EventSpec.EventType.ListBoxDblClk, ClassicNodeResources.EventTypeListBoxDblClk },
                    { EventSpec.EventType.MouseLeave, ClassicNodeResources.EventTypeMouseLeave },
                    { EventSpec.EventType.TreeItemOpen_, ClassicNodeResources.EventTypeTreeItemOpen },
                    { EventSpec.EventType.TreeItemClose_, ClassicNodeResources.EventTypeTreeItemClose },
                    { EventSpec.EventType.MouseDown, ClassicNodeResources.EventTypeMouseDown },
                    { EventSpec.EventType.PanelResize, ClassicNodeResources.EventTypePanelResize },
                    { EventSpec.EventType.TreeDrop_, ClassicNodeResources.EventTypeTreeDrop },
                    { EventSpec.EventType.TreeDrag_, ClassicNodeResources.EventTypeTreeDrag },
                    { EventSpec.EventType.TreeDblClk, ClassicNodeResources.EventTypeTreeDblClick },
                    { EventSpec.EventType.KeyDown, ClassicNodeResources.EventTypeKeyDown },
                    { EventSpec.EventType.KeyRepeat, ClassicNodeResources.EventTypeKeyRepeat },
                    { EventSpec.EventType.PanelClose, ClassicNodeResources.EventTypePanelClose },
                    { EventSpec.EventType.AppClose, ClassicNodeResources.EventTypeAppClose },
                    { EventSpec.EventType.MenuSelectedApp, ClassicNodeResources.EventTypeMenuSelectedApp },
                    { EventSpec.EventType.TreeDrop, ClassicNodeResources.EventTypeTreeDrop },
                    { EventSpec.EventType.TreeDrag, ClassicNodeResources.EventTypeTreeDrag },
                    { EventSpec.EventType.TreeItemOpen, ClassicNodeResources.EventTypeTreeItemOpen },
                    { EventSpec.EventType.TreeItemClose, ClassicNodeResources.EventTypeTreeItemClose },
                    { EventSpec.EventType.MenuActivation_, ClassicNodeResources.EventTypeMenuActivation },
                    { EventSpec.EventType.VIScroll, ClassicNodeResources.EventTypeVIScroll },
                    { EventSpec.EventType.GraphScaleRangeChanged, ClassicNodeResources.EventTypeGraphScaleRangeChg },
                    { EventSpec.EventType.GraphPlotAttributeChanged, ClassicNodeResources.EventTypeGraphPlotAttrChg },
                    { EventSpec.EventType.GraphCursGrab_, ClassicNodeResources.EventTypeGraphCursGrab },
                    { EventSpec.EventType.GraphCursGrab, ClassicNodeResources.EventTypeGraphCursGrab },
                    { EventSpec.EventType.GraphCursMove, ClassicNodeResources.EventTypeGraphCursMove },
                    { EventSpec.EventType.GraphCursRelease, ClassicNodeResources.EventTypeGraphCursRelease },
                    { EventSpec.EventType.DragStarting, ClassicNodeResources.EventTypeDragStarting },
                    { EventSpec.EventType.DragStarting_, ClassicNodeResources.EventTypeDragStarting },
                    { EventSpec.EventType.DragEnded, ClassicNodeResources.EventTypeDragEnded },
                    { EventSpec.EventType.DragSourceUpdate, ClassicNodeResources.EventTypeDragSourceUpdate },
                    { EventSpec.EventType.DataChange, ClassicNodeResources.EventTypeDataChange },
                    { EventSpec.EventType.DirectionChange, ClassicNodeResources.EventTypeDirectionChange },
                    { EventSpec.EventType.DisplayStateChange, ClassicNodeResources.EventTypeDisplayStateChange },
                    { EventSpec.EventType.ExecStateChange, ClassicNodeResources.EventTypeExecStateChange },
                    { EventSpec.EventType.PopUpActivation_, ClassicNodeResources.EventTypePopupActivation },
                    { EventSpec.EventType.PopUpSelectedUser, ClassicNodeResources.EventTypePopupSelectedUser },
                    { EventSpec.EventType.PopUpSelectedApp_, ClassicNodeResources.EventTypePopupSelectedApp },
                    { EventSpec.EventType.PopUpSelectedApp, ClassicNodeResources.EventTypePopupSelectedApp },
                    { EventSpec.EventType.EditCell_, ClassicNodeResources.EventTypeEditCell },
                    { EventSpec.EventType.EditCell, ClassicNodeResources.EventTypeEditCell },
                    { EventSpec.EventType.DragEnter, ClassicNodeResources.EventTypeDragEnter },
                    { EventSpec.EventType.DragOver, ClassicNodeResources.EventTypeDragOver },
                    { EventSpec.EventType.NISecUserChange, ClassicNodeResources.EventTypeNISecUserChange },
                    { EventSpec.EventType.PaneSize, ClassicNodeResources.EventTypePaneSize },
                    { EventSpec.EventType.DragLeave, ClassicNodeResources.EventTypeDragLeave },
                    { EventSpec.EventType.Drop, ClassicNodeResources.EventTypeDrop },
                    { EventSpec.EventType.BDSelectionChange, ClassicNodeResources.EventTypeBDSelectionChange },
                    { EventSpec.EventType.AppActivation, ClassicNodeResources.EventTypeAppActivation },
                    { EventSpec.EventType.ShortcutMenuDismissed, ClassicNodeResources.EventTypeShortcutMenuDismissed },
                    { EventSpec.EventType.ContextHelpUpdated, ClassicNodeResources.EventTypeContextHelpUpdated },
                    { EventSpec.EventType.SelectionChange, ClassicNodeResources.EventTypeSelectionChange },
                    { EventSpec.EventType.GraphAutoScaleRangeChg, ClassicNodeResources.EventTypeGraphAutoScaleRangeChg },
                    { EventSpec.EventType.CursorPopupSelectedFilter, ClassicNodeResources.EventTypeCursorPopupSelected },
                    { EventSpec.EventType.CursorPopupSelected, ClassicNodeResources.EventTypeCursorPopupSelected },
                    { EventSpec.EventType.AnnotationPopupSelectedFilter, ClassicNodeResources.EventTypeAnnotationPopupSelected },
                    { EventSpec.EventType.AnnotationPopupSelected, ClassicNodeResources.EventTypeAnnotationPopupSelected },
                    { EventSpec.EventType.MouseWheel, ClassicNodeResources.EventTypeMouseWheel },
					{ EventSpec.EventType.BookmarkInfoChange, ClassicNodeResources.EventTypeBookmarkInfoChange },
					{ EventSpec.EventType.UserEvent, ClassicNodeResources.EventTypeUserEvent }
				};

        /// <summary>
        /// Gives the display name for an event type. A value not in the table, including one with
        /// no named member, comes back as its member name or as its number, such as "85".
        /// </summary>
        public static string Name(this EventSpec.EventType value)
        {
			// Null maps to String.Empty and so returns an empty string rather than "Null".
			return _nameDictionary.TryGetValue(value, out var foundValue) ? foundValue : value.ToString();
        }

    }
}
