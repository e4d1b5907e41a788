using System;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Interface extending the ability to fetch custom attributes from an element.
    /// </summary>
    public interface IPropertyMetadataProvider
    {
        /// <summary>
        /// Fetches the custom attribute.
        /// </summary>
        /// <param name="owningType">
        /// The type which owns the element.
        /// </param>
        /// <param name="element">
        /// The element to check.
        /// </param>
        /// <param name="attributeType">
        /// The type of attribute required.
        /// </param>
        /// <returns>
        /// An attribute, or <c>null</c>.
        /// </returns>
        Attribute GetCustomAttribute(Type owningType, MemberInfo element, Type attributeType);

        /// <summary>
        /// Fetches the requested attributes from an element.
        /// </summary>
        /// <param name="owningType">
        /// The type which owns the element.
        /// </param>
        /// <param name="element">
        /// The element to check.
        /// </param>
        /// <param name="attributeType">
        /// The type of attribute required.
        /// </param>
        /// <returns>
        /// The attributes.
        /// </returns>
        Attribute[] GetCustomAttributes(Type owningType, MemberInfo element, Type attributeType);
    }
}
