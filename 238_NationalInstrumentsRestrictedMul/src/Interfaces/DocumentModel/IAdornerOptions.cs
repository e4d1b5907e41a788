using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel
{
    /// <summary>
    /// Interface that maintains options that adorners may need to operate with.
    /// </summary>
    public interface IAdornerOptions
    {
        /// <summary>
        /// Lets adorners tell parameter terminals apart from other terminals.
        /// </summary>
        bool IsParameterTerminal(NodeTerminal terminal);
    }
}
