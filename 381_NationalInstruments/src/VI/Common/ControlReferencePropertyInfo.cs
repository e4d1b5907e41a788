using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Common
{
    /// <summary>
    /// Data structure for ControlReferencePropertyInfo
    /// </summary>
    public struct ControlReferencePropertyInfo
    {
        /// <summary>
        /// Friendly UI one-line name instance
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// ValriTor used to set the type only during creation of an Invoke node.
        /// For the Invoker node, the reference's ClrType is used.
        /// </summary>
        public ValriTor PropertyType { get; private set; }
        /// <summary>
        /// Value object, if null, then this reference has not default value configured (and the control's value will be used instead when added to editor)
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// Static method to create an instance of the struct
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static ControlReferencePropertyInfo Create(string name, ValriTor type, object value)
        {
            // Properties have private setters, so this factory and CreateEmpty are the only ways
            // to set them.
            return new ControlReferencePropertyInfo
            {
                Name = name,
                PropertyType = type,
                Value = value,
            };
        }

        /// <summary>
        /// Static method to create an instance of the struct
        /// </summary>
        /// <returns></returns>
        public static ControlReferencePropertyInfo CreateEmpty()
        {
            // Empty means an empty name, an Unset type and a null value; a null Value means no
            // default is configured.
            return Create(string.Empty, ValriTor.Unset, null);
        }
    }
}
