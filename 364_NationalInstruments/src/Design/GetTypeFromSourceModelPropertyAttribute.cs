using System;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Specifies the property from which the model type of a source can be retrieved.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class GetTypeFromSourceModelPropertyAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetTypeFromSourceModelPropertyAttribute"/> class.
        /// </summary>
        /// <param name="propertyName">A property name.</param>
        public GetTypeFromSourceModelPropertyAttribute(string propertyName)
        {
            // The name is stored as given and is not checked against any property.
            PropertyName = propertyName;
        }

        /// <summary>
        /// Gets the property name.
        /// </summary>
        /// <value>A string property name.</value>
        public string PropertyName { get; private set; }
    }
}
