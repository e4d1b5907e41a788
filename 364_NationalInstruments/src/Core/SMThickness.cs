using System;
using System.Globalization;
using System.Diagnostics;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The NationalInstruments version of the <see cref="System.Windows.Thickness"/> struct.  We offer the benefits of <see cref="System.Windows.Thickness"/> without a dependency on WPF
    /// </summary>
    [DebuggerDisplay("SMThickness, Left = {Left}, Right = {Right}, Top = {Top}, Bottom = {Bottom}")]
    public struct SMThickness
    {
        /// <summary>
        /// An empty SMThickness
        /// </summary>
        public static readonly SMThickness Empty = new SMThickness(0.0f);

        /// <summary>
        /// Constructor allowing direct setting of all values
        /// </summary>
        /// <param name="left">Left thickness</param>
        /// <param name="top">Top thickness</param>
        /// <param name="right">Right thickness</param>
        /// <param name="bottom">Bottom thickness</param>
        public SMThickness(float left, float top, float right, float bottom)
            : this()
        {
            // The parameter order is left, top, right, bottom, matching the native Thickness,
            // while the assignments below are written in a different order; callers must pass top
            // second and right third.
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        /// <summary>
        /// Constructor to set all thicknesses to the same value
        /// </summary>
        /// <param name="uniformLength">Value setting this to all</param>
        public SMThickness(float uniformLength)
            : this()
        {
            Left = uniformLength;
            Top = uniformLength;
            Right = uniformLength;
            Bottom = uniformLength;
        }

        /// <summary>
        /// Implicit conversion from SMThickness to System.Window.Thickness
        /// </summary>
        /// <param name="thickness">Thickness to convert</param>
        /// <returns>A System.Windows.Thickness struct</returns>
        public static implicit operator System.Windows.Thickness(SMThickness thickness)
        {
            // Widening float to double is exact, so a value converted to the native Thickness and
            // back returns the same four floats.
            return new System.Windows.Thickness(thickness.Left, thickness.Top, thickness.Right, thickness.Bottom);
        }

        /// <summary>
        /// Implict conversion from System.Windows.Thickness to SMThickness
        /// </summary>
        /// <param name="thickness">Thickness to convert</param>
        /// <returns>An SMThickness</returns>
        public static implicit operator SMThickness(System.Windows.Thickness thickness)
        {
            // Each double is narrowed to float, so precision beyond float is lost; 0.1 as a double
            // comes back as the float nearest 0.1, and a round trip from the native side may not
            // compare equal to the value it started from.
            return new SMThickness((float)thickness.Left, (float)thickness.Top, (float)thickness.Right, (float)thickness.Bottom);
        }

        /// <summary>
        /// The Left property of the Thickness.
        /// </summary>
        public float Left { get; set; }

        /// <summary>
        /// The Top property of the Thickness.
        /// </summary>
        public float Top { get; set; }

        /// <summary>
        /// The Right property of the Thickness.
        /// </summary>
        public float Right { get; set; }

        /// <summary>
        /// The Bottom property of the Thickness.
        /// </summary>
        public float Bottom { get; set; }

        /// <summary>
        /// Compares two <see cref="SMThickness"/> structs for inequality
        /// </summary>
        /// <param name="first">The first <see cref="SMThickness"/></param>
        /// <param name="second">The second <see cref="SMThickness"/></param>
        /// <returns>True if the two are not equal</returns>
        public static bool operator !=(SMThickness first, SMThickness second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Compares two <see cref="SMThickness"/> structs for equality
        /// </summary>
        /// <param name="first">The first <see cref="SMThickness"/></param>
        /// <param name="second">The second <see cref="SMThickness"/></param>
        /// <returns>True if the two are equal</returns>
        public static bool operator ==(SMThickness first, SMThickness second)
        {
            // Plain float comparison, so a thickness holding NaN in any side is never equal to
            // itself, unlike SMPoint and SMSize which treat matching NaNs as equal.
            return (first.Left == second.Left)
                && (first.Right == second.Right)
                && (first.Top == second.Top)
                && (first.Bottom == second.Bottom);
        }

        /// <summary>
        /// Compares the <see cref="SMThickness"/> to another object
        /// </summary>
        /// <param name="obj">Some random object</param>
        /// <returns>True if obj is a <see cref="SMThickness"/> and is equal to this, false otherwise</returns>
        public override bool Equals(object obj)
        {
            // Keeps Equals in step with the == operator, so the same NaN rule applies here.
            return (obj is SMThickness) && ((SMThickness)obj == this);
        }

        /// <summary>
        /// Returns a hash code for this <see cref="SMThickness"/>
        /// </summary>
        /// <returns>A hash code</returns>
        public override int GetHashCode()
        {
            // Combines the four sides with the multiplier 31 in left, right, top, bottom order;
            // equal thicknesses always give equal codes because the same fields feed both.
            var hashCode = Left.GetHashCode();
            hashCode = 31 * hashCode + Right.GetHashCode();
            hashCode = 31 * hashCode + Top.GetHashCode();
            hashCode = 31 * hashCode + Bottom.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// A string representation of this object
        /// </summary>
        /// <returns>A formatted string</returns>
        public override string ToString()
        {
            // Invariant culture keeps the decimal point as '.', so the text does not change with
            // the user's regional settings.
            return string.Format(CultureInfo.InvariantCulture, "[SMThickness: Left={0}, Top={1}, Right={2}, Bottom={3}]", Left, Top, Right, Bottom);
        }

        /// <summary>
        /// Add two thicknesses together
        /// </summary>
        /// <param name="left">First thickness</param>
        /// <param name="right">Second thickness</param>
        /// <returns>A thickness that combines the two parameters</returns>
        public static SMThickness operator +(SMThickness left, SMThickness right)
        {
            // Adds side by side, so a 2-unit margin plus a 3-unit margin gives 5 on every side.
            return new SMThickness(left.Left + right.Left, left.Top + right.Top, left.Right + right.Right, left.Bottom + right.Bottom);
        }

        /// <summary>
        /// Add two thicknesses together
        /// </summary>
        /// <param name="left">First thickness</param>
        /// <param name="right">Second thickness</param>
        /// <returns>A thickness that combines the two parameters</returns>
        public static SMThickness Add(SMThickness left, SMThickness right)
        {
            return left + right;
        }

        /// <summary>
        /// Subtract a thickness from another thickness
        /// </summary>
        /// <param name="left">First thickness</param>
        /// <param name="right">Thickness to subtract off of left</param>
        /// <returns>left - right</returns>
        public static SMThickness operator -(SMThickness left, SMThickness right)
        {
            // The result can go negative when right is larger on any side; no clamping is done.
            return new SMThickness(left.Left - right.Left, left.Top - right.Top, left.Right - right.Right, left.Bottom - right.Bottom);
        }

        /// <summary>
        /// Subtract a thickness from another thickness
        /// </summary>
        /// <param name="left">First thickness</param>
        /// <param name="right">Thickness to subtract off of left</param>
        /// <returns>left - right</returns>
        public static SMThickness Subtract(SMThickness left, SMThickness right)
        {
            return left - right;
        }

        /// <summary>
        /// Scales a thickness by a certain amount
        /// </summary>
        /// <param name="thickness">Thickness to scale</param>
        /// <param name="scale">Scale value</param>
        /// <returns>A scaled thickness</returns>
        public static SMThickness operator *(SMThickness thickness, float scale)
        {
            // Scales every side by the same factor; a uniform 4 times 0.5 gives a uniform 2.
            return new SMThickness(thickness.Left * scale, thickness.Top * scale, thickness.Right * scale, thickness.Bottom * scale);
        }

        /// <summary>
        /// Scales a thickness by a certain amount
        /// </summary>
        /// <param name="scale">Scale value</param>
        /// <param name="thickness">Thickness to scale</param>
        /// <returns>A scaled thickness</returns>
        public static SMThickness operator *(float scale, SMThickness thickness)
        {
            return new SMThickness(thickness.Left * scale, thickness.Top * scale, thickness.Right * scale, thickness.Bottom * scale);
        }

        /// <summary>
        /// Scales a thickness by a certain amount
        /// </summary>
        /// <param name="thickness">Thickness to scale</param>
        /// <param name="scale">Scale value</param>
        /// <returns>A scaled thickness</returns>
        public static SMThickness Multiply(SMThickness thickness, float scale)
        {
            return thickness * scale;
        }

        /// <summary>
        /// Scales a thickness by a certain amount
        /// </summary>
        /// <param name="scale">Scale value</param>
        /// <param name="thickness">Thickness to scale</param>
        /// <returns>A scaled thickness</returns>
        public static SMThickness Multiply(float scale, SMThickness thickness)
        {
            return scale * thickness;
        }

        /// <summary>
        /// Tries to parse an input string to create and SMThickness.  Each individual float throws exceptions, this handles that verbose behavior and wraps it up
        /// </summary>
        /// <param name="input">The input string</param>
        /// <param name="result">The input string converted to an SMThickness (if possible)</param>
        /// <returns>True if the string is parsable and the result is valid and initialized.  False if it is not parsable and result is defaulted.</returns>
        public static bool TryParse(String input, out SMThickness result)
        {
            // Parsing with the invariant culture means a comma is never read as a decimal
            // separator, which is what allows the comma to serve as a delimiter below.
            var provider = CultureInfo.InvariantCulture;
            if (!String.IsNullOrEmpty(input))
            {
                var delimiters = new string[] { ",", " " };
                // Commas and spaces both separate values and empty entries are dropped, so "1, 2"
                // and "1 2" and "1,,2" each yield two entries.
                var inputs = input.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                switch (inputs.Length)
                {
                    // One value sets all four sides, so "5" gives 5 on left, top, right and
                    // bottom.
                    case 1:
                        float uniformLength;
                        if (float.TryParse(inputs[0].Trim(), NumberStyles.Float, provider.NumberFormat, out uniformLength))
                        {
                            result = new SMThickness(uniformLength);
                            return true;
                        }
                        break;
                    // Two values are horizontal then vertical: "4,8" gives left 4, top 8, right 4,
                    // bottom 8.
                    case 2:
                        float hLength, vLength;
                        if (float.TryParse(inputs[0], NumberStyles.Float, provider.NumberFormat, out hLength)
                            && float.TryParse(inputs[1], NumberStyles.Float, provider.NumberFormat, out vLength))
                        {
                            result = new SMThickness(hLength, vLength, hLength, vLength);
                            return true;
                        }
                        break;
                    // Four values are read in left, top, right, bottom order. Any other count,
                    // such as three, falls through and fails.
                    case 4:
                        float left, top, right, bottom;
                        if (float.TryParse(inputs[0], NumberStyles.Float, provider.NumberFormat, out left)
                            && float.TryParse(inputs[1].Trim(), NumberStyles.Float, provider.NumberFormat, out top)
                            && float.TryParse(inputs[2].Trim(), NumberStyles.Float, provider.NumberFormat, out right)
                            && float.TryParse(inputs[3].Trim(), NumberStyles.Float, provider.NumberFormat, out bottom))
                        {
                            result = new SMThickness(left, top, right, bottom);
                            return true;
                        }
                        break;
                }
            }
            // Reached for null, empty, an unsupported count or any unparsable number; result is
            // then all zeros, the same as Empty.
            result = default(SMThickness);
            return false;
        }
    }
}
