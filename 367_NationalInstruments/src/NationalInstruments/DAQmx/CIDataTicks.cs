/*
 * Holds a pair of 32-bit tick counts, high and low, as a serializable value type. Both
 * constructors and the Int32 and UInt32 property pairs read and write the same two uint fields.
 * The signed properties and constructor therefore reinterpret the stored bits rather than keeping
 * a separate value. The == and != operators and the static Equals all go through the instance
 * Equals, which compares both fields. Serialization writes the fields under the keys "_highTicks"
 * and "_lowTicks" in GetObjectData and reads them back in the private constructor.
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

    // As a struct, default(CIDataTicks) has both counts 0 and assignment copies both fields; the
    // debugger display shows the signed views.
    [Serializable]
    [DebuggerDisplay("\\{HighTicksInt32={HighTicksInt32} LowTicksInt32={LowTicksInt32}}")]
#pragma warning disable 1591  // Suppress warnings about types without summary comments
    public struct CIDataTicks : System.Runtime.Serialization.ISerializable
#pragma warning restore 1591
    {
        /// <summary>
        /// Whichever constructor or property sets it, the count is stored as uint; signed inputs
        /// are cast, not range checked.
        /// </summary>
        uint m_highTicks;
        uint m_lowTicks;

#region Public Interface

        /// <summary>
        /// The formatter calls this when deserializing because the type implements ISerializable;
        /// it must read exactly the keys GetObjectData writes, or previously serialized values can
        /// no longer be read.
        /// </summary>
        private CIDataTicks(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw ExceptionBuilder.ArgumentNull("info");
            this.m_highTicks = info.GetUInt32("_highTicks");
            this.m_lowTicks = info.GetUInt32("_lowTicks");
        }
#pragma warning restore 169

        /// <summary>Initializes a new instance of the CIDataTicks class</summary>
#pragma warning disable 1587  // Suppress warnings about XML comments not being immediately preceding a language element
#pragma warning disable 1591  // Suppress warnings about missing XML comments
        public CIDataTicks(int lowTicks, int highTicks)
#pragma warning restore 1591  // Suppress warnings about missing XML comments
        {
            // Parameters come low first and high second, the reverse of the field order and
            // debugger display; in the default unchecked context a negative input keeps its bits,
            // so -1 is stored as 4294967295.
            this.m_highTicks = (uint) highTicks;
            this.m_lowTicks = (uint) lowTicks;
        }

#pragma warning restore 1587
        /// <summary>
        /// Marked not CLS-compliant because uint is not a CLS type; languages limited to CLS types
        /// use the int overload, which stores the same bits.
        /// </summary>
        [System.CLSCompliant(false)]
#pragma warning disable 1587  // Suppress warnings about XML comments not being immediately preceding a language element
#pragma warning disable 1591  // Suppress warnings about missing XML comments
        public CIDataTicks(uint lowTicks, uint highTicks)
#pragma warning restore 1591  // Suppress warnings about missing XML comments
        {
            this.m_highTicks = highTicks;
            this.m_lowTicks = lowTicks;
        }
#pragma warning restore 1587

        /// <summary>Gets and sets the HighTicks</summary>
        [System.CLSCompliant(false)]
        public uint HighTicksUInt32
        {
            get
            {
                return this.m_highTicks;
            }
            set
            {
                this.m_highTicks = value;
            }
        }

        /// <summary>Gets and sets the LowTicks</summary>
        [System.CLSCompliant(false)]
        public uint LowTicksUInt32
        {
            get
            {
                return this.m_lowTicks;
            }
            set
            {
                this.m_lowTicks = value;
            }
        }

        /// <summary>Gets and sets the HighTicks</summary>
        public int HighTicksInt32
        {
            get
            {
                // Reads the stored uint as int; in an unchecked context a high count of 4294967295
                // reads back as -1, and 2147483648 reads back as -2147483648.
                return (int)this.m_highTicks;
            }
            set
            {
                this.m_highTicks = (uint)value;
            }
        }

        /// <summary>Gets and sets the LowTicks</summary>
        public int LowTicksInt32
        {
            get
            {
                return (int)this.m_lowTicks;
            }
            set
            {
                this.m_lowTicks = (uint)value;
            }
        }

        /// <summary>
        /// MarshalAs U1 marshals the bool result as a single byte when the operator is called
        /// across interop.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
#pragma warning disable 1587  // Suppress warnings about XML comments not being immediately preceding a language element
#pragma warning disable 1591  // Suppress warnings about missing XML comments
        public static bool operator ==(CIDataTicks obj1, CIDataTicks obj2)
#pragma warning restore 1591  // Suppress warnings about missing XML comments
#pragma warning restore 1587
        {
            // Both operators delegate to the instance Equals, and != returns its negation, so
            // equality is defined in one place.
            return obj1.Equals(obj2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
#pragma warning disable 1587  // Suppress warnings about XML comments not being immediately preceding a language element
#pragma warning disable 1591  // Suppress warnings about missing XML comments
        public static bool operator !=(CIDataTicks obj1, CIDataTicks obj2)
#pragma warning restore 1591  // Suppress warnings about missing XML comments
#pragma warning restore 1587
        {
            return !(obj1.Equals(obj2));
        }

        /// <summary>Compares with another CIDataTicks object.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(CIDataTicks obj)
        {
            // Equal only when both counts match, so the high and low pair (1, 2) differs from (2,
            // 1).
            if (this.m_highTicks == obj.m_highTicks &&
                this.m_lowTicks == obj.m_lowTicks)
            {
                return true;
            }

            return false;
        }

        /// <summary>Compares with another CIDataTicks object.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
#pragma warning disable 1587  // Suppress warnings about XML comments not being immediately preceding a language element
#pragma warning disable 1591  // Suppress warnings about missing XML comments
        public static bool Equals(CIDataTicks obj1, CIDataTicks obj2)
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

            // These keys must stay identical to the ones read in the private constructor.
            info.AddValue("_highTicks", this.m_highTicks);
            info.AddValue("_lowTicks", this.m_lowTicks);
        }

        /// <summary>Gets a HashCode for the current object</summary>
        public override int GetHashCode()
        {
            
            uint otherVariablesTransform;
            
            uint highTicksTransform = this.m_highTicks;


            otherVariablesTransform = this.m_lowTicks;
            // XORs the hash codes of the low and high counts, so values equal under Equals hash
            // alike; swapping high and low gives the same hash, and equal counts such as (7, 7)
            // hash to 0.
            int transform = otherVariablesTransform.GetHashCode();
            transform ^= highTicksTransform.GetHashCode();
            return transform;
        }
#endregion

#region Private Implementation
#endregion

#pragma warning restore 0169, 0649

    }
}
