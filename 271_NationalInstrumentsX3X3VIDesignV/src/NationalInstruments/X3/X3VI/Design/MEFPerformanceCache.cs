using System.ComponentModel.Composition;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls.ValueDisplay;

namespace NationalInstruments.X3.X3VI.Design
{
    /// <summary>
    /// The exports the editor's many small views need, composed once per composition host and handed to each view
    /// (a value display image is given it when it is made), so that no view composes itself.
    /// </summary>
    [Export]
    public class MEFPerformanceCache
    {
        [Import]
        public IClient Client { get; set; }

        [Import]
        public DefinitionParser ValueDisplayDefinitionParser { get; set; }
    }
}
