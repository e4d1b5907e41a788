using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Exports an <see cref="IEnvoyServiceFactory"/> whose services provide the given interface; the interface name is the
    /// ProvidedInterface metadata that envoys query services by.
    /// </summary>
    [MetadataAttribute]
    // Multiple, so that its ProvidedInterface metadata joins that of the ProvidedInterface attributes beside it (MEF
    // refuses a name given by a single-use and a multiple-use metadata attribute).
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class ExportEnvoyServiceFactoryAttribute : ExportAttribute
    {
        private readonly ProvidedInterfaceParser _parser;

        /// <summary>
        /// Exports the factory for services that provide no particular interface.
        /// </summary>
        public ExportEnvoyServiceFactoryAttribute()
            : base(typeof(IEnvoyServiceFactory))
        {
        }

        /// <summary>
        /// Exports the factory for services providing <paramref name="providedInterface"/>.
        /// </summary>
        /// <param name="providedInterface">The interface the created services provide.</param>
        public ExportEnvoyServiceFactoryAttribute(Type providedInterface)
            : base(typeof(IEnvoyServiceFactory))
        {
            _parser = new ProvidedInterfaceParser(providedInterface);
        }

        /// <summary>
        /// Gets the provided interfaces as a "TypeOne|TypeTwo" string.
        /// </summary>
        public string ProvidedInterface => _parser?.ToString() ?? string.Empty;
    }
}
