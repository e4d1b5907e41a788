using System.Windows.Data;

namespace NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls.ValueDisplay
{
    /// <summary>
    /// A view that shows the values of several of a block's terminals, by terminal name: the block binds them to it.
    /// </summary>
    public interface IMultiValueDisplay
    {
        /// <summary>
        /// Sets the binding of the values by terminal name; null clears it.
        /// </summary>
        void SetMultiValueBinding(Binding b);
    }
}
