namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// Optional service, queried from the application feature set, that can limit which node kinds
    /// get full test panel features.
    /// </summary>
    public interface ITestPanelOptionsFilter
    {
        /// <summary>
        /// Evaluates the filter and determines if a node is supported
        /// </summary>
        /// <param name="specificKind">The specific kind of the node.</param>
        /// <param name="messages">The messages to show when the node is not supported.</param>
        bool GetIsNodeSupported(string specificKind, out TestPanelOptionsMessages messages);
    }
}
