using System.Collections.Generic;
using System.Linq;
using System.Collections.Immutable;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Creates instance of the IProcess.
    /// </summary>
    public class SlotFactoryService : IProcessFactoryService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SlotFactoryService"/> class.
        /// </summary>
        /// <param name="filters">The collection of filters provided for the creating process.</param>
        public SlotFactoryService(params IProcessFactoryFilter[] filters)
        {
            // Copies the params array, so a caller that changes its array afterwards does not
            // change this service's filters.
            _filters = new List<IProcessFactoryFilter>(filters);
        }

        /// <summary>
        /// Gets the filters associated with the adopting process.
        /// </summary>
        public IEnumerable<IProcessFactoryFilter> Filters => _filters;

        /// <summary>
        /// Gets the adoptable kinds for a specified process.
        /// </summary>
        /// <param name="process">The process.</param>
        /// <returns>The <see cref="IEnumerable{KindInfo}"/>that contains acceptable kind for adopting process.</returns>
        public virtual IEnumerable<KindInfo> GetAdoptableKinds(IProcess process)
        {
            IEnumerable<KindInfo> acceptableKinds;
            // A slot without the SlotAcceptableKinds property accepts nothing, so the caller gets
            // an empty sequence rather than null.
            if (!process.TryGetValue(Symbols.SlotAcceptableKinds, out acceptableKinds))
            {
                return Enumerable.Empty<KindInfo>();
            }
            return acceptableKinds;
        }

        /// <summary>
        /// Gets a value that indicates the cardinality of the adopting process.
        /// </summary>
        public virtual Cardinality Cardinality => Cardinality.One;

        private readonly List<IProcessFactoryFilter> _filters;
    }
}
