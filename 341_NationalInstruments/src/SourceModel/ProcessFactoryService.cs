using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An <see cref="IProcessFactoryService"/> factory for creating process factories.
    /// </summary>
    public class ProcessFactoryService : IProcessFactoryService
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessFactoryService"/> class,
        /// returning the specified <see cref="KindInfo"/>.
        /// </summary>
        /// <param name="adoptableKind">The only <see cref="KindInfo"/>
        /// that the process factory may adopt.
        /// </param>
        public ProcessFactoryService(KindInfo adoptableKind)
            : this(Cardinality.Many, new List<KindInfo>() { adoptableKind })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessFactoryService"/> class
        /// with cardinality Many, using the specified collection of
        /// <see cref="KindInfo"/>.
        /// </summary>
        /// <param name="adoptableKinds">The collection of adoptable <see cref="KindInfo"/>.</param>
        public ProcessFactoryService(IEnumerable<KindInfo> adoptableKinds)
            : this(Cardinality.Many, adoptableKinds)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessFactoryService"/> class
        /// using the specified cardinality, and returning the specified collection of
        /// <see cref="KindInfo"/>.
        /// </summary>
        /// <param name="cardinality">The adoption cardinality for the <see cref="IProcessFactory"/>.</param>
        /// <param name="adoptableKinds">The adoptable <see cref="KindInfo"/>.</param>
        public ProcessFactoryService(Cardinality cardinality, IEnumerable<KindInfo> adoptableKinds)
            : this(null, cardinality, adoptableKinds)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessFactoryService"/> class
        /// using the specified filter and adoptable <see cref="KindInfo"/>.
        /// </summary>
        /// <param name="filter">The <see cref="IProcessFactoryFilter"/> for this factory.</param>
        /// <param name="adoptableKinds">The adoptable <see cref="KindInfo"/>.</param>
        public ProcessFactoryService(IProcessFactoryFilter filter, IEnumerable<KindInfo> adoptableKinds)
            : this(filter, Cardinality.Many, adoptableKinds)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessFactoryService"/> class
        /// using the specified <see cref="IProcessFactoryFilter"/> and adoptable <see cref="KindInfo" />.
        /// </summary>
        /// <param name="filter">The <see cref="IProcessFactoryFilter"/> for this factory.</param>
        /// <param name="cardinality">The adoption cardinality for the <see cref="IProcessFactory"/>.</param>
        /// <param name="adoptableKinds">The adoptable <see cref="KindInfo"/>.</param>
        public ProcessFactoryService(IProcessFactoryFilter filter, Cardinality cardinality, IEnumerable<KindInfo> adoptableKinds)
        {
            // Copied into a set so duplicate kinds collapse and later changes to the caller's
            // collection have no effect. A null collection throws here.
            _adoptableKinds = adoptableKinds.ToHashSet();
            Cardinality = cardinality;
            // A null filter leaves _filters null; Filters then reports an empty sequence.
            if (filter != null)
            {
                _filters = new List<IProcessFactoryFilter>() { filter };
            }
        }
        #endregion

        #region Private variables
        private HashSet<KindInfo> _adoptableKinds;
        private List<IProcessFactoryFilter> _filters;
        #endregion

        #region IProcessFactoryService Members

        /// <inheritdoc />
        public IEnumerable<IProcessFactoryFilter> Filters => _filters ?? Enumerable.Empty<IProcessFactoryFilter>();

        /// <inheritdoc />
        public IEnumerable<KindInfo> GetAdoptableKinds(IProcess process) => _adoptableKinds ?? Enumerable.Empty<KindInfo>();

        /// <inheritdoc />
        public Cardinality Cardinality { get; private set; }

        /// <inheritdoc/>
        public void AddFilter(IProcessFactoryFilter filter)
        {
            // Created lazily because the filter constructor argument is optional.
            if (_filters is null)
            {
                _filters = new List<IProcessFactoryFilter>();
            }
            _filters.Add(filter);
        }

        /// <inheritdoc/>
        public void AddAdoptableKind(KindInfo kind)
        {
            // The set can only be null if construction failed part way, but the guard keeps this
            // method usable on its own.
            if (_adoptableKinds is null)
            {
                _adoptableKinds = new HashSet<KindInfo>();
            }
            _adoptableKinds.Add(kind);
        }
        #endregion
    }
}
