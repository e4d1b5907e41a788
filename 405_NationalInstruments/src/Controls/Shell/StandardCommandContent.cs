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
        /// Makes the standard content of a command source: the image of its command parameter and the parameter's label,
        /// both bound to the parameter the source holds.
        /// </summary>
        /// <param name="source">The command source (a framework element) the content is shown in.</param>
        /// <param name="useLargeImage">True for the parameter's large image, false for its small one.</param>
        /// <param name="stackVertically">True to put the label under the image, false beside it.</param>
        /// <param name="imageTextSpacing">The gap between the image and the label.</param>
        /// <returns>The content.</returns>
        public static FrameworkElement CreateStandardCommandContent(this ICommandSourceEx source, bool useLargeImage, bool stackVertically, double imageTextSpacing)
        {
            var image = new Image { Stretch = System.Windows.Media.Stretch.None };
            image.SetBinding(Image.SourceProperty, new Binding("CommandParameter." + (useLargeImage ? "LargeImageSource" : "SmallImageSource")) { Source = source });
            var text = new TextBlock
            {
                VerticalAlignment = VerticalAlignment.Center,
                Margin = stackVertically ? new Thickness(0, imageTextSpacing, 0, 0) : new Thickness(imageTextSpacing, 0, 0, 0)
            };
            text.SetBinding(TextBlock.TextProperty, new Binding("CommandParameter.LabelTitle") { Source = source });
            var panel = new StackPanel { Orientation = stackVertically ? Orientation.Vertical : Orientation.Horizontal };
            panel.Children.Add(image);
            panel.Children.Add(text);
            return panel;
        }
    }
}
