using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Virtual keys as they are found in the new VirtualKeyEnum.ctl. Updates here should reflect the values and order in that enum file
    /// </summary>
    public enum VirtualKey
    {
        /// <summary>
        /// Character has ASCII value.
        /// </summary>
        ASCII,
        /// <summary>
        /// Return Key.
        /// </summary>
        Enter,
        /// <summary>
        /// Return Key. Same as "Enter" on the Mac.
        /// </summary>
        Return,
        /// <summary>
        /// Shift Key (Function).
        /// </summary>
        Shift,
        /// <summary>
        /// Control Key (Function).
        /// </summary>
        Ctrl,
        /// <summary>
        /// Alt Key (Sytem).
        /// Important: Alt and Cmd are synonymous.
        /// </summary>
        Alt,
        /// <summary>
        /// Cmd Key (Function).
        /// Important: Cmd and Alt are synonymous.
        /// </summary>
        Cmd,
        /// <summary>
        /// Opt Key (function.)
        /// Same as control on Windows. if LabVIEW VirtualKeyEnum.ctl has "Opt", then call it that
        /// </summary>
        Opt,
        /// <summary>
        /// Caps Lock Key (Function).
        /// </summary>
        Caps,
        /// <summary>
        /// Num Lock Key (Function).
        /// </summary>
        [FieldDisplayName("Num Lock")]
        NumLock,
        /// <summary>
        /// Clear Key (Function).
        /// </summary>
        Clear,
        /// <summary>
        /// Break Key (Function).
        /// </summary>
        Break,
        /// <summary>
        /// Up Arrow (Control Pad).
        /// </summary>
        Up,
        /// <summary>
        /// Down Arrow (Control Pad).
        /// </summary>
        Down,
        /// <summary>
        /// Left Arrow (Control Pad).
        /// </summary>
        Left,
        /// <summary>
        /// Right Arrow (Control Pad).
        /// </summary>
        Right,
        /// <summary>
        /// Insert Key (Control Pad).
        /// </summary>
        Insert,
        /// <summary>
        /// Delete Key (Control Pad).
        /// </summary>
        Delete,
        /// <summary>
        /// Home (Control Pad).
        /// </summary>
        Home,
        /// <summary>
        /// End (Control Pad).
        /// </summary>
        End,
        /// <summary>
        /// Page Up (Control Pad)
        /// </summary>
        [FieldDisplayName("Page Up")]
        PageUp,
        /// <summary>
        /// Page Down (Control Pad).
        /// </summary>
        [FieldDisplayName("Page Down")]
        PageDown,
        /// <summary>
        /// Escape (Function).
        /// </summary>
        Escape,
        /// <summary>
        /// Help (Function).
        /// </summary>
        Help,
        /// <summary>
        /// Pause (Function).
        /// </summary>
        Pause,
        /// <summary>
        /// Scroll Lock (Function).
        /// </summary>
        [FieldDisplayName("Scroll Lock")]
        ScrollLock,
        /// <summary>
        /// F1 (Function).
        /// </summary>
        F1,
        /// <summary>
        /// F2 (Function).
        /// </summary>
        F2,
        /// <summary>
        /// F3 (Function).
        /// </summary>
        F3,
        /// <summary>
        /// F4 (Function).
        /// </summary>
        F4,
        /// <summary>
        /// F5 (Function).
        /// </summary>
        F5,
        /// <summary>
        /// F6 (Function).
        /// </summary>
        F6,
        /// <summary>
        /// F7 (Function).
        /// </summary>
        F7,
        /// <summary>
        /// F8 (Function).
        /// </summary>
        F8,
        /// <summary>
        /// F9 (Function).
        /// </summary>
        F9,
        /// <summary>
        /// F10 (Function).
        /// </summary>
        F10,
        /// <summary>
        /// F11 (Function).
        /// </summary>
        F11,
        /// <summary>
        /// F12 (Function).
        /// </summary>
        F12,
        /// <summary>
        /// F13 (Function).
        /// </summary>
        F13,
        /// <summary>
        /// F14 (Function).
        /// </summary>
        F14,
        /// <summary>
        /// F15 (Function).
        /// </summary>
        F15,
        /// <summary>
        /// F16 (Function).
        /// </summary>
        F16,
        /// <summary>
        /// F17 (Function).
        /// </summary>
        F17,
        /// <summary>
        /// F18 (Function).
        /// </summary>
        F18,
        /// <summary>
        /// F19 (Function).
        /// </summary>
        F19,
        /// <summary>
        /// F20 (Function).
        /// </summary>
        F20,
        /// <summary>
        /// F21 (Function).
        /// </summary>
        F21,
        /// <summary>
        /// F22 (Function).
        /// </summary>
        F22,
        /// <summary>
        /// F23 (Function).
        /// </summary>
        F23,
        /// <summary>
        /// F24 (Function).
        /// </summary>
        F24,
        /// <summary>
        /// Play Key (function), Windows only.
        /// </summary>
        Play,
        /// <summary>
        /// Volume Up Key (Function).
        /// </summary>
        [FieldDisplayName("Volume Up")]
        VolumeUp,
        /// <summary>
        /// Volume Down Key (Function).
        /// </summary>
        [FieldDisplayName("Volume Down")]
        VolumeDown,
        /// <summary>
        /// Mute Key (Function).
        /// </summary>
        Mute,
        /// <summary>
        /// Character has key code larger than 255.
        /// </summary>
        [FieldDisplayName("Two-Byte Character")]
        TwoByteCharacter
    }
}
