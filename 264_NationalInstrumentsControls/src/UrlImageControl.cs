using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A control supporting the presenting of an image loaded from an URL.
    /// </summary>
    public class UrlImageControl : Control
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UrlImageControl"/> class.
        /// </summary>
        public UrlImageControl()
        {
            // Makes the theme style defined for UrlImageControl apply to this type.
            DefaultStyleKey = typeof (UrlImageControl);            
        }

        /// <summary>
        /// Url path to the image file.
        /// </summary>
        /// <value>
        /// Url path to the image file.
        /// </value>
        public string Source { get; set; }   
    }
}
