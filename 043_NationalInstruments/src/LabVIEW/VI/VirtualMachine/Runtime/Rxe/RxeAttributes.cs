/*
 * Defines three attributes that tag parameters or methods: RxePropertyId holds an in- or
 * out-property enum as a short, RxeSysCallId holds a syscall enum, and InOutTerminal is a bare
 * marker. Each is sealed, not inherited and allowed once per target.
 */
using System;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments", Justification = "Oneexists")]
    [AttributeUsage(AttributeTargets.Parameter, Inherited = false, AllowMultiple = false)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    sealed public class RxePropertyId : Attribute
    {
        /// <summary>
        /// Both constructors cast to short, so in and out ids share one Value type and Value alone
        /// does not tell which enum it came from.
        /// </summary>
        public RxePropertyId(RxeInPropertyId value)
        {
            this.Value = (short)value;
        }

        public RxePropertyId(RxeOutPropertyId value)
        {
            this.Value = (short)value;
        }

        /// <summary>
        /// Only the constructors assign it.
        /// </summary>
        public short Value
        {
            get;
            private set;
        }
    }
    
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
    [AttributeUsage(AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    public sealed class RxeSysCallId : System.Attribute
    {
        /// <summary>
        /// Keeps the enum itself rather than a number.
        /// </summary>
        public RxeSysCallId(RxeSysCall value)
        {
            this.Value = value;
        }

        public RxeSysCall Value
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Carries no data; only its presence on a parameter matters.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    [AttributeUsage(AttributeTargets.Parameter, Inherited = false, AllowMultiple = false)]
    sealed public class InOutTerminal : Attribute
    {
    }
}
