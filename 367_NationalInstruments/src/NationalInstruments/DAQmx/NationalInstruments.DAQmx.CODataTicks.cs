using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>Represents counter timing data in ticks.</summary>
    /// <remarks>To be used with CreateCOTicksChannelData.</remarks>
    /// <seealso cref="CODataTicks.HighTicksUInt32"/>
    /// <seealso cref="CODataTicks.LowTicksUInt32"/>
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [Serializable]
    [DebuggerDisplay(@"\{HighTicksInt32={HighTicksInt32} LowTicksInt32={LowTicksInt32}}")]
    public struct CODataTicks : ISerializable
    {
        private uint m_highTicks;
        private uint m_lowTicks;

        /// <summary>
        /// The formatter calls this constructor during deserialization. The keys read here must
        /// match those written in GetObjectData, and both are stored as unsigned 32-bit values.
        /// </summary>
        private CODataTicks(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }

            m_highTicks = (uint)info.GetUInt32("_highTicks");
            m_lowTicks = (uint)info.GetUInt32("_lowTicks");
        }

        /// <summary>Constructor for CODataTicks.</summary>
        /// <param name="lowTicks">Low ticks.</param>
        /// <param name="highTicks">High ticks.</param>
        public CODataTicks(int lowTicks, int highTicks)
        {
            // The cast is unchecked by default, so a negative count wraps around. For example, -1
            // is stored as 4294967295 rather than rejected.
            m_highTicks = (uint)highTicks;
            m_lowTicks = (uint)lowTicks;
        }

        /// <summary>Constructor for CODataTicks.</summary>
        /// <param name="lowTicks">Low ticks.</param>
        /// <param name="highTicks">High ticks.</param>
        [CLSCompliant(false)]
        public CODataTicks(uint lowTicks, uint highTicks)
        {
            m_highTicks = highTicks;
            m_lowTicks = lowTicks;
        }

        /// <summary>Tests for equality.</summary>
        /// <param name="obj1">The first data.</param>
        /// <param name="obj2">The second data.</param>
        /// <returns>True if equal</returns>
        public static bool operator == (CODataTicks obj1, CODataTicks obj2)
        {
            return obj1.Equals(obj2);
        }

        /// <summary>Tests for inequality.</summary>
        /// <param name="obj1">The first data.</param>
        /// <param name="obj2">The second data.</param>
        /// <returns>True if not equal</returns>
        public static bool operator != (CODataTicks obj1, CODataTicks obj2)
        {
            return !obj1.Equals(obj2);
        }

        /// <summary>Tests whether two specified CODataTicks structures are equivalent.</summary>
        /// <param name="obj">The DAQ specific data to be used for output.</param>
        /// <returns>true if the two CODataTicks structures are equal; otherwise, false.</returns>
        public bool Equals(CODataTicks obj)
        {
            // Equality compares the raw unsigned fields. A value built from the int overload with
            // -1 is therefore equal to one built from the uint overload with 4294967295.
            if (
                m_highTicks == obj.m_highTicks &&
                m_lowTicks == obj.m_lowTicks)
            {
                return true;
            }
            return false;
        }

        /// <summary>Tests whether two specified CODataTicks structures are equivalent.</summary>
        /// <param name="obj1">The DAQ specific data to be used for output.</param>
        /// <param name="obj2">The DAQ specific data to be used for output.</param>
        /// <returns>true if the two CODataTicks structures are equal; otherwise, false.</returns>
        public static bool Equals(CODataTicks obj1, CODataTicks obj2)
        {
            return obj1.Equals(obj2);
        }

        #region ISerializable Members
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter=true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }

            // The values are written as uint, matching the GetUInt32 reads in the deserialization
            // constructor. Changing the stored type or key name breaks existing serialized data.
            info.AddValue("_highTicks", m_highTicks);
            info.AddValue("_lowTicks", m_lowTicks);
        }
        #endregion

        /// <summary>
        /// Returns the hash code of the structure.
        /// </summary>
        public override int GetHashCode()
        {
            uint high = m_highTicks;
            uint low = m_lowTicks;
            // The two hashes are combined with XOR, so values with high and low swapped collide,
            // and equal high and low counts hash to zero.
            return low.GetHashCode() ^ high.GetHashCode();
        }

        /// <summary>Returns high ticks.</summary>
        [SuppressMessage("Microsoft.Design", "CA1057")]
        [CLSCompliant(false)]
        public uint HighTicksUInt32
        {
            get { return m_highTicks; }
            set { m_highTicks = value; }
        }

        /// <summary>Returns low ticks.</summary>
        [SuppressMessage("Microsoft.Design", "CA1057")]
        [CLSCompliant(false)]
        public uint LowTicksUInt32
        {
            get { return m_lowTicks; }
            set { m_lowTicks = value; }
        }

        /// <summary>Returns high ticks.</summary>
        public int HighTicksInt32
        {
            // The int view reinterprets the same bits as the uint view. A count above
            // int.MaxValue, such as 3000000000, reads back as -1294967296.
            get { return (int)m_highTicks; }
            // A negative value written here wraps, so the UInt32 properties then see a large
            // count. Both views always share one field.
            set { m_highTicks = (uint)value; }
        }

        /// <summary>Returns low ticks.</summary>
        public int LowTicksInt32
        {
            get { return (int)m_lowTicks; }
            set { m_lowTicks = (uint)value; }
        }
    }
}
