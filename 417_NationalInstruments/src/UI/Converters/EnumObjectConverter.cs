using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Provides conversions from an <see cref="EnumObject"/>.
    /// </summary>
    internal abstract class EnumObjectConverter : TypeConverter
    {
        /// <summary>
        /// Inherited public static members are searched as well, so values declared on a base
        /// EnumObject type are also found.
        /// </summary>
        private const BindingFlags EnumObjectBindingFlags = BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy;
        /// <summary>
        /// Filled on the first GetStandardValues call and reused after that, so the list comes from
        /// the first call's context.
        /// </summary>
        private TypeConverter.StandardValuesCollection _values;

        /// <summary>
        /// Initializes a new instance of <see cref="EnumObjectConverter"/>.
        /// </summary>
        protected EnumObjectConverter() : base()
        {
            _values = null;
        }

        #region Far-Fetched Behaviors
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="sourceType">A Type that represents the type you want to convert from.</param>
        /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings are the only source added on top of the base; any other source type is left
            // to TypeConverter.
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        #endregion

        #region Conversions
        /// <summary>
        /// Converts the given object to an <see cref="EnumObject"/>.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The Object to convert.</param>
        /// <returns>An Object that represents the converted value.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;
            // Non-string values go to the base, which raises the standard conversion exception for
            // sources it cannot handle.
            if (value is string)
            {
                try
                {
                    result = EnumObject.Parse(this.GetUnderlyingType(context), (string)value, true);
                }
                catch (ArgumentException)
                {
                    // Only ArgumentException is turned into the standard conversion exception; any
                    // other exception from Parse propagates unchanged.
                    throw this.GetConvertFromException(value);
                }
            }
            else
            {
                result = base.ConvertFrom(context, culture, value);
            }
            return result;
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="destinationType">A Type that represents the type you want to convert to.</param>
        /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The Object to convert.</param>
        /// <param name="destinationType">The Type to convert the value parameter to.</param>
        /// <returns>An Object that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Follows the TypeConverter contract of rejecting a null destination type before any
            // other check.
            if (destinationType == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("destinationType");
            }

            object result = null;
            // Only a non-null EnumObject is written as its Name; null and other values go to the
            // base, which gives an empty string or ToString.
            if (destinationType == typeof(string) && value != null && value is EnumObject)
            {
                result = ((EnumObject)value).Name;
            }
            else if (destinationType == typeof(InstanceDescriptor))
            {
                // Generated code references the static member holding an equal value, so the
                // designer emits Type.Member rather than constructing a new instance; the first
                // member found wins.
                MemberInfo[] memberInfos = EnumObjectConverter.GetEnumObjectMembers(context, this.GetUnderlyingType(context));
                foreach (MemberInfo mi in memberInfos)
                {
                    object eTest = GetValueFromMemberInfo(mi);
                    if (eTest != null && eTest.Equals(value))
                    {
                        // isComplete is true because reading the member alone recreates the value,
                        // with no further property assignments.
                        result = new InstanceDescriptor(mi, null, true);
                        break;
                    }
                }
                // No static member holds an equal value; the base then raises the standard
                // NotSupportedException for InstanceDescriptor.
                if (result == null) // Default if nothing previously found
                {
                    result = base.ConvertTo(context, culture, value, destinationType);
                }
            }
            else
            {
                result = base.ConvertTo(context, culture, value, destinationType);
            }
            return result;
        }
        #endregion

        #region Standard Values
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <returns>true if this converter supports a standard set of values that can be picked from a list, otherwise false.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Together with the exclusive flag below, the property grid shows a drop-down of the
            // static values.
            return true;
        }

        /// <summary>
        /// Returns whether the collection of standard values is an exclusive list, using the specified context.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <returns>true if the property returned from GetStandardValues is exclusive; otherwise, false.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive: only listed values can be picked, and typed text must parse to one of
            // them.
            return true;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this <see cref="EnumObjectConverter"/> is designed for 
        /// when provided with a format context.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context that can be used 
        /// to extract additional information about the environment from which this converter is invoked. 
        /// This parameter or properties of this parameter can be null.</param>
        /// <returns>A TypeConverter.StandardValuesCollection that holds a standard set of valid values, or null 
        /// if the data type does not support a standard set of values.</returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The lookup runs once per converter instance; later calls return the same collection.
            if (_values == null)
            {
                _values = new StandardValuesCollection(EnumObject.GetValues(this.GetUnderlyingType(context)));
            }
            return _values;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Returns the underlying type for the values allowed in this converter.
        /// </summary>
        /// <param name="context"><see cref="ITypeDescriptorContext"/> whose container we could get settings from if needed.</param>
        /// <returns>The type for the values allowed in this converter.</returns>
        protected abstract Type GetTargetType(ITypeDescriptorContext context);
        
        /// <summary>
        /// Determines if an <see cref="EnumObject"/> with a given value exists in the given type.
        /// </summary>
        /// <param name="context"><see cref="ITypeDescriptorContext"/> whose container we could get settings from if needed.</param>
        /// <param name="type">The type in which to look for an <see cref="EnumObject"/> with a given value.</param>
        /// <param name="value">The value to look for.</param>
        /// <returns>True if an <see cref="EnumObject"/> with a given value is found; otherwise a false is returned.</returns>
        protected static bool HasEnumObjectValue(ITypeDescriptorContext context, Type type, object value)
        {
            // A null type or null value returns false instead of throwing.
            bool hasEnumObjectValue = false;
            
            if (type != null && value != null)
            {
                MemberInfo[] memberInfos = EnumObjectConverter.GetEnumObjectMembers(context, type);
                foreach (MemberInfo mi in memberInfos)
                {
                    object eTest = GetValueFromMemberInfo(mi);
                    // value.Equals is called, not eTest.Equals, so a null member value is compared
                    // safely.
                    if (value.Equals(eTest))
                    {
                        hasEnumObjectValue = true;  // stop looking if we have a match
                        break;
                    }
                }
            }
            return hasEnumObjectValue;
        }

        /// <summary>
        /// Retrives the member of the given type that represents the given value.
        /// </summary>
        /// <param name="context"><see cref="ITypeDescriptorContext"/> whose container we could get settings from if needed.</param>
        /// <param name="type">The type to look into.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>The member that represents the given value if found, otherwise null.</returns>
        protected static MemberInfo GetEnumObjectMember(ITypeDescriptorContext context, Type type, object value)
        {
            // Returns null for a null type, a null value, or when no static member holds an equal
            // value.
            MemberInfo memberInfo = null;

            if (type != null && value != null)
            {
                MemberInfo[] memberInfos = EnumObjectConverter.GetEnumObjectMembers(context, type);
                foreach (MemberInfo mi in memberInfos)
                {
                    object eTest = GetValueFromMemberInfo(mi);
                    if (value.Equals(eTest))
                    {
                        memberInfo = mi;
                        break;
                    }
                }
            }
            return memberInfo;
        }

        /// <summary>
        /// Provides reflected details for all members of the given type that are in the <see cref="EnumObject"/> collection.
        /// </summary>
        /// <param name="context"><see cref="ITypeDescriptorContext"/> whose container we could get settings from if needed.</param>
        /// <param name="type">The type to fetch the Enum Object Member Info from.</param>
        /// <returns>An array of <see cref="MemberInfo"/> for the members of the given type that hold <see cref="EnumObject"/> values.</returns>
        private static MemberInfo[] GetEnumObjectMembers(ITypeDescriptorContext context, Type type)
        {
            ArrayList arrayList = new ArrayList();
            // Properties are scanned before fields, so when both hold an equal value the lookups
            // return the property first.
            PropertyInfo[] propertyInfos = type.GetProperties(EnumObjectConverter.EnumObjectBindingFlags);
            foreach (PropertyInfo pi in propertyInfos)
            {
                // Every public static property getter and field is read on each lookup.
                object eTest = pi.GetValue(null, null);
                // Keeps only members holding an EnumObject whose underlying type accepts the
                // requested type.
                if (EnumObjectConverter.IsEnumObjectValue(type, eTest))
                    arrayList.Add(pi);
            }
            FieldInfo[] fieldInfos = type.GetFields(EnumObjectConverter.EnumObjectBindingFlags);
            foreach (FieldInfo fi in fieldInfos)
            {
                object eTest = fi.GetValue(null);
                if (EnumObjectConverter.IsEnumObjectValue(type, eTest))
                    arrayList.Add(fi);
            }

            // Always returns an array, possibly empty, so callers can loop without a null check.
            return (arrayList.Count > 0) ? (MemberInfo[])arrayList.ToArray(typeof(MemberInfo)) : new MemberInfo[] { };
        }

        /// <summary>
        /// Returns true if the given instance is an <see cref="EnumObject"/> of the same type.
        /// </summary>
        /// <param name="underlyingType">The underlying type of the <see cref="EnumObject"/> we expect.</param>
        /// <param name="instance">The instance that might be an applicable <see cref="EnumObject"/>.</param>
        /// <returns>True if the underlying type is of the same type and it's an <see cref="EnumObject"/>.</returns>
        private static bool IsEnumObjectValue(Type underlyingType, object instance)
        {
            bool isEnumObjectValue = false;
            if (instance != null && typeof(EnumObject).IsInstanceOfType(instance))
            {
                EnumObject enumObject = (EnumObject)instance;
                // Passes when the member's UnderlyingType is the requested type or one of its
                // bases, so a member typed for a base EnumObject counts for derived types.
                if (enumObject.UnderlyingType != null && enumObject.UnderlyingType.IsAssignableFrom(underlyingType))
                {
                    isEnumObjectValue = true;
                }
            }
            return isEnumObjectValue;
        }

        /// <summary>
        /// Reads a static field or a non-indexed static property; any other kind of member yields
        /// null.
        /// </summary>
        private static object GetValueFromMemberInfo(MemberInfo mi)
        {
            object obj = null;
            if (mi is FieldInfo)
            {
                obj = ((FieldInfo)mi).GetValue(null);
            }
            else if (mi is PropertyInfo)
            {
                obj = ((PropertyInfo)mi).GetValue(null, null);
            }
            return obj;
        }

        /// <summary>
        /// Returns the underlying type of the EnumObject this converter controls.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <returns>The Type of the underlying value of the element this converter controls.</returns>
        private Type GetUnderlyingType(ITypeDescriptorContext context)
        {
            Type type = this.GetTargetType(context);
            return type;
        }
		#endregion
	}
}
