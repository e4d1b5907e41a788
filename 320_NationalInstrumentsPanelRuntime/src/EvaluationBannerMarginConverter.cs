using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Converter Class, used to dynamically set the banner margin.
    /// </summary>
    public class EvaluationBannerMarginConverter :System.Windows.Data.IMultiValueConverter
    {

        /// <summary>
        /// The scroll viewer whose scroll bars decide the banner margin. It is searched again on
        /// every conversion, so the sizes reflect the current layout.
        /// </summary>
        private readonly ScrollViewer _scrollViewer;

        /// <summary>
        /// Constructor
        /// </summary>
        public EvaluationBannerMarginConverter(ScrollViewer scrollViewer)
        {
            _scrollViewer = scrollViewer;
        }

        /// <summary>
        ///  Returns the margin of the banner which is overlaid on top of the control.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((Visibility)values[0] != Visibility.Visible && (Visibility)values[1] != Visibility.Visible)
            {
                return new Thickness(0);
            }
            if ((Visibility)values[0] == Visibility.Visible && (Visibility)values[1] != Visibility.Visible)
            {
                return new Thickness(0, 0, 0, GetHorizontalScrollBarHeight());
            }
            if ((Visibility)values[0] != Visibility.Visible && (Visibility)values[1] == Visibility.Visible)
            {
                return new Thickness(0, 0, GetVerticalScrollBarWidth(), 0);
            }
            if ((Visibility)values[0] == Visibility.Visible && (Visibility)values[1] == Visibility.Visible)
            {
                return new Thickness(0, 0, GetVerticalScrollBarWidth(), GetHorizontalScrollBarHeight());
            }
            // The four cases above cover every combination, so this return is never reached.
            return null;
        }
        
        /// <summary>
        ///  Not supported.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding is one-way only.
            throw new NotSupportedException();
        }

        /// <summary>
        ///  Gets vertical scroll bar width
        /// </summary>
        /// <returns>vertical scroll bar width</returns>
        private double GetVerticalScrollBarWidth()
        {
            // Returns 0 when no vertical bar exists in the viewer's visual tree, for example
            // before its template is applied.
            var scrollBar = GetScrollBar(Orientation.Vertical);
            if (scrollBar != null)
            {
                return scrollBar.ActualWidth;
            }
            return 0;
        }

        /// <summary>
        ///  Gets horizontal scroll bar height
        /// </summary>
        /// <returns>horizontal scroll bar height</returns>
        private double GetHorizontalScrollBarHeight()
        {
            var scrollBar = GetScrollBar(Orientation.Horizontal);
            if (scrollBar != null)
            {
                return scrollBar.ActualHeight;
            }
            return 0;
        }

        /// <summary>
        ///  Gets scroll bar instance
        /// </summary>
        /// <returns>Scrollbar instance</returns>
        private System.Windows.Controls.Primitives.ScrollBar GetScrollBar(Orientation orientation)
        {
            // Returns the first ScrollBar child that FindVisualChild matches with the requested
            // orientation.
            var scrollBar = NationalInstruments.Core.VisualTreeWalker.FindVisualChild<System.Windows.Controls.Primitives.ScrollBar>(
                _scrollViewer, (scrollBar) =>
                    {
                        return scrollBar.Orientation == orientation ;
                    });

            return scrollBar;
        }
    }
}
