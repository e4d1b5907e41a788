/*
 * Wraps an integer tag and a declared PropertyType in a struct whose equality, hash and ordering
 * use only the integer. Conversions from int, uint and AttributeTagID produce tags of type
 * Unknown. BaseTag and + split a tag into a base with its low 12 bits clear and an offset of 0 to
 * 0xFFF.
 */
using NationalInstruments.SystemApi;
using System.Diagnostics;

namespace NationalInstruments.Internal.SystemApi
{
    [DebuggerDisplay("Tag = {_tag,h}")]
    public partial struct AttributeTag : System.IComparable, System.IComparable<AttributeTag>
    {
        int _tag;
        PropertyType _type;

        public AttributeTag(int tag)
        {
            _tag = tag;
            _type = PropertyType.Unknown;
        }

        public AttributeTag(int tag, PropertyType type)
        {
            _tag = tag;
            _type = type;
        }

        /// <summary>
        /// Example: 0x0101_D002 becomes 0x0101_D000. The result has type Unknown.
        /// </summary>
        public AttributeTag BaseTag { get { return (AttributeTag)(uint)(_tag & ~0xFFF); } }

        public PropertyType PropertyType { get { return _type; } }

        #region Operators

        public static implicit operator int(AttributeTag value)
        {
            return value._tag;
        }

        public static implicit operator AttributeTag(int value)
        {
            return new AttributeTag(value);
        }

        public static explicit operator uint(AttributeTag value)
        {
            return (uint)value._tag;
        }

        public static explicit operator AttributeTag(uint value)
        {
            return new AttributeTag((int)value);
        }

        public static AttributeTag operator +(AttributeTag val1, int val2)
        {
            // Offsets are limited to 0 to 0xFFF, so a clear base can't step into the next 0x1000
            // block.
            if (val2 < 0 || val2 > 0xFFF)
            {
                throw new System.ArgumentOutOfRangeException();
            }
            return new AttributeTag(val1._tag + val2);
        }

        public static implicit operator AttributeTagID(AttributeTag value)
        {
            return (AttributeTagID)value._tag;
        }

        public static implicit operator AttributeTag(AttributeTagID value)
        {
            return new AttributeTag((int)value);
        }

        #endregion // Operators

        public override bool Equals(object obj)
        {
            // _type is ignored here, so a tag with type Unknown equals the typed constant that has
            // the same integer.
            return obj is AttributeTag && _tag == ((AttributeTag)obj)._tag;
        }

        public static bool operator ==(AttributeTag a, AttributeTag b)
        {
            object ta = a;
            object tb = b;
            if (ta == null || tb == null) return ta == tb; // .Equals would fail
            return a.Equals(b);
        }

        public static bool operator !=(AttributeTag a, AttributeTag b)
        {
            return !(a == b);
        }

        public int CompareTo(object obj)
        {
            if (obj is AttributeTag)
            {
                return CompareTo((AttributeTag)obj);
            }
            else
            {
                // Null or any non-tag object counts as smaller than this tag.
                return 1;
            }
        }

        public int CompareTo(AttributeTag obj)
        {
            // This is a signed comparison: (AttributeTag)0x8000_0000u becomes int.MinValue and
            // sorts before None.
            if (_tag == obj._tag)
            {
                return 0;
            }
            else if (_tag < obj._tag)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        public override int GetHashCode()
        {
            return _tag.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("Tag = 0x{0:X8}", _tag);
        }
    }
}
