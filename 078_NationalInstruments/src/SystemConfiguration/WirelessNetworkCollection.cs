/*
 * Exposes a network adapter's discovered access points as a read-only collection whose items hold
 * only the adapter resource and an index. Nothing is cached: every AccessPoint property is fetched
 * from the resource by property ID and index when read, and Count is read again on each access.
 * Enumeration reads the count once, then builds items through the indexer, which rechecks bounds
 * against a fresh count. The mutating and lookup members of ICollection throw
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// View of the access point at one index. It copies no data, so its values are whatever the
    /// resource reports at read time.
    /// </summary>
    public sealed class AccessPoint
    {
        private readonly NetworkAdapterResource _resource;
        private readonly int _index;

        internal AccessPoint(NetworkAdapterResource networkAdapterResource, int index)
        {
            _resource = networkAdapterResource;
            _index = index;
        }

        /// <summary>
        /// Builds a new WirelessNetwork over the same resource and index on each access.
        /// </summary>
        public WirelessNetwork WirelessNetwork
        {
            get
            {
                return new WirelessNetwork(_resource, _index);
            }
        }

        public string Bssid
        {
            get
            {
                return _resource.GetStringProperty(219443200, _index);
            }
        }

        public int LinkQuality
        {
            get
            {
                return _resource.GetIntegerProperty(219353088, _index);
            }
        }

        public int ActualChannelNumber
        {
            get
            {
                return _resource.GetIntegerProperty(219357184, _index);
            }
        }

        /// <summary>
        /// The integer is cast without a range check, so a value LinkSpeed does not name passes
        /// through as an undefined enum value.
        /// </summary>
        public LinkSpeed LinkSpeed
        {
            get
            {
                return (LinkSpeed)_resource.GetIntegerProperty(219361280, _index);
            }
        }
    }

    public sealed class AccessPointCollection : ICollection<AccessPoint>
    {
        private readonly NetworkAdapterResource _resource;

        internal AccessPointCollection(NetworkAdapterResource networkAdapterResource)
        {
            _resource = networkAdapterResource;
        }

        public AccessPoint this[int index]
        {
            get
            {
                // Rejects negatives and anything at or past the current count. With Count 3,
                // indexes 0 to 2 pass and 3 throws IndexOutOfRangeException.
                if (index >= Count || index < 0)
                    throw ExceptionBuilder.IndexOutOfRange();

                return new AccessPoint(_resource, index);
            }
        }

        /// <summary>
        /// Read from NumberOfDiscoveredAccessPoints on every access rather than stored.
        /// </summary>
        public int Count
        {
            get
            {
                return _resource.NumberOfDiscoveredAccessPoints;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The limit is read once, but each item still passes the indexer's bounds check against
        /// the count at that moment.
        /// </summary>
        public IEnumerator<AccessPoint> GetEnumerator()
        {
            int max = Count;

            for (int i = 0; i < max; i++)
            {
                yield return this[i];
            }
        }

        /// <summary>
        /// Non-generic form of the loop above, with the same limit read once.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            int max = Count;

            for (int i = 0; i < max; i++)
            {
                yield return this[i];
            }
        }

        /// <summary>
        /// Mutation and lookup members are implemented explicitly, which hides them from the public
        /// surface, and each throws NotSupportedException.
        /// </summary>
        void ICollection<AccessPoint>.Add(AccessPoint item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<AccessPoint>.Clear()
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<AccessPoint>.Contains(AccessPoint item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<AccessPoint>.CopyTo(AccessPoint[] array, int arrayIndex)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<AccessPoint>.Remove(AccessPoint item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }
    }
}
