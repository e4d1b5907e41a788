using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Exports a property validator with an IPropertyValidator contract type
    /// </summary>
    [MetadataAttribute]
    [AttributeUsageAttribute(AttributeTargets.Class)]
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    public class ExportPropertyValidatorAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportPropertyValidatorAttribute"/> class.
        /// </summary>
        /// <param name="elementName">The name of the element type to validate.</param>
        /// <param name="elementNamespace">The namespace of the element type to validate.</param>
        public ExportPropertyValidatorAttribute(string elementName, string elementNamespace)
            : base(typeof(IPropertyValidator))
        {
            // ElementName and ElementNamespace are exposed as MEF export metadata, so importers
            // can choose a validator by element type without creating it.
            this.ElementName = elementName;
            this.ElementNamespace = elementNamespace;
        }

        /// <summary>
        /// Gets the name of the element type to validate.
        /// </summary>
        public string ElementName { get; private set; }

        /// <summary>
        /// Gets the namespace of the element type to validate.
        /// </summary>
        public string ElementNamespace { get; private set; }
    }
}
