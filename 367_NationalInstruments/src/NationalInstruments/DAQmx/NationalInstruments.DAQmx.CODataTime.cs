using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>Represents counter timing data in seconds.</summary>
    /// <remarks>To be used with CreateCOTimeChannelData.</remarks>
    /// <seealso cref="CODataTime.HighTime"/>
    /// <seealso cref="CODataTime.LowTime"/>
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [Serializable]
    [DebuggerDisplay(@"\{HighTime={HighTime} LowTime={LowTime}}")]
    public struct CODataTime : ISerializable
    {
        private double m_highTime;
        private double m_lowTime;

        /// <summary>
        /// The formatter calls this constructor during deserialization. The "_highTime" and
        /// "_lowTime" keys must match those written in GetObjectData.
        /// </summary>
        private CODataTime(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }

            m_highTime = (double)info.GetDouble("_highTime");
            m_lowTime = (double)info.GetDouble("_lowTime");
        }

        /// <summary>Constructor for CODataTime.</summary>
        /// <param name="lowTime">Low time.</param>
        /// <param name="highTime">High time.</param>
        public CODataTime(double lowTime, double highTime)
        {
            m_highTime = highTime;
            m_lowTime = lowTime;
        }

        /// <summary>Returns high time.</summary>
        public double HighTime
        {
            get { return m_highTime;}
            // This is a struct, so setting the property on a copy, such as an element returned
            // from a collection or a method, does not change the original.
            set { m_highTime = value; }
        }

        /// <summary>Returns low time.</summary>
        public double LowTime
        {
            get { return m_lowTime; }
            set { m_lowTime = value; }
        }

        /// <summary>Tests for equality.</summary>
        /// <param name="obj1">The first data.</param>
        /// <param name="obj2">The second data.</param>
        /// <returns>True if equal</returns>
        public static bool operator == (CODataTime obj1, CODataTime obj2)
        {
            return obj1.Equals(obj2);
        }

        /// <summary>Tests for inequality.</summary>
        /// <param name="obj1">The first data.</param>
        /// <param name="obj2">The second data.</param>
        /// <returns>True if not equal</returns>
        public static bool operator != (CODataTime obj1, CODataTime obj2)
        {
            return !obj1.Equals(obj2);
        }

        /// <summary>Tests whether two specified CODataTime structures are equivalent.</summary>
        /// <param name="obj">The DAQ specific data to be used for output.</param>
        /// <returns>true if the two CODataTime structures are equal; otherwise, false.</returns>
        public bool Equals(CODataTime obj)
        {
            // Times are compared exactly with ==. Values that differ only by rounding are unequal,
            // and a NaN in either field makes a value unequal to itself.
            if (
                m_highTime == obj.m_highTime &&
                m_lowTime == obj.m_lowTime)
            {
                return true;
            }
            return false;
        }

        /// <summary>Tests whether two specified CODataTime structures are equivalent.</summary>
        /// <param name="obj1">The DAQ specific data to be used for output.</param>
        /// <param name="obj2">The DAQ specific data to be used for output.</param>
        /// <returns>true if the two CODataTime structures are equal; otherwise, false.</returns>
        public static bool Equals(CODataTime obj1, CODataTime obj2)
        {
            return obj1.Equals(obj2);
        }

        #region ISerializable Members
        /// <summary>
        /// Code that links to this method needs the SerializationFormatter permission before it can
        /// read the fields into a SerializationInfo.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter=true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }

            // These key names are part of the serialized format and must match the reads in the
            // deserialization constructor.
            info.AddValue("_highTime", m_highTime);
            info.AddValue("_lowTime", m_lowTime);
        }
        #endregion

        /// <summary>
        /// Returns the hash code of the structure.
        /// </summary>
        public override int GetHashCode()
        {
            double high = (double)m_highTime;
            double low = (double)m_lowTime;
            // The two hashes are combined with XOR, so swapping high and low time gives the same
            // hash. Equal values still always hash alike.
            return low.GetHashCode() ^ high.GetHashCode();
        }
    }
}
