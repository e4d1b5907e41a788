/*
 * Wraps a 32-bit server-side reference number together with a tag saying which kind of server
 * object it refers to, as an immutable value type with value equality. Two refs are equal only
 * when both the number and the kind match. The null test and the hash look at the number alone, so
 * a zero value counts as null whatever its kind.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution
{
    [DebuggerDisplay("Type = {_refType} ServerRef = {_refValue}")]
    public struct ServerRef : IEquatable<ServerRef>
    {
        public enum ServerRefType
        {
            InvalidServerRef,
            VIExecServerRef,
            VIDebugServerRef,
            UIEventServerRef,
            OtherInterfaceServerRef,
        }

        public ServerRef(int refValue, ServerRefType refType)
        {
            _refValue = refValue;
            _refType = refType;
        }

        public int Value
        {
            get
            {
                return _refValue;
            }
        }

        public ServerRefType RefType
        {
            get
            {
                return _refType;
            }
        }

        public bool IsNullRef()
        {
            // Only the number is checked, so a zero ref of any kind, even VIExecServerRef, reports
            // null.
            return _refValue == 0; //NULL value == 0 (always)
        }

        public bool Equals(ServerRef other)
        {
            // Refs that share a number but differ in kind are not equal, for example 5 as
            // VIExecServerRef and 5 as VIDebugServerRef.
            return (_refValue == other._refValue) && (_refType == other._refType);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ServerRef))
            {
                return false;
            }
            return Equals((ServerRef)obj);
        }

        public static bool operator ==(ServerRef left, ServerRef right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ServerRef left, ServerRef right)
        {
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Hashing the number alone stays consistent with Equals, because equal refs always
            // share a number; refs that differ only in kind share a hash.
            return _refValue;
        }

        public override string ToString()
        {
            // Produces the enum name, a space and the number, for example "VIDebugServerRef 12",
            // with the number formatted the same way in every culture.
            return _refType + " " + _refValue.ToString(CultureInfo.InvariantCulture);
        }

        private readonly int _refValue;
        private readonly ServerRefType _refType;
    }
}
