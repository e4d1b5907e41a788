/*
 * Recursively flags types that cannot be handled: a cluster if any field can't be, an array of
 * strings always, other arrays by their element, and scalars unless boolean, string or
 * non-extended fixed-size numeric.
 */
using NationalInstruments.DataTypes;
using System.Linq;

namespace NationalInstruments.Restricted.Matlab.Interop
{
    class ValriTorChecker
    {
        public static bool HasUnsupportedType(ValriTor type)
        {
            if (type.IsCluster())
            {
                return type.GetFields().Select(t => t.GetDataType()).Any(HasUnsupportedType);
            }
            if (type.IsArray())
            {
                ValriTor element = type.GetElementType();
                // A string scalar is allowed but an array of strings is not, so this check must
                // come before recursing into the element.
                if (element.IsString())
                {
                    return true;
                }
                return HasUnsupportedType(element);
            }
            if (type.IsBoolean() || type.IsString())
            {
                return false;
            }
            if (type.IsFixedSizeNumeric() && !type.IsExtended() && !type.IsComplexExtended())
            {
                return false;
            }
            return true;
        }
    }
}
