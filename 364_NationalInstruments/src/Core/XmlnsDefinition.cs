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

        /// <summary>
        /// Creates the definition of an assembly's namespace; its name is the assembly's full name.
        /// </summary>
        public XmlnsDefinition(string xmlNamespace, string clrNamespace, System.Reflection.Assembly assembly)
            : this(xmlNamespace, clrNamespace, assembly.FullName)
        {
            Assembly = assembly;
        }

        /// <summary>
        /// Gets the assembly holding the namespace, when the definition was made from the assembly.
        /// </summary>
        public System.Reflection.Assembly Assembly { get; }
    }
}
