using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Exports the factory of an <see cref="EnvoyIndexUpdateService"/>: an envoy service factory that provides the
    /// service's type and binds to the project's settings envoy, where the project's envoy index lives.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class ExportEnvoyIndexUpdateServiceFactoryAttribute : ExportAttribute
    {
        /// <summary>The model definition type of the project's settings envoy.</summary>
        public const string ProjectSettingsModelDefinitionType = "ProjectSettings";

        private readonly ProvidedInterfaceParser _parser;

        /// <summary>
        /// Exports an index update service factory.
        /// </summary>
        /// <param name="serviceType">The type of the index update service it makes.</param>
        public ExportEnvoyIndexUpdateServiceFactoryAttribute(Type serviceType)
            : base(typeof(IEnvoyServiceFactory))
        {
            _parser = new ProvidedInterfaceParser(serviceType);
        }

        /// <summary>Gets the provided service type.</summary>
        public string ProvidedInterface => _parser.ToString();

        /// <summary>Gets the model definition type the factory binds to.</summary>
        public string BindsToModelDefinitionType => ProjectSettingsModelDefinitionType;
    }
}
