namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Represents possible types of configuration for data item connector pane. 
    /// </summary>
    /// <remarks>
    /// The types that define the IO configuration of the data item are as follows:
    /// <list type="bullet">
    ///     <item>Input</item>
    ///     <item>Output</item>
    ///     <item>InputOutput</item>
    ///     <item>None</item>
    /// </list>
    /// </remarks>
    public enum DataItemConnectorPaneConfiguration
    {
        /// <summary>
        /// Input only semantics
        /// </summary>
        Input,

        /// <summary>
        /// Output only semantics
        /// </summary>
        Output,

        /// <summary>
        /// Both input and output semantics
        /// </summary>
        InputOutput,

        /// <summary>
        /// None of the input or output semantics
        /// </summary>
        None
    } 
}
