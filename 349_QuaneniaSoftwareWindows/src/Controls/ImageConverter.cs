using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using QuaneniaSoftware.Windows.Data;
namespace QuaneniaSoftware.Windows.Controls;

/// <summary>
/// Converts an image of type <see cref="M:string" />, <see cref="System.Uri" />, or <see cref="BitmapSource" /> to an object which is an <see cref="Image" />.
/// </summary>
/// <remarks>If the incoming value is a <see cref="M:string" /> being converted to an image, the uri prefix property will be added to the beginning of the string before it is resolved as the source of the image.</remarks>
[ValueConversion(typeof(string), typeof(Image))]
[ValueConversion(typeof(Uri), typeof(Image))]
[ValueConversion(typeof(BitmapSource), typeof(Image))]
public class ImageConverter : DependencyObject, IValueConverter
{
    /// <summary>
    /// Identifies the <see cref="UriPrefix" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty UriPrefixProperty = UriConverter.UriPrefixProperty.AddOwner(typeof(ImageConverter));

    /// <summary>
    /// Gets or sets the prefix added to the beginning of URIs resolved from strings during conversions.
    /// </summary>
    /// <value>The prefix added to the beginning of URIs resolved from strings during conversions.</value>
    /// <remarks>
    /// <para>The default value is <see langword="null" />.</para>
    /// <para>This value is only used when a string is converted into a URI.</para>
    /// <para>If the value was a <see cref="M:string" />, the value has this prefix property added to it as a sub-string and then the value is resolved into a URI.</para>
    /// </remarks>
    public string UriPrefix
    {
        // The property is shared with UriConverter through AddOwner, so it keeps that property's
        // default and metadata.
        get => (string)this.GetValue(UriPrefixProperty);
        set => this.SetValue(UriPrefixProperty, value);
    }

    /// <inheritdoc />
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "System.Windows.Controls.Image")]
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        BitmapSource bitmapSource = null;

        if (value is Uri)
        {
            // A Uri is used exactly as given; UriPrefix is not applied to it.
            bitmapSource = new BitmapImage((Uri)value);
        }
        else if (value is string stringValue)
        {
            // The prefix is joined by plain concatenation, with no separator added. For example,
            // "/Images/" + "a.png" gives "/Images/a.png". A null prefix counts as empty. A string
            // that does not form a valid URI makes the Uri constructor throw.
            bitmapSource = new BitmapImage(new Uri((this.UriPrefix ?? string.Empty) + stringValue, UriKind.RelativeOrAbsolute));
        }
        else
        {
            // Null or any other type yields null here.
            bitmapSource = value as BitmapSource;
        }

        if (bitmapSource == null)
        {
            // Unconvertible input gives null rather than DependencyProperty.UnsetValue.
            return null;
        }

        // A new Image is created on every call, so each binding target gets its own element.
        return new Image { Source = bitmapSource };
    }

    /// <inheritdoc />
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Conversion is one-way; the image cannot be mapped back to its source value.
        return null;
    }
}
