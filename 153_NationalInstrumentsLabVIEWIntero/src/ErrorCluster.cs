using System;

namespace NationalInstruments.LabVIEW.Interop
{
    /// <summary>
    /// A LabVIEW error cluster: status, code and source. The three fields, in this order, are the
    /// native layout that DataMarshal.CalcSize measures (16 bytes on 64-bit, 9 on 32-bit).
    /// </summary>
    public struct ErrorCluster
    {
        internal bool status;
        internal Int32 code;
        internal string source;

        public bool Status
        {
            get { return status; }
        }

        public Int32 Code
        {
            get { return code; }
        }

        public string Source
        {
            get { return source; }
        }

        /// <summary>
        /// Writes this cluster at data, as an element of a cluster or array, and moves data past it.
        /// </summary>
        public void MarshalClusterToLV(ref IntPtr data)
        {
            data = new IntPtr(data.ToInt64() + DataMarshal.MarshalErrorClusterIn(this, data));
        }

        /// <summary>
        /// Reads this cluster from data and returns the number of bytes it takes there.
        /// </summary>
        public int MarshalClusterFromLV(IntPtr data)
        {
            this = DataMarshal.MarshalErrorClusterOut(data);
            return DataMarshal.CalcSize(typeof(ErrorCluster));
        }
    }
}
