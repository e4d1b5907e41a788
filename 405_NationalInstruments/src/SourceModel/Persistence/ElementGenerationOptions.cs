using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// How elements are generated to XML: why.
    /// </summary>
    public class ElementGenerationOptions : IParsableGenerationOptions
    {
        /// <summary>
        /// Creates the options.
        /// </summary>
        /// <param name="reason">Why the elements are generated.</param>
        public ElementGenerationOptions(GenerationReason reason)
        {
            GenerationReason = reason;
        }

        /// <summary>Gets why the elements are generated.</summary>
        public GenerationReason GenerationReason { get; }

        private readonly List<object> _services = new List<object>();

        /// <summary>
        /// Attaches a service that the generated elements may query (how they are written, e.g. for a checksum).
        /// </summary>
        /// <param name="service">The service.</param>
        public void AttachService(object service)
        {
            _services.Add(service);
        }

        /// <summary>
        /// Gets the attached services of a type.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>The services.</returns>
        public QueryResult<T> QueryService<T>() where T : class
        {
            return new QueryResult<T>((IReadOnlyList<T>)_services.OfType<T>().ToList());
        }
    }
}
