namespace NationalInstruments.PanelRuntime
{
    using NationalInstruments.Controls.Shared;
    using NationalInstruments.Core;
    using NationalInstruments.Core.Internal;
    using NationalInstruments.DataValues;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using Point = System.Windows.Point;

    /// <summary>
    /// Helper class for the various panel proxies.
    /// </summary>
    public static class PanelProxyHelper
    {
        #region Constants

        /// <summary>
        /// The Width property name for constructing DynamicCluster data types.
        /// </summary>
        public const string WidthPropertyName = "Width";

        /// <summary>
        /// The Height property name for constructing DynamicCluster data types.
        /// </summary>
        public const string HeightPropertyName = "Height";

        /// <summary>
        /// The Left property name for constructing DynamicCluster data types.
        /// </summary>
        public const string LeftPropertyName = "Left";

        /// <summary>
        /// The Top property name for constructing DynamicCluster data types.
        /// </summary>
        public const string TopPropertyName = "Top";

        #endregion

        #region ProxyIdentifier

        /// <summary>
        /// Returns the unique identifier for the proxy it is providing data for.
        /// </summary>
        public static readonly DependencyProperty ProxyIdentifierProperty =
            DependencyProperty.RegisterAttached("ProxyIdentifier", typeof(string), typeof(PanelProxyHelper), new PropertyMetadata(string.Empty));

        /// <summary>
        /// The name of the <see cref="ProxyIdentifierProperty"/> attached property.
        /// </summary>
        public const string ProxyIdentifierName = "ProxyIdentifier";

        /// <summary>
        /// The full name for the <see cref="ProxyIdentifierProperty"/> attached property.
        /// </summary>
        public const string ProxyIdentifierFullName = "PanelProxyHelper.ProxyIdentifier";

        /// <summary>
        /// Gets the ProxyIdentifier associated with the <see cref="ProxyIdentifierProperty"/> attached property
        /// for the specified element.
        /// </summary>
        /// <param name="element">The element to associate the property with.</param>
        /// <returns>The unique identifier for the proxy that is it providing data for.</returns>
        public static string GetProxyIdentifier(DependencyObject element)
        {
            return (string)element.GetValue(ProxyIdentifierProperty);
        }

        /// <summary>
        /// Sets the ProxyIdentifier associated with the <see cref="ProxyIdentifierProperty"/> attached property
        /// for the specified element.
        /// </summary>
        /// <param name="element">The element to associate the property with.</param>
        /// <param name="value">The unique identifier for the proxy that is it providing data for.</param>
        public static void SetProxyIdentifier(DependencyObject element, string value)
        {
            element.SetValue(ProxyIdentifierProperty, value);
        }

        #endregion

        #region Image data conversion

        /// <summary>
        /// Converts a WPF BitmapSource instance to a uint 2D matrix.
        /// </summary>
        /// <param name="bitmapSource">The WPF bmp.</param>
        /// <returns>A 2D int matrix representation of the WPF image.</returns>
        public static uint[,] ConvertBitmapSourceToImageData(BitmapSource bitmapSource)
        {
            if (bitmapSource == null)
            {
                // A null source gives a null matrix rather than an error.
                return null;
            }
            // A BitmapSource gets the image data with the pixel format and passes it into a one dimensional array
            var stride = bitmapSource.PixelWidth * (bitmapSource.Format.BitsPerPixel / 8);
            var intPixels = new uint[bitmapSource.PixelWidth * bitmapSource.PixelHeight];
            bitmapSource.CopyPixels(intPixels, stride, 0);

            // Convert the 1D array to 2D matrix with the image dimensions
            var intPixels2D = new uint[bitmapSource.PixelHeight, bitmapSource.PixelWidth];
            for (var i = 0; i < bitmapSource.PixelHeight; ++i)
            {
                for (var j = 0; j < bitmapSource.PixelWidth; ++j)
                {
                    // The matrix is row-major, [row, column]: pixel (x 3, y 2) of a 10-wide image
                    // comes from index 2 * 10 + 3 = 23.
                    intPixels2D[i, j] = intPixels[i * bitmapSource.PixelWidth + j];
                }
            }

            return intPixels2D;
        }

        #endregion

        #region Misc.

        /// <summary>
        /// Inverses a boolean value.
        /// </summary>
        /// <param name="value">A boolean value.</param>
        /// <returns>Boolean.</returns>
        public static bool ConvertBooleanToInverse(object value)
        {
            // Any value that is not a bool, null included, throws on the cast.
            return !(bool)value;
        }

        /// <summary>
        /// Converts <see cref="System.Windows.Visibility"/> to a boolean.
        /// </summary>
        /// <param name="value">A <see cref="System.Windows.Visibility"/> value.</param>
        /// <returns>Boolean.</returns>
        public static bool ConvertVisibilityToBoolean(object value)
        {
            // Only Visible gives true; Hidden and Collapsed both give false.
            return (Visibility)value == Visibility.Visible;
        }

        /// <summary>
        /// Converts Boolean to <see cref="System.Windows.Visibility"/>.
        /// </summary>
        /// <param name="value">A boolean value.</param>
        /// <returns><see cref="System.Windows.Visibility"/> value.</returns>
        public static Visibility ConvertBooleanToVisibility(object value)
        {
            // False maps to Collapsed, not Hidden, so the element also gives up its layout space.
            return (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Converts an IEnumerable of type int to an array of type int.
        /// </summary>
        /// <param name="value">An IEnumerable of type int.</param>
        /// <returns>An array of type int.</returns>
        public static int[] ConvertIEnumerableIntToArrayInt(object value)
        {
            // A non-null value that is not an IEnumerable<int> throws on this cast, while null
            // passes through to the null return.
            var list = (IEnumerable<int>)value;
            if (list == null)
            {
                return null;
            }
            else
            {
                return list.ToArray();
            }
        }

        /// <summary>
        /// Calls ToString() on all items of the given IEnumerable.
        /// </summary>
        /// <param name="value">An IEnumerable of any type whose ToString method will be called.</param>
        /// <returns>An array of type string.</returns>
        public static string[] ConvertIEnumerableToArrayString(System.Collections.IEnumerable value)
        {
            // The cast requires a reference-type element sequence, so lists of value types such as
            // ints throw here; a null item throws when converted.
            var collection = (IEnumerable<object>)value;
            var converted = collection == null ? null : collection.Select(i => i.ToString());
            if (converted == null)
            {
                return null;
            }
            else
            {
                return converted.ToArray();
            }
        }

        /// <summary>
        /// Determines whether the given collection contains any item more than once.
        /// </summary>
        /// <param name="collection">The collection to check.</param>
        /// <returns>True if a duplicate was found.</returns>
        public static bool ContainsDuplicates<T>(IEnumerable<T> collection)
        {
            // Stops at the first duplicate, using the type's default equality; an empty collection
            // gives false and a null one throws.
            var hashset = new HashSet<T>();
            return collection.Any(x => !hashset.Add(x));
        }

        /// <summary>
        /// Gets the position cluster.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns>DynamicCluster.</returns>
        public static DynamicCluster GetPositionCluster(Point position)
        {
            // Coordinates are narrowed to float; the names must match those the proxy reads back.
            return new DynamicCluster(new string[] { PanelProxyHelper.LeftPropertyName, PanelProxyHelper.TopPropertyName },
                new object[] { (float)position.X, (float)position.Y });
        }

        /// <summary>
        /// Gets the size cluster.
        /// </summary>
        /// <param name="size">The size.</param>
        /// <returns>DynamicCluster.</returns>
        public static DynamicCluster GetSizeCluster(Size size)
        {
            return new DynamicCluster(new string[] { PanelProxyHelper.WidthPropertyName, PanelProxyHelper.HeightPropertyName },
                new object[] { (float)size.Width, (float)size.Height });
        }

        /// <summary>
        /// Gets the bounds cluster.
        /// </summary>
        /// <param name="totalBounds">The total bounds.</param>
        /// <returns>DynamicCluster.</returns>
        public static DynamicCluster GetBoundsCluster(Rect totalBounds)
        {
            // The field order is Left, Top, Width, Height, each narrowed to float.
            return new DynamicCluster(
                new string[]
                {
                        PanelProxyHelper.LeftPropertyName,
                        PanelProxyHelper.TopPropertyName,
                        PanelProxyHelper.WidthPropertyName,
                        PanelProxyHelper.HeightPropertyName
                },
                new object[]
                {
                        (float)totalBounds.Left,
                        (float)totalBounds.Top,
                        (float)totalBounds.Width,
                        (float)totalBounds.Height
                });
        }
        #endregion
    }
}
