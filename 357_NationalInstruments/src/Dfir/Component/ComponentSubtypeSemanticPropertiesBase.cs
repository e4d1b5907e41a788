using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Defines semantics and properties shared by component subtypes.
    /// </summary>
    public abstract class ComponentSubtypeSemanticPropertiesBase : IComponentSubtypeSemanticProperties
    {
        /// <summary>
        /// Gets the display name of the component subtype.
        /// </summary>
        public abstract string ComponentSubtypeDisplayName { get; }

        /// <summary>
        /// Gets the cardinality of the component as a top level item.
        /// </summary>
        public abstract ComponentCardinality TopLevelCardinality { get; }

        /// <summary>
        /// Gets the cardinality of the component as a dependent item from the export phase.
        /// </summary>
        public abstract ComponentCardinality ExportCardinality { get; }

        /// <summary>
        /// Determines if the semantic subtype with the given <see cref="BindingKeyword"/> can be exported.
        /// </summary>
        /// <param name="modelDefinitionType">Model definition type <see cref="BindingKeyword"/>.</param>
        /// <returns>True if it can be exported; otherwise, false.></returns>
        public abstract bool CanBeExported(BindingKeyword modelDefinitionType);

        /// <summary>
        /// Determines if the semantic subtype with the given <see cref="BindingKeyword"/> can be a top level item.
        /// </summary>
        /// <param name="modelDefinitionType">Model definition type <see cref="BindingKeyword"/>.</param>
        /// <returns>True if it can be a top level item; otherwise, false.</returns>
        public abstract bool CanBeTopLevel(BindingKeyword modelDefinitionType);

        /// <summary>
        /// Determines if the semantic subtype with the given <see cref="BindingKeyword"/> can be always included in the build.
        /// </summary>
        /// <param name="modelDefinitionType">Model definition type <see cref="BindingKeyword"/>.</param>
        /// <returns>True if it can be always included; otherwise, false.</returns>
        public abstract bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType);

        /// <summary>
        /// Determines if diagrams can be protected for a given component subtype.
        /// </summary>
        public virtual bool CanDiagramsBeProtected { get { return false; } }

        /// <summary>
        /// Determines if the platform name is in the supported platforms whitelist.
        /// </summary>
        /// <param name="platformName">Platform name.</param>
        /// <returns>True if the platform is supported; otherwise, false.</returns>
        public bool SupportsPlatform(XName platformName)
        {
            // If all platforms are supported, the whitelist is not consulted.
            if (SupportsAllPlatforms())
                return true;
            // This is a substring match on the local name only, and the namespace is ignored. For
            // example, an entry "ARM" accepts a platform named "LinuxARM". With the default empty
            // whitelist, no platform matches.
            return SupportedPlatformsWhitelist.Any((supportedPlatform => platformName.LocalName.Contains(supportedPlatform)));
        }

        /// <summary>
        /// Determines if the current subtype supports all platforms.
        /// </summary>
        /// <returns>True if all platforms are supported, false otherwise.</returns>
        protected virtual bool SupportsAllPlatforms() { return false; }

        /// <summary>
        /// Gets the collection of platforms supported by this component subtype
        /// </summary>
        protected virtual IEnumerable<string> SupportedPlatformsWhitelist { get { return Enumerable.Empty<string>(); } }
    }
}
