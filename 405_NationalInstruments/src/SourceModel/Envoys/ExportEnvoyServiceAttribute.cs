using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Exports an envoy service class under its own type; <see cref="OverrideExisting"/> tells that the service takes the
    /// place of a service of the same type an envoy already has (the services themselves are attached to envoys by
    /// their factories, <see cref="ExportEnvoyServiceFactoryAttribute"/>).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportEnvoyServiceAttribute : ExportAttribute
    {
        /// <summary>
        /// Exports the service under its type.
        /// </summary>
        /// <param name="serviceType">The type of the service.</param>
        public ExportEnvoyServiceAttribute(Type serviceType)
            : base(serviceType)
        {
            ServiceType = serviceType;
        }

        /// <summary>Gets the type of the service.</summary>
        public Type ServiceType { get; }

        /// <summary>Gets or sets whether the service takes the place of an existing service of its type.</summary>
        public bool OverrideExisting { get; set; }
    }
}
