using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Reports a double click of the left mouse button on the data grid it is attached to.
    /// </summary>
    public class DataGridDoubleClickBehavior : Behavior<System.Windows.Controls.DataGrid>
    {
        /// <summary>
        /// Occurs when the grid is double-clicked.
        /// </summary>
        public event EventHandler<MouseButtonEventArgs> DoubleClick;

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
            base.OnDetaching();
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            EventHandler<MouseButtonEventArgs> doubleClick = DoubleClick;
            if (e.ClickCount == 2 && doubleClick != null)
            {
                doubleClick(AssociatedObject, e);
            }
        }
    }
}
