using System;

using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Contains information about how tightly the matching position is centered in the 
    /// range of optimal matches.
    /// </summary>
    [Serializable]
    public sealed class MatchOffsetInfo : IEquatable<MatchOffsetInfo>
    {
        /// <summary>
        /// Offsets are in pixels for X and Y and in degrees for the angle. They are double, though
        /// callers may hold floats.
        /// </summary>
        double matchOffsetX;   
        double matchOffsetY;   
        double angleOffset;    
        
        /// <summary>
        /// Contains the offset of the match position from the center of the search area in the X-direction in pixels. 
        /// </summary>
        /// <remarks>
        /// Cast to float, if the variable you are assigning to in code is a float.
        /// </remarks>
        [SuppressMessage("Microsoft.Naming", "CA1720")]
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public double MatchOffsetX
        {
            get 
            {
                return matchOffsetX;
            }
            set 
            {
                matchOffsetX = value;
            }
        }

        /// <summary>
        /// Contains the offset of the match position from the center of the search area in the Y-direction in pixels. 
        /// </summary>
        /// <remarks>
        /// Cast to float, if the variable you are assigning to in code is a float.
        /// </remarks>
        [SuppressMessage("Microsoft.Naming", "CA1720")]
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public double MatchOffsetY
        {
            get 
            {
                return matchOffsetY;
            }
            set 
            {
                matchOffsetY = value;
            }
        }

        /// <summary>
        /// Contains the offset of the match angle from the center of the search angle range 
        /// in degrees.
        /// </summary>
        /// <remarks>
        /// Cast to float, if the variable you are assigning to in code is a float.
        /// </remarks>
        [SuppressMessage("Microsoft.Naming", "CA1720")]
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public double AngleOffset 
        {
            get 
            {
                return angleOffset;
            }
            set 
            {
                angleOffset = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MatchOffsetInfo"/> class.
        /// </summary>
        public MatchOffsetInfo()
        {
            // Zero offsets mean the match is centred in both position and angle.
            matchOffsetX = 0.0;
            matchOffsetY = 0.0;
            angleOffset = 0.0;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MatchOffsetInfo"/> class using specified match offset in X-direction, 
        /// match offset in Y-direction and angle offset.
        /// </summary>
        /// <param name="_matchOffsetX">The match offset in X-direction in pixels.</param>
        ///  <param name="_matchOffsetY">The match offset in Y-direction in pixels.</param>
        ///  <param name="_angleOffset">The match angle offset in degrees from the center of the search angle range.</param>
        public MatchOffsetInfo(double _matchOffsetX, double _matchOffsetY, double _angleOffset)
        {
            // Stored unchecked; sign and magnitude are kept as given.
            matchOffsetX = _matchOffsetX;
            matchOffsetY = _matchOffsetY;
            angleOffset = _angleOffset;
        }

        #region Equality and Inequality methods

        /// <summary>
        /// Checks if an object is equal to the current <see cref="MatchOffsetInfo"/>.
        /// </summary>
        /// <param name="other">The <see cref="MatchOffsetInfo"/> to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the <see cref="MatchOffsetInfo"/> is not
        /// equal to the current instance.
        /// </returns>
        public bool Equals(MatchOffsetInfo other)
        {
            // Exact double comparison; NaN makes an instance unequal to itself.
            return other != null
                && matchOffsetX == other.matchOffsetX
                && matchOffsetY == other.matchOffsetY
                && angleOffset == other.angleOffset;
        }

        /// <summary>
        /// Checks if an object is equal to the current <see cref="MatchOffsetInfo"/>.
        /// </summary>
        /// <param name="obj">The object to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the object is not
        /// equal to the current instance.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            MatchOffsetInfo value = (MatchOffsetInfo)obj;
            return Equals(value);
        }

        /// <summary>
        /// Returns the hash code of the current instance.
        /// </summary>
        /// <returns>A hash code of the current instance.</returns>
        public override int GetHashCode()
        {
            // XOR of the three hashes; offsets with X and Y swapped hash alike.
            return matchOffsetX.GetHashCode() ^ matchOffsetY.GetHashCode() ^ angleOffset.GetHashCode();
        }
        #endregion 
    }
}
