using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace NationalInstruments.UI.WebForms.Internal
{
    #region Base64ImageConverter

    /// <summary>
    /// Provides a type converter to convert <see cref="Image"/> objects to and from text representations.
    /// </summary>
    internal class Base64ImageConverter : ImageConverter
    {        
        /// <summary>
        /// Returns whether the converter can convert an object from string to Image.
        /// </summary>
        public override bool CanConvertFrom(
            ITypeDescriptorContext context,
            Type sourceType)
        {
            bool result = false;
            if (sourceType == typeof(string))
            {
                result = true;
            }
            else
            {
                result = base.CanConvertFrom(context, sourceType);
            }
            return result;
        }

        /// <summary>
        /// Returns whether the converter can convert an object from Image to string.
        /// </summary>
        public override bool CanConvertTo(
            ITypeDescriptorContext context,
            Type destinationType)
        {
            bool result = false;
            if (destinationType == typeof(string))
            {
                result = true;
            }
            else
            {
                result = base.CanConvertTo(context, destinationType);
            }
            return result;
        }

        /// <summary>
        /// Converts a base 64 encoded string to an <see cref="Image"/> object.
        /// </summary>
        public override object ConvertFrom(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value)
        {

            // Null is returned for a string that is empty or only whitespace, so a blank property
            // value means "no image".
            object result = null;
            string text = value as string;
            if(text != null)
            {
                // Whitespace is trimmed because Convert.FromBase64String rejects leading or
                // trailing whitespace.
                text = text.Trim();
                if(text.Length > 0)
                {
                    // A string that is not valid base 64 throws FormatException here, and bytes
                    // that are not an image throw from Image.FromStream.
                    MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(text));
                    // The stream is left open for the lifetime of the image; GDI+ images loaded
                    // with Image.FromStream expect the stream to stay open.
                    result = Image.FromStream(memoryStream);
                }
            }
            else
            {
                // Only non-string values reach the base ImageConverter, which handles byte arrays.
                result = base.ConvertFrom(context, culture, value);
            }
            return result;
        }

        /// <summary>
        /// Converts <see cref="Image"/> object to a base 64 encoded string representing the image.
        /// </summary>
        public override object ConvertTo(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            object result = null;
            // Any image is written as PNG, whatever its original format, so a round trip always
            // yields PNG data.
            if(value is Image && destinationType == typeof(string))
            {
                Image image = (Image)value;
                using(MemoryStream memoryStream = new MemoryStream())
                {
                    image.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                    // ToArray copies the whole buffer up to Length, so the read position after
                    // Save does not matter.
                    result = Convert.ToBase64String(memoryStream.ToArray());

                    memoryStream.Close();
                }
            }
            else
            {
                result = base.ConvertTo(context, culture, value, destinationType);
            }
            return result;
        }
    }

    #endregion

} // end namespace
