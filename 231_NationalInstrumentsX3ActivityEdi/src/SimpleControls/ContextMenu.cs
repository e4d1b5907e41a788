using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// The base of the rich text box's context menus (the root of their markup): the content a menu gives opens in a
    /// popup at a point of the main window, and closes when the menu closes it or a click falls outside it.
    /// </summary>
    public abstract class ContextMenu : UserControl
    {
        private Popup _popup;

        protected abstract FrameworkElement GetContent();

        public void Show(Point position)
        {
            Close();
            _popup = new Popup
            {
                Child = GetContent(),
                PlacementTarget = Application.Current.MainWindow,
                Placement = PlacementMode.Relative,
                HorizontalOffset = position.X,
                VerticalOffset = position.Y,
                StaysOpen = false
            };
            _popup.IsOpen = true;
        }

        public void Close()
        {
            if (_popup != null)
            {
                _popup.IsOpen = false;
                _popup.Child = null;
                _popup = null;
            }
        }
    }
}
