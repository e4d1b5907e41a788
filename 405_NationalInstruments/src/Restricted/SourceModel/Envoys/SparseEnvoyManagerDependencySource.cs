using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    /// <summary>
    /// Specialization of DependencyContent for SparseEnvoyManager, which uses SparseEnvoyManagerSimpleDependency
    /// </summary>
    internal class SparseEnvoyManagerDependencySource : DependencyContent
    {
        /// <summary>
        /// Shared by the XML element name and the parser factory attribute, so the two must stay
        /// equal for saved files to load back.
        /// </summary>
        private const string ElementName = "SparseEnvoyManagerDependencySource";

        /// <summary>
        /// Name of the xml element for this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName,
                "http://www.vendor.example/PlatformFramework");

        /// <summary>
        /// Create this element - called by the Xml parser
        /// </summary>
        /// <param name="elementCreateInfo">Data provided at creation of the element</param>
        /// <returns>The created <see cref="SparseEnvoyManagerDependencySource"/> instance.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/PlatformFramework")]
        public static SparseEnvoyManagerDependencySource CreateSparseComponentDefinition(IElementCreateInfo elementCreateInfo)
        {
            var dependencySource = new SparseEnvoyManagerDependencySource();
            // Init must run before the instance is returned so it carries the parser's creation
            // data.
            dependencySource.Init(elementCreateInfo);
            return dependencySource;
        }

        /// <inheritdoc/>
        public override Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // A detached or detaching source no longer has a usable owner, so export changes are
            // ignored then; the cast also assumes the owner is always a SparseEnvoyManager.
            if (!this.IsDetachedOrDetaching())
            {
                ((SparseEnvoyManager)Owner).DependencyAdapted(envoy, data.Reason);
            }
            // The work is synchronous, so an already completed task is returned.
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        protected override SimpleDependency CreateSimpleDependency()
        {
            // Uses the sparse dependency so resolution follows its envoy manager rules instead of
            // the base ones.
            return new SparseEnvoyManagerSimpleDependency(
                this, GetSpecificDependencyTargetExport, AllowResolveToEnvoyWithoutDependencyTargetExport);
        }

        /// <inheritdoc/>
        protected override bool AllowResolveToEnvoyWithoutDependencyTargetExport => true;
    }
}
