using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.SkylineUtilities.Interfaces;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// Holds the directories added, the service exports found and the exceptions encountered.
    /// </summary>
    public class GetAvailableServicesResults
    {
        /// <summary>
        /// Gets the directories added.
        /// </summary>
        /// <value>The directories added.</value>
        public HashSet<string> DirectoriesAdded
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the exports.
        /// </summary>
        /// <value>The exports.</value>
        public List<Lazy<ManagedServiceBase, IManagedServiceMetadata>> Exports
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the exceptions encountered.
        /// </summary>
        /// <value>The exceptions encountered.</value>
        public List<Exception> ExceptionsEncountered
        {
            get;
            private set;
        }

        /// <summary>
        /// Starts with empty collections, so callers can add entries without null checks.
        /// </summary>
        public GetAvailableServicesResults()
            : this(new HashSet<string>(), new List<Lazy<ManagedServiceBase, IManagedServiceMetadata>>(), new List<Exception>())
        {
        }

        /// <summary>
        /// The given collections are stored as they are, not copied. Later changes by the caller
        /// show through, and null arguments stay null.
        /// </summary>
        public GetAvailableServicesResults(HashSet<string> directoriesAdded, List<Lazy<ManagedServiceBase, IManagedServiceMetadata>> exports, List<Exception> exceptionsEncountered)
        {
            DirectoriesAdded = directoriesAdded;
            Exports = exports;
            ExceptionsEncountered = exceptionsEncountered;
        }
    }
}
