using System.Linq;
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

        /// <summary>
        /// Gets the parts of the standard content a source shows (361's image-and-text factory binds its text).
        /// </summary>
        /// <param name="source">The command source (a content control) whose content was made by
        /// <see cref="CreateStandardCommandContent"/>.</param>
        /// <returns>The image and the text of the content; each is null where the source shows no standard content.</returns>
        public static StandardCommandContentParts GetStandardCommandContent(this ICommandSourceEx source)
        {
            var panel = (source as ContentControl)?.Content as Panel;
            return new StandardCommandContentParts(panel?.Children.OfType<Image>().FirstOrDefault(), panel?.Children.OfType<TextBlock>().FirstOrDefault());
        }
    }

    /// <summary>
    /// The image and the text of a command source's standard content.
    /// </summary>
    public sealed class StandardCommandContentParts
    {
        /// <summary>Initializes a new instance of the <see cref="StandardCommandContentParts"/> class.</summary>
        /// <param name="image">The image.</param>
        /// <param name="text">The text.</param>
        public StandardCommandContentParts(Image image, TextBlock text)
        {
            Image = image;
            Text = text;
        }

        /// <summary>Gets the image, or null.</summary>
        public Image Image { get; }

        /// <summary>Gets the text, or null.</summary>
        public TextBlock Text { get; }
    }
}
