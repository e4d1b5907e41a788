/*
 * Supplies the 16x16 parts-view and table-view icons for system model content that lies inside a
 * build specification scope. HasCustomIcon is the gate: GetIcon throws for content it rejects, and
 * both view overrides delegate to GetIcon. Application and library kinds choose between two icons
 * by checking the envoy's component type. Any other kind is handled as a build specification. Its
 * icon comes from the subtype of the top-level component configuration, with a not-buildable icon
 * when the definition or configuration is missing.
 */
using System;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemDiagram.SourceModel
{
    /// <summary>
    /// Service implementation for <see cref="SystemDiagramIconService"/> 
    /// </summary>
    internal class ComponentIconService : SystemDiagramIconService
    {
        /// <summary>
        /// These paths are relative resource names. MakeResourceUri and LoadImage resolve them
        /// against the assembly of ComponentIconService.
        /// </summary>
        private static readonly string NotBuildableSoftwareIcon = ("SystemDiagram/Design/Images/PartsView_NotBuildable16x16.xml").NotLocalized();
        private static readonly string ApplicationSoftwareIcon = ("SystemDiagram/Design/Images/PartsView_Application16x16.xml").NotLocalized();
        private static readonly string LibrarySoftwareIcon = ("SystemDiagram/Design/Images/PartsView_Library16x16.xml").NotLocalized();

        /// <inheritdoc />
        public override bool HasCustomIcon(ISystemModelContent systemModelContent)
        {
            // A null associated envoy makes owningBuildSpec null through the null-conditional, so
            // the method returns false instead of throwing.
            var envoy = systemModelContent.GetAssociatedEnvoy();
            var owningBuildSpec = envoy?.GetOwningBuildSpecificationScope();
            return owningBuildSpec != null && owningBuildSpec.Envoy.IsBuildSpecificationEnvoy();
        }

        /// <inheritdoc />
        public override PlatformImage GetPartsViewIcon(ISystemModelContent content, PlatformBrush preferredMaskBrush)
        {
            // Both views show the same image, and the preferred mask brush is ignored.
            return GetIcon(content);
        }

        /// <inheritdoc />
        public override PlatformImage GetTableViewIcon(ISystemModelContent content, PlatformBrush preferredMaskBrush)
        {
            return GetIcon(content);
        }

        /// <summary>Gets the icon for the given system model content (both views show the same one).</summary>
        public PlatformImage GetIcon(ISystemModelContent systemModelContent)
        {
            Verifier.VerifyArgumentIsNotNull(systemModelContent, nameof(systemModelContent));
            // This precondition guarantees that an owning build specification scope exists. The
            // build specification branch below dereferences it without a null check.
            if (!HasCustomIcon(systemModelContent))
            {
                throw new ArgumentException(
                    "Cannot provide an Icon for [".NotLocalized() + systemModelContent + "]. Please make sure the the service can provide icons for the given ".NotLocalized() +
                    "view model before calling the provide icon method.".NotLocalized());
            }

            // Every branch that reaches the final LoadImage assigns this URI. The not-buildable
            // early returns load their image directly and skip it.
            Uri iconResourceUri;
            // Kind and component type can disagree. For example, an application-kind item whose
            // envoy reports ComponentType.Library gets the library icon. When the type cannot be
            // read, the kind's own icon is used.
            if (systemModelContent.IsKind<ApplicationKind>())
            {
                // Although the software is an application, present it in diagram/parts view with the old library icon if it does not have a build.
                if (systemModelContent.GetAssociatedEnvoy().TryGetComponentTypeUnsafe(out var componentType) && componentType == ComponentType.Library)
                {
                    iconResourceUri = ResourceHelpers.MakeResourceUri(typeof(ComponentIconService), LibrarySoftwareIcon);
                }
                else
                {
                    iconResourceUri = ResourceHelpers.MakeResourceUri(typeof(ComponentIconService), ApplicationSoftwareIcon);
                }
                
            }
            else if (systemModelContent.IsKind<LibraryKind>())
            {
                // Although the software is a library, present it in diagram/parts view with the old application icon if it does not have a build.
                if (systemModelContent.GetAssociatedEnvoy().TryGetComponentTypeUnsafe(out var componentType) && componentType == ComponentType.Application)
                {
                    // This mirrors the application case. A library-kind item whose component type
                    // reads as Application shows the application icon.
                    iconResourceUri = ResourceHelpers.MakeResourceUri(typeof(ComponentIconService), ApplicationSoftwareIcon);
                }
                else
                {
                    iconResourceUri = ResourceHelpers.MakeResourceUri(typeof(ComponentIconService), LibrarySoftwareIcon);
                }
            }
            else
            {
                // Must be build specification
                var refDef = systemModelContent.GetAssociatedEnvoy().GetOwningBuildSpecificationScope().Envoy.ReferenceDefinition as BuildSpecificationDefinition;
                // The reference definition is null, or it is not a BuildSpecificationDefinition.
                // In both cases the not-buildable icon is returned.
                if (refDef == null)
                {
                    // if the current definition of the build specification is not valid we return a object with improper type
                    return ResourceHelpers.LoadImage(typeof(ComponentIconService), NotBuildableSoftwareIcon);
                }

                var activeConfiguration = refDef.TopLevelComponentConfigurationReference.Configuration;
                // The build specification has no resolved top-level configuration, so the
                // not-buildable icon is shown.
                if (activeConfiguration == null)
                {
                    // ErrorDetail: No top level component instance found in the build specification
                    return ResourceHelpers.LoadImage(typeof(ComponentIconService), NotBuildableSoftwareIcon);
                }

                var componentSubtype = activeConfiguration.ComponentSubtype;
                // The subtype of the active configuration alone decides the icon. See the mapping
                // below.
                iconResourceUri = GetCorrespondingSoftwarePartsViewIconPath(componentSubtype);
            }

            return ResourceHelpers.LoadImage(iconResourceUri);
        }

        /// <summary>
        /// The checks run in order, so a SourceLibraryComponentSubtype gets the not-buildable icon
        /// before the buildable test. A subtype that implements IBuildableComponentSubtype gets the
        /// application icon. Anything matching neither, including a null subtype, falls through to
        /// the library icon.
        /// </summary>
        private static Uri GetCorrespondingSoftwarePartsViewIconPath(IComponentSubtype selectedComponentSubtype)
        {
            if (selectedComponentSubtype is SourceLibraryComponentSubtype)
            {
                return ResourceHelpers.MakeResourceUri(typeof(ComponentIconService), NotBuildableSoftwareIcon);
            }
            if (selectedComponentSubtype is IBuildableComponentSubtype)
            {
                return ResourceHelpers.MakeResourceUri(typeof(ComponentIconService), ApplicationSoftwareIcon);
            }
            return ResourceHelpers.MakeResourceUri(typeof(ComponentIconService), LibrarySoftwareIcon);
        }
    }
}
