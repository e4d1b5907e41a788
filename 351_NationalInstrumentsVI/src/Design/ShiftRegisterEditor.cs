namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Layout sizes of the shift register grips that <see cref="LoopEditor"/> places on a loop's edges.
    /// They are view sizes, not saved: the values are the ones the other version of the loop editor
    /// writes inline when it adds a shift register.
    /// </summary>
    public static class ShiftRegisterEditor
    {
        /// <summary>The grid step that a new grip's top snaps to and moves by.</summary>
        public const int ShiftRegisterGripCreateFrequency = 5;

        /// <summary>The height of a new grip.</summary>
        public const int ShiftRegisterGripCreateHeight = 10;

        /// <summary>The full width of a new grip.</summary>
        public const int ShiftRegisterGripCreateFullThickness = 13;

        /// <summary>How far a new grip stands out past the loop's edge.</summary>
        public const int ShiftRegisterGripCreateShortThickness = 4;
    }
}
