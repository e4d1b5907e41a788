using System.Windows.Media;

namespace NationalInstruments.Config.cDAQSync
{
	/// <summary>
	/// Strings that are bound to tooltips and other UI for the SyncControl.xaml.
	/// </summary>
	public class NotificationStateDependentProperties
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationStateDependentProperties"/> class.
        /// The ItemsCollection for notification banner is set.
        /// </summary>
        public NotificationStateDependentProperties(bool expanded, SolidColorBrush backgroundColor, string text, string linkText, string imageSource)
		{
            // The brush instances are shared by every state of the same colour, so changing one
            // brush recolours all of them. ImageSource is a relative path string, and LinkText is
            // empty for states that carry no link.
            Expanded = expanded;
            BackgroundColor = backgroundColor;
            Text = text;
            LinkText = linkText;
            ImageSource = imageSource;
		}

        /// <summary>
        /// Gets if expanded.
        /// </summary>
        public bool Expanded { get; private set; }

        /// <summary>
        /// Gets the banner background color.
        /// </summary>
        public SolidColorBrush BackgroundColor { get; private set; }

        /// <summary>
        /// Gets the banner text.
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// Gets the banner link text.
        /// </summary>
        public string LinkText { get; private set; }

        /// <summary>
        /// Gets the banner image source.
        /// </summary>
        public string ImageSource { get; private set; }
	}
}
