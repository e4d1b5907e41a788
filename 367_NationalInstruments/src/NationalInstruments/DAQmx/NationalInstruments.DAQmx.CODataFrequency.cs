using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>Represents counter frequency and duty cycle data.</summary>
    /// <remarks>To be used with CreateCOFrequencyChannelData.</remarks>
    /// <seealso cref="CODataFrequency.DutyCycle"/>
    /// <seealso cref="CODataFrequency.Frequency"/>
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [Serializable]
    [DebuggerDisplay(@"\{DutyCycle={DutyCycle} Frequency={Frequency}}")]
    public struct CODataFrequency : ISerializable
    {
        private double m_dutyCycle;
        private double m_frequency;

        /// <summary>
        /// The formatter calls this constructor during deserialization. The key names must match
        /// those written in GetObjectData, or reading previously stored data fails.
        /// </summary>
        private CODataFrequency(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }

            // Field order in the stream does not matter because values are looked up by key. Only
            // the key strings tie this constructor to GetObjectData.
            m_dutyCycle = (double)info.GetDouble("_dutyCycle");
            m_frequency = (double)info.GetDouble("_frequency");
        }

        /// <summary>Constructor for CODataFrequency.</summary>
        /// <param name="frequency">Frequency.</param>
        /// <param name="dutyCycle">Duty Cycle.</param>
        public CODataFrequency(double frequency, double dutyCycle)
        {
            // Frequency comes first in the argument list even though the duty cycle is stored
            // first. Callers passing positional arguments must keep this order.
            m_dutyCycle = dutyCycle;
            m_frequency = frequency;
        }

        /// <summary>Returns duty cycle.</summary>
        public double DutyCycle
        {
            get { return m_dutyCycle; }
            set { m_dutyCycle = value; }
        }

        /// <summary>Returns frequency.</summary>
        public double Frequency
        {
            get { return m_frequency; }
            set { m_frequency = value; }
        }

        /// <summary>Tests for equality.</summary>
        /// <param name="obj1">The first data.</param>
        /// <param name="obj2">The second data.</param>
        /// <returns>True if equal</returns>
        public static bool operator == (CODataFrequency obj1, CODataFrequency obj2)
        {
            return obj1.Equals(obj2);
        }

        /// <summary>Tests for inequality.</summary>
        /// <param name="obj1">The first data.</param>
        /// <param name="obj2">The second data.</param>
        /// <returns>True if not equal</returns>
        public static bool operator != (CODataFrequency obj1, CODataFrequency obj2)
        {
            return !obj1.Equals(obj2);
        }

        /// <summary>Tests whether two specified CODataFrequency structures are equivalent.</summary>
        /// <param name="obj">The DAQ specific data to be used for output.</param>
        /// <returns>true if the two CODataFrequency structures are equal; otherwise, false.</returns>
        public bool Equals(CODataFrequency obj)
        {
            // Both fields are compared with ==, so a NaN in either field makes a value unequal
            // even to itself. 0.0 and -0.0 compare equal.
            if (
                m_dutyCycle == obj.m_dutyCycle &&
                m_frequency == obj.m_frequency)
            {
                return true;
            }
            return false;
        }

        /// <summary>Tests whether two specified CODataFrequency structures are equivalent.</summary>
        /// <param name="obj1">The DAQ specific data to be used for output.</param>
        /// <param name="obj2">The DAQ specific data to be used for output.</param>
        /// <returns>true if the two CODataFrequency structures are equal; otherwise, false.</returns>
        public static bool Equals(CODataFrequency obj1, CODataFrequency obj2)
        {
            return obj1.Equals(obj2);
        }

        /// <summary>Returns a hash value based on the data in the structure.</summary>
        /// <returns>Returns a hash value based on the data in the structure.</returns>
        public override int GetHashCode()
        {
            // The two hashes are combined with XOR, so swapping frequency and duty cycle gives the
            // same hash. Equal values still always hash alike.
            double high = (double)m_dutyCycle;
            double low = (double)m_frequency;
            return low.GetHashCode() ^ high.GetHashCode();
        }

        #region ISerializable Members
        /// <summary>
        /// Code that links to this method needs the SerializationFormatter permission. That keeps
        /// the field values readable only by permitted serializers.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter=true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilder.ArgumentNull("info");
            }

            // These key names are part of the serialized format. Renaming either key breaks
            // round-tripping with data written under the old name.
            info.AddValue("_dutyCycle", (double)m_dutyCycle);
            info.AddValue("_frequency", (double)m_frequency);
        }
        #endregion
    }
}
