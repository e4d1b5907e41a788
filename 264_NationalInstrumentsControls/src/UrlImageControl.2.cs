using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Control to display an image based on a URL.
    /// </summary>
    public class UrlImageControl : Control
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UrlImageControl" /> class.
        /// </summary>
        public UrlImageControl()
        {
            // Assigning DefaultStyleKey here selects this type's own theme style. Source is a
            // plain CLR property, so it cannot be bound or raise change notification.
            DefaultStyleKey = typeof(UrlImageControl);
        }

        /// <summary>
        /// Gets or sets the source for the image.
        /// </summary>
        public string Source { get; set; }
    }
}
