using System;

namespace NationalInstruments.Vision.Analysis
{
    // Defineds the segmentation options.
    [Serializable]
    public sealed class ColorSegmentationOptions
    {
        /// <summary>
        /// Initializes a new instance of ColorSegmentationOptions with default values.
        /// </summary>
        public ColorSegmentationOptions()
            : this(32, 32, 4, 0, uint.MaxValue, false)
        {            
        }

        /// <summary>
        /// Initializes a new instance of ColorSegmentationOptions with given paramenters.
        /// </summary>
        public ColorSegmentationOptions(uint windowX, uint windowY, uint stepSize, uint minParticleArea,
            uint maxParticleArea, bool isFineSegment)
        {
            // No range checks are made. The window size rules stated on WindowX and WindowY are
            // not enforced here.
            _windowX = windowX;
            _windowY = windowY;
            _stepSize = stepSize;
            _minParticleArea = minParticleArea;
            _maxParticleArea = maxParticleArea;
            _isFineSegment = isFineSegment;
        }

        /// <summary>
        /// Gets or sets the horizontal dimension of the window. This value must be a multiple of two greater than four.
        /// </summary>
        public uint WindowX
        {
            // The default is 32.
            get
            {
                return _windowX;
            }

            set
            {
                _windowX = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical dimension of the window. This value must be a multiple of two greater than four.
        /// </summary>
        public uint WindowY
        {
            get
            {
                return _windowY;
            }

            set
            {
                _windowY = value;
            }
        }

        /// <summary>
        /// Gets or sets the increment between consecutive windows.
        /// </summary>
        public uint StepSize
        {
            // The default is 4, so windows overlap when the window is larger than the step.
            get
            {
                return _stepSize;
            }

            set
            {
                _stepSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum size in pixels for a particle to be considered a region.
        /// </summary>
        public uint MinParticleArea
        {
            // The defaults of 0 to uint.MaxValue impose no area limit.
            get
            {
                return _minParticleArea;
            }

            set
            {
                _minParticleArea = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum size in pixels for a particle to be considered a region.
        /// </summary>
        public uint MaxParticleArea
        {
            get
            {
                return _maxParticleArea;
            }

            set
            {
                _maxParticleArea = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether to segment the image at the fine level, which may significantly increase computation time.
        /// </summary>
        public bool IsFineSegment
        {
            get
            {
                return _isFineSegment;
            }

            set
            {
                _isFineSegment = value;
            }
        }

        /// <summary>
        /// Tests if the specified <see cref="ColorSegmentationOptions"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The ColorSegmentationOptions to test.</param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="ColorSegmentationOptions"/> is equal to this instance; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ColorSegmentationOptions other)
        {
            // The comparison reads the other instance through its properties but reads this
            // instance through its fields. The result is the same because the getters return the
            // fields unchanged.
            return other != null &&
                    other.WindowX.Equals(_windowX) && other.WindowY.Equals(_windowY) &&
                    other.StepSize.Equals(_stepSize) &&
                    other.MaxParticleArea.Equals(_maxParticleArea) && other.MinParticleArea.Equals(_minParticleArea) &&
                    other.IsFineSegment.Equals(_isFineSegment);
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

            ColorSegmentationOptions value = (ColorSegmentationOptions)obj;
            return this.Equals(value);
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>A 32-bit integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // With the defaults, windowX and windowY are equal, so their hashes cancel under XOR.
            // Any X equal to Y contributes nothing to the hash.
            return _windowX.GetHashCode() ^ _windowY.GetHashCode() ^ _stepSize.GetHashCode() ^ _minParticleArea.GetHashCode() ^
                      _maxParticleArea.GetHashCode() ^ _isFineSegment.GetHashCode();
        }

        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <returns>String that contains all the values of ColorSegmentationOptions.</returns>
        public override string ToString()
        {
            return "ColorSegmentationOptions:  WindowX : " + _windowX + " WindowY : " + _windowY + " StepSize : " + _stepSize +
                    " MinParticleArea : " + _minParticleArea + " MaxParticleArea : " + _maxParticleArea +
                    " IsFineSegment : " + _isFineSegment.ToString();
        }

        private uint _windowX;
        private uint _windowY;
        private uint _stepSize;
        private uint _minParticleArea;
        private uint _maxParticleArea;
        private bool _isFineSegment;
    }
}
