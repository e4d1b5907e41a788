using System;

namespace NationalInstruments.Vision.Analysis
{
    // Defines the curve matching mode.
    [Serializable]
    public sealed class ContourMatchMode
    {
        // default constructor
        public ContourMatchMode()
            : this(true, false, false)
        {            
        }

        // constructor
        public ContourMatchMode(bool rotation, bool scale, bool occlusion)
        {
            // The default constructor gives rotation on, scale off and occlusion off.
            _rotation = rotation;
            _scale = scale;
            _occlusion = occlusion;
        }

        /// <summary>
        /// Specifies whether to consider rotation of the contour in addition to the exact position when matching a target contour with the template contour. 
        /// </summary>
        /// <remarks>
        /// rotation values are as follows:
        /// <para></para>
        /// - <b>True</b> - Consider rotation in addition to the exact position when matching the target contour with the template contour. This parameter is ignored if <see cref="ContourMatchMode.Scale"/> is <b>False</b>.
        /// <para></para>
        /// - <b>False</b>  -  Ignore rotation when matching the target contour with the template contour.
        /// <para></para>
        /// Default: <b>True</b>  
        /// </remarks>
        public bool Rotation
        {
            get
            {
                return _rotation;
            }

            set
            {
                _rotation = value;
            }
        }

        /// <summary>
        ///  Specifies whether to consider scale in addition to the exact position when matching a target contour with the template contour. 
        /// </summary>
        /// <remarks>
        /// Scale values are as follows:
        /// <para></para>
        /// - <b>True</b> - Consider scaling in addition to the exact position when matching the target contour with the template contour.
        /// <para></para>
        /// - <b>False</b> - Ignore scaling when matching the target contour with the template contour.
        /// <para></para>
        /// Default:  <b>False</b>
        /// <para></para>
        /// </remarks>
        public bool Scale
        {
            get
            {
                return _scale;
            }

            set
            {
                _scale = value;
            }
        }

        /// <summary>
        /// Specifies whether the target contour can include some additional noise points that are not present in the template contour. 
        /// </summary>
        public bool Occlusion
        {
            get
            {
                return _occlusion;
            }

            set
            {
                _occlusion = value;
            }
        }

        /// <summary>
        /// Tests if the specified <see cref="ContourMatchMode"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The ContourMatchMode to test.</param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="ContourMatchMode"/> is equal to this instance; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ContourMatchMode other)
        {
            // The order in which the three flags are compared has no effect on the result.
            return other != null &&
                    _scale == other._scale && _rotation == other._rotation && _occlusion == other._occlusion;
        }

        /// <summary>
        /// Tests if the specified <see cref="ContourMatchMode"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The ContourMatchMode to test.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="ContourMatchMode"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            ContourMatchMode value = (ContourMatchMode)obj;

            return this.Equals(value);
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>A 32-bit integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Bool hashes are 1 or 0, so XOR gives only 0 or 1. For example, (true, true, false)
            // and (false, false, false) both hash to 0, so collisions are frequent in hashed sets.
            return _scale.GetHashCode() ^ _rotation.GetHashCode() ^ _occlusion.GetHashCode();
        }

        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <returns>String that contains the ContourMatchMode parameters.</returns>
        public override string ToString()
        {
            // The label reads "GeometricMatchMode" even though the type is ContourMatchMode, so
            // code that parses this text must expect that prefix.
            return "GeometricMatchMode Scale=" + _scale.ToString() + ", Rotation=" + _rotation.ToString() + ", Occlusion=" + _occlusion.ToString();
        }

        private bool _rotation;
        private bool _scale;
        private bool _occlusion;        
    }
}
