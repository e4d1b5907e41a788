using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Adds an interface to those a service factory's services provide (ProvidedInterface metadata).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class ProvidedInterfaceAttribute : Attribute
    {
        private readonly ProvidedInterfaceParser _parser;

        /// <summary>
        /// Adds <paramref name="providedInterface"/> to the provided interfaces.
        /// </summary>
        /// <param name="providedInterface">The interface the created services provide.</param>
        public ProvidedInterfaceAttribute(Type providedInterface)
        {
            _parser = new ProvidedInterfaceParser(providedInterface);
        }

        /// <summary>
        /// Gets the provided interfaces as a "TypeOne|TypeTwo" string.
        /// </summary>
        public string ProvidedInterface => _parser.ToString();
    }
}
