namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the type of a switch block card.
    /// </summary>
    internal enum SwitchBlockCardType
    {
        /// <summary>
        /// Undefined is the lowest code. The card types A, B and C follow it in consecutive order.
        /// </summary>
        Undefined = 15915,
        A = 15916,
        B = 15917,
        C = 15918
    }
}
