using System;

namespace NationalInstruments.Skyline.SkylineUtilities.DotSeparatedNameCache
{
    /// <summary>
    /// Contains query results and cache information for consumers to know queries are duplicate.
    /// </summary>
    /// <typeparam name="T">Data type of response.</typeparam>
    public class QueryResponse<T>
    {
        /// <summary>
        /// Cache ID used form subsequent queries.
        /// </summary>
        public string CacheGuid { get; private set; }

        /// <summary>
        /// Response data.
        /// </summary>
        public T Data { get; private set; }

        /// <summary>
        /// Creates a query response.  
        /// Data gets cached and cache GUID gets set.
        /// </summary>
        /// <param name="guid">Specification for cache GUID to use.</param>
        /// <param name="data">Data that needs to be returned from the cache.</param>
        public QueryResponse(string guid, T data)
        {
            // A null guid gets a new GUID. This is how the caches issue a fresh key for each
            // result.
            CacheGuid = guid ?? Guid.NewGuid().ToString();
            Data = data;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var o = obj as QueryResponse<T>;

            if (o == null)
            {
                return false;
            }

            // Equality depends only on CacheGuid. The data is ignored, which keeps it consistent
            // with GetHashCode.
            return CacheGuid.Equals(o.CacheGuid, StringComparison.Ordinal);
        }

        public bool Equals(QueryResponse<T> response)
        {
            // A null argument throws NullReferenceException here, unlike the object overload.
            return CacheGuid.Equals(response.CacheGuid, StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            return CacheGuid.GetHashCode();
        }
    }
}
