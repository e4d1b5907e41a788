namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// Interface to use to extend <see cref="Compiler.ICompiledPanel"/> to provide data that the server respects.
    /// </summary>
    public interface ICompiledHtmlPanel : NationalInstruments.Compiler.ICompiledPanel
    {
        /// <summary>
        /// Returns the name of the panel deployed on the server.
        /// </summary>
        string DeployedPanel
        {
            // Read-only; the implementing compiled panel supplies this name, and callers cannot
            // set it.
            get;
        }
    }
}
