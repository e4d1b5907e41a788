using System;
using System.Diagnostics;
using System.Globalization;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A native version of <see cref="System.Windows.Size"/>
    /// </summary>
    [DebuggerDisplay("SMSize, Width = {Width}, Height = {Height}")]
    public struct SMSize
    {
        /// <summary>
        /// An empty SMSize
        /// </summary>
        public static readonly SMSize Empty;

        /// <summary>
        /// Invalid Size are defined as both dimensions equal NaN. This is how we represent invalid SMSizes
        /// </summary>
        public static readonly SMSize InvalidSMSize = new SMSize(float.NaN, float.NaN);

        /// <summary>
        /// Constructor setting its width and height
        /// </summary>
        /// <param name="width">Width to set</param>
        /// <param name="height">Height to set</param>
        public SMSize(float width, float height)
            : this()
        {
            // As with SMPoint, storage is float and the double constructor narrows its inputs.
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Constructor setting its width and height.  Equivalent to setting it with floats
        /// </summary>
        /// <param name="width">Width to set</param>
        /// <param name="height">Height to set</param>
        public SMSize(double width, double height)
            : this((float)width, (float)height)
        {
        }

        /// <summary>
        /// Constructor setting its width and height from a WPF size (341's hardware parts view model).
        /// </summary>
        /// <param name="size">The size.</param>
        public SMSize(System.Windows.Size size)
            : this(size.Width, size.Height)
        {
        }

        /// <summary>
        /// True when the size is invalid, false otherwise.
        /// </summary>
        public bool IsInvalid => float.IsNaN(Width) || float.IsNaN(Height) || Width < 0 || Height < 0;

        /// <summary>
        /// Conversion operator from SMSize to System.Windows.Size
        /// </summary>
        /// <param name="size">SMSize to convert to a System.Windows.Size</param>
        /// <returns>A converted System.Windows.Size</returns>
        public static implicit operator System.Windows.Size(SMSize size)
        {
            // Widening to double is exact. The native Size rejects negative width or height, so
            // converting a size that IsInvalid reports for negatives can throw.
            return new System.Windows.Size(size.Width, size.Height);
        }

        /// <summary>
        /// Conversion operator from System.Windows.Size to an SMSize
        /// </summary>
        /// <param name="size">System.Windows.Size to convert</param>
        /// <returns>Newly created SMSize</returns>
        public static implicit operator SMSize(System.Windows.Size size)
        {
            // Narrowing from double loses precision in the same way as SMPoint.
            return new SMSize((float)size.Width, (float)size.Height);
        }

        /// <summary>
        /// Explicitly converts this SMSize to a native size
        /// </summary>
        /// <returns>This SMSize as a native Size</returns>
        public System.Windows.Size ToNativeSize()
        {
            return (System.Windows.Size)this;
        }

        #region Public Properties : Width and Height

        /// <summary>
        /// The Width property
        /// </summary>
        public float Width { get; set; }

        /// <summary>
        /// The Height property
        /// </summary>
        public float Height { get; set; }

        /// <summary>
        /// True if the size is has 0 width and 0 height
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // A size with NaN in either dimension is never empty, because NaN compared to 0 is
                // false.
                return this.Width == 0 && this.Height == 0;
            }
        }
        #endregion

        /// <summary>
        /// Overrides the inequality operator to test if two SMSize instances are unequal or not
        /// </summary>
        /// <param name="first">The first SMSize</param>
        /// <param name="second">The second SMSize</param>
        /// <returns>True if they are not equal, false otherwise</returns>
        public static bool operator !=(SMSize first, SMSize second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Overrides the equality operator to test if two SMSize instances are unequal or not
        /// </summary>
        /// <param name="first">The first SMSize</param>
        /// <param name="second">The second SMSize</param>
        /// <returns>True if they are equal, false otherwise</returns>
        public static bool operator ==(SMSize first, SMSize second)
        {
            // Matching NaN dimensions compare equal, so InvalidSMSize == InvalidSMSize is true.
            // IsInvalid also flags negative sizes, which == does not treat specially.
            return ((first.Width == second.Width) || (float.IsNaN(first.Width) && float.IsNaN(second.Width)))
                && ((first.Height == second.Height) || (float.IsNaN(first.Height) && float.IsNaN(second.Height)));
        }

        /// <summary>
        /// Compares to another object
        /// </summary>
        /// <param name="obj">Object to compare to</param>
        /// <returns>True if obj is an SMSize and this is equal to it, false otherwise</returns>
        public override bool Equals(object obj)
        {
            if (obj is SMSize)
            {
                SMSize comparisonObject = (SMSize)obj;
                return (this == comparisonObject);
            }
            return false;
        }

        /// <summary>
        /// Subtracts one SMSize from another, component by component
        /// </summary>
        /// <param name="left">SMSize on the left of the operator</param>
        /// <param name="right">SMSize on the right of the operator</param>
        /// <returns>The two SMSize subtracted from each other</returns>
        public static SMSize operator -(SMSize left, SMSize right)
        {
            // The result may be negative, which IsInvalid then reports as invalid.
            return new SMSize(left.Width - right.Width, left.Height - right.Height);
        }

        /// <summary>
        /// Adds two SMSize objects together, component by component
        /// </summary>
        /// <param name="left">SMSize to the left of the operator</param>
        /// <param name="right">SMSize to the right of the operator</param>
        /// <returns>The SMSize objects added together</returns>
        public static SMSize operator +(SMSize left, SMSize right)
        {
            return new SMSize(left.Width + right.Width, left.Height + right.Height);
        }

        /// <summary>
        /// Subtracts one SMSize from another, component by component
        /// </summary>
        /// <param name="left">SMSize on the left of the operator</param>
        /// <param name="right">SMSize on the right of the operator</param>
        /// <returns>The two SMSize subtracted from each other</returns>
        public static SMSize Subtract(SMSize left, SMSize right)
        {
            return left - right;
        }

        /// <summary>
        /// Adds two SMSize objects together, component by component
        /// </summary>
        /// <param name="left">SMSize to the left of the operator</param>
        /// <param name="right">SMSize to the right of the operator</param>
        /// <returns>The SMSize objects added together</returns>
        public static SMSize Add(SMSize left, SMSize right)
        {
            return left + right;
        }

        /// <summary>
        /// Gets a hash code for this SMSize
        /// </summary>
        /// <returns>A hashcode</returns>
        public override int GetHashCode()
        {
            // Uses the same 31 multiplier scheme as SMPoint, so a size and a point with equal
            // values hash alike.
            int hashCode = this.Width.GetHashCode();
            hashCode = 31 * hashCode + Height.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// A string representation of this SMSize object
        /// </summary>
        /// <returns>Returns a formatted string "W, H"</returns>
        public override string ToString()
        {
            // Invariant output of "W, H" is the format Parse accepts, so the text round-trips.
            return string.Format(CultureInfo.InvariantCulture, "{0}, {1}", this.Width, this.Height);
        }

        /// <summary>
        /// Static method to create an SMSize based on the input string
        /// </summary>
        /// <param name="input">Input string</param>
        /// <returns>A valid SMSize or InvalidSMSize</returns>
        public static SMSize Parse(string input)
        {
            // All spaces are removed before splitting, so "3, 4" and "3 ,4" both parse. A null
            // input throws NullReferenceException, which TryParse does not catch.
            input = input.Replace(" ", string.Empty);
            string[] separatedString = input.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            float width;
            float height;

            // Exactly two values are required; "3,4,5" or "3" return InvalidSMSize instead of
            // throwing.
            if (separatedString.Length == 2
                && float.TryParse(separatedString[0], NumberStyles.Float, CultureInfo.InvariantCulture, out width)
                && float.TryParse(separatedString[1], NumberStyles.Float, CultureInfo.InvariantCulture, out height))
            {
                return new SMSize(width, height);
            }
            else
            {
                return SMSize.InvalidSMSize;
            }
        }

        /// <summary>
        /// Tries to take a string representation of an SMSize and convert it to an SMSize
        /// </summary>
        /// <param name="source">The string to convert</param>
        /// <returns>An SMSize if the conversion succeeds.  InvalidSMSize if it fails</returns>
        public static SMSize TryParse(string source)
        {
            // Parse already returns InvalidSMSize rather than throwing for bad text, so this
            // fallback only matters when Parse throws one of the two caught exception types.
            var size = SMSize.InvalidSMSize;

#pragma warning disable ET009 // Don't ever catch Exception
            try
            {
                size = Parse(source);
            }
            catch (FormatException)
            {
                // Intentional. We just use the Invalid value if this happens.  To support full TryParse semantics would require
                // custom formatting which overkill for right now.
            }
            catch (InvalidOperationException)
            {
                // Intentional. We just use the Invalid value if this happens.  To support full TryParse semantics would require
                // custom formatting which overkill for right now.
            }
#pragma warning restore ET009 // Don't ever catch Exception

            return size;
        }

        /// <summary>
        /// SMSize -> SMPoint
        /// </summary>
        /// <returns>An SMSize obtained from this SMPoint</returns>
        public SMPoint ToSMPoint()
        {
            // Width becomes X and Height becomes Y with no change in value.
            return new SMPoint(Width, Height);
        }
    }
}
