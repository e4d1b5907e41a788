using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Exposes componentSubtype as an <see cref="IComponentSubtypeSemanticProperties"/>.
    /// Provides default answers for whether this componentSubtype can be exported, top-level, or be always included in your
    /// application.
    /// </summary>
    public abstract class ComponentSubtypeSemanticPropertiesBase : IComponentSubtypeSemanticProperties

    {
        /// <summary>
        /// Gets or sets the file type manager.
        /// </summary>
        [Import]
        protected IFileTypeManager FileTypeManager { get; set; }

        /// <inheritdoc/>
        public abstract string ComponentSubtypeDisplayName { get; }

        /// <inheritdoc/>
        public abstract string ComponentSubtypeIdentifier { get; }

        /// <inheritdoc/>
        public virtual bool CanBeExported(BindingKeyword modelDefinitionType)
        {
            var supportInfo = GetComponentSubtypeSupportInfo(modelDefinitionType);
            // A missing file type, a missing support info or a null list all give false rather
            // than throwing.
            return supportInfo?.ExportedComponentSubtypes?.Contains(ComponentSubtypeIdentifier) == true;
        }

        /// <inheritdoc/>
        public virtual bool CanBeTopLevel(BindingKeyword modelDefinitionType)
        {
            var supportInfo = GetComponentSubtypeSupportInfo(modelDefinitionType);
            return supportInfo?.TopLevelComponentSubtypes?.Contains(ComponentSubtypeIdentifier) == true;
        }

        /// <inheritdoc/>
        public virtual bool CanBeAlwaysIncluded(BindingKeyword modelDefinitionType)
        {
            var supportInfo = GetComponentSubtypeSupportInfo(modelDefinitionType);
            return supportInfo?.AlwaysIncludedComponentSubtypes?.Contains(ComponentSubtypeIdentifier) == true;
        }

        /// <inheritdoc />
        public virtual bool CanDiagramsBeProtected => false;

        /// <inheritdoc cref="IComponentSubtypeSemanticProperties.TopLevelCardinality" />
        public abstract ComponentCardinality TopLevelCardinality { get; }

        /// <inheritdoc cref="IComponentSubtypeSemanticProperties.ExportCardinality" />
        public abstract ComponentCardinality ExportCardinality { get; }

        /// <inheritdoc/>
        public bool SupportsPlatform(XName platformName)
        {
            if (SupportsAllPlatforms())
            {
                return true;
            }

            // This is a substring match on the local name, so a whitelist entry matches any
            // platform name that contains it. An empty whitelist supports nothing unless
            // SupportsAllPlatforms is overridden.
            return SupportedPlatformsWhitelist.Any(supportedPlatform => platformName.LocalName.Contains(supportedPlatform));
        }

        /// <summary>
        /// By default, all platforms are supported with this being false.
        /// </summary>
        /// <returns>True to support all platforms, otherwise, false.</returns>
        protected virtual bool SupportsAllPlatforms() => false;

        /// <summary>
        /// This is the list of platforms that component subtype supports.
        /// </summary>
        protected virtual IEnumerable<string> SupportedPlatformsWhitelist => Enumerable.Empty<string>();

        private IComponentSubtypeSupportInfo GetComponentSubtypeSupportInfo(BindingKeyword modelDefinitionType)
        {
            // FileTypeManager is set by MEF import, so this must only be called after composition.
            var fileTypeInfo = FileTypeManager.GetFileTypeInfo(modelDefinitionType);
            if (fileTypeInfo == null)
            {
                return null;
            }

            // Only the first support info service is used if several are registered.
            return fileTypeInfo.QueryService<IComponentSubtypeSupportInfo>().FirstOrDefault();
        }
    }
}
