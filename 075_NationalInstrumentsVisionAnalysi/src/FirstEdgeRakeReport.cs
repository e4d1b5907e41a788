using System;
using NationalInstruments.Vision.Analysis.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Result from the IMAQ Rake function.
    /// </summary>
    [Serializable]
    public sealed class FirstEdgeRakeReport
    {
        private CVI_Array<CVI_EdgeInfo> _firstEdges;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="firstEdgesPtr">Specifies a pointer to the structure containing the first edge information.</param>
        /// <param name="numFirstEdges">Specifies the number of edges in the first edge structure.</param>
        public FirstEdgeRakeReport(IntPtr firstEdgesPtr, UInt32 numFirstEdges)
        {
            // The elements are copied from native memory right here, so the pointer must stay
            // valid for numFirstEdges elements during this call.
            _firstEdges = new CVI_Array<CVI_EdgeInfo>(firstEdgesPtr, numFirstEdges);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FirstEdgeRakeReport()
        {
            // A zero count copies nothing, so the zero pointer is never read and Count is 0.
            _firstEdges = new CVI_Array<CVI_EdgeInfo>(IntPtr.Zero, 0);
        }

        /// <summary>
        /// Returns an array of first edges with location and features of each.
        /// </summary>
        public CVI_Array<CVI_EdgeInfo> FirstEdges
        {
            get
            {
                return _firstEdges;
            }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _firstEdges = value;
            }
        }

        /// <summary>
        /// Returns true iff this instance is equal to the FirstEdgeRakeReport object specified by other.
        /// </summary>
        /// <param name="other">Specifies the FirstEdgeRakeReport to compare.</param>
        /// <returns>Returns true iff the parameters are equal, or false if they are not.</returns>
        public bool Equals(FirstEdgeRakeReport other)
        {
            // This defers to CVI_Array.Equals, which compares native pointers, so two reports are
            // equal only when they wrap the same native buffer.
            return other != null
                && other._firstEdges.Equals(_firstEdges);
        }

        /// <summary>
        /// Indicates whether the current instance is equal to another object of the same type.
        /// </summary>
        /// <param name="obj">Specifies the object to compare.</param>
        /// <returns>True if <paramref name="obj"/> equals this instance.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (obj.GetType() != GetType())
            {
                return false;
            }
            else
            {
                FirstEdgeRakeReport other = (FirstEdgeRakeReport)obj;
                return Equals(other);
            }
        }

        /// <summary>
        /// Returns a text string that represents this instance.
        /// </summary>
        /// <returns>Text string that represents this instance.</returns>
        public override string ToString()
        {
            // CVI_Array does not override ToString, so this prints the type name, not the edges.
            // The label reads "RakeReport", not this class's name.
            return "RakeReport: FirstEdges=" + _firstEdges.ToString();
        }
        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>Hash code for this structure.</returns>
        public override int GetHashCode()
        {
            // Only the count is hashed, which stays consistent with pointer equality because
            // reports with the same pointer come from the same source.
            return _firstEdges.Count.GetHashCode();
        }
    }
}
