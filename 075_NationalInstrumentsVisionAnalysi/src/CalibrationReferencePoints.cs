using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// This class represents the calibration reference points used in 
    /// the <see cref="NationalInstruments.Vision.Analysis.CalibrationReferencePointsReport"/>
    /// class.
    /// </summary>
    [Serializable]
    public sealed class CalibrationReferencePoints
    {
        //private variables.
        Collection<PointContour> _pixelCoords;
        Collection<PointContour> _realCoords;
        CalibrationUnit _calibrationUnit;
        ImageSize _imageSize;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CalibrationReferencePoints() : this(
            new Collection<PointContour>(), 
            new Collection<PointContour>())
        {
        }

        /// <summary>
        /// Constructor for a CalibrationReferencePoints.
        /// </summary>
        /// <param name="pixelCoords">
        /// The pixel coordinates.
        /// </param>
        /// <param name="realCoords">
        /// The corresponding real coordinates.
        /// </param>
        public CalibrationReferencePoints(Collection<PointContour> pixelCoords, 
                Collection<PointContour> realCoords)
            : this(pixelCoords, realCoords, CalibrationUnit.Undefined)
        {
        }

        /// <summary>
        /// Constructor for a CalibrationReferencePoints.
        /// </summary>
        /// <param name="pixelCoords">
        /// The pixel coordinates.
        /// </param>
        /// <param name="realCoords">
        /// The corresponding real coordinates.
        /// </param>
        /// <param name="calibrationUnit">
        /// The real world units that correspond to pixels.
        /// </param>
        public CalibrationReferencePoints(Collection<PointContour> pixelCoords, 
                Collection<PointContour> realCoords,
                CalibrationUnit calibrationUnit)
            : this(pixelCoords, realCoords, calibrationUnit, new ImageSize())
        {
        }

        /// <summary>
        /// Constructor for a CalibrationReferencePoints.
        /// </summary>
        /// <param name="pixelCoords">
        /// The pixel coordinates.
        /// </param>
        /// <param name="realCoords">
        /// The corresponding real coordinates.
        /// </param>
        /// <param name="calibrationUnit">
        /// The real world units that correspond to pixels.
        /// </param>
        /// <param name="imageSize">
        /// The size of the image from which the calibration was created.
        /// </param>
        public CalibrationReferencePoints(Collection<PointContour> pixelCoords, 
                Collection<PointContour> realCoords, CalibrationUnit calibrationUnit,
                ImageSize imageSize)
        {
            // The shorter constructors chain to here. The fewest arguments give empty collections,
            // CalibrationUnit.Undefined and a 0 by 0 ImageSize. The collections are kept as given,
            // not copied, and only their internal setters reject null.
            _pixelCoords = pixelCoords;
            _realCoords = realCoords;
            _calibrationUnit = calibrationUnit;
            _imageSize = imageSize;
        }

        /// <summary>
        /// Gets or sets the pixelCoords.
        /// </summary>
        /// <value>
        /// The pixel coordinates.
        /// </value>
        public Collection<PointContour> PixelCoords
        {
            get { return _pixelCoords; }
            internal set
            {
                // Null is refused by this setter.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _pixelCoords = value;
            }
        }

        /// <summary>
        /// Gets or sets the realCoords.
        /// </summary>
        /// <value>
        /// The corresponding real coordinates.
        /// </value>
        public Collection<PointContour> RealCoords
        {
            get { return _realCoords; }
            internal set
            {
                // Same null rule as PixelCoords.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _realCoords = value;
            }
        }

        /// <summary>
        /// Gets or sets the calibrationUnit.
        /// </summary>
        /// <value>
        /// The real world units that correspond to pixels.
        /// </value>
        public CalibrationUnit CalibrationUnit
        {
            get
            {
                return _calibrationUnit;
            }
            set
            {
                _calibrationUnit = value;
            }
        }

        /// <summary>
        /// Gets or sets the imageSize.
        /// </summary>
        /// <value>
        /// The size of the image from which the calibration was created.
        /// </value>
        public ImageSize ImageSize
        {
            get
            {
                return _imageSize;
            }
            set
            {
                _imageSize = value;
            }
        }

        /// <summary>
        /// Tests whether the specified <see cref="CalibrationReferencePoints"/> is 
        /// equal to the current <b>CalibrationReferencePoints</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>CalibrationReferencePoints</b> to compare with this 
        /// <b>CalibrationReferencePoints</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>CalibrationReferencePoints</b> is equal to 
        /// the current <b>CalibrationReferencePoints</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(CalibrationReferencePoints other)
        {
            // Comparison starts from this instance's fields. The unit compares as an enum and the
            // image size by value through ImageSize.Equals.
            return other != null && object.Equals(this._pixelCoords, other._pixelCoords) &&
                object.Equals(this._realCoords, other._realCoords) && 
                this._calibrationUnit.Equals(other._calibrationUnit) &&
                this._imageSize.Equals(other._imageSize);
        }

        /// <summary>
        /// Tests whether the specified object is a <see cref="CalibrationReferencePoints"/> 
        /// and is equal to the current <b>CalibrationReferencePoints</b>.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="System.Object"/> to compare with the current 
        /// <see cref="System.Object"/>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="System.Object"/> is equal 
        /// to the current <see cref="System.Object"/>; otherwise, 
        /// <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Exact type match; sealed class, so only CalibrationReferencePoints passes.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            // Cannot fail after the type test above.
            CalibrationReferencePoints crp = (CalibrationReferencePoints)obj;
            return Equals(crp);
        }

        /// <summary>
        /// Returns the hash code for the <b>CalibrationReferencePoints</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>CalibrationReferencePoints</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // A null collection contributes 0 instead of throwing, matching the guards in
            // ToString.
            return (_pixelCoords != null ? _pixelCoords.GetHashCode() : 0) ^
                   (_realCoords != null ? _realCoords.GetHashCode() : 0) ^ 
                   _calibrationUnit.GetHashCode() ^ 
                   _imageSize.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the <b>CalibrationReferencePoints</b>
        /// instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>CalibrationReferencePoints</b>.
        /// </returns>
        public override string ToString()
        {
            // A null collection drops its label from the text entirely rather than printing an
            // empty value.
            return "CalibrationReferencePoints: " + 
                (_pixelCoords != null ? "Pixel Coords: " + _pixelCoords.ToString() : "") +
                (_realCoords != null ? "Real Coords: " + _realCoords.ToString() : "") +
                "Calibration Unit: " + _calibrationUnit.ToString() +
                "Image Size: " + _imageSize.ToString();
        }
    }
}
