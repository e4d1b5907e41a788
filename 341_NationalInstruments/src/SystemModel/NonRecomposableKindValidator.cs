using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// A <see cref="ValidationService"/> that ensures that the catalog item is not recomposable.
    /// </summary>
    internal sealed class NonRecomposableKindValidator : ValidationService
    {
        /// <summary>
        /// This method evaluates the content and metadata to determine whether it violated the service we want to define. In this case; if a content is recomposable.
        /// </summary>
        /// <param name="content">IContent of the Catalog Item.</param>
        /// <param name="metadata">CatalogMetadata for the Catalog Item.</param>
        protected override void ValidateCore(ISystemModelContent content, CatalogMetadata metadata)
        {
            // Ensure TargetKind metadata is not recomposable.
            var recompositionMetadata = RecompositionMetadata.GetFrom(metadata);
            // If the recomposable metadata isNull, then it defaults to false.
            if ((recompositionMetadata?.IsRecomposable) ?? false)
            {
                // The null-conditional and ?? false together mean that metadata with no
                // recomposition entry passes. The check throws only when recomposition metadata
                // exists and is marked recomposable.
                throw new InvalidOperationException("Recomposable Catalog item can not contain non recomposable kinds");
            }
        }
    }
}
