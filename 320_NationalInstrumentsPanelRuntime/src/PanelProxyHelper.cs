using System.Windows;
using System.Windows.Media.Imaging;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Windows.Controls;
using NationalInstruments.DataValues;
using NationalInstruments.DataTypes;
using System.Linq;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Shared helpers that turn WPF values into the form used when passing data to proxies.
    /// </summary>
    public static class PanelProxyHelper
    {
        /// <summary>
        /// Attached string property that defaults to empty; an empty value means no identifier has
        /// been set.
        /// </summary>
        public static readonly DependencyProperty ProxyIdentifierProperty =
        DependencyProperty.RegisterAttached(ProxyIdentifierName, typeof(string), typeof(PanelProxyHelper), new PropertyMetadata(string.Empty));

        public const string WidthPropertyName = "Width";
        public const string HeightPropertyName = "Height";

        public const string LeftPropertyName = "Left";
        public const string TopPropertyName = "Top";

        public const string ProxyIdentifierName = "ProxyIdentifier";

        /// <summary>
        /// Represents the property "ProxyIdentifier" on the PanelProxyHelper class.
        /// Used to match controls between the ViewModel and the Model.
        /// </summary>
        public const string ProxyIdentifierFullName = "PanelProxyHelper.ProxyIdentifier";

        /// <summary>
        /// Gets the unique identifier of the panel control used to map the control to its corresponding proxy.
        /// </summary>
        /// <param name="element">The panel control.</param>
        /// <returns></returns>
        public static string GetProxyIdentifier(DependencyObject element)
        {
            return (string)element.GetValue(ProxyIdentifierProperty);
        }

        /// <summary>
        /// Sets the unique identifier of the panel control used to map the control to its corresponding proxy.
        /// </summary>
        /// <param name="element">The panel control.</param>
        /// <param name="value">The identifier</param>
        public static void SetProxyIdentifier(DependencyObject element, string value)
        {
            element.SetValue(ProxyIdentifierProperty, value);
        }

        /// <summary>
        /// Converts a BitmapSource pixel data for proxy transfer.
        /// </summary>
        /// <param name="bitmapSource">The BitmapSource.</param>
        /// <returns>A 2D array of pixel data</returns>
        public static uint[,] ConvertBitmapSourceToImageData(BitmapSource bitmapSource)
        {
            if (bitmapSource == null)
            {
                return null;
            }

            // Assumes tightly packed 32-bit pixels, for example 100 pixels × 4 bytes gives a
            // stride of 400; the uint buffer holds one pixel per element.
            var stride = bitmapSource.PixelWidth * (bitmapSource.Format.BitsPerPixel / 8);
            var pixels = new uint[bitmapSource.PixelWidth * bitmapSource.PixelHeight];
            bitmapSource.CopyPixels(pixels, stride, 0);

            // Indexed as [row, column], so the first dimension is the height.
            var bitmap = new uint[bitmapSource.PixelHeight, bitmapSource.PixelWidth];
            for (var row = 0; row < bitmapSource.PixelHeight; row++)
            {
                for (var col = 0; col < bitmapSource.PixelWidth; col++)
                {
                    bitmap[row, col] = pixels[row * bitmapSource.PixelWidth + col];
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Converts a value to its boolean complement
        /// </summary>
        /// <param name="value">A boolean value to be converted to its complement.</param>
        /// <returns>The complement of the boolean value.</returns>
        public static bool ConvertBooleanToInverse(object value)
        {
            var flag = (bool)value;
            return !flag;
        }

        /// <summary>
        /// Converts the value of Visibility property to the corresponding Boolean value.
        /// </summary>
        /// <param name="value">An object of type Visibility to be converted to its Boolean equivalent.</param>
        /// <returns>The boolean value.</returns>
        public static bool ConvertVisibilityToBoolean(object value)
        {
            var visibility = (Visibility)value;
            return visibility == Visibility.Visible;
        }

        /// <summary>
        /// Converts a Boolean value to the corresponding Visibility property value.
        /// </summary>
        /// <param name="value">A boolean value to be converted to the corresponding Visibility property value.</param>
        /// <returns>A Visibility property value.</returns>
        public static Visibility ConvertBooleanToVisibility(object value)
        {
            var flag = (bool)value;

            if (flag)
            {
                return Visibility.Visible;
            }

            // False maps to Hidden, not Collapsed, so the element keeps its layout space.
            return Visibility.Hidden;
        }

        /// <summary>
        /// Converts an IEnumerable&lt;int&gt; to an array of int
        /// </summary>
        /// <param name="value">An IEnumerable of type int.</param>
        /// <returns>An int[].</returns>
        public static int[] ConvertIEnumerableIntToArrayInt(object value)
        {
            var intEnumerable = (IEnumerable<int>)value;
            // Returns null for null input; a non-null value that is not an IEnumerable<int> throws
            // at the cast.
            return intEnumerable?.ToArray();
        }

        /// <summary>
        /// Converts an IEnumerable to an array of strings by calling the ToString() method on each item
        /// </summary>
        /// <param name="value">An IEnumerable of objects.</param>
        /// <returns>A string[].</returns>
        public static string[] ConvertIEnumerableToArrayString(IEnumerable value)
        {
            // The cast only works for collections of reference types, since covariance does not
            // apply to value types; null input returns null.
            var objectCollection = (IEnumerable<object>)value;
            return objectCollection?.Select(i => i.ToString()).ToArray();
        }

        /// <summary>
        /// Determines whether the specified collection has duplicates.
        /// </summary>
        /// <typeparam name="T">The type of the collection.</typeparam>
        /// <param name="collection">The collection to determine whether it has duplicates.</param>
        /// <returns>Whether the specified collection has duplicates.</returns>
        public static bool ContainsDuplicates<T>(IEnumerable<T> collection)
        {
            HashSet<T> hashSet = new HashSet<T>();
            // Any stops at the first item that HashSet.Add rejects; an empty collection gives
            // false.
            return collection.Any(x => !hashSet.Add(x));
        }

        /// <summary>
        /// Gets the position as a Dynamic Cluster.
        /// </summary>
        /// <param name="position">The target position.</param>
        /// <returns></returns>
        public static DynamicCluster GetPositionCluster(Point position)
        {
            // The field names must match LeftPropertyName and TopPropertyName, because the setters
            // read values back by these names.
            return new DynamicCluster(
                        new[] { LeftPropertyName, TopPropertyName },
                        new object[] { (float)position.X, (float)position.Y }
                    );
        }

        /// <summary>
        /// Gets the size as a Dynamic Cluster.
        /// </summary>
        /// <param name="size">The target size.</param>
        /// <returns></returns>
        public static DynamicCluster GetSizeCluster(Size size)
        {
            return new DynamicCluster(
                        new[] { WidthPropertyName, HeightPropertyName },
                        new object[] { (float)size.Width, (float)size.Height }
                    );
        }

        /// <summary>
        /// Gets the bounds as a Dynamic Cluster.
        /// </summary>
        /// <param name="totalBounds">The target bounds.</param>
        /// <returns></returns>
        public static DynamicCluster GetBoundsCluster(Rect totalBounds)
        {
            return new DynamicCluster(
                        new[] { LeftPropertyName, TopPropertyName, WidthPropertyName, HeightPropertyName },
                        new object[] { (float)totalBounds.Left, (float)totalBounds.Top, (float)totalBounds.Width, (float)totalBounds.Height }
                    );
        }
    }
}
