/*
 * Concrete tool window returning the static field's control; while it is null, Window calls
 * CreateControl again on each access.
 */
using System.Windows.Forms;

namespace NationalInstruments.MeasurementStudio.VisualStudio.Shell
{
    internal class ToolWindowWrapper : ToolWindow
    {
        public ToolWindowWrapper()
        {
        }

        public override UserControl CreateControl()
        {
            return _userControl;
        }

        private static UserControl _userControl;
    }
}
