using System.Windows;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Interface is implemented by adorners, to customize their highlighting message
    /// for given element.
    /// </summary>
    public interface ICustomizeMessageHighlight
    {        
        /// <summary>
        /// Gets the position of the message shown in the bubble when hovering over adorner.
        /// </summary>
        Point MessagePosition { get; }
    }
}
