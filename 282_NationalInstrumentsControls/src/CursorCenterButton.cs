using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A button that centers its cursor when clicked.
    /// </summary>
    public class CursorCenterButton : Button
    {
        /// <summary>
        /// Initializes a new instance of <see cref="CursorCenterButton" />.
        /// </summary>
        public CursorCenterButton()
        {
            Click += CursorCenterButton_Click;
        }

        /// <summary>
        /// Does nothing when no cursor is assigned.
        /// </summary>
        void CursorCenterButton_Click(object sender, RoutedEventArgs e)
        {
            if (GraphCursor != null)
            {
                // The point 0.5, 0.5 is the middle of the plot area in relative coordinates.
                GraphCursor.SetRelativePosition(new Point(0.5, 0.5));
            }
        }
        /// <summary>
        /// Gets or sets the <see cref="Cursor" /> this <see cref="CursorCenterButton" /> centers when clicked.
        /// </summary>
        public Cursor GraphCursor
        {
            get { return (Cursor)GetValue(GraphCursorProperty); }
            set { SetValue(GraphCursorProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="GraphCursorProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GraphCursorProperty =
            DependencyProperty.Register("GraphCursor", typeof(Cursor), typeof(CursorCenterButton), null);

    }
}
