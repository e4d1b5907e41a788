using System;
using System.Collections.Generic;
using System.Threading.Tasks;

// Written new (no part declares them): the overload instances of an overload group as the VI compiler's overload
// resolution (351's NodeOverloadsCache, VINodeOverloadDisambiguator, VIOverloadCallerService) hands them around, and the
// conflicts it records on a node (Node.Conflicts).
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// One member of an overload group that a node can be replaced by: a built-in node, or a call to a user's function.
    /// </summary>
    public interface IOverloadInstanceInfo
    {
        /// <summary>Gets the name that identifies the instance in its group.</summary>
        string Name { get; }

        /// <summary>Gets the type of the node that stands for the instance.</summary>
        Type Type { get; }

        /// <summary>
        /// Creates a node that stands for the instance (the built-in node, or a method call of the user's function).
        /// </summary>
        /// <returns>The node.</returns>
        Task<Node> CreateCallToOverloadInstanceAsync();
    }

    /// <summary>
    /// The overload instances that conflicted when an overload was chosen for a node, and the key the user's preference
    /// among them is kept under.
    /// </summary>
    public struct OverloadInfosAndConflictPreferenceKey
    {
        /// <summary>Initializes a new instance of the <see cref="OverloadInfosAndConflictPreferenceKey"/> struct.</summary>
        /// <param name="preferenceKey">The key the preference among the instances is kept under.</param>
        /// <param name="overloadInstanceInfos">The conflicting instances.</param>
        public OverloadInfosAndConflictPreferenceKey(string preferenceKey, IList<IOverloadInstanceInfo> overloadInstanceInfos)
        {
            PreferenceKey = preferenceKey;
            OverloadInstanceInfos = overloadInstanceInfos;
        }

        /// <summary>Gets the key the preference among the instances is kept under.</summary>
        public string PreferenceKey { get; }

        /// <summary>Gets the conflicting instances (null when there was no conflict).</summary>
        public IList<IOverloadInstanceInfo> OverloadInstanceInfos { get; }
    }
}
