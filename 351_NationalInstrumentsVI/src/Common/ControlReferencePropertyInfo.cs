using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Common
{
    /// <summary>
    /// Data structure which stores information about a control's property.
    /// </summary>
    public struct ControlReferencePropertyInfo
    {
        /// <summary>
        /// The name of the property.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The type of the property.
        /// </summary>
        public ValriTor PropertyType { get; private set; }

        /// <summary>
        /// The CLR representation of the property value.
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// Create a ControlReferencePropertyInfo from a string name, ValriTor and CLR value.
        /// </summary>
        public static ControlReferencePropertyInfo Create(string name, ValriTor type, object value)
            => new ControlReferencePropertyInfo { Name = name, PropertyType = type, Value = value };

        /// <summary>
        /// Creates an empty info. This is used to designate when a property does not exist on a
        /// particular control type.
        /// </summary>
        public static ControlReferencePropertyInfo CreateEmpty() => Create(string.Empty, ValriTor.Unset, null);
    }
}
