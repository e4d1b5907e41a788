using System;
using System.Windows;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Rendering.Internal
{
	/// <summary>
	/// Represents the size (Width and Height) in both device-independent Graph Coordinates and actual Device Coordinates pixels.
	/// </summary>
	/// <remarks>
	/// Used to hold the Screen and Backing View sizes.
	/// This type is deliberately "internal size incohesion" and not cohesive, as it binds two sizes into one. 
	/// Splitting them out and passing them by value would not be any more maintainable. 
	/// </remarks>
	internal struct ScreenAndBackingSize : IEquatable<ScreenAndBackingSize>
	{
		public static readonly ScreenAndBackingSize Empty = new ScreenAndBackingSize();

		public ScreenAndBackingSize Update(DPI dpi, Size screen)
		{
			Int32Size unCoercedScreen = GetSafeSize(dpi, screen);
			// Each backing dimension is coerced separately against the previous backing size.
			Int32Size coercedBacking = new Int32Size(Coerce(unCoercedScreen.Width, Backing.Width), Coerce(unCoercedScreen.Height, Backing.Height));
			return new ScreenAndBackingSize(unCoercedScreen, coercedBacking);
		}

		/// <summary>
		/// True only for the default value, which holds zero sizes; any updated value has a screen
		/// of at least 1×1.
		/// </summary>
		public bool IsEmpty { get { return Equals(Empty); } }

		internal static ScreenAndBackingSize CreateForTesting(Int32Size screen, Int32Size backing)
		{
			return new ScreenAndBackingSize(screen, backing);
		}

		internal static ScreenAndBackingSize CreateForTesting(int screenX, int screenY, int backingX, int backingY)
		{
			return new ScreenAndBackingSize(new Int32Size(screenX, screenY), new Int32Size(backingX, backingY));
		}

		private static Int32Size GetSafeSize(DPI dpi, Size newSizeRawLogical)
		{
			// Rounded device pixels are clamped to 1 to 4096 per side, so a zero size gives 1 and
			// the backing never exceeds 4096.
			return Int32Size.Clamp(Int32Size.FromRounding(dpi.ToDeviceCoordinates(newSizeRawLogical)), new Int32Size(1, 1), new Int32Size(4096, 4096));
		}

		private static int Coerce(int newValue, int oldValue)
		{
			// Growth rounds up to a power of two, and so does shrinking to an eighth or less;
			// otherwise the backing is kept. For example, with backing 1024, width 1100 gives
			// 2048, width 300 keeps 1024, and width 100 gives 128.
			if (newValue > oldValue || newValue <= oldValue / 8)
			{
				return MathUtility.NextHighestPowerOfTwo(newValue);
			}

			return oldValue;
		}

		private bool EqualsCore(ScreenAndBackingSize other)
		{
			return Screen == other.Screen && Backing == other.Backing;
		}

		public override string ToString()
		{
			return $@"Screen={Screen.ToString("×")}, Backing={Backing.ToString("×")}";
		}
		#region Struct Plumbing

		private ScreenAndBackingSize(Int32Size screen, Int32Size backing)
		{
			Screen = screen;
			Backing = backing;
		}

		public Int32Size Screen { get; }

		public Int32Size Backing { get; }

		public bool Equals(ScreenAndBackingSize other)
		{
			return EqualsCore(other);
		}

		public static bool operator ==(ScreenAndBackingSize left, ScreenAndBackingSize right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(ScreenAndBackingSize left, ScreenAndBackingSize right)
		{
			return !(left == right);
		}

		public override bool Equals(object obj)
		{
			return obj is ScreenAndBackingSize && Equals((ScreenAndBackingSize)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int hash = FrameworkExtensions.SafeGetHashCode(Screen);

				// Multiply hash by 33 and xor.
				// * Operators have higher precedence than ^ operators.
				hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(Backing);
				return hash;
			}
		}
		#endregion
	}
}
