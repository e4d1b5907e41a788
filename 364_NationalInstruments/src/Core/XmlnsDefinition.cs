namespace NationalInstruments.Core
{
    /// <summary>
    /// Maps an XML namespace to a CLR namespace of an assembly.
    /// </summary>
    public sealed class XmlnsDefinition
    {
        public XmlnsDefinition(string xmlNamespace, string clrNamespace, string assemblyName)
        {
            XmlNamespace = xmlNamespace;
            ClrNamespace = clrNamespace;
            AssemblyName = assemblyName;
        }

        public string XmlNamespace { get; }

        public string ClrNamespace { get; }

        public string AssemblyName { get; }
    }
}
