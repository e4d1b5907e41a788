using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.SourceModel
{
    /// <summary>
    /// Defines the most basic metadata requried to define context help info.
    /// </summary>
    [StableApi]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class WithContextHelpMetadataAttribute : BaseExportMetadataAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WithContextHelpMetadataAttribute" /> class.
        /// </summary>
        /// <param name="contextHelpId">
        /// <see cref="ContextHelpMetadataKeys.Id">Help ID</see> to set.
        /// </param>
        public WithContextHelpMetadataAttribute(string contextHelpId)
        {
            // The single-Id form leaves the optional help values empty when read back.
            this.AddContextHelpMetadata(contextHelpId);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WithContextHelpMetadataAttribute" /> class.
        /// </summary>
        /// <param name="contextHelpDomain">
        /// <see cref="ContextHelpMetadataKeys.Domain">Help Domain</see> to set.
        /// </param>
        /// <param name="contextHelpId">
        /// <see cref="ContextHelpMetadataKeys.Id">Help ID</see> to set.
        /// </param>
        public WithContextHelpMetadataAttribute(string contextHelpDomain, string contextHelpId)
        {
            // Domain and Id are written through the same extensions that code-based builders use,
            // so attribute and code metadata read back alike.
            this.AddContextHelpMetadata(contextHelpDomain, contextHelpId);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WithContextHelpMetadataAttribute" /> class.
        /// </summary>
        /// <param name="contextHelpDomain">
        /// <see cref="ContextHelpMetadataKeys.Domain">Help Domain</see> to set.
        /// </param>
        /// <param name="contextHelpId">
        /// <see cref="ContextHelpMetadataKeys.Id">Help ID</see> to set.
        /// </param>
        /// <param name="contextHelpMoc">
        /// <see cref="ContextHelpMetadataKeys.Moc">Help Moc</see> to set.
        /// </param>
        /// <param name="contextHelpDifferentiator">
        /// <see cref="ContextHelpMetadataKeys.Differentiator">Help Differentiator</see> to set.
        /// </param>
        public WithContextHelpMetadataAttribute(
            string contextHelpDomain,
            string contextHelpId,
            string contextHelpMoc,
            string contextHelpDifferentiator)
        {
            // All four values are stored as given; an empty Id makes readers fall back to legacy
            // metadata.
            this.AddContextHelpMetadata(contextHelpDomain, contextHelpId, contextHelpMoc, contextHelpDifferentiator);
        }
    }
}
