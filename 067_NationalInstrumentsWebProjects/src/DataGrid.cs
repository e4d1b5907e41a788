/*
 * Extends the WPF DataGrid with a row double-click event built from single clicks and a 400 ms
 * timer, plus an event for the Enter key. Each loaded row gets a left-button-up handler, which is
 * removed again when the row unloads. The first release starts the timer, and a release while it
 * is still running raises MouseDoubleClickRow. The timer stops itself on its first tick, and any
 * selection change stops it too, so a click that changes the selection starts a fresh window on
 * its release.
 */
namespace NationalInstruments.Web.Projects
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;

    /// <summary>
    /// DataGrid with double click override
    /// </summary>
    public class DataGrid : System.Windows.Controls.DataGrid
    {
        /// <summary>
        /// Running means a first click has just happened; its interval is the double-click window.
        /// </summary>
        private DispatcherTimer _clickTimer;

        /// <summary>
        /// Occurs when a row is double clicked.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<MouseButtonEventArgs> MouseDoubleClickRow;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<System.Windows.Input.KeyEventArgs> KeyEnterDown;

        /// <summary>
        /// Initializes a new <see cref="DataGrid"/>
        /// </summary>
        public DataGrid()
        {
            base.LoadingRow += DataGrid_LoadingRow;
            base.UnloadingRow += DataGrid_UnloadingRow;
            base.SelectionChanged += DataGrid_SelectionChanged;
            _clickTimer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(400) };
            _clickTimer.Tick += _clickTimer_Tick;
        }
        
        void DataGrid_UnloadingRow(object sender, DataGridRowEventArgs e)
        {
            // Detaching balances the attach in DataGrid_LoadingRow, so a row that is loaded again
            // does not end up with the handler twice.
            e.Row.MouseLeftButtonUp -= Row_MouseLeftButtonUp;
        }

        void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _clickTimer.Stop();
        }

        void DataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.MouseLeftButtonUp += Row_MouseLeftButtonUp;
        }
        
        void Row_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (_clickTimer.IsEnabled)
            {
                // Example: releases at 0 ms and 300 ms raise the event on the second; at 0 ms and
                // 500 ms the timer has already ticked and stopped, so the second release only
                // starts a new window.
                if (MouseDoubleClickRow != null)
                    MouseDoubleClickRow(this, e);
            }
            else
            {
                _clickTimer.Start();
            }
            // Every release is marked handled, whether it starts the timer or raises the event.
            e.Handled = true;
        }

        /// <summary>
        /// Catch enter down events
        /// </summary>
        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                if (KeyEnterDown != null)
                    KeyEnterDown(this, e);
                // Enter is always consumed here and never reaches the base grid's own key
                // handling.
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }
        
        private void _clickTimer_Tick(object sender, EventArgs e)
        {
            _clickTimer.Stop();
        }
    }
}
