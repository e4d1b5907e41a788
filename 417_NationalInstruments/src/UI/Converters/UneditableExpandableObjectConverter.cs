using System;
using System.ComponentModel;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Extends <see cref="UneditableConverter"/> to expand the object's properties like <see cref="ExpandableObjectConverter"/>,
    /// while disallowing editing of the object using the ellipsis value editor.
    /// </summary>
    class UneditableExpandableObjectConverter : UneditableConverter
    {
        #region Methods

        /// <summary>
        /// Retrieves a set of properties
        /// </summary>
        /// <returns>The set of properties described by <see cref="TypeDescriptor.GetProperties(Object value,Attribute[] attributes)"/></returns>
        /// <seealso cref="TypeDescriptor.GetProperties(Object value,Attribute[] attributes)"/>
        /// <param name="context">The context of the conversion</param>
        /// <param name="value">The object whose properties are desired</param>
        /// <param name="filter">An attribute filter to limit the properties retrieved</param>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] filter)
        {
            // Ignores the context and lists the value's own properties through TypeDescriptor, as
            // ExpandableObjectConverter does; the filter narrows the list by attribute.
            return TypeDescriptor.GetProperties(value, filter);
        }

        /// <summary>
        /// Specifies whether this object supports properties using the default invocation.
        /// </summary>
        /// <returns>Always returns true</returns>
        /// <seealso cref="TypeConverter.GetPropertiesSupported"/>
        /// <param name="context">The context of the conversion</param>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // The property grid shows the expand arrow and calls GetProperties only when this
            // returns true.
            return true;
        }

        #endregion
    }
}
