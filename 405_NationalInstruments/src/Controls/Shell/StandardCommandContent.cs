using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    // Written new (341's SmallCaptionedImageFactory and 361's ImageAndTextVisualFactory put it in a ShellContentControl):
    // the standard content of a command source, its command parameter's image beside (or above) its label.

    /// <summary>
    /// Makes the standard content of a command source.
    /// </summary>
    public static class StandardCommandContent
    {
        /// <summary>
        /// Makes the standard content of a command source: the small image of its command parameter with the parameter's
        /// label beside it, both bound to the parameter the source holds.
        /// </summary>
        /// <param name="source">The command source (a framework element) the content is shown in.</param>
        /// <param name="omitDisabledIndicator">True to leave the content as it is when the source is disabled; false to show
        /// it disabled with the source.</param>
        /// <param name="supportsMargin">True to give the content the standard margin around it.</param>
        /// <param name="imageTextSpacing">The gap between the image and the label.</param>
        /// <returns>The content.</returns>
        public static FrameworkElement CreateStandardCommandContent(this ICommandSourceEx source, bool omitDisabledIndicator, bool supportsMargin, double imageTextSpacing)
        {
            var image = new Image { Stretch = System.Windows.Media.Stretch.None };
            image.SetBinding(Image.SourceProperty, new Binding("CommandParameter.SmallImageSource") { Source = source });
            var text = new TextBlock
            {
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(imageTextSpacing, 0, 0, 0)
            };
            text.SetBinding(TextBlock.TextProperty, new Binding("CommandParameter.LabelTitle") { Source = source });
            var panel = new StackPanel { Orientation = Orientation.Horizontal, Margin = supportsMargin ? new Thickness(2) : new Thickness(0) };
            if (!omitDisabledIndicator)
            {
                panel.SetBinding(UIElement.IsEnabledProperty, new Binding("IsEnabled") { Source = source });
            }
            panel.Children.Add(image);
            panel.Children.Add(text);
            return panel;
        }
    }
}
