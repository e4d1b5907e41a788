using System.Windows;
using System.Windows.Documents;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Used to add multiple adorners to the same element
    /// in the <see cref="ITerminalLabelPushOut{T}"/> tool.
    /// </summary>
    public interface IPushAdornerFactory
    {
        /// <summary>
        /// Creates one instance of the factory adorner.
        /// </summary>
        /// <param name="adornedElement">UIElement to adorn.</param>
        Adorner CreateInstance(UIElement adornedElement);
    }
}
