using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How an element is created: the host it belongs to, whether it is made by the parser, and the objects handed to
    /// its factory (found through <see cref="QueryService{T}"/>).
    /// </summary>
    public class ElementCreateInfo : IElementCreateInfo
    {
        private readonly List<object> _services = new List<object>();

        /// <summary>
        /// Initializes a new create info for a new element that its owner makes (<see cref="NewOwner"/>: 351's in-place element
        /// structure makes its posers so, and they join it from their initialization).
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="newOwner">The element the new element is made for.</param>
        public ElementCreateInfo(ICompositionHost host, Element newOwner)
            : this(host)
        {
            NewOwner = newOwner;
        }

        /// <summary>
        /// Initializes a new create info.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="forParse">Whether the element is made by the parser.</param>
        /// <param name="services">The objects handed to the factory.</param>
        public ElementCreateInfo(ICompositionHost host, bool forParse = false, params object[] services)
        {
            Host = host;
            ForParse = forParse;
            _services.AddRange(services.Where(service => service != null));
        }

        /// <summary>
        /// Gets the create info of an element created new (not parsed), with no host: the form the model's code uses when
        /// it creates an element that a transaction then adds to a tree.
        /// </summary>
        public static IElementCreateInfo ForNew { get; } = new ElementCreateInfo(null);

        /// <summary>Gets the host.</summary>
        public ICompositionHost Host { get; }

        /// <inheritdoc />
        public bool ForParse { get; }

        /// <inheritdoc />
        public NationalInstruments.DynamicProperties.ParsableCreationReason CreationReason =>
            ForParse ? NationalInstruments.DynamicProperties.ParsableCreationReason.ForParse : NationalInstruments.DynamicProperties.ParsableCreationReason.ForNew;

        /// <inheritdoc />
        public Persistence.IFixupRegistrar FixupRegistrar => QueryService<Persistence.IFixupRegistrar>().FirstOrDefault();

        /// <summary>Gets the reader of the XML the element is parsed from: that of the parser among the services, or null.</summary>
        public System.Xml.XmlReader XmlReader => QueryService<Persistence.XmlModelParser>().FirstOrDefault()?.XmlReader;

        /// <summary>Gets or sets the element that is to own the new element, or null.</summary>
        public Element NewOwner { get; set; }

        /// <inheritdoc />
        public NationalInstruments.DynamicProperties.IParsableVersionInformation ParsableVersionInformation
            => QueryService<NationalInstruments.DynamicProperties.IParsableVersionInformation>().FirstOrDefault();

        /// <summary>Hands one more object to the factory (259's component helpers add their creation options).</summary>
        /// <param name="service">The object; null is ignored.</param>
        public void AttachService(object service)
        {
            if (service != null)
            {
                _services.Add(service);
            }
        }

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>() where T : class
        {
            var services = _services.OfType<T>().Cast<object>();
            if (Host is T host)
            {
                services = services.Concat(new object[] { host });
            }
            return new QueryResult<T>(services);
        }
    }
}
