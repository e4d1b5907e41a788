using System;
using NationalInstruments.Vision;
using NationalInstruments.Vision.Analysis;
using System.Collections.ObjectModel;


namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents the result of converting an <see cref="Image"/> mask into an <see cref="Roi"/>.
    /// </summary>
    /// <remarks>
    /// The <see cref="Roi"/> class format provides a general representation of regions of interest for machine vision and parallels the user-interface of the IMAQ Vision Builder. Use the <see cref="Analysis.Toolkit.MaskToRoi(Image)"/> method to convert an <see cref="Image"/> mask to an <see cref="Roi"/> object, and use the <see cref="Analysis.Toolkit.MaskToPoints(Image)"/> method to convert an <see cref="Image"/> mask to a collection of points. Use the <see cref="Analysis.Toolkit.RoiToMask(Image, Roi)"/> method to convert an <see cref="Roi"/> object to an <see cref="Image"/> mask, and use the <see cref="Analysis.Toolkit.PointsToMask(Image, Collection{PointContour})"/> method to convert a collection of points to an <see cref="Image"/> mask.
    /// </remarks>
    /// <seealso cref="Analysis.Toolkit.MaskToRoi(Image)"/>
    /// <seealso cref="Analysis.Toolkit.MaskToPoints(Image)"/>
    /// <seealso cref="Roi"/>
    /// <seealso cref="Analysis.Toolkit.PointsToMask(Image, Collection{PointContour})"/>
    /// <seealso cref="Analysis.Toolkit.RoiToMask(Image{byte}, Roi)"/>
    /// <since>8.6.1</since>
    public sealed class MaskToRoiReport : IEquatable<MaskToRoiReport>
    {
        Roi _roi;
        bool _withinLimit;

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="MaskToRoiReport"/> class.
        /// </summary>
        public MaskToRoiReport()
        {
            // A default report holds no region and reports the mask as not fully converted. Roi
            // stays null until a constructor argument sets it.
            _roi = null;
            _withinLimit = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MaskToRoiReport"/> class that has the specified <see cref="Analysis.Roi"/> and <see cref="WithinLimit"/> property values.
        /// </summary>
        /// <param name="roi">The <see cref="Analysis.Roi"/> that describes the image mask.</param>
        /// <param name="withinLimit">Indicates whether the image mask could be fully converted into an <see cref="Analysis.Roi"/>.</param>
        public MaskToRoiReport(Roi roi, bool withinLimit)
        {
            // The region is stored as given, with no null check, unlike the Roi setter.
            _roi = roi;
            _withinLimit = withinLimit;
        }


        #endregion

        #region Public Properties

        /// <include file="Analysis/MaskToRoiReport.cs" path="ApiDocs/Analysis/MaskToRoiReport[@name='WithinLimitProperty']/*"/>
        public bool WithinLimit
        {
            get { return _withinLimit; }
            set { _withinLimit = value; }
        }

        /// <include file="Analysis/MaskToRoiReport.cs" path="ApiDocs/Analysis/MaskToRoiReport[@name='RoiProperty']/*"/>
        public Roi Roi
        {
            get
            {
                return _roi;
            }
            set
            {
                // Only this setter rejects null. Both constructors can still leave the field null,
                // so every reader of the field must allow for a null region.
                if (value == null)
                    throw new ArgumentNullException("value");

                _roi = value;
            }
        }
        #endregion Public Properties

        #region Implement IEquatable(Of MaskToRoiReport) support

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, False.
        /// </returns>
        public bool Equals(MaskToRoiReport other)
        {
            // object.Equals compares correctly when either region is null. Two reports with null
            // regions and the same flag are equal.
            return other != null &&
                object.Equals(_roi, other._roi) &&
                _withinLimit == other._withinLimit;
        }
        #endregion

        #region Override Object Members

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with the current <see cref="object"/>.</param>
        /// <returns>Returns <see langword="true"/> if the specified <see cref="object"/> is equal to the current <see cref="object"/>; otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // The exact runtime type must match, so an object of any other type is never equal,
            // even if it holds the same values.
            if (obj.GetType() != GetType())
                return false;

            MaskToRoiReport that = (MaskToRoiReport)obj;
            // Field comparison is done in one place, the typed overload, so both Equals methods
            // stay consistent.
            return Equals(that);
        }

        /// <summary>
        /// Calculates the hash code for the current <see cref="object"/>.
        /// </summary>
        /// <returns>The hash code of the object instance.</returns>
        public override int GetHashCode()
        {
            // A null region hashes to 0, so reports that Equals treats as equal get the same hash.
            // The flag adds its own hash, which is 1 or 0, so reports that differ only in the flag
            // usually hash differently.
            return (_roi != null ? _roi.GetHashCode() : 0) ^ _withinLimit.GetHashCode();
        }

        /// <summary>
        /// Creates and returns the string representation of the current <see cref="object"/> instance.
        /// </summary>
        /// <returns>The <see langword="string"/> representation of the object instance.</returns>
        public override string ToString()
        {
            // The text shows only the region and leaves out WithinLimit. A null region prints as
            // nothing after "Roi=".
            return "MaskToRoiReport: Roi=" + (_roi != null ? _roi.ToString() : "");
        }
        #endregion
    }
}
