using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// This class represents a report created by the LabelToROI function.
    /// </summary>
    [Serializable]
    public sealed class LabelToROIReport
    {
        //private variables.
        Collection<Roi> _rois;
        Collection<uint> _labelsOut;
        Collection<bool> _isTooManyVectors;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public LabelToROIReport()
            : this(new Collection<Roi>(), new Collection<uint>(), new Collection<bool>())
        {
        }
        
        /// <summary>
        /// Constructor for a LabelToROIReport.
        /// </summary>
        /// <param name="rois">
        /// The rois.
        /// </param>
        /// <param name="labelsOut">
        /// The descriptor labels.
        /// </param>
        /// <param name="isTooManyVectors">
        /// Whether or not the search was terminated early due to too many vectors having
        /// been found.
        /// </param>
        public LabelToROIReport(Collection<Roi> rois, Collection<uint> labelsOut, 
            Collection<bool> isTooManyVectors)
        {
            // The constructor keeps the caller's collections as given, with no copy and no null
            // check. Later changes the caller makes to them show through this report. Only the
            // internal setters below reject null.
            _rois = rois;
            _labelsOut = labelsOut;
            _isTooManyVectors = isTooManyVectors;
        }

        /// <summary>
        /// Gets or sets the rois.
        /// </summary>
        /// <value>
        /// The resultant ROIs.
        /// </value>
        public Collection<Roi> Rois
        {
            get { return _rois; }
            internal set
            {
                // Null is refused here because Equals, GetHashCode and ToString all call straight
                // into this field.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _rois = value;
            }
        }

        /// <summary>
        /// Gets or sets the descriptors.
        /// </summary>
        /// <value>
        /// The resultant label numbers.
        /// </value>
        public Collection<uint> LabelsOut
        {
            get { return _labelsOut; }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _labelsOut = value;
            }
        }

        /// <summary>
        /// Gets or sets IsTooManyVectors.
        /// </summary>
        /// <value>
        /// Whether or not the search was terminated early due to too many vectors having
        /// been found.
        /// </value>
        public Collection<bool> IsTooManyVectors
        {
            get { return _isTooManyVectors; }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _isTooManyVectors = value;
            }
        }

        /// <summary>
        /// Tests whether the specified <see cref="LabelToROIReport"/> is 
        /// equal to the current <b>LabelToROIReport</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>LabelToROIReport</b> to compare with this 
        /// <b>LabelToROIReport</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>LabelToROIReport</b> is equal to 
        /// the current <b>LabelToROIReport</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(LabelToROIReport other)
        {
            // Each collection is compared item by item, in the order IsTooManyVectors,
            // Rois, LabelsOut. The chain stops at the first mismatch, and a null other returns
            // false before any field is read.
            return other != null &&
                Vision.Internal.Utilities.CollectionsEqual(other.IsTooManyVectors, _isTooManyVectors) &&
                Vision.Internal.Utilities.CollectionsEqual(other.Rois, _rois) &&
                Vision.Internal.Utilities.CollectionsEqual(other.LabelsOut, _labelsOut);
        }

        /// <summary>
        /// Tests whether the specified object is a <see cref="LabelToROIReport"/> 
        /// and is equal to the current <b>LabelToROIReport</b>.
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
            // Null is tested first because calling GetType on a null reference would throw.
            if (obj == null)
            {
                return false;
            }
            // An exact type match keeps the comparison symmetric. The class is sealed, so only
            // this type can pass.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            // The type test above guarantees this cast succeeds.
            LabelToROIReport report = (LabelToROIReport)obj;
            return Equals(report);
        }

        /// <summary>
        /// Returns the hash code for the <b>LabelToROIReport</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>LabelToROIReport</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR of the three field hashes, so field order does not change the result. The value
            // follows the collections' counts, so a report should not be altered while it is a
            // key in a hashed collection.
            return _labelsOut.Count.GetHashCode() ^ 
                _isTooManyVectors.Count.GetHashCode() ^ 
                _rois.Count.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the <b>LabelToROIReport</b>
        /// instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>LabelToROIReport</b>.
        /// </returns>
        public override string ToString()
        {
            // Each collection prints through its own ToString.
            return "LabelToROIReport: " +
                " Rois : " + _rois.ToString() +
                " LabelsOut : " + _labelsOut.ToString() + 
                " IsTooManyVectors : " + _isTooManyVectors.ToString();
        }
    }
}
