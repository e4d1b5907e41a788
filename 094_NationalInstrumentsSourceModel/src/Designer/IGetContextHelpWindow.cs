using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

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
        /// ChildWindow control which is tied to the currently selected element or adorner to
        /// which this interface is tied to.
        /// </summary>
        ChildWindow ContextHelpWindow { get; }
    }
}
