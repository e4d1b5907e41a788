/*
 * Wraps a single 32-bit identifier in an immutable value type with value equality. Its hash is the
 * raw number and its text form uses the invariant culture. The sequential layout keeps the field
 * layout fixed for interop.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution
{
    [DebuggerDisplay("ID = {_idValue}")]
    [StructLayout(LayoutKind.Sequential)]
    internal struct ServerVIIdentifier : IEquatable<ServerVIIdentifier>
    {
        public ServerVIIdentifier(Int32 idValue)
        {
            _idValue = idValue;
        }

        public Int32 Value
        {
            get
            {
                return _idValue;
            }
        }

        public bool Equals(ServerVIIdentifier other)
        {
            return _idValue == other._idValue;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ServerVIIdentifier))
            {
                return false;
            }
            // The type check comes first, so null or any other type returns false instead of
            // failing on the unboxing cast.
            return Equals((ServerVIIdentifier)obj);
        }

        public static bool operator ==(ServerVIIdentifier left, ServerVIIdentifier right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ServerVIIdentifier left, ServerVIIdentifier right)
        {
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // The hash is the id itself, so id 42 hashes to 42; equal ids therefore always hash
            // alike.
            return _idValue;
        }

        public override string ToString()
        {
            // Formats with the invariant culture so the text does not change with the thread's
            // culture, for example "-7" for a negative id.
            return _idValue.ToString(CultureInfo.InvariantCulture);
        }

        private readonly Int32 _idValue;
    }
}
