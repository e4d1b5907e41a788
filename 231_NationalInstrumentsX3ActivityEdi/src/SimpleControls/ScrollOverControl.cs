/*
 * A control that stacks two grids and swaps them by opacity. The main element shows normally, and
 * the scroll-over element replaces it while the mouse is over the layout root. Each property keeps
 * exactly one child in its grid, so assigning replaces rather than adds. With no scroll-over
 * element the control simply shows the main element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    public partial class ScrollOverControl : UserControl
    {
        public ScrollOverControl()
        {
            InitializeComponent();
        }

        public ScrollOverControl(FrameworkElement mainUIElement, FrameworkElement scrollOverUIElement) : this()
        {
            this.MainUIElement = mainUIElement;
            this.ScrollOverUIElement = scrollOverUIElement;
        }

        public FrameworkElement MainUIElement
        {
            get
            {
                // Reads back the grid's first child, giving null when the grid is empty or that
                // child is not a FrameworkElement.
                return _mainGrid.Children.Count > 0 ? _mainGrid.Children[0] as FrameworkElement : null;
            }

            set
            {
                _mainGrid.Children.Clear();
                _mainGrid.Children.Add(value);
            }
        }

        public FrameworkElement ScrollOverUIElement
        {
            get
            {
                return _scrollOverGrid.Children.Count > 0 ? _scrollOverGrid.Children[0] as FrameworkElement : null;
            }

            set
            {
                _scrollOverGrid.Children.Clear();
                
                // Assigning null leaves the grid empty, which turns off the hover swap because
                // both mouse handlers check this property first.
                if (value != null)
                {
                    _scrollOverGrid.Children.Add(value);
                }
            }
        }

        private void LayoutRoot_MouseEnter(object sender, MouseEventArgs e)
        {
            // Without a scroll-over element, hiding the main grid would leave the control blank,
            // so nothing changes.
            if (this.ScrollOverUIElement != null)
            {
                // Only opacity changes, so both grids keep their layout sizes and positions while
                // hidden.
                _mainGrid.Opacity = 0.0;
                _scrollOverGrid.Opacity = 1.0;
            }
        }

        private void LayoutRoot_MouseLeave(object sender, MouseEventArgs e)
        {
            if (this.ScrollOverUIElement != null)
            {
                _mainGrid.Opacity = 1.0; 
                _scrollOverGrid.Opacity = 0.0;
            }
        }
    }
}
