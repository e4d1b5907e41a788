using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Media;

namespace NationalInstruments.SourceModel.Modeling.Proxy.TypeConverters
{
   /// <summary>
    /// Converts string representations into <see cref="ImageSource"/> objects.
   /// </summary>
   [Export(typeof(TypeConverter))]
    [ExportMetadata("ConvertedType", typeof(ImageSource))]
   public class ImageSourceConverter : Deserializer<ImageSource>
   {
       /// <summary>
        /// Converts a string to an <see cref="ImageSource"/> object.
       /// </summary>
       /// <param name="context">The context.</param>
       /// <param name="culture">The CultureInfo</param>
       /// <param name="input">The input string to convert to a <see cref="ImageSource" />.</param>
        /// <returns>The <see cref="ImageSource"/> object.</returns>
       protected override ImageSource StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
       {
           // ",,," separates a prefix from the path. When present, the part after it is used, and
           // any later segments are ignored.
           var xstrings = input.Split(new[] { ",,," }, StringSplitOptions.None);
           // The URI is always relative, so an absolute path or URL string throws
           // UriFormatException. Null input throws before this point.
           return new System.Windows.Media.Imaging.BitmapImage(new Uri(xstrings.Length > 1 ? xstrings[1] : xstrings[0], UriKind.Relative));
       }
   }
}
