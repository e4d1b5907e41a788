using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Interface is implemented by elements or adorners, to indicate to the designer hosting
    /// them, that the extended help can be activated on this particular element.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1040:AvoidEmptyInterfaces", Justification = "Nope")]
    public interface IGetContextHelpWindow
    {
        /// <summary>
        /// Window which is tied to the currently selected element or adorner to
        /// which this interface is tied to.
        /// </summary>
        Window ContextHelpWindow { get; }
    }
}
