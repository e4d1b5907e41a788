using NationalInstruments.Compiler;
using NationalInstruments.HtmlVI.SourceModel;

namespace NationalInstruments.HtmlVI.Compiler
{
    /// <summary>
    /// Represents an HTML compiled panel.
    /// </summary>
    public class CompiledHtmlFrontPanel : CompiledFrontPanel, ICompiledHtmlPanel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompiledHtmlFrontPanel"/> class.
        /// </summary>
        /// <param name="compiledPanel">The html to be used to create the panel.</param>
        /// <param name="deployedPanel">The html to be included in the .viws file.</param>
        public CompiledHtmlFrontPanel(string compiledPanel, string deployedPanel) 
            : base(compiledPanel, FrontPanelType.Html)
        {
            // Two HTML strings are kept. The base gets the compiled panel with the Html panel
            // type, while the deployed panel is stored only here for the .viws file. Neither is
            // checked for null.
            DeployedPanel = deployedPanel;
        }

        /// <summary>
        /// Gets the html to be included in the deployed .viws file.
        /// </summary>
        public string DeployedPanel { get; }
    }
}
