using System;
using NationalInstruments.Vision.Analysis.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Defines values to use when working with options for windowing.
    /// </summary>
    [Serializable]
    public sealed class WindowOptions : IEquatable<WindowOptions>
    {
        /// <summary>
        /// No range is checked on any field; values pass through as given.
        /// </summary>
        int _x;

        int _y;

        int _stepSize;

        /// <summary>
        /// Gets or sets the horizontal frequency of the window.
        /// </summary>
        /// <returns>The horizontal frequency of the window.</returns>
        public int X
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical frequency of the window.
        /// </summary>
        /// <returns>The vertical frequency of the window.</returns>
        public int Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }

        /// <summary>
        /// Gets or sets the distance a window should move between each iteration. A step size of <see langword="0"/> indicates that the windows are adjacent, or that the step size is the same as the window size; so the windows do not overlap.
        /// </summary>
        /// <returns>The distance a window should move between each iteration.</returns>
        public int StepSize
        {
            get
            {
                return _stepSize;
            }
            set
            {
                // Example: for a window 15 wide, step 0 places windows at 0, 15 and 30. Step 5
                // places them at 0, 5 and 10, each overlapping the last by 10 pixels.
                _stepSize = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.WindowOptions"/> class.
        /// </summary>
        public WindowOptions() : this(15, 15, 0)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.WindowOptions"/> class.
        /// </summary>
        /// <param name="x">
        /// The horizontal frequency of the window.
        /// </param>
        /// <param name="y">
        /// The vertical frequency of the window.
        /// </param>
        /// <param name="stepSize">
        /// The distance a window should move between each iteration.
        /// </param>
        public WindowOptions(int x, int y, int stepSize)
        {
            // The parameterless constructor passes 15, 15 and 0, giving a 15 by 15 window with
            // adjacent steps.
            _x = x;
            _y = y;
            _stepSize = stepSize;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(WindowOptions other)
        {
            // All three fields must match for two instances to be equal.
            return other != null && _x == other._x
                && _y == other._y
                && _stepSize == other._stepSize;
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // An exact type match is required; the class is sealed, so this only rejects other
            // types.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            WindowOptions other = (WindowOptions)obj;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Int32 hashes are the values themselves, so this is x ^ y ^ stepSize. The defaults
            // 15, 15, 0 hash to 0, as does any square window with step 0.
            return _x.GetHashCode()
                ^ _y.GetHashCode()
                ^ _stepSize.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return "WindowOptions: x = " + _x + ", y = " + _y + ", stepSize = " + _stepSize;
        }
    }
}
