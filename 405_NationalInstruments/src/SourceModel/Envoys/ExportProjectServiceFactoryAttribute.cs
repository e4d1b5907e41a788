using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A callback interface <see cref="IProjectServiceFactory"/> instance.
    /// </summary>
    /// <remarks>
    /// The factory is exported as an <see cref="IEnvoyServiceFactory"/>, as the generated composition cache of this
    /// assembly exports every project service factory: envoys bind project services with their envoy services.
    /// </remarks>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class ExportProjectServiceFactoryAttribute : ExportAttribute
    {
        /// <summary>
        /// Stays null for the parameterless constructor, which then exports an empty
        /// ProvidedInterface.
        /// </summary>
        private readonly ProvidedInterfaceParser _parser;

        /// <summary>
        /// The default constructor which will export the IProjectServiceFactory
        /// </summary>
        public ExportProjectServiceFactoryAttribute()
            : base(typeof(IEnvoyServiceFactory))
        {
            _parser = null;
        }

        /// <summary>
        /// Constructor which takes an enum type parameter containing a list of interfaces to be provided by an envoy,
        /// and will export the IProjectServiceFactory.
        /// </summary>
        /// <param name="providedInterface">The enum defining the list of interfaces to be provided by an envoy</param>
        public ExportProjectServiceFactoryAttribute(Type providedInterface)
            : base(typeof(IEnvoyServiceFactory))
        {
            // providedInterface is described as an enum type listing the interfaces an envoy
            // provides.
            _parser = new ProvidedInterfaceParser(providedInterface);
        }

        /// <summary>
        /// String value used to provide the binding criteria
        /// </summary>
        /// <remarks>
        /// In the case of the SourceModel all ProjectServices must be exported as IProjectServiceFactory, however the
        /// type of the service being exported can be inspeced through the associated metadata view
        /// <see cref="IProjectServiceMetadataView"/>.  A string in the form of:
        /// "TypeOne|TypeTwo" should be provided.  Duplicates will be elminated.  Generally speaking, Names should be
        /// qualified per hardened workspace requirements as well as helping to prevent collisions. 
        /// </remarks>
        public string ProvidedInterface
        {
            // MEF reads this public property as metadata under the name ProvidedInterface.
            get
            {
                if (_parser != null)
                    return _parser.ToString();
                return string.Empty;
            }
        }
    }
}
