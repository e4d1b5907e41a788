using NationalInstruments.Core;
using System.Windows.Media;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Value-type wrapper over a WPF Color, so copies carry the color by value and a default
	/// instance wraps transparent black (all channels zero).
	/// </summary>
	public struct PlatformColor
	{
        private Color _color;

        /// <summary>
        /// Creates a new PlatformColor from the specified ARGB values
        /// </summary>
        /// <param name="alpha"> Alpha channel value </param>
        /// <param name="red"> Red channel value </param>
        /// <param name="green"> Green channel value </param>
        /// <param name="blue"> Blue channel value </param>
        /// <returns>A new PlatformColor</returns>
        public static PlatformColor FromArgb(byte alpha, byte red, byte green, byte blue)
        {
            return new PlatformColor(Color.FromArgb(alpha, red, green, blue));
        }

        /// <summary>
        /// The constructor from the platform specific type.
        /// </summary>
        /// <param name="color"> Platform specific type. </param>
        public PlatformColor(Color color)
        {
            // The cast is redundant here, since the parameter is already a Color.
            _color = (Color)color;
        }

        /// <summary>
        /// The constructor from the platform specific type.
        /// </summary>
        /// <param name="color"> Platform specific type. </param>
        public PlatformColor(object color)
          : this((Color) color)
        {
        }

        /// <summary>
        /// Exposes the underlying platform specific color.
        /// </summary>
        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }

        #region Equals, GetHashCode and IEquatable

        /// <summary>
        /// Compares the equality of this PlatformColor with another object
        /// </summary>
        /// <param name="obj"> Object to compare against </param>
        /// <returns> True if equal </returns>
        public override bool Equals(object obj)
        {
            // An "as" cast to the nullable struct is used because "as" cannot target a plain value
            // type; it yields null for any other type, including a boxed Color.
            PlatformColor? rhs = obj as PlatformColor?;
            if( rhs != null )
            {
                // Two wrappers are equal exactly when their wrapped Color values compare equal.
                return rhs.Value.Color == _color;
            }
            // Other objects, such as a boxed Color, are compared against the wrapped Color, so a
            // PlatformColor can equal a raw Color.
            return _color.Equals(obj);
        }

        /// <summary>
        /// Determines the hash code of this PlatformColor
        /// </summary>
        /// <returns> Hash code for this PlatformColor </returns>
        public override int GetHashCode()
        {
            // Uses the wrapped Color's hash so it stays consistent with Equals, which compares
            // wrapped Colors.
            return _color.GetHashCode();
        }

        /// <summary>
        /// Compares the equality of this PlatformColor with another PlatformColor
        /// </summary>
        /// <param name="lhs"> A PlatformColor to compare with PlatformColor rhs </param>
        /// <param name="rhs"> A PlatformColor to compare with PlatformColor lhs </param>
        /// <returns> True if both PlatformColors are equal </returns>
        public static bool operator ==(PlatformColor lhs, PlatformColor rhs)
        {
            return lhs.Color == rhs.Color;
        }

        /// <summary>
        /// Compares the inequality of this PlatformColor with another PlatformColor
        /// </summary>
        /// <param name="lhs"> A PlatformColor to compare with PlatformColor rhs </param>
        /// <param name="rhs"> A PlatformColor to compare with PlatformColor lhs </param>
        /// <returns> True if both FrameworkColors are different </returns>
        public static bool operator !=(PlatformColor lhs, PlatformColor rhs)
        {
            return lhs.Color != rhs.Color;
        }
        #endregion

        /// <summary>
        /// Implicit cast from PlatformColor to Color
        /// </summary>
        /// <param name="color"> Instance of PlatformColor </param>
        /// <returns> Color platform specific type </returns>
        public static implicit operator Color(PlatformColor color)
        {
            return color.Color;
        }

        /// <summary>
        /// Implicit cast from Color to PlatformColor
        /// </summary>
        /// <param name="color"> Platform specific color type </param>
        /// <returns> New PlatformColor </returns>
        public static implicit operator PlatformColor(Color color)
        {
            return new PlatformColor(color);
        }

		/// <summary>
        /// Exposes color ARGB values in separate byte values.
        /// </summary>
        /// <param name="alpha"> Alpha value (0-255) </param>
        /// <param name="red"> Red value (0-255) </param>
        /// <param name="green"> Green value (0-255) </param>
        /// <param name="blue"> Blue value (0-255) </param>
		public void GetArgbBytes(out byte alpha, out byte red, out byte green, out byte blue)
        {
            alpha = _color.A;
            red = _color.R;
            green = _color.G;
            blue = _color.B;
        }

        /// <summary>
        /// Exposes color ARGB values in separate float values.
        /// </summary>
        /// <param name="alpha"> Alpha value (0-1) </param>
        /// <param name="red"> Red value (0-1) </param>
        /// <param name="green"> Green value (0-1) </param>
        /// <param name="blue"> Blue value (0-1) </param>
        public void GetArgbFloats(out float alpha, out float red, out float green, out float blue)
        {
            // Byte values are from 0-255. Convert to 0-1
		    alpha = _color.A / (float)byte.MaxValue;
            // Dividing by 255 maps the byte range onto 0 to 1; for example, 128 becomes about
            // 0.502 and 255 becomes exactly 1.
            red = _color.R / (float)byte.MaxValue;
            green = _color.G / (float)byte.MaxValue;
            blue = _color.B / (float)byte.MaxValue;
        }
	}
}
