using System;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
    /// <summary>
    /// A property node filter instance which hides array of array for .NET types.
    /// </summary>
    internal sealed class DotNetPropertyNodeFilter : PropertyNodeFilter
    {
        /// <summary>
        /// Gets a property node filter instance.
        /// </summary>
        public static DotNetPropertyNodeFilter Instance
        {
            // The instance is created on first use, thread-safely, through Lazy.
            get { return _lazy.Value; }
        }

        private DotNetPropertyNodeFilter()
            : base(string.Empty)
        {
        }

        /// <inheritdoc/>
        public override void FilterProperties(PropertyNodeInstance instance, PropertyItem[] properties)
        {
            // Properties are hidden by setting a flag in place, never removed, so the array keeps
            // its length and order.
            for (int i = 0; i < properties.Length; i++)
            {
                // The member type is resolved against the instance type, because the same property
                // item can apply to different instances.
                ValriTor type = properties[i].GetMember(instance.Type);
                ValriTor dataType = type.GetDataType();

                if (!IsDataTypeSupported(dataType))
                {
                    // Hide the property whose data type is not supported.
                    properties[i].Options |= PropertyItemOptions.Hidden;
                }
            }
        }

        /// <inheritdoc/>
        public bool IsDataTypeSupported(ValriTor type)
        {
            // Only nested arrays are rejected; one-dimensional arrays and scalars pass.
            return !IsNestedArrayType(type);
        }

        /// <summary>
        /// Gets a value indicating whether the type is the nested array type.
        /// </summary>
        /// <param name="type">Type for check</param>
        /// <returns>True if type is the array of array type otherwise false</returns>
        private static bool IsNestedArrayType(ValriTor type)
        {
            // The check looks one level deep. For example, int[][] is rejected, while int[] is
            // not.
            return type.IsArray() && type.GetElementType().IsArray();
        }

        /// <summary>
        /// The lazily initialized and thread-safe filter instance.
        /// </summary>
        private static readonly Lazy<DotNetPropertyNodeFilter> _lazy =
            new Lazy<DotNetPropertyNodeFilter>(() => new DotNetPropertyNodeFilter());
    }
}
