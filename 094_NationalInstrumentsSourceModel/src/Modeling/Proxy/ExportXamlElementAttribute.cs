using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Exports a XamlType with a XamlElement contract type
    /// </summary>
    [MetadataAttribute]
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [AttributeUsageAttribute(AttributeTargets.Class)]
    public class ExportXamlElementAttribute : ExportAttribute
    {
        /// <summary>
        /// Gets the name of the Xaml type of this element
        /// </summary>
        public string XamlTypeName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportXamlElementAttribute"/> class.
        /// </summary>
        /// <param name="xamlTypeName">The name of the type to expose</param>
        public ExportXamlElementAttribute(string xamlTypeName)
            : base(typeof(XamlElement))
        {
            // XamlTypeName becomes export metadata under the XamlElement contract, so element
            // types can be looked up by name before they are instantiated.
            this.XamlTypeName = xamlTypeName;
        }
    }
}
