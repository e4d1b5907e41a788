using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// The base of the content providers of the support-file content types (a plain file, a licence agreement): the
    /// add dialog offers the files under the build target whose extension and binding keywords suit the content type.
    /// </summary>
    public abstract class CommonSupportFileDistributionMemberContentTypeContentProvider : DistributionMemberContentTypeContentProvider<Envoy>
    {
        /// <inheritdoc />
        protected override void AddDialogItems(IDistributionGroupAddDialogBuilder<Envoy> builder, DistributionViewModel distributionViewModel, QualifiedName buildTargetName)
        {
            Envoy referencingEnvoy = distributionViewModel.DistributionDefinition.ReferencingEnvoy;
            Envoy buildTargetEnvoy = referencingEnvoy.Project.Resolve(buildTargetName, new ResolveOptions(AutoResolveModes.None)).FirstOrDefault();
            if (buildTargetEnvoy == null)
            {
                return;
            }

            foreach (Envoy envoy in buildTargetEnvoy.GetDescendantsBreadthFirst().OfType<Envoy>().Where(ShouldAddEnvoyItem).Distinct().ToList())
            {
                builder.AddItem(this, buildTargetName, envoy);
            }
        }

        /// <summary>
        /// Only items that are files are offered (not the folders and targets between them).
        /// </summary>
        /// <param name="envoy">An <see cref="Envoy"/> that represents an item.</param>
        /// <returns>true if the item should be added; otherwise, false.</returns>
        protected override bool ShouldAddEnvoyItem(Envoy envoy)
        {
            return !string.IsNullOrEmpty(envoy?.FileName()) && base.ShouldAddEnvoyItem(envoy);
        }
    }
}
