/*
 * Narrows the add-dialog candidates for the addon component content type to library components.
 * The base class gathers component definition envoys under the build target and passes each one
 * through ShouldAddEnvoyItem. This subclass keeps the base check and adds a test on the component
 * type. The export attribute supplies the content type's schema, group view model name,
 * display-name resource and icon paths, and the part is created as a single shared instance.
 */
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Distributions.Design;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Design;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Provides control over the files and folders added dialog.
    /// Filters the candidate app libraries and only app libraries should be displayed.
    /// </summary>
    [ExportDistributionMemberContentTypeContentProvider(
        "http://www.ni.com/GComponent.xsd",
        "Component_Addon",
        "FilesDistributionGroupViewModel",
        typeof(AddonComponentDistributionMemberContentType),
        "AddonComponentDistributionMemberContentType_DisplayName",
        null,
        "Resources/Component_16x16.png",
        "Resources/Component_32x32.png",
        null)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    sealed internal class AddonComponentDistributionMemberContentTypeContentProvider : ComponentDistributionMemberContentTypeContentProvider
    {
        #region Constructor

        /// <summary>
        /// Constructor for <see cref="AddonComponentDistributionMemberContentTypeContentProvider"/>.
        /// </summary>
        public AddonComponentDistributionMemberContentTypeContentProvider()
        {

        }

        #endregion

        #region Properties

        /// <inheritdoc/>
        public override XName MemberContentTypeId => AddonComponentDistributionMemberContentType.Identifier;
        #endregion

        #region DistributionMemberContentTypeContentProvider overrides
        /// <summary>
        /// The base filter runs first, and the component type is read only for envoys the base
        /// accepts. If the type cannot be read, the &amp;&amp; short-circuits and the envoy is
        /// rejected.
        /// </summary>
        protected override bool ShouldAddEnvoyItem(Envoy envoy)
        {
            var shouldAdd = base.ShouldAddEnvoyItem(envoy);
            if (shouldAdd)
            {
                ComponentType componentType;
                // For example, an Application component that passed the base filter is rejected
                // here, so it never appears in this content type's dialog.
                shouldAdd = ComponentEnvoyExtensions.TryGetComponentTypeUnsafe(envoy, out componentType) && componentType == ComponentType.Library;
            }
            return shouldAdd;
        }
        #endregion
    }
}
