namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the XML namespaces of the models' files, with the members the tree's built
    // parts name.

    /// <summary>
    /// The XML namespaces of the models' elements.
    /// </summary>
    public static class XmlNamespaces
    {
        /// <summary>The namespace of the model's common layer (NationalInstruments.MocCommon).</summary>
        public const string MocCommon = "http://www.ni.com/MocCommon";
    }
}
