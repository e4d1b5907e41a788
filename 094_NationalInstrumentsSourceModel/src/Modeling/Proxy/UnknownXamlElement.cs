using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Represents an element in the xaml that was not found within the assemblies loaded by 
    /// bridge
    /// </summary>
    [ExportXamlElement("NationalInstruments.SourceModel.Modeling.Proxy.UnknownControl")]
    public class UnknownXamlElement : XamlElement
    {
        private string _typeName;
        
        internal override string ElementName 
        {
            get
            {
                return _typeName;
            }
            set
            {
                _typeName = value;
            }
        }

        internal string ElementNamespace { get; set; }
        
        /// <summary>
        /// Gets the xaml type info which generated this XamlElement.  This is used in the case of unrecognized
        /// elements.  In that case, we return the original (unmapped) xaml type information
        /// </summary>
        public override XamlElementTypeInfo GetTypeInfo(XamlGeneratingHints hints)
        {
            XamlGeneratorOption option = XamlGeneratingHintsHelpers.OptionFromHints(hints);

            // XamlCode output reports the reflected type; any other option reports the
            // compile-time type. Both use the stored element name and namespace.
            Type type = option == XamlGeneratorOption.XamlCode ? ReflectedType : CompileTimeType;
            return new XamlElementTypeInfo(type, ElementName, ElementNamespace);
        }
    }
}
