using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using NationalInstruments.Core.Restricted;

namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Provides a converter for binding image control content.
    /// </summary>
    public class AlternatingImageConverter : IndexBasedValueConverter<ItemsControl, Image, string>
    {
        /// <summary>
        /// Image to use when collection index is NOT evenly divisible by 2.
        /// </summary>
        public string Alternating
        { get; set; }

        /// <summary>
        /// Sets the Image Source to either the <see cref="Default"/> or <see cref="Alternating"/> image.
        /// </summary>
        protected override void SetValue(Image image, int index, int collectionSize)
        {
            // A relative Uri is built from the chosen string, so a null Default or Alternating
            // throws here. Even indices get Default and odd indices get Alternating: index 3 gives
            // Alternating.
            image.Source = new BitmapImage(new Uri(index % 2 == 0 ? Default : Alternating, UriKind.Relative));
        }
    }
}
