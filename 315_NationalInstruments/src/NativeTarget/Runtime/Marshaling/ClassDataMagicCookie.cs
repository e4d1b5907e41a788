/*
 * Wraps a 32-bit unsigned cookie number with value equality; the value zero is the reserved
 * NotAMagicCookie, and IsValidCookie is true for every other value.
 */
using System;
using System.Globalization;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    internal struct ClassDataMagicCookie : IEquatable<ClassDataMagicCookie>
    {
        public static ClassDataMagicCookie NotAMagicCookie = new (0);

        readonly UInt32 m_cookie;

        public ClassDataMagicCookie(UInt32 cookie)
        {
            m_cookie = cookie;
        }

        public bool IsValidCookie
        {
            get
            {
                return this != NotAMagicCookie;
            }
        }

        public override string ToString()
        {
            // The invariant culture keeps the text of the number the same under any current
            // culture.
            return m_cookie.ToString(CultureInfo.InvariantCulture);
        }

        public bool Equals(ClassDataMagicCookie other)
        {
            return m_cookie == other.m_cookie;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // A boxed cookie compares by its number, and any other object type gives false.
            return obj is ClassDataMagicCookie c && Equals(c);
        }

        public override int GetHashCode()
        {
            return m_cookie.GetHashCode();
        }

        public static bool operator == (ClassDataMagicCookie left, ClassDataMagicCookie right)
        {
            return left.Equals(right);
        }

        public static bool operator != (ClassDataMagicCookie left, ClassDataMagicCookie right)
        {
            return !left.Equals(right);
        }
    }
}
