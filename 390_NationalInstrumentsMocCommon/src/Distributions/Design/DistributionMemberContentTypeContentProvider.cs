using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Supplies display content for a given IDistributionMemberContent content type.
    /// </summary>
    public abstract class DistributionMemberContentTypeContentProvider<T> : DistributionMemberContentTypeContentProvider
    {
        /// <summary>
        /// Adds dialog items for the backed model and the given distribution.
        /// </summary>
        protected abstract void AddDialogItems(IDistributionGroupAddDialogBuilder<T> builder, DistributionViewModel distributionViewModel, QualifiedName buildTargetName);
        
        /// <inheritdoc/>
        public override void AddDialogItems(IDistributionGroupAddDialogBuilder builder, DistributionViewModel distributionViewModel, QualifiedName buildTargetName)
        {
            // The cast throws InvalidCastException if the builder is not built for T, so callers
            // must pass a builder matching this provider's model type.
            AddDialogItems((IDistributionGroupAddDialogBuilder<T>)builder, distributionViewModel, buildTargetName);
        }

        /// <summary>
        /// Determines whether the item should be added to the add dialog item list.
        /// </summary>
        /// <param name="envoy">An <see cref="Envoy"/> that represents an item.</param>
        /// <returns>true if the item should be added; otherwise, false.</returns>
        protected virtual bool ShouldAddEnvoyItem(Envoy envoy)
        {
            bool shouldAddNode = false;

            // A null envoy is never offered in the add dialog.
            if (envoy != null)
            {
                string extension = null;
                string name = envoy.FileName();
                if (!string.IsNullOrEmpty(name))
                {
                    // Extension stays null when the envoy has no file name; compatibility is then
                    // decided with a null extension and the envoy's binding keywords.
                    extension = LongPath.GetExtension(name);
                }

                // With no content type metadata the item is excluded rather than offered.
                shouldAddNode = MemberContentTypeMetadata?.IsCompatibleMemberContentType(extension, envoy.BindingKeywords) ?? false;
            }

            return shouldAddNode;
        }
    }
}
