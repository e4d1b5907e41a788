using System;
using System.Reflection;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Represents a member of a generated type. This could be IFieldInfo, IEventInfo, IMethodInfo and IPropertyInfo
    /// </summary>
    public interface IMemberInfo
    {
        /// <summary>
        /// Returns the type object for the type that declares the member. For generated type members;
        /// If the member is declared in a nested class, this property returns the type that encloses the nested type definition,
        /// not the nested type itself. If the member is declared in a compiled class, this property returns the same value as
        /// the ReflectedType property.
        /// </summary>
        IDataType DeclaringType { get; }

        /// <summary>
        /// Returns the member types of the member
        /// </summary>
        MemberTypes MemberType { get; }

        /// <summary>
        /// Returns the name of this member
        /// </summary>
        string MemberName { get; }

        /// <summary>
        /// Returns the class object that was used to obtain this instance of MemberInfo.
        /// </summary>
        IDataType ReflectedType { get; }

        /// <summary>
        /// Returns an array of all of the custom attributes defined on this member, excluding named attributes,
        /// or an array with zero (0) elements if no attributes are defined.
        /// </summary>
        /// <param name="inherit">
        /// true to search this member's inheritance chain to find the attributes;
        /// otherwise, false. You can ignore this parameter/option for generated types.
        /// </param>
        /// <returns>
        /// An array of Objects containing all the custom attributes defined for this type.
        /// </returns>
        object[] GetCustomAttributes(bool inherit);

        /// <summary>
        /// Returns an array of all of the custom attributes defined on this member, excluding named attributes,
        /// or an array with zero (0) elements if no attributes are defined.
        /// </summary>
        /// <param name="attributeType">The generated type for the attribute</param>
        /// <param name="inherit">
        /// true to search this member's inheritance chain to find the attributes;
        /// otherwise, false. You can ignore this parameter/option for generated types.
        /// </param>
        /// <returns>
        /// Returns all the custom attributes defined for this type
        /// .
        /// </returns>
        object[] GetCustomAttributes(Type attributeType, bool inherit);

        /// <summary>
        /// Indicates whether one or more instance of attributeType is defined on this member.
        /// </summary>
        /// <param name="attributeType">The type of the custom attribute</param>
        /// <param name="inherit">
        /// true to search this member's inheritance chain to find the attributes;
        /// otherwise, false. You can ignore this parameter/option for generated types.
        /// </param>
        /// <returns>
        /// Return true if the attribute of the given type is defined for
        /// this member. Otherwise false will be returned.
        /// </returns>
        bool IsDefined(Type attributeType, bool inherit);
    }
}
