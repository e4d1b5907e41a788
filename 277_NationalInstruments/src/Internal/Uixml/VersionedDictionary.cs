using System;
using System.Collections.Generic;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Maintains a dictionary of multiple versions of objects indexed by a string id
    /// </summary>
    /// <typeparam name="T">Any class inheriting IVersioned</typeparam>
    public class VersionedDictionary<T> where T : class, IVersioned
    {
        /// <summary>
        /// Each id maps to every version added for it, kept in insertion order, with no
        /// deduplication.
        /// </summary>
        private Dictionary<string, List<T>> _versionedDictionary;
        
        /// <summary>
        /// Initializes a new instance of VersionedDictionary
        /// </summary>
        public VersionedDictionary()
        {
            _versionedDictionary = new Dictionary<string, List<T>>();
        }
        
        /// <summary>
        /// Gets whether or not the dictionary is empty
        /// </summary>
        public bool IsEmpty
        {
            get { return _versionedDictionary.Count == 0; }
        }
        
        /// <summary>
        /// Adds a new object to the versioned dictionary. Object versions are
        /// determined by the Version property defined by IVersioned.
        /// </summary>
        /// <param name="id">The content id</param>
        /// <param name="obj">The object to add</param>
        public void Add(string id, T obj) 
        {          
            List<T> matchingObjectSet;            
            if (!_versionedDictionary.TryGetValue(id, out matchingObjectSet))
            {                
                matchingObjectSet = new List<T>();
                _versionedDictionary.Add(id, matchingObjectSet);
            }

            // Adding the same version twice keeps both; lookups return the first one added, since
            // later equal versions never win the strict greater-than test.
            matchingObjectSet.Add(obj);
        }

        /// <summary>
        /// Gets the maximum version object associated with the given id
        /// </summary>
        /// <param name="id">The content id</param>
        /// <returns>content object with version maximizing the version property</returns>
        public T GetMaxVersion(string id)
        {            
            // Accepts every stored version, including unversioned entries, so the result is the
            // greatest by CustomVersion ordering.
            return GetHighestMatchingVersion(id, (CustomVersion x) => true);
        }

        /// <summary>
        /// Returns the highest version x of the content with the specified id such that
        /// lookupVersion.IsCompatibleVersion(x.Version) is true. 
        /// </summary>
        /// <param name="id">The content id</param>
        /// <param name="lookupVersion">The version used to determine which version should be
        /// returned</param>                        
        /// <returns>content object with highest version found, else null</returns>
        public T GetVersion(string id, CustomVersion lookupVersion)
        {
            return GetHighestMatchingVersion(id, (CustomVersion x) => lookupVersion.IsCompatibleVersion(x));
        }

        /// <summary>
        /// Returns the highest version of the content that is greater than or 
        /// equal to the specified minimum version.
        /// </summary>
        /// <param name="id">The content id</param>
        /// <param name="minVersion">The minimum version</param>        
        /// <returns>content object with highest version found, else null</returns>
        public T GetGreaterThanOrEqualVersion(string id, CustomVersion minVersion)
        {
            return GetHighestMatchingVersion(id, (CustomVersion x) => x >= minVersion);
        }

        /// <summary>
        /// Returns the highest versioned content that is less than or 
        /// equal to the specified maximum version.
        /// </summary>
        /// <param name="id">The content id</param>
        /// <param name="maxVersion">The maximum version</param>        
        /// <returns>content object with highest version found, else null</returns>
        public T GetLessThanOrEqualVersion(string id, CustomVersion maxVersion)
        {
            // Unversioned entries are excluded here, so content with no version is never returned
            // for a maximum-bounded lookup.
            return GetHighestMatchingVersion(id, (CustomVersion x) => !x.IsUnversioned && x <= maxVersion);
        }

        /// <summary>
        /// Returns the highest version of the content such that it fits withing the specified bounds inclusively.
        /// </summary>
        /// <param name="id">The content id</param>
        /// <param name="lookupMinVersion">The minimum version to find</param>
        /// <param name="lookupMaxVersion">The maximum version to find</param> 
        /// <returns>content object with highest version found, else null</returns>
        public T GetVersionWithin(string id, CustomVersion lookupMinVersion, CustomVersion lookupMaxVersion)            
        {
            // Picks the highest version not above the maximum before checking the minimum; if that
            // candidate is below the minimum, nothing lower can qualify either, so null is
            // correct.
            T result = this.GetLessThanOrEqualVersion(id, lookupMaxVersion);

            // Both bounds are inclusive; e.g. stored 1.0, 2.0, 3.0 with min 1.5 and max 2.5 gives
            // 2.0, and min 2.5 gives null.
            if (result != null && lookupMinVersion <= result.Version)
            {
                return result;
            }
            else
            {
                return null;
            }
        }
                
        private T GetHighestMatchingVersion(string id, Predicate<CustomVersion> isMatch)
        {
            List<T> matchingSet;
            T matchingObject = null;

            // An unknown id and a set with no matching version both give null.
            if (_versionedDictionary.TryGetValue(id, out matchingSet))
            {
                foreach (var uixmlObject in matchingSet)
                {
                    if (isMatch(uixmlObject.Version) &&
                        (matchingObject == null || uixmlObject.Version > matchingObject.Version))
                    {
                        matchingObject = uixmlObject;
                    }
                }
            }

            return matchingObject;
        }
    }
}
