using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments;
using System.Windows.Media;
using System.Windows;

namespace NationalInstruments.ShellControls
{
    /// <summary>Defines a class that stores hue, saturation and value components that can be set and retrieved. </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "HSV", Justification = "HSV is an acronym"),]
    public struct HSV
    {
        private double _hue;
        private double _saturation;
        private double _value;

        // Converts an RGB color to an HSV one.
        private static HSV RGBToHSV(Color c)
        {
            // Channels are bytes 0–255. Hue and saturation are ratios, so they need no scaling,
            // and only the value is divided by 255 at the end.
            double r = c.R;
            double g = c.G;
            double b = c.B;

            double hue;
            double saturation;
            double value;

            double min = Math.Min(r, Math.Min(g, b));

            // Value is the largest channel and delta is the spread between the largest and
            // smallest channels.
            value = Math.Max(r, Math.Max(g, b));
            double delta = value - min;
            // Black has a value of zero. Testing for it avoids dividing by zero, and black is
            // treated as having no saturation.
            if (value == 0)
                saturation = 0;
            else
                saturation = delta / value;

            // Saturation of zero means the colour is grey and delta is zero. Hue is undefined for
            // grey, so it is reported as 0 instead of dividing by zero.
            if (saturation == 0)
                hue = 0;
            else if (r == value)
                hue = 0 + 60 * (g - b) / delta;
            else if (g == value)
                hue = 120 + 60 * ((b - r) / delta);
            else
                hue = 240 + 60 * ((r - g) / delta);

            // This wraps negative hues into the 0–360 range, so -30.1 becomes 329.9.
            if (hue < 0)
                hue = hue + 360;

            // For example, (255, 0, 128) becomes HSV(329.9, 1.0, 1.0).
            return new HSV(hue, saturation , value / 255.0);
        }

        /// <summary>Returns a new instance of the HSV structure having the hue, saturation and value components from the <see cref="System.Windows.Media.Color"/> structure passed in.</summary>
        /// <param name="c">A <see cref="System.Windows.Media.Color"/> structure to convert into an HSV</param>
        /// <returns>A new instance of the HSV structure </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "c", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "RGB", Justification = "RGBisanacronym"),]
        public static HSV FromRGB(Color c)
        {
            return RGBToHSV(c);
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "v", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "h", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "TODO")]
        public HSV(double h, double s, double v)
        {
            // The bounds are inclusive: hue 0–360, saturation 0–1 and value 0–1. The default HSV
            // of all zeros also falls inside them.
            Verifier.Verify(h, (h >= 0) && (h <= 360), ExceptionGenerator.ArgumentOutOfRange, "h");
            Verifier.Verify(s, (s >= 0) && (s <= 1), ExceptionGenerator.ArgumentOutOfRange, "s");
            Verifier.Verify(v, (v >= 0) && (v <= 1), ExceptionGenerator.ArgumentOutOfRange, "v");

            _hue = h;
            _saturation = s;
            _value = v;
        }

        /// <summary>Gets or sets the hue for the current instance.</summary>
        /// <value>A double value between 0 and 360 representing the hue for this instance.</value>
        public  double Hue
        {
            get
            {
                return _hue;
            }

            set
            {
                // The property setters enforce the same inclusive ranges as the constructor, and a
                // rejected value leaves the field unchanged.
                if (value < 0)
                    throw new ArgumentOutOfRangeException(nameof(value));
                if (value > 360)
                    throw new ArgumentOutOfRangeException(nameof(value));

                _hue = value;
            }
        }

        /// <summary>Gets or sets the saturation for the current instance.</summary>
        /// <value>A double value between 0 and 1 representing the saturation for this instance.</value>
        public double Saturation
        {
            get
            {
                return _saturation;
            }

            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException(nameof(value));
                if (value > 1)
                    throw new ArgumentOutOfRangeException(nameof(value));

                _saturation = value;
            }
        }


        /// <summary>Gets or sets the value for the current instance.</summary>
        /// <value>A double value between 0 and 1 representing the value for this instance.</value>
        public double Value
        {
            get
            {
                return _value;
            }

            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException(nameof(value));
                if (value > 1)
                    throw new ArgumentOutOfRangeException(nameof(value));

                _value = value;
            }
        }

        /// <summary>Compares the current instance against the passed in instance and returns a value indicating equality.</summary>
        /// <param name="that">an HSV to compare against</param>
        /// <returns>True if the instances are equal, false otherwise.</returns>
        public bool Equals(HSV that)
        {
            // This uses exact floating-point comparison. Hues 0 and 360 give the same colour but
            // compare as unequal.
            return (Hue == that.Hue) &&
                   (Saturation == that.Saturation) &&
                   (Value == that.Value);
        }

        /// <summary>Compares the passed in object parameter against the current instance and returns a value indicating whether they are equal.</summary>
        /// <param name="obj">an Object to compare against</param>
        /// <returns>True if the instances are equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Only a boxed HSV can match, so null or any other type returns false.
            return (obj is HSV) && (Equals((HSV)obj));
        }

        public override int GetHashCode()
        {
            // Summing the components keeps equal instances hashing alike. Different triples with
            // the same sum collide, for example (1, 0.5, 0) and (1, 0, 0.5).
            return (_hue + _saturation + _value).GetHashCode();
        }

        /// <summary>Compares the two passed in instances and returns a value indicating whether they are equal.</summary>
        /// <param name="x">The first HSV to compare</param>
        /// <param name="y">The second HSV to compare</param>
        /// <returns>True if the instances are equal, false otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        public static bool operator ==(HSV x, HSV y)
        {
            return x.Equals(y);
        }

        /// <summary>Compares the two passed in instances and returns a value indicating whether they are not equal.</summary>
        /// <param name="x">The first HSV to compare</param>
        /// <param name="y">The second HSV to compare</param>
        /// <returns>True if the instances are not equal, false otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        public static bool operator !=(HSV x, HSV y)
        {
            return !x.Equals(y);
        }
    }
}
