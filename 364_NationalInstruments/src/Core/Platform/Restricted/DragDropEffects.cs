using System;

namespace NationalInstruments.Core.Platform.Restricted
{
    /// <summary>
        /// Flags from https://developer.mozilla.org/en/DragDrop/DragDrop_Event_Reference/The_DataTransfer_Object/dropEffect_and_effectAllowed.
        /// HTML5 compliant browsers have an API for telling allowed drag effects assigned to the Windows.DataTransfer.dropEffect property.
        /// </summary>
        [Flags]
        public enum DragDropEffects : int
        {
            /// <summary>
            /// Allow scrolling, copying and moving
            /// </summary>
            All = Scroll | Copy | Move,

            /// <summary>
            /// A line with an arrow is shown for this drop
            /// </summary>
            Link = 4,

            /// <summary>
            /// A plus is shown for this drop
            /// </summary>
            Copy = 1,
            
            /// <summary>
            /// A line is shown for this drop
            /// </summary>
            Move = 2,
            
            /// <summary>
            /// The drop location display a dotted rectangle with arrows. This is often used for scrolling
            /// </summary>
            Scroll = unchecked((int) 0x80000000),

            /// <summary>
            /// No effect is allowed 
            /// </summary>
            None = 0,
        }
}
