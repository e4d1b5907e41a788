using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Metadata about a particular Kind.
    /// </summary>
    [StableApi]
    [DebuggerDisplay("Name = {Name.LocalName} BaseKind = {BaseKind.Name.LocalName}")]
    public sealed class KindInfo : IQueryService
    {
        /// <summary>
        /// Sentinel kind with no base and no services; sealed so nothing can derive from it, and
        /// IsKind always returns false for it.
        /// </summary>
        internal static KindInfo DegenerateKind { get; } =
            new KindInfo(
                XName.Get("NULL", SystemModelSerializationNamespace.NamespaceName),
                KindAttribute.IsSealed);
        /// <summary>
        /// Filled only by DeriveKind, which also sets BaseKind on the child so both links stay in
        /// step.
        /// </summary>
        private readonly List<KindInfo> _derivedKinds = new List<KindInfo>();
        private readonly KindAttribute _attribute;
        private readonly IKindServiceRegistry _services;

        /// <summary>
        /// Initializes a new instance of the <see cref="KindInfo" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="attribute">An indicator of some behavors of the kind.</param>
        /// <param name="services">Allows this kind to be queried for services.</param>
        internal KindInfo(
            XName name,
            KindAttribute attribute,
            IKindServiceRegistry services) : this(name, attribute)
        {
            if (services == null)
            {
                throw new ArgumentNullException(nameof(services));
            }

            _services = services;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KindInfo" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="attribute">An indicator of some behavors of the kind.</param>
        private KindInfo(XName name, KindAttribute attribute)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            // Interned through KindName.Get, so kinds with the same XName share one name instance
            // and compare by reference.
            Name = KindName.Get(name.LocalName, name.NamespaceName);
            _attribute = attribute;
        }

        /// <summary>
        /// Gets the full name of this kind.
        /// </summary>
        public KindName Name { get; }
        /// <summary>
        /// Gets the base kind of this instance.
        /// </summary>
        public KindInfo BaseKind { get; private set; }
        /// <summary>
        /// Gets the derived kinds of this instance.
        /// </summary>
        public IEnumerable<KindInfo> DerivedKinds => _derivedKinds;
        /// <summary>
        /// Gets a value indicating whether this kind is abstract.
        /// </summary>
        public bool IsAbstract => _attribute == KindAttribute.IsAbstract;

        /// <summary>
        /// Gets a value indicating whether this kind is sealed.
        /// </summary>
        public bool IsSealed => _attribute == KindAttribute.IsSealed;

        /// <summary>
        /// Gets a value that indicates whether this is a degenerate kind.
        /// </summary>
        public bool IsDegenerate => this == DegenerateKind;

        /// <summary>
        /// Determines if the specified kind is a kind of this instance or one of its base.
        /// </summary>
        /// <param name="kind">The kind to compare against.</param>
        /// <returns>True if the kind is a subtype of this kind, false otherwise.</returns>
        public bool IsKind(KindInfo kind)
        {
            if (kind == null)
            {
                throw new ArgumentNullException(nameof(kind));
            }

            return IsKind(kind.Name);
        }

        /// <summary>
        /// Determines if the specified kind is a kind of this instance or one of its base.
        /// </summary>
        /// <param name="kindName">The kind name or one of its derived kind names to compare against.</param>
        /// <returns>True if the kind is a subtype of this kind, false otherwise.</returns>
        public bool IsKind(KindName kindName)
        {
            if (kindName == null)
            {
                throw new ArgumentNullException(nameof(kindName));
            }

            // Checked first so the sentinel never matches anything, even its own name.
            if (IsDegenerate)
            {
                return false;
            }

            // Walks up the base chain; for A derived from Kind, A.IsKind(Kind.Name) is true but
            // Kind.IsKind(A.Name) is false.
            for (KindInfo kindInfo = this; kindInfo != null; kindInfo = kindInfo.BaseKind)
            {
                if (kindInfo.Name == kindName)
                {
                    return true;
                }
            }

            return false;
        }

        internal KindInfo DeriveKind(KindInfo derived)
        {
            if (derived == null)
            {
                throw new ArgumentNullException(nameof(derived));
            }

            // A kind gets exactly one base, set once; this also guards against linking it twice.
            if (derived.BaseKind != null)
            {
                throw new ArgumentException("Kind is already derived.", nameof(derived));
            }

            if (derived.IsDegenerate)
            {
                throw new ArgumentException("Degenerate kind cannot derive.", nameof(derived));
            }

            if (IsSealed)
            {
                throw new InvalidOperationException("Sealed kind cannot be derived from.");
            }

            derived.BaseKind = this;
            _derivedKinds.Add(derived);

            return derived;
        }

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>()
            where T : class
        {
            // A kind with no service registry, such as the degenerate kind, returns an empty
            // result instead of throwing.
            var baseServices = _services?.QueryService<T>(this) ?? Enumerable.Empty<T>();
            return new QueryResult<T>(baseServices);
        }

        /// <inheritdoc />
	    public QueryResult<T> QueryDoubleDispatchService<T>(KindInfo secondaryKind) where T : class
        {
            var baseServices = _services?.QueryDoubleDispatchService<T>(this, secondaryKind) ?? Enumerable.Empty<T>();
		    return new QueryResult<T>(baseServices);
	    }

        /// <summary>
        /// Gets the <paramref name="kind"/> variable and all kinds that derive from it in depth-first order.
        /// </summary>
        /// <param name="kind">The base kind instance.</param>
        /// <returns>The all the kinds that derive from the base kind.</returns>
        public static IEnumerable<KindInfo> SelfAndDerivedKinds(KindInfo kind)
        {
            // Using a stack gives depth-first order; siblings come out in reverse of the order
            // they were pushed.
            Stack<KindInfo> pendingKinds = new Stack<KindInfo>();
            pendingKinds.Push(kind);
            while (pendingKinds.Count > 0)
            {
                KindInfo innerKind = pendingKinds.Pop();
                yield return innerKind;
                pendingKinds.PushRange(innerKind.DerivedKinds);
            }
        }
    }
}
