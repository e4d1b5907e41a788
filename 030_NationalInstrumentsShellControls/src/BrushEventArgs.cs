using System;
using System.Windows.Media;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Event data carrying a picked brush.
    /// </summary>
    public class BrushEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as passed. Null is possible because the picker forwards its Brush, which defaults
        /// to null.
        /// </summary>
        private Brush _brush;

        public BrushEventArgs(Brush brush)
        {
            _brush = brush;
        }

        public Brush Brush
        {
            get { return _brush; }
        }
    }
}
