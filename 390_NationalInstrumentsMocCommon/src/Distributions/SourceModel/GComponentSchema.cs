namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// The XML namespace of the component and distribution model (the GComponent schema that
    /// <c>ComponentDefinition.SchemaUri</c> names), under the names the files read it by. Written new (declared in no
    /// part); the files that named it DistributionDataNamespaces.GCompSchema, ComponentXmlConstants.XmlNamespace and
    /// GComponentSchemaDefinitions.GComponentNamespace (declared nowhere either) are pointed here.
    /// </summary>
    public static class GComponentSchema
    {
        /// <summary>The schema's namespace.</summary>
        public const string NamespaceName = "http://www.ni.com/GComponent.xsd";

        /// <summary>The namespace of the model's elements.</summary>
        public const string ModelNamespace = NamespaceName;

        /// <summary>The namespace of the model's XML.</summary>
        public const string XmlNamespace = NamespaceName;

        /// <summary>The schema's target namespace.</summary>
        public const string XmlTargetNamespace = NamespaceName;
    }
}
