using System;
using System.Xml.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Provides helper functions for the DfirRoot node in order to retrieve
    /// and set the SemanticRevisionId and its default version.
    /// </summary>
    public static class SemanticRevisionIdHelper
    {
        #region Members

        /// <summary>
        /// Attribute names come from the full type names, plus a "Default" prefix for the default
        /// slots; renaming these types changes the stored attribute keys.
        /// </summary>
        static readonly AttributeDescriptor _revisionIdAttributeDescriptor = new AttributeDescriptor(typeof(SemanticRevisionId).FullName, false);
        static readonly AttributeDescriptor _defaultRevisionIdAttributeDescriptor = new AttributeDescriptor("Default" + typeof(SemanticRevisionId).FullName, false);
        static readonly AttributeDescriptor _guidAttributeDescriptor = new AttributeDescriptor(typeof(Guid).FullName, false);
        static readonly AttributeDescriptor _defaultBuildSpecAttributeDescriptor = new AttributeDescriptor("Default" + typeof(BuildSpec).FullName, false);

		#endregion

		#region DfirRoot Extensions

		/// <summary>
		/// Associates a semantic revision id with the current dfir.  Determines whether
		/// this revision id should be cached for host edit sessions or not.
		/// </summary>
		/// <param name="dfirRoot">The dfir.</param>
		/// <param name="id">The SemanticRevisionId.</param>
		public static void SetSemanticRevisionId(this DfirRoot dfirRoot, SemanticRevisionId id)
        {
            // The Guid is created once, on the first revision id set, and later revision changes
            // keep the same Guid.
            dfirRoot.GetOrCreateNamedSparseAttributeToken<SemanticRevisionId>(_revisionIdAttributeDescriptor).SetAttribute(dfirRoot, id);
            if (!dfirRoot.HasNamedBaseAttributeToken(_guidAttributeDescriptor))
            {
                dfirRoot.CreateSparseAttributeToken<Guid>(_guidAttributeDescriptor).SetAttribute(dfirRoot, Guid.NewGuid());
            }
        }

        /// <summary>
        /// Sets the default semantic revision id.
        /// </summary>
        /// <param name="dfirRoot">The dfir.</param>
        /// <param name="id">The default semantic revision id.</param>
        public static void SetDefaultSemanticRevisionId(this DfirRoot dfirRoot, SemanticRevisionId id)
        {
            dfirRoot.GetOrCreateNamedSparseAttributeToken<SemanticRevisionId>(_defaultRevisionIdAttributeDescriptor).SetAttribute(dfirRoot, id);
        }

        /// <summary>
        /// Sets the default build spec.
        /// </summary>
        /// <param name="dfirRoot">The dfir.</param>
        /// <param name="buildSpec">The build spec.</param>
        public static void SetDefaultBuildSpec(this DfirRoot dfirRoot, BuildSpec buildSpec)
        {
            var wrapper = new BuildSpecWrapper(buildSpec);
            dfirRoot.GetOrCreateNamedSparseAttributeToken<BuildSpecWrapper>(_defaultBuildSpecAttributeDescriptor).SetAttribute(dfirRoot, wrapper);
        }

        /// <summary>
        /// Gets the semantic revision id of the dfir.
        /// </summary>
        /// <param name="dfirRoot">The dfir.</param>
        /// <returns>The semantic revision id.</returns>
        public static SemanticRevisionId GetSemanticRevisionId(this DfirRoot dfirRoot)
        {
            // Reading an id that was never set creates the attribute token and returns its
            // default, which is Invalid (0) when SemanticRevisionId has its default value.
            return dfirRoot.GetOrCreateNamedSparseAttributeToken<SemanticRevisionId>(_revisionIdAttributeDescriptor).GetAttribute(dfirRoot);
        }

        /// <summary>
        /// Get the default semantic revision id (the one last cached) associated with
        /// the dfir.
        /// </summary>
        /// <param name="dfirRoot">The dfir.</param>
        /// <returns>The default SemanticRevisionId, or base dfir SemanticRevisionId if
        /// no cache is associated.</returns>
        public static SemanticRevisionId GetDefaultSemanticRevisionId(this DfirRoot dfirRoot)
        {
            if (!dfirRoot.HasNamedBaseAttributeToken(_defaultRevisionIdAttributeDescriptor))
            {
                return dfirRoot.GetSemanticRevisionId();
            }
            return dfirRoot.GetOrCreateNamedSparseAttributeToken<SemanticRevisionId>(_defaultRevisionIdAttributeDescriptor).GetAttribute(dfirRoot);
        }

        /// <summary>
        /// Gets the default build spec.
        /// </summary>
        /// <param name="dfirRoot">The dfir.</param>
        /// <returns>The default build spec.</returns>
        public static BuildSpec GetDefaultBuildSpec(this DfirRoot dfirRoot)
        {
            // If no default build spec was set, the wrapper has its default value and its
            // BuildSpec is null.
            return dfirRoot.GetOrCreateNamedSparseAttributeToken<BuildSpecWrapper>(_defaultBuildSpecAttributeDescriptor).GetAttribute(dfirRoot).BuildSpec;
        }

        /// <summary>
        /// Gets the unique Id of the Dfir. The Id is created when a semantic revision id
        /// is first set on the Dfir; until then an empty Guid is returned.
        /// </summary>
        /// <param name="dfirRoot">The dfir.</param>
        /// <returns>Unique id for the Dfir Root.</returns>
        public static Guid GetDfirRootGuid(this DfirRoot dfirRoot)
        {
            if (!dfirRoot.HasNamedBaseAttributeToken(_guidAttributeDescriptor))
            {
                // Before any revision id is set no Guid exists, so Guid.Empty stands for none.
                return Guid.Empty;
            }
            return dfirRoot.GetNamedSparseAttributeToken<Guid>(_guidAttributeDescriptor).GetAttribute(dfirRoot);
        }
        /// <summary>
        /// The build spec is wrapped in a private struct so that its attribute slot is typed only
        /// by this helper.
        /// </summary>
        private struct BuildSpecWrapper
        {
            readonly BuildSpec _buildSpec;
            public BuildSpecWrapper(BuildSpec buildSpec)
            {
                _buildSpec = buildSpec;
            }
            public BuildSpec BuildSpec
            {
                get { return _buildSpec; }
            }
        }
        #endregion
    }
}
