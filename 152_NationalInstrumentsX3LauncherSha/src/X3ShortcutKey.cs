namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Enum denoting some common key codes and their ASCII representations.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public enum Key
    {
        /// <summary>
        /// No key code specified.
        /// </summary>
        None,

        /// <summary>
        /// The ENTER key.
        /// </summary>
        Enter,

        /// <summary>
        /// The RETURN key.
        /// </summary>
        Return = Enter,

        /// <summary>
        /// The ESC key.
        /// </summary>
        Escape,

        /// <summary>
        /// The SPACEBAR key.
        /// </summary>
        Space,

        /// <summary>
        /// The PAGE UP key, also known as PgUp.
        /// </summary>
        PageUp,

        /// <summary>
        /// The PAGE DOWN key, also known as PgDn.
        /// </summary>
        PageDown,

        /// <summary>
        /// The HOME key.
        /// </summary>
        Home,

        /// <summary>
        /// The LEFT (left arrow) key.
        /// </summary>
        Left,

        /// <summary>
        /// The UP (up arrow) key.
        /// </summary>
        Up,

        /// <summary>
        /// The RIGHT (right arrow) key.
        /// </summary>
        Right,

        /// <summary>
        /// The DOWN (down arrow) key.
        /// </summary>
        Down,

        /// <summary>
        /// The PRINT SCREEN key.
        /// </summary>
        PrintScreen,

        /// <summary>
        /// The DEL (delete) key.
        /// </summary>
        Delete,

        /// <summary>
        /// The 0 key.
        /// </summary>
        D0,

        /// <summary>
        /// The 1 key.
        /// </summary>
        D1,

        /// <summary>
        /// The 2 key.
        /// </summary>
        D2,

        /// <summary>
        /// The 3 key.
        /// </summary>
        D3,

        /// <summary>
        /// The 4 key.
        /// </summary>
        D4,

        /// <summary>
        /// The 5 key.
        /// </summary>
        D5,

        /// <summary>
        /// The 6 key.
        /// </summary>
        D6,

        /// <summary>
        /// The 7 key.
        /// </summary>
        D7,

        /// <summary>
        /// The 8 key.
        /// </summary>
        D8,

        /// <summary>
        /// The 9 key.
        /// </summary>
        D9,

        /// <summary>
        /// The A key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "A", Justification = "TODO")]
        A,

        /// <summary>
        /// The B key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "B", Justification = "TODO")]
        B,

        /// <summary>
        /// The C key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "C", Justification = "TODO")]
        C,

        /// <summary>
        /// The D key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "D", Justification = "TODO")]
        D,

        /// <summary>
        /// The E key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "E", Justification = "TODO")]
        E,

        /// <summary>
        /// The F key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "F", Justification = "TODO")]
        F,

        /// <summary>
        /// The G key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "G", Justification = "TODO")]
        G,

        /// <summary>
        /// The H key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "H", Justification = "TODO")]
        H,

        /// <summary>
        /// The I key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "I", Justification = "TODO")]
        I,

        /// <summary>
        /// The J key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "J", Justification = "TODO")]
        J,

        /// <summary>
        /// The K key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "K", Justification = "TODO")]
        K,

        /// <summary>
        /// The L key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "L", Justification = "TODO")]
        L,

        /// <summary>
        /// The M key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "M", Justification = "TODO")]
        M,

        /// <summary>
        /// The N key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "N", Justification = "TODO")]
        N,

        /// <summary>
        /// The O key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "O", Justification = "TODO")]
        O,

        /// <summary>
        /// The P key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "P", Justification = "TODO")]
        P,

        /// <summary>
        /// The Q key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Q", Justification = "TODO")]
        Q,

        /// <summary>
        /// The R key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "R", Justification = "TODO")]
        R,

        /// <summary>
        /// The S key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "S", Justification = "TODO")]
        S,

        /// <summary>
        /// The T key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "T", Justification = "TODO")]
        T,

        /// <summary>
        /// The U key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "U", Justification = "TODO")]
        U,

        /// <summary>
        /// The V key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "V", Justification = "TODO")]
        V,

        /// <summary>
        /// The W key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "W", Justification = "TODO")]
        W,

        /// <summary>
        /// The X key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "X", Justification = "TODO")]
        X,

        /// <summary>
        /// The Y key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Y", Justification = "TODO")]
        Y,

        /// <summary>
        /// The Z key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Z", Justification = "TODO")]
        Z,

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
        /// The ? key.
        /// </summary>
        QuestionMark
    }

    /// <summary>
    /// Enum denoting some common modifiers and their ASCII representations.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    [System.Flags]
    public enum ModifierKeys
    {
        /// <summary>
        /// No modifier key specified.
        /// </summary>
        None = 0,

        /// <summary>
        /// The ALT key.
        /// </summary>
        Alt = 1,

        /// <summary>
        /// The CTRL key.
        /// </summary>
        Control = 2,

        /// <summary>
        /// The SHIFT key.
        /// </summary>
        Shift = 4,

        /// <summary>
        /// The WINDOWS key.
        /// </summary>
        Windows = 8,

        /// <summary>
        /// MAC ONLY:
        /// The COMMAND key.
        /// </summary>
        Command = 16,

        /// <summary>
        /// MAC ONLY:
        /// The FUNCTION key.
        /// </summary>
        Function = 32
    }

    /// <summary>
    /// Class defining a serializable shortcut key.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class X3ShortcutKey
    {
        /// <summary>
        /// Gets or sets the key code of the shortcut key.
        /// </summary>
        public Key Key { get; set; }

        /// <summary>
        /// Gets or sets the combination of modifiers of the shortcut key.
        /// </summary>
        /// <remarks>
        /// This enumeration has a <see cref="System.FlagsAttribute"/>, which indicates that bitwise operations on
        /// values may be performed. As such, ModifierKeys.Control | ModifierKeys.Shift is a valid,
        /// consistent value.
        /// </remarks>
        public ModifierKeys Modifiers { get; set; }

        /// <summary>
        /// Parameterless constructor used for serialization.
        /// </summary>
        public X3ShortcutKey()
        {
        }

        /// <summary>
        /// Default constructor without any modifiers.
        /// </summary>
        /// <param name="key">The single key code of this shortcut.</param>
        public X3ShortcutKey(Key key) : this(key, ModifierKeys.None)
        {
        }

        /// <summary>
        /// Constructor with a key code and combination of modifiers.
        /// </summary>
        /// <param name="key">The key code of this shortcut.</param>
        /// <param name="modifiers">The combination of modifiers of this shortcut.</param>
        /// <remarks>
        /// This enumeration has a <see cref="System.FlagsAttribute"/>, which indicates that bitwise operations on
        /// values may be performed. As such, ModifierKeys.Control | ModifierKeys.Shift is a valid,
        /// consistent value.
        /// 
        /// </remarks>
        public X3ShortcutKey(Key key, ModifierKeys modifiers)
        {
            // Neither value is checked. Any integer cast to Key or ModifierKeys is stored as
            // given.
            Key = key;
            // Modifiers is a flags value, so combinations add up bit by bit: Control | Shift is 2
            // + 4 = 6, and Command | Shift is 16 + 4 = 20.
            Modifiers = modifiers;
        }
    }
}
