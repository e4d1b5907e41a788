using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Abstract service to lookup a service via the source model service registry
    /// fallbacks are resolved via <see cref="KindInfo.BaseKind"/>.
    /// </summary>
    public abstract class KindServiceLookup : IKindServiceRegistry
    {
        /// <summary>
        /// Gets a service by kind with no context information
        /// </summary>
        /// <typeparam name="T">Type of service</typeparam>
        /// <param name="kind">KindInfo to resolve service for</param>
        /// <returns>Enumerable of services found, in the order of the fallbacks</returns>
        public IEnumerable<T> QueryService<T>(KindInfo kind) where T : class
        {
            // Results from the kind itself come first, then each base kind in turn, so callers
            // taking the first match get the most specific service.
            return KindAndAncestorKinds(kind).SelectMany(x => QueryLocalService<T>(x));
        }

        /// <summary>
        /// Gets a service by kind with context information
        /// </summary>
        /// <typeparam name="T">Type of service</typeparam>
        /// <param name="primaryKind">Primary KindInfo to resolve service for</param>
        /// <param name="secondaryKind">Secondary KindInfo to resolve service for</param>
        /// <returns>Enumerable of services found, in the order of the fallbacks</returns>
        public IEnumerable<T> QueryDoubleDispatchService<T>(KindInfo primaryKind, KindInfo secondaryKind) where T : class
        {
            // The primary kind drives the outer loop, so every secondary fallback is tried for the
            // exact primary kind before moving to its base. For primary A:B and secondary X:Y the
            // order is (A,X), (A,Y), (B,X), (B,Y).
            return KindAndAncestorKinds(primaryKind).SelectMany(x =>
                KindAndAncestorKinds(secondaryKind).SelectMany(y =>
                    QueryLocalService<T>(x, y)));
        }

        /// <summary>
        /// Lazy iterator: a null kind yields nothing, so queries on null return an empty sequence.
        /// A cycle in BaseKind would loop forever.
        /// </summary>
        static IEnumerable<KindInfo> KindAndAncestorKinds(KindInfo kind)
        {
            while (kind != null)
            {
                yield return kind;
                kind = kind.BaseKind;
            }
        }

        /// <summary>
        /// Query for a service with one <see cref="KindInfo"/>
        /// </summary>
        /// <typeparam name="T">Type of service</typeparam>
        /// <param name="kind">KindInfo to resolve service for</param>
        /// <returns>Enumerable of services found locally</returns>
        protected abstract IEnumerable<T> QueryLocalService<T>(KindInfo kind) where T : class;

        /// <summary>
        /// Query for a service with context <see cref="KindInfo"/>
        /// </summary>
        /// <typeparam name="T">Type of service</typeparam>
        /// <param name="primary">Primary KindInfo to resolve service for</param>
        /// <param name="secondary">Secondary KindInfo to resolve service for</param>
        /// <returns>Enumerable of services found locally</returns>
        protected abstract IEnumerable<T> QueryLocalService<T>(KindInfo primary, KindInfo secondary) where T : class;
    }
}
