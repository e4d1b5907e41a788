namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Provider for annotations on function calls
    /// </summary>
    public interface INodeExtensionAnnotate
    {
        /// <summary>
        /// Returns the annotation for the specified node.
        /// </summary>
        /// <returns>the annotation</returns>
        string GetNodeAnnotation();

        /// <summary>
        /// Returns the specified terminal's annotation.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>the annotation</returns>
        string GetTerminalAnnotation(Terminal terminal);
    }
}
