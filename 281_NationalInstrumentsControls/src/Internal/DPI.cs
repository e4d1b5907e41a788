/*
 * Holds a per-axis display scale (device pixels per logical unit) and uses it to turn logical
 * sizes and points into device coordinates and whole-pixel counts, and to create WriteableBitmap
 * or RenderTargetBitmap instances at the matching DPI. Instances come from a visual's
 * composition-target transform, from a bitmap's DpiX/DpiY divided by 96, or from a 1x1 fallback.
 * When the scoped testing scale is set, it overrides the visual path. The logical-size bitmap
 * methods convert to pixels first and then share the pixel-size path, which picks the pixel format
 * and hands size, DPI and format to a stored constructor delegate. Equality uses only the
 * effective Scale.
 */
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NationalInstruments.Controls.Internal
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="DPI",
		Justification="DPI is a well-known abbreviation.")]
	internal struct DPI : IEquatable<DPI>
	{
		/// <summary>
		/// Built on each access with an explicit 1x1 scale, so it compares equal to default(DPI),
		/// whose null raw scale also resolves to 1x1.
		/// </summary>
		public static DPI Default => new DPI(DefaultScale);

		/// <summary>
		/// Logical units per inch in WPF; Scale times this gives the DPI, e.g. a scale of 1.5 gives
		/// 144.
		/// </summary>
		public const double Standard = 96;

		public const int MaximumDimensionSize = 4096;

		/// <summary>
		/// Premultiplied 32-bit BGRA, used whenever a caller passes no pixel format.
		/// </summary>
		public static readonly PixelFormat DefaultPixelFormat = PixelFormats.Pbgra32;

		/// <summary>
		/// Square logical size of MaximumDimensionSize on each side, 4096 by 4096.
		/// </summary>
		public static readonly Size BitmapMaximumLogicalSize = new Size(MaximumDimensionSize, MaximumDimensionSize);

		/// <param name="rawScale"><c>X</c> as horizontal and <c>Y</c> as vertical scale. May be <c>null</c>.</param>
		private DPI(Vector? rawScale)
		{
			RawScale = rawScale;
		}

		/// <summary>
		/// Null in default(DPI), because a struct's default value skips the constructor; every
		/// reader goes through Scale, which substitutes 1x1.
		/// </summary>
		private Vector? RawScale { get; }

		public Vector Scale => RawScale ?? DefaultScale;

		/// <summary>
		/// Scale expressed as DPI, e.g. (1.25, 1.25) becomes (120, 120).
		/// </summary>
		public Vector Current => Scale * Standard;

		#region  Coordinate Transforms 

		public Size ToDeviceCoordinates(Size logicalSize)
		{
			var scale = Scale;
			// The result stays fractional, e.g. 100x50 logical at scale 1.5 gives 150x75 device
			// units.
			return new Size(logicalSize.Width * scale.X, logicalSize.Height * scale.Y);
		}

		public Point ToDeviceCoordinates(Point logicalPosition)
		{
			var scale = Scale;
			return new Point(logicalPosition.X * scale.X, logicalPosition.Y * scale.Y);
		}

		public Int32Size ToPixels(Size logicalSize)
		{
			// The fractional device size goes through Int32Size.FromCeiling, e.g. 10.2 logical at
			// scale 1.25 is 12.75 before that conversion.
			return Int32Size.FromCeiling(ToDeviceCoordinates(logicalSize));
		}

		public Int32Point ToPixels(Point logicalPosition)
		{
			return Int32Point.FromCeiling(ToDeviceCoordinates(logicalPosition));
		}

		#endregion

		#region  Creating Bitmaps 

		public WriteableBitmap CreateWriteableBitmapForLogicalSize(Size logicalSize, PixelFormat? pixelFormat = null)
		{
			return CreateBitmapForLogicalSize(logicalSize, pixelFormat, WriteableBitmapConstructor);
		}

		public WriteableBitmap CreateWriteableBitmapForPixelSize(Int32Size pixelSize, PixelFormat? pixelFormat = null)
		{
			return CreateBitmapForPixelSize(pixelSize, pixelFormat, WriteableBitmapConstructor);
		}

		public RenderTargetBitmap CreateRenderTargetBitmapForLogicalSize(Size logicalSize, PixelFormat? pixelFormat = null)
		{
			return CreateBitmapForLogicalSize(logicalSize, pixelFormat, RenderTargetBitmapConstructor);
		}

		public RenderTargetBitmap CreateRenderTargetBitmapForPixelSize(Int32Size pixelSize, PixelFormat? pixelFormat = null)
		{
			return CreateBitmapForPixelSize(pixelSize, pixelFormat, RenderTargetBitmapConstructor);
		}

		private TBitmap CreateBitmapForLogicalSize<TBitmap>(Size logicalSize, PixelFormat? pixelFormat, Func<Int32Size, Vector, PixelFormat, TBitmap> bitmapConstructor)
		{
			var pixelSize = ToPixels(logicalSize);
			return CreateBitmapForPixelSize(pixelSize, pixelFormat, bitmapConstructor);
		}

		private TBitmap CreateBitmapForPixelSize<TBitmap>(Int32Size pixelSize, PixelFormat? pixelFormat, Func<Int32Size, Vector, PixelFormat, TBitmap> bitmapConstructor)
		{
			// The bitmap carries the DPI rather than the scale, so WPF maps its pixels back to the
			// logical size, e.g. 150 pixels at 144 DPI display as 100 logical units.
			var dpiScale = Current;

			// Visual default DPI is 96x96, unless otherwise specified before rendering. Rendering is usually done at
			// 96 DPI unless you use a overload that specifies the target DPI(s).
			var pixelFormat__ = pixelFormat ?? DefaultPixelFormat;
			Log.Verbose("CreateBitmap", "Creating new {0} {1} of size {2} at {3} DPI.", pixelFormat__, typeof (TBitmap), pixelSize, dpiScale);
			return bitmapConstructor(pixelSize, dpiScale, pixelFormat__);
		}

		#endregion

		#region  Essential Data Provider Methods 

		public static DPI FromVisual(Visual visual)
		{
			// The testing value takes precedence over any real source and is applied to both axes.
			if (ScaleForTesting.IsSet)
				return new DPI(new Vector(ScaleForTesting.Value, ScaleForTesting.Value));

			Matrix compositionTargetTransform; // Transform factors from device independent to device dependent.
			var presentationSource = PresentationSource.FromVisual(visual);
			// A visual that is not connected to a presentation source has no composition target to
			// read.
			if (presentationSource?.CompositionTarget != null)
				compositionTargetTransform = presentationSource.CompositionTarget.TransformToDevice;
			else
			{
				// If source can't be found on a valid visual then this visual is probably not visible. Visible DPI
				// is approximated by using dummy HwndSource here.
				using (var hwndSource = new HwndSource(default(HwndSourceParameters)))
					compositionTargetTransform = hwndSource.CompositionTarget.TransformToDevice;
			}

			// M11 and M22 are the horizontal and vertical scale factors of the device transform,
			// e.g. 1.5 on a 144 DPI display; any other matrix entries are ignored.
			return new DPI(new Vector(compositionTargetTransform.M11, compositionTargetTransform.M22));
		}

		public static DPI FromBitmap(BitmapSource bitmap)
		{
			// A bitmap saved at 192 DPI gives a scale of 2.0, and one at 96 DPI gives 1.0.
			return new DPI(new Vector(bitmap.DpiX / Standard, bitmap.DpiY / Standard));
		}

		/// <summary>
		/// Null and any source that is neither a Visual nor a BitmapSource get the 1x1 Default.
		/// </summary>
		public static DPI GetDpiOrDefault(object source)
		{
			if (source is Visual)
				return FromVisual((Visual) source);
			if (source is BitmapSource)
				return FromBitmap((BitmapSource) source);
			return Default;
		}

		#endregion

		#region  Test Sugar 

		internal static DPI CreateForTesting(double scaling)
		{
			return new DPI(new Vector(scaling, scaling));
		}

		/// <summary>
		/// NaN is its default value; FromVisual reads Value only after IsSet is checked.
		/// </summary>
		internal static readonly ScopedVariable<double> ScaleForTesting = new ScopedVariable<double>("Change DPI scale for testing", double.NaN);

		#endregion

		#region  Equality 

		/// <summary>
		/// Compares the effective Scale, so a null raw scale and an explicit 1x1 scale are equal,
		/// and GetHashCodeCore hashes the same value to stay consistent.
		/// </summary>
		private bool EqualsCore(DPI other)
		{
			return Scale.Equals(other.Scale);
		}

		private int GetHashCodeCore()
		{
			return Scale.GetHashCode();
		}

		public bool Equals(DPI other)
		{
			return EqualsCore(other);
		}

		public static bool operator ==(DPI left, DPI right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(DPI left, DPI right)
		{
			return !(left == right);
		}

		public override bool Equals(object obj)
		{
			// Only a boxed DPI can match; null or any other type gives false.
			return obj is DPI && Equals((DPI) obj);
		}

		public override int GetHashCode()
		{
			return GetHashCodeCore();
		}

		#endregion

		#region  Implementation 

		private static readonly Vector DefaultScale = new Vector(1, 1);

		/// <summary>Creates bitmaps with big dimensions easily exceeding hundreds of megabytes, gigabytes or even more memory.</summary>
		private static readonly Func<Int32Size, Vector, PixelFormat, WriteableBitmap> WriteableBitmapConstructor =
			(pixel, dpiScale, pixelFormat) => new WriteableBitmap(pixel.Width, pixel.Height, dpiScale.X, dpiScale.Y, pixelFormat, null);

		/// <summary>Creates bitmaps with big dimensions easily exceeding hundreds of megabytes, gigabytes or even more memory.</summary>
		private static readonly Func<Int32Size, Vector, PixelFormat, RenderTargetBitmap> RenderTargetBitmapConstructor =
			(pixel, dpiScale, pixelFormat) => new RenderTargetBitmap(pixel.Width, pixel.Height, dpiScale.X, dpiScale.Y, pixelFormat);

		#endregion
	}
}
