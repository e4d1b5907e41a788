using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Passes information about an ROI item and the associated class name.
    /// </summary>
    [Serializable]
    public sealed class ROILabel
    {   
        /// <summary>
        ///  Initialize an Instance of ROILabel.
        /// </summary>
        public ROILabel()
        {
        }

        /// <summary>
        /// Initialize an Instance of ROILabel with the given parameters.
        /// </summary>
        public ROILabel(string className, uint label)
        {
            // className may be null. The parameterless constructor also leaves it null.
            _className = className;
            _label = label;
        }

        /// <summary>
        /// Gets or sets the associated string with the object label.
        /// </summary>
        public string ClassName
        {
            get
            {
                return _className;
            }

            set
            {
                _className = value;
            }
        }

        /// <summary>
        /// Gets or sets the object label.
        /// </summary>
        public uint Label
        {
            get
            {
                return _label;
            }

            set
            {
                _label = value;
            }
        }

        /// <summary>
        /// Tests if the specified <see cref="ROILabel"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The ROILabel to test.</param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="ROILabel"/> is equal to this instance; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ROILabel other)
        {
            // A null ClassName equals only another null ClassName. The comparison is ordinal and case-sensitive.
            return other != null && other.Label == _label && string.Equals(other.ClassName, _className);
        }

       /// <summary>
        /// Tests if the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to test.</param>
        /// <returns>
        /// <b>true</b> if the specified object is equal to this instance; otherwise, <b>false</b>.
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

            ROILabel value = (ROILabel)obj;
            return this.Equals(value);
        }

        /// <summary>
        /// Gets the hash code for the object.
        /// </summary>
        /// <returns>A 32-bit integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return (_className == null ? 0 : _className.GetHashCode()) ^ _label.GetHashCode();
        }

        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <returns>String that contains all the setiings for ROILabel.</returns>
        public override string ToString()
        {
            // There is no separator between the class name and "Label", so the output reads "...:
            // abcLabel : 3".
            return "ROILabel: ClassName : " + (_className ?? string.Empty).ToString() + "Label : " + _label; ;
        }

        private string _className;
        private uint _label;
    }
}
