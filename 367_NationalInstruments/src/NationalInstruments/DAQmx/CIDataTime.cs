/*
 * Holds a pair of double durations, high and low, as a serializable value type with no validation
 * of either value. The constructor and both properties write the same two fields directly. The ==
 * and != operators and the static Equals all delegate to the instance Equals, which compares both
 * fields with the double == operator. GetObjectData writes the fields under "_highTime" and
 * "_lowTime", and the private constructor reads them back with GetDouble.
 */
namespace NationalInstruments.DAQmx
{
    // Disable warning about fields that are never used, assigned to, or initialize to the default value.
    #pragma warning disable 0169, 0649
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Security.Permissions;


    using NationalInstruments.DAQmx.Internal;
using System.CodeDom.Compiler;
using System.Diagnostics;

    // As a struct, default(CIDataTime) has both times 0.0; assignment copies both fields.
    [Serializable]
    [DebuggerDisplay("\\{HighTime={HighTime} LowTime={LowTime}}")]
#pragma warning disable 1591  // Suppress warnings about types without summary comments
    public struct CIDataTime : System.Runtime.Serialization.ISerializable
#pragma warning restore 1591
    {
        double m_highTime;
        double m_lowTime;

#region Public Interface

        /// <summary>
        /// The formatter calls this during deserialization because the type implements
        /// ISerializable; the keys must match those written in GetObjectData or stored data cannot
        /// be read back.
        /// </summary>
        private CIDataTime(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw ExceptionBuilder.ArgumentNull("info");
            this.m_highTime = info.GetDouble("_highTime");
            this.m_lowTime = info.GetDouble("_lowTime");
        }
#pragma warning restore 169

        /// <summary>Initializes a new instance of the CIDataTime class</summary>
#pragma warning disable 1587  // Suppress warnings about XML comments not being immediately preceding a language element
#pragma warning disable 1591  // Suppress warnings about missing XML comments
        public CIDataTime(double lowTime, double highTime)
#pragma warning restore 1591  // Suppress warnings about missing XML comments
#pragma warning restore 1587
        {
            // Parameters come low first, high second, the reverse of the field order and debugger
            // display; NaN, infinite and negative values are stored as given.
            this.m_highTime = highTime;
            this.m_lowTime = lowTime;
        }

        /// <summary>Gets and sets the HighTime</summary>
        public double HighTime
        {
            get
            {
                return this.m_highTime;
            }
            set
            {
                this.m_highTime = value;
            }
        }

        /// <summary>Gets and sets the LowTime</summary>
        public double LowTime
        {
            get
            {
                return this.m_lowTime;
            }
            set
            {
                this.m_lowTime = value;
            }
        }

        /// <summary>
        /// MarshalAs U1 makes the bool result a single byte across interop; both operators route
        /// through the instance Equals.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
#pragma warning disable 1587  // Suppress warnings about XML comments not being immediately preceding a language element
#pragma warning disable 1591  // Suppress warnings about missing XML comments
        public static bool operator ==(CIDataTime obj1, CIDataTime obj2)
#pragma warning restore 1591  // Suppress warnings about missing XML comments
#pragma warning restore 1587
        {
            return obj1.Equals(obj2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
#pragma warning disable 1587  // Suppress warnings about XML comments not being immediately preceding a language element
#pragma warning disable 1591  // Suppress warnings about missing XML comments
        public static bool operator !=(CIDataTime obj1, CIDataTime obj2)
#pragma warning restore 1591  // Suppress warnings about missing XML comments
#pragma warning restore 1587
        {
            return !(obj1.Equals(obj2));
        }

        /// <summary>Compares with another CIDataTime object.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(CIDataTime obj)
        {
            // Uses the double == operator, so a value holding NaN in either field is unequal even
            // to its own copy, 0.0 equals -0.0, and values must match exactly: 0.1 + 0.2 does not
            // equal 0.3.
            if (this.m_highTime == obj.m_highTime &&
                this.m_lowTime == obj.m_lowTime)
            {
                return true;
            }

            return false;
        }

        /// <summary>Compares with another CIDataTime object.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
#pragma warning disable 1587  // Suppress warnings about XML comments not being immediately preceding a language element
#pragma warning disable 1591  // Suppress warnings about missing XML comments
        public static bool Equals(CIDataTime obj1, CIDataTime obj2)
#pragma warning restore 1591  // Suppress warnings about missing XML comments
#pragma warning restore 1587
        {
            return obj1.Equals(obj2);
        }

#pragma warning disable 1587  // Suppress warnings about XML comments not being immediately preceding a language element
#pragma warning disable 1591  // Suppress warnings about missing XML comments
        /// <summary>
        /// Under code access security the LinkDemand requires the immediate caller to hold
        /// serialization formatter permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
#pragma warning restore 1591  // Suppress warnings about missing XML comments
#pragma warning restore 1587
        {
            if (info == null)
                throw ExceptionBuilder.ArgumentNull("info");

            // These keys must stay identical to the ones the private constructor reads.
            info.AddValue("_highTime", this.m_highTime);
            info.AddValue("_lowTime", this.m_lowTime);
        }

        /// <summary>Gets a HashCode for the current object</summary>
        public override int GetHashCode()
        {
            
            double otherVariablesTransform;
            
            double highTimeTransform = this.m_highTime;


            otherVariablesTransform = this.m_lowTime;
            // XORs the hash codes of the low and high times; swapping the two gives the same hash,
            // and a pair with equal times such as (1.5, 1.5) hashes to 0.
            int transform = otherVariablesTransform.GetHashCode();
            transform ^= highTimeTransform.GetHashCode();
            return transform;
        }
#endregion

#region Private Implementation
#endregion

#pragma warning restore 0169, 0649

    }
}
