using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SystemsManagement.Json;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;

#pragma warning disable SA1649  // File name should match first type name.

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Represents a minion registered with SystemLink Server.
    /// </summary>
    public class Minion
    {
        /// <summary>
        /// The property bags that are supported by this minion.
        /// </summary>
        private List<PropertyBagWithResourceUri> _bagsWithResourceUris;

        /// <summary>
        /// Initializes a new instance of the <see cref="Minion"/> class.
        /// </summary>
        /// <param name="minionId">Id of the minion.</param>
        /// <param name="connectionInfo">Connection infomation for the minion.</param>
        /// <param name="grains">Properties for the minion.</param>
        /// <param name="packages">The feed packages deployed with the minion.</param>
        /// <param name="createdTime">The time this minion was created.</param>
        /// <param name="lastUpdatedTime">The time this minion was last updated.</param>
        /// <param name="bagsWithResourceUris">The property bags supported by this minion.</param>
        public Minion(
            string minionId,
            ConnectionInfo connectionInfo,
            Dictionary<string, object> grains,
            IReadOnlyDictionary<string, Dictionary<string, object>> packages,
            DateTime createdTime,
            DateTime lastUpdatedTime,
            IEnumerable<PropertyBagWithResourceUri> bagsWithResourceUris)
        {
            // The other arguments are stored as given, with no null checks and no copies, so the
            // caller still shares the grains and packages dictionaries.
            Id = minionId;
            ConnectionInformation = connectionInfo;
            Grains = grains;
            Packages = packages;
            CreatedTimeStamp = createdTime;
            LastUpdatedTimeStamp = lastUpdatedTime;
            // The sequence is copied into a private list so that later changes to the caller's
            // collection do not alter this minion; null becomes an empty list, so
            // BagsWithResourceUris is never null.
            _bagsWithResourceUris = bagsWithResourceUris == null ? new List<PropertyBagWithResourceUri>() : bagsWithResourceUris.ToList();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Minion"/> class.
        /// </summary>
        /// <param name="minionId">Id of the minion.</param>
        /// <param name="connectionInfo">Connection infomation for the minion.</param>
        /// <param name="grains">Properties for the minion.</param>
        /// <param name="createdTime">The time this minion was created.</param>
        /// <param name="lastUpdatedTime">The time this minion was last updated.</param>
        /// <param name="bagsWithResourceUris">The property bags supported by this minion.</param>
        /// <remarks>This overload is for creating an empty minion, and is useful for testing.</remarks>
        public Minion(
            string minionId,
            ConnectionInfo connectionInfo,
            Dictionary<string, object> grains,
            DateTime createdTime,
            DateTime lastUpdatedTime,
            IEnumerable<PropertyBagWithResourceUri> bagsWithResourceUris)
            : this(minionId, connectionInfo, grains, new Dictionary<string, Dictionary<string, object>>(),
                  createdTime, lastUpdatedTime, bagsWithResourceUris)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Minion"/> class.
        /// </summary>
        /// <param name="jsonObject">Represents a minion in JSON format.</param>
        private Minion(MinionJson jsonObject)
        {
            // Throws on a null entry before any field is read, so one null element in a
            // deserialized array fails the whole CreateMinions call rather than being skipped.
            Utilities.CheckResponseNonNullAndThrow(jsonObject);
            CopyPropertiesFromJson(jsonObject);
        }

        /// <summary>
        /// Gets the Id for the minion.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the connection information for this minion.
        /// </summary>
        public ConnectionInfo ConnectionInformation { get; private set; }

        /// <summary>
        /// Gets the grains for this minion.
        /// </summary>
        public Dictionary<string, object> Grains { get; private set; }

        /// <summary>
        /// Gets the feed packages for this minion.
        /// </summary>
        public IReadOnlyDictionary<string, Dictionary<string, object>> Packages { get; private set; }

        /// <summary>
        /// Gets the time this minion was created.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Naming",
            "CA1702:CompoundWordsShouldBeCasedCorrectly",
            MessageId = "TimeStamp")]
        public DateTime CreatedTimeStamp { get; private set; }

        /// <summary>
        /// Gets the time this minion was last updated.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Naming",
            "CA1702:CompoundWordsShouldBeCasedCorrectly",
            MessageId = "TimeStamp")]
        public DateTime LastUpdatedTimeStamp { get; private set; }

        /// <summary>
        /// Gets the property bags with resource URIs supported by this minion.
        /// </summary>
        /// <remarks>
        /// This minion's SysAPI should be a SMS <see cref="SlePropertyBag"/>, which contains
        /// a list of pairs. Each of these pairs contains the resource URI of the standard SysAPI
        /// <see cref="PropertyBag"/> supported by this minion, as well as the information about
        /// this minion contained within that <see cref="PropertyBag"/>.
        /// </remarks>
        public IEnumerable<PropertyBagWithResourceUri> BagsWithResourceUris => _bagsWithResourceUris;

        /// <summary>
        /// Deserializes a collection of minions from JSON.
        /// </summary>
        /// <param name="jsonString">List of minions in JSON format.</param>
        /// <returns>List of minions.</returns>
        internal static IEnumerable<Minion> CreateMinions(string jsonString)
        {
            // The input is expected to be a JSON array of minions; a single object at the top
            // level does not fit this type.
            var jsonObject = Utilities.Deserialize<MinionJson[]>(jsonString);

            // A null result, for example from a JSON "null" document, gives an empty sequence
            // instead of null, so callers can enumerate without checking.
            if (jsonObject != null)
            {
                // ToList builds every minion right away, so a bad entry throws here and not later
                // during enumeration.
                var result = jsonObject.Select(minionJson => new Minion(minionJson)).ToList();
                return result;
            }

            return Enumerable.Empty<Minion>();
        }

        /// <summary>
        /// Copies properties from JSON minion object.
        /// </summary>
        /// <param name="jsonObject">JSON object containing a minion.</param>
        private void CopyPropertiesFromJson(MinionJson jsonObject)
        {
            Id = jsonObject.id;
            // A missing "connected" field leaves ConnectionInformation null; only this property
            // can be null for a minion built from JSON.
            ConnectionInformation = jsonObject.connected == null ? null : new ConnectionInfo(jsonObject.connected);
            // A missing grains object becomes an empty dictionary. If the object is present, its
            // data dictionary is used as it is and may still be null.
            Grains = jsonObject.grains == null ? new Dictionary<string, object>() : jsonObject.grains.data;
            Packages = jsonObject.packages == null
                ? new Dictionary<string, Dictionary<string, object>>()
                : jsonObject.packages.data;
            // Both timestamps are parsed from ISO 8601 text; how a missing or badly formed value
            // is handled depends on the utility method.
            CreatedTimeStamp = Utilities.Iso8601StringToDateTime(jsonObject.created_timestamp);
            LastUpdatedTimeStamp = Utilities.Iso8601StringToDateTime(jsonObject.last_updated_timestamp);
            // Bags that cannot be parsed are dropped inside CreateBagsWithResourceUri, so this
            // list can be shorter than the sysapi array.
            _bagsWithResourceUris = jsonObject.sysapi == null
                ? new List<PropertyBagWithResourceUri>()
                : PropertyBagWithResourceUri.CreateBagsWithResourceUri(jsonObject.sysapi.data).ToList();
        }
    }
}
