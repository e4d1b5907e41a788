using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// A DataGrid with additonal shared functionality, like MouseDoubleClick
    /// </summary>
    public class DataGrid : System.Windows.Controls.DataGrid
    {
        /// <summary>
        /// One behavior instance per grid. It is attached in the constructor and never removed.
        /// </summary>
        private DataGridDoubleClickBehavior _doubleClickBehavior;

        /// <summary>
        /// Occurs when the mouse is double clicked up.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event System.EventHandler<MouseButtonEventArgs> MouseDoubleClick;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGrid"/> class.
        /// </summary>
        public DataGrid()
        {
            _doubleClickBehavior = new DataGridDoubleClickBehavior();
            // Attached through Interactivity so the behavior can watch this grid's clicks.
            Interaction.GetBehaviors(this).Add(_doubleClickBehavior);
            _doubleClickBehavior.DoubleClick += HandleBehaviorDoubleClick;
        }

        /// <summary>
        /// The sender from the behavior is forwarded unchanged. Handlers should not assume it is
        /// this grid.
        /// </summary>
        private void HandleBehaviorDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (MouseDoubleClick != null)
            {
                MouseDoubleClick(sender, e);
            }
        }
    }
}
