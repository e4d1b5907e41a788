using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (declared in no part): how a walk of a project's envoys (the project search of 334) treats the envoy
    // managers it meets and the envoys that stand for one item.

    /// <summary>Which envoy managers a walk of the project enters.</summary>
    [Flags]
    public enum EnvoySearchFlags
    {
        /// <summary>Only the envoys of the project's own envoy managers.</summary>
        None = 0,

        /// <summary>Also the envoys of simple assemblies.</summary>
        IncludeSimpleAssemblies = 1 << 0,

        /// <summary>Also the envoys of referenced (by-reference) envoy managers, at any level.</summary>
        IncludeAnyLevelReferences = 1 << 1,
        // The names 259's component walks use: into referenced documents at any level; list elements are walked anyway.
        ModelAndReferencedDocuments = IncludeAnyLevelReferences,
        SearchListElements = None,
        // The names 341's component lock walk uses: its own children, and the members of the documents they
        // depend on (referenced envoy managers); 259's moves walk everything.
        SearchChildrenOnly = None,
        SearchDependentMembers = IncludeAnyLevelReferences,
        All = IncludeSimpleAssemblies | IncludeAnyLevelReferences,
    }

    /// <summary>The walks of a project's envoys.</summary>
    public static class EnvoySearchExtensions
    {
        /// <summary>Gets whether a walk with the given flags visits the children of an element: those of a
        /// by-reference envoy only with <see cref="EnvoySearchFlags.IncludeAnyLevelReferences"/>.</summary>
        /// <param name="element">The element.</param>
        /// <param name="flags">The flags of the walk.</param>
        /// <returns>Whether to visit the children.</returns>
        public static bool RecurseIntoEnvoyManagers(this Element element, EnvoySearchFlags flags)
        {
            if (element is Envoy envoy && envoy.IsByReferenceRoot())
            {
                return (flags & EnvoySearchFlags.IncludeAnyLevelReferences) != 0;
            }
            return true;
        }

        /// <summary>Gets whether a walk with the given flags visits the children of an element (the name 309's walks
        /// call <see cref="RecurseIntoEnvoyManagers"/> by).</summary>
        /// <param name="element">The element.</param>
        /// <param name="flags">The flags of the walk.</param>
        /// <returns>Whether to visit the children.</returns>
        public static bool SearchPredicate(this Element element, EnvoySearchFlags flags)
        {
            return element.RecurseIntoEnvoyManagers(flags);
        }

        /// <summary>Keeps the first envoy of each item: envoys linked to one already kept (the same link) are dropped.</summary>
        /// <param name="envoys">The envoys.</param>
        /// <returns>One envoy per item, in order.</returns>
        public static IEnumerable<Envoy> DistinctLinkedReferences(this IEnumerable<Envoy> envoys)
        {
            var kept = new List<Envoy>();
            var links = new HashSet<LinkId>();
            foreach (var envoy in envoys)
            {
                if (envoy.LinkId.IsInvalid || links.Add(envoy.LinkId))
                {
                    kept.Add(envoy);
                }
            }
            return kept;
        }
    }
}
