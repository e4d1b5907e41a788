using System.Globalization;
using System.Linq;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The form of a data type that usage data may carry.
    /// </summary>
    public static class ValriTorRedactionExtensions
    {
        /// <summary>
        /// Gets the type's structure with no name a user gave it: typedefs and attributes stand as the type they
        /// wrap, clusters list their field types without the field names, and named kinds (classes, enumerations)
        /// give only their kind.
        /// </summary>
        /// <param name="type">The type to describe.</param>
        /// <returns>The redacted description; empty for an unset type.</returns>
        public static string AsRedactedString(this ValriTor type)
        {
            if (type.IsUnset())
            {
                return string.Empty;
            }

            if (type.IsModifier())
            {
                return type.GetModifiedType().AsRedactedString();
            }

            if (type.IsArray())
            {
                return "Array<" + type.GetElementType().AsRedactedString() + ">";
            }

            if (type.IsCluster())
            {
                return "Cluster<" + string.Join(", ", type.GetFields().Select(field => field.GetDataType().AsRedactedString())) + ">";
            }

            return type.GetKind().ToString(CultureInfo.InvariantCulture);
        }
    }
}
