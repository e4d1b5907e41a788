using System;
using System.Reflection;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides the attributes (display name, category, editor) of the properties shown in the property panel.
    /// </summary>
    public interface IPropertyMetadataProvider
    {
        /// <summary>
        /// Gets the attribute of a type on a member, or null.
        /// </summary>
        /// <param name="owningType">The type that owns the member.</param>
        /// <param name="element">The member.</param>
        /// <param name="attributeType">The attribute type.</param>
        /// <returns>The attribute, or null.</returns>
        Attribute GetCustomAttribute(Type owningType, MemberInfo element, Type attributeType);

        /// <summary>
        /// Gets the attributes of a type on a member.
        /// </summary>
        /// <param name="owningType">The type that owns the member.</param>
        /// <param name="element">The member.</param>
        /// <param name="attributeType">The attribute type.</param>
        /// <returns>The attributes.</returns>
        Attribute[] GetCustomAttributes(Type owningType, MemberInfo element, Type attributeType);
    }
}
