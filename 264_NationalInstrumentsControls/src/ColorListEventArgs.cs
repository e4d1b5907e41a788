using System;
using System.Windows.Media;

// ReSharper disable once CheckNamespace
namespace NationalInstruments.Controls
{
    /// <summary>
    /// EventArgs for a ColorList
    /// </summary>
    public class ColorListEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the color.
        /// </summary>
        /// <value>The color.</value>
        public Brush Color { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorListEventArgs"/> class.
        /// </summary>
        /// <param name="color">The color.</param>
        public ColorListEventArgs(Brush color)
        {
            // Holds the Background of the clicked button, which may be a solid colour brush or
            // another brush type.
            Color = color;
        }
    }
}
