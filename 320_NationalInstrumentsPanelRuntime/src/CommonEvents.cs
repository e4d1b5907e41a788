using NationalInstruments.DataTypes;
using System;
using NationalInstruments.DataValues;

namespace NationalInstruments.PanelRuntime
{
#pragma warning disable CA1200
    /// <summary>
    /// Payload for a mouse-move event; it carries no button or modifier fields.
    /// </summary>
    internal struct MouseMoveEventNativeData
    {
        /// <summary>
        /// Control ID of the control under the pointer, matching the uint IDs taken by
        /// IFrontPanelRoot.FindControl.
        /// </summary>
        public uint Control;
        public DynamicCluster Position;
    }

    /// <summary>
    /// Payload for a mouse-down event; it has the same fields as MouseUpEventNativeData.
    /// </summary>
    internal struct MouseDownEventNativeData
    {
        public uint Control;
        public DynamicCluster Position;//IPoint, whereas X and Y are int
        /// <summary>
        /// Kept as a ushort so the field width stays fixed for code that reads this struct.
        /// </summary>
        public ushort Button;
        /// <summary>
        /// Modifiers and PlatformModifiers are separate clusters, so one can change without
        /// changing the other.
        /// </summary>
        public DynamicCluster Modifiers;
        public DynamicCluster PlatformModifiers;
    }

    /// <summary>
    /// Payload for the filter form of mouse-down: it has the same fields as
    /// MouseDownEventNativeData, plus Discard.
    /// </summary>
    internal struct MouseDownFilterEventNativeData
    {
        public uint Control;
        public DynamicCluster Position; //IPoint, whereas X and Y are int
        public ushort Button;
        public DynamicCluster Modifiers;
        public DynamicCluster PlatformModifiers;
        /// <summary>
        /// Only this struct has Discard, because only the filter event lets a handler drop the
        /// mouse-down.
        /// </summary>
        public bool Discard;
    }

    /// <summary>
    /// Payload for a mouse-up event; keep its fields in step with the mouse-down structs.
    /// </summary>
    internal struct MouseUpEventNativeData
    {
        public uint Control;
        public DynamicCluster Position; //IPoint, whereas X and Y are int
        public ushort Button;
        public DynamicCluster Modifiers;
        public DynamicCluster PlatformModifiers;
    }

    /// <summary>
    /// Lazy events to always be available for all controls.
    /// </summary>
    public enum CommonEventIndex
    {
        /// <summary>
        /// None is zero, so a default or unset index never names a real event.
        /// </summary>
        None = 0,
        /// <summary>
        /// These values are implicit and follow their order, so inserting or reordering members
        /// changes the numbers of every later entry.
        /// </summary>
        Click,
        ValueChange,
        RightClick,
        ButtonClick,
        MouseDown,
        MouseUp,
        MouseMove,
        MouseEnter,
        MouseLeave,
        MouseWheel,
        /// <summary>
        /// MouseDownFilter and KeyDownFilter sit apart from their plain events, so each needs its
        /// own index.
        /// </summary>
        MouseDownFilter,
        KeyUp,
        KeyDown,
        KeyDownFilter
    };

    /// <summary>
    /// Selects a virtual key defined by this enum.
    /// </summary>
    public enum VirtualKey
    {
        /// <summary>
        /// An ASCII character. Use the character property to specify the character.
        /// </summary>
        ASCII,

        /// <summary>
        /// The Enter key.
        /// </summary>
        Enter,

        /// <summary>
        /// The Return key.
        /// </summary>
        Return,

        /// <summary>
        /// The Shift key.
        /// </summary>
        Shift,

        /// <summary>
        /// The Ctrl key.
        /// </summary>
        Ctrl,

        /// <summary>
        /// The Alt key.
        /// </summary>
        Alt,

        /// <summary>
        /// The Cmd key.
        /// </summary>
        Cmd,

        /// <summary>
        /// The Opt key.
        /// </summary>
        Opt,

        /// <summary>
        /// The Caps key.
        /// </summary>
        Caps,

        /// <summary>
        /// The Num Lock key.
        /// </summary>
        [FieldDisplayName("Num Lock")]
        NumLock,

        /// <summary>
        /// The Clear key.
        /// </summary>
        Clear,

        /// <summary>
        /// The Break key.
        /// </summary>
        Break,

        /// <summary>
        /// The Up Arrow key.
        /// </summary>
        Up,

        /// <summary>
        /// The Down Arrow key.
        /// </summary>
        Down,

        /// <summary>
        /// The Left Arrow key.
        /// </summary>
        Left,

        /// <summary>
        /// The Right Arrow key.
        /// </summary>
        Right,

        /// <summary>
        /// The Insert key.
        /// </summary>
        Insert,

        /// <summary>
        /// The Delete key.
        /// </summary>
        Delete,

        /// <summary>
        /// The Home key.
        /// </summary>
        Home,

        /// <summary>
        /// The End key.
        /// </summary>
        End,

        /// <summary>
        /// The Page Up key.
        /// </summary>
        [FieldDisplayName("Page Up")]
        PageUp,

        /// <summary>
        /// The Page Down key.
        /// </summary>
        [FieldDisplayName("Page Down")]
        PageDown,

        /// <summary>
        /// The Escape key.
        /// </summary>
        Escape,

        /// <summary>
        /// The Help key.
        /// </summary>
        Help,

        /// <summary>
        /// The Pause key.
        /// </summary>
        Pause,

        /// <summary>
        /// The Scroll Lock key.
        /// </summary>
        [FieldDisplayName("Scroll Lock")]
        ScrollLock,

        /// <summary>
        /// The F1 key.
        /// </summary>
        F1,

        /// <summary>
        /// The F2 key.
        /// </summary>
        F2,

        /// <summary>
        /// The F3 key.
        /// </summary>
        F3,

        /// <summary>
        /// The F4 key.
        /// </summary>
        F4,

        /// <summary>
        /// The F5 key.
        /// </summary>
        F5,

        /// <summary>
        /// The F6 key.
        /// </summary>
        F6,

        /// <summary>
        /// The F7 key.
        /// </summary>
        F7,

        /// <summary>
        /// The F8 key.
        /// </summary>
        F8,

        /// <summary>
        /// The F9 key.
        /// </summary>
        F9,

        /// <summary>
        /// The F10 key.
        /// </summary>
        F10,

        /// <summary>
        /// The F11 key.
        /// </summary>
        F11,

        /// <summary>
        /// The F12 key.
        /// </summary>
        F12,

        /// <summary>
        /// The F13 key.
        /// </summary>
        F13,

        /// <summary>
        /// The F14 key.
        /// </summary>
        F14,

        /// <summary>
        /// The F15 key.
        /// </summary>
        F15,

        /// <summary>
        /// The F16 key.
        /// </summary>
        F16,

        /// <summary>
        /// The F17 key.
        /// </summary>
        F17,

        /// <summary>
        /// The F18 key.
        /// </summary>
        F18,

        /// <summary>
        /// The F19 key.
        /// </summary>
        F19,

        /// <summary>
        /// The F20 key.
        /// </summary>
        F20,

        /// <summary>
        /// The F21 key.
        /// </summary>
        F21,

        /// <summary>
        /// The F22 key.
        /// </summary>
        F22,

        /// <summary>
        /// The F23 key.
        /// </summary>
        F23,

        /// <summary>
        /// The F24 key.
        /// </summary>
        F24,

        /// <summary>
        /// The Play key.
        /// </summary>
        Play,

        /// <summary>
        /// The Volume Up key.
        /// </summary>
        [FieldDisplayName("Volume Up")]
        VolumeUp,

        /// <summary>
        /// The Volume Down key.
        /// </summary>
        [FieldDisplayName("Volume Down")]
        VolumeDown,

        /// <summary>
        /// The Mute key.
        /// </summary>
        Mute,

        /// <summary>
        /// Two-Byte UTF-8 character.
        /// </summary>
        [FieldDisplayName("Two-Byte Character")]
        TwoByteCharacter
    }
#pragma warning restore CA1200
}
