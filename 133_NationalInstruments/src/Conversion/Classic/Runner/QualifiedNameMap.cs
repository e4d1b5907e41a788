using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Manages registered linked qualified names for files in a conversion session. 
    /// Provides methods for registering <see cref="QualifiedName"/>s to <see cref="LVPath"/>s,
    /// and for resolving a <see cref="LVPath"/> from a registered <see cref="QualifiedName"/>.
    /// Keeps track of “ambiguities” (a single <see cref="QualifiedName"/> that maps to multiple <see cref="LVPath"/>s within a project).
    /// </summary>
    public class QualifiedNameMap
    {
        internal bool HasAmbiguousQualifiedNames => _qualifiedNameResolvedPathAmbiguities.Any() || _qualifiedNamePseudopathAmbiguities.Any();

        private readonly Dictionary<QualifiedName, LVPath> _qualifiedNameToResolvedPathMap = new Dictionary<QualifiedName, LVPath>();
        private readonly Dictionary<QualifiedName, LVPath> _qualifiedNameToPseudopathMap = new Dictionary<QualifiedName, LVPath>();
        private readonly List<Tuple<QualifiedName, LVPath>> _qualifiedNameResolvedPathAmbiguities = new List<Tuple<QualifiedName, LVPath>>();
        private readonly List<Tuple<QualifiedName, LVPath>> _qualifiedNamePseudopathAmbiguities = new List<Tuple<QualifiedName, LVPath>>();

        /// <summary>
        /// Tries to resolve the supplied <see cref="QualifiedName" /> by first checking to see if the name is ambiguous, then searching for a matching registered <see cref="LVPath" />
        /// </summary>
        /// <param name="name">The <see cref="QualifiedName"/> to resolve</param>
        /// <param name="resolvedPath">the path that was registered with the supplied <see cref="QualifiedName" /> in this map. This will not be <c>null</c> if a registered <see cref="LVPath" /> for the supplied <see cref="QualifiedName" /> exists</param>
        /// <returns>the <see cref="QualifiedNameResolutionResult"/> of the resolution</returns>
        public QualifiedNameResolutionResult TryResolveQualifiedName(QualifiedName name, out LVPath resolvedPath)
        {
            return TryGetQualifiedName(name, _qualifiedNameToResolvedPathMap, _qualifiedNameResolvedPathAmbiguities, out resolvedPath);
        }

        /// <summary>
        /// Tries the get qualified name pseudopath.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="pseudopath">The pseudopath.</param>
        public QualifiedNameResolutionResult TryGetQualifiedNamePseudopath(QualifiedName name, out LVPath pseudopath)
        {
            return TryGetQualifiedName(name, _qualifiedNameToPseudopathMap, _qualifiedNamePseudopathAmbiguities,
                out pseudopath);
        }

        /// <summary>
        /// Registers the supplied <see cref="QualifiedName"/> with the indicated <see cref="LVPath"/> for the next generation filename. If the name is already registered with another non-null path, that
        /// name is considered ambiguous.
        /// </summary>
        /// <param name="name">The <see cref="QualifiedName" /> to register</param>
        /// <param name="path">the  <see cref="LVPath" /> the supplied <see cref="QualifiedName" /> maps to</param>
        public void RegisterQualifiedName(QualifiedName name, LVPath path)
        {
            RegisterQualifiedName(name, path, _qualifiedNameToResolvedPathMap, _qualifiedNameResolvedPathAmbiguities);
        }

        /// <summary>
        /// Registers the qualified name pseudopath.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="path">The path.</param>
        public void RegisterQualifiedNamePseudopath(QualifiedName name, LVPath path)
        {
            RegisterQualifiedName(name, path, _qualifiedNameToPseudopathMap, _qualifiedNamePseudopathAmbiguities);
        }

        /// <summary>
        /// Once a name is ambiguous its entry stays null, and later registrations of it add
        /// nothing. Registering the same path again is a no-op. The first existing path is only
        /// recorded at the moment the conflict happens.
        /// </summary>
        private void RegisterQualifiedName(QualifiedName name, LVPath path, Dictionary<QualifiedName, LVPath> map, List<Tuple<QualifiedName, LVPath>> ambiguityList)
        {
            LVPath existingPath;
            if (map.TryGetValue(name, out existingPath))
            {
                // A name first registered with a null path keeps that null, and later paths for it
                // are dropped rather than treated as ambiguous.
                if (existingPath != null && existingPath != path)
                {
                    // Add the registered name to the ambiguities list and clear its path in the qualified name dictionary
                    map[name] = null;
                    ambiguityList.Add(new Tuple<QualifiedName, LVPath>(name, existingPath));
                    ambiguityList.Add(new Tuple<QualifiedName, LVPath>(name, path));
                }
            }
            else
            {
                map[name] = path;
            }
        }

        private QualifiedNameResolutionResult TryGetQualifiedName(QualifiedName name, Dictionary<QualifiedName, LVPath> map, List<Tuple<QualifiedName, LVPath>> ambiguityList, out LVPath path)
        {
            map.TryGetValue(name, out path);

            // This might be null if the qualified name is unresolved (it did not exist in the project)
            if (path != null)
            {
                return QualifiedNameResolutionResult.Resolved;
            }

            // Check to see if it exists in the ambiguity list
            if (ambiguityList.Any(tuple => tuple.Item1 == name))
            {
                ConversionEventSource.Log.AmbiguousQualifiedNameRegistered(name);
                return QualifiedNameResolutionResult.Ambiguous;
            }
            return QualifiedNameResolutionResult.Unresolved;
        }
    }
}
