namespace NationalInstruments.LabVIEW.VI.Designer
{
    /// <summary>
    /// Specifies the binding state for the BindingCommand.
    /// </summary>
    public enum BindingState
    {
        /// <summary>
        /// Terminal is unbound.
        /// </summary>
        Unbound,

        /// <summary>
        /// Terminal is terminal binding.
        /// </summary>
        Bound,

        /// <summary>
        /// Terminal is input terminal.
        /// </summary>
        Input,

        /// <summary>
        /// Terminal is output terminal.
        /// </summary>
        Output,

        /// <summary>
        /// Terminal is input-output terminal.
        /// </summary>
        InputOutput
    }
}
