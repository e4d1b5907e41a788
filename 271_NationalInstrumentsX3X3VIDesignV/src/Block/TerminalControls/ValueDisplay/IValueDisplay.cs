using System.Windows.Data;

namespace NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls.ValueDisplay
{
    /// <summary>
    /// A view that shows a block's value: the block binds its value to it.
    /// </summary>
    public interface IValueDisplay
    {
        /// <summary>
        /// Sets the binding of the shown value; null clears it.
        /// </summary>
        void SetValueBinding(Binding b);
    }
}
