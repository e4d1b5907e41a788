namespace NationalInstruments.Dfir
{
    /// <summary>
    /// For vis that show a data item node as a connector pane input, output, or inputoutput, indicate which this VI will show.
    /// </summary>
    public enum DataItemConnectorPaneConfiguration
    {
        /// <summary>
        /// View this vi as a data item that takes input to populate a dataitem.
        /// </summary>
        Input,

        /// <summary>
        /// View this vi as a data item that outputs a value from the dataitem.
        /// </summary>
        Output,

        /// <summary>
        /// View this vi as a data item that takes input and returns the dataitem's final value.
        /// </summary>
        InputOutput,

        /// <summary>
        /// Don't show this data item in the connector pane at all.
        /// </summary>
        None,
        // Named by the native target's compile handler: a data item passed in by reference.
        PassInReference,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        DefaultUnwired = 5,
        LeftJustified = 6,
        RightJustified = 7,
    }
}
