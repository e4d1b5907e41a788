using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Marks an editor or converter as able to handle a particular type of property. The type of
    /// property is specified by supportedPropertyType.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [MetadataAttribute]
    public class SupportedPropertyTypeAttribute : Attribute
    {
        private Type _supportedPropertyType;

        /// <summary>
        /// Creates a new SupportedPropertyTypeAttribute instance.
        /// </summary>
        /// <param name="supportedPropertyType">The type of property supported by an editor</param>
        public SupportedPropertyTypeAttribute(Type supportedPropertyType) : base()
        {
            // A null type is stored as given, without any check.
            _supportedPropertyType = supportedPropertyType;
        }

        /// <summary>
        /// Gets the property type supported by the annotated editor.
        /// </summary>
        public Type SupportedPropertyType => _supportedPropertyType;
    }
}
