using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Indices for the common events supported by proxies.
    /// </summary>
    //// WARNING: changing the number of common events requires changes to WindowsControlProxy::GetNumOwnedEvents
    public enum CommonEventIndex
    {
        /// <summary>Not used.  Should be the index of the Event enum value (0)</summary>
        None = 0,
        /// <summary>Use for unfiltered button click events</summary>
        Click,
        /// <summary>Use for unfiltered value change events</summary>
        ValueChange,
        /// <summary>Use for unfiltered option select events</summary>
        RightClick,
        /// <summary>Use for unfiltered button click events</summary>
        ButtonClick,
        /// <summary>Use this index for unfiltered MouseDown events</summary>
        MouseDown,
        /// <summary>Use this index for unfiltered MouseUp events</summary>
        MouseUp,
        /// <summary>Use this index for unfiltered MouseMove events</summary>
        MouseMove,
        /// <summary>Use this index for unfiltered MouseEnter events</summary>
        MouseEnter,
        /// <summary>Use this index for unfiltered MouseLeave events</summary>
        MouseLeave,
        /// <summary>Use this index for unfiltered MouseWheel events</summary>
        MouseWheel,
        /// <summary>Use this index for filtered MouseDown events</summary>
        MouseDownFilter,
        /// <summary>Use this index for unfiltered KeyUp events</summary>
        KeyUp,
        /// <summary>Use this index for unfiltered KeyDown events</summary>
        KeyDown,
        /// <summary>Use this index for filtered KeyDown events</summary>
        KeyDownFilter,
        /// <summary>Use this index for window closed events</summary>
        Closed,
        /// <summary>Use this index for window closing events</summary>
        Closing
    }
}
