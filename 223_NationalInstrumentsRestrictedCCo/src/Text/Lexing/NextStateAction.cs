namespace NationalInstruments.Restricted.CCode.Text.Lexing
{
    /// <summary>
    /// Action for next state.
    /// </summary>
    public enum NextStateAction
    {
        /// <summary>
        /// Pops the state stack until the parent.
        /// </summary>
        PopToParent,

        /// <summary>
        /// Pops the state stack.
        /// </summary>
        EndStateStack,

        /// <summary>
        /// Continues the state stack.
        /// </summary>
        Continue
    }
}
