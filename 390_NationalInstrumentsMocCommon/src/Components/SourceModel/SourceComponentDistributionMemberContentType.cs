/*
 * Registers as a shared export the distribution member type for source components, identified by
 * LocalName in the component namespace. Its binding keywords and build steps depend on the
 * relative-file-package feature toggle. Base build steps always come first. With the toggle off, a
 * member installed to the same directory, or one whose distribution outputs a relative file
 * package, gets one sequential member-build step; any other member just has its files copied.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// The source code component distribution member type.
    /// </summary>
    [ExportDistributionMemberContentType(ComponentDefinition.ComponentNamespaceUri, LocalName, true, null, true,
        new[] { ComponentDefinition.ModelDefinitionTypeName },
        new[] { ComponentDefinition.FileExtension },
        0.1)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class SourceComponentDistributionMemberContentType : LibraryComponentDistributionMemberContentType
    {
        // Shared by the export attribute and Identifier so the two names match.
        internal const string LocalName = "Component_Source";

        /// <summary>
        /// The XML name of this distribution member type.
        /// </summary>
        public static readonly XName Identifier = XName.Get(LocalName, ComponentDefinition.ComponentNamespaceUri);

        /// <inheritdoc />
        public override XName MemberContentTypeId => Identifier;

        // Used while the relative-file-package toggle is on, so binding requires no keywords.
        internal static readonly IEnumerable<BindingKeyword> RequiredKeywords = Enumerable.Empty<BindingKeyword>();
        // Used while the toggle is off, so binding needs both the model definition type and
        // library component keywords.
        private static readonly IEnumerable<BindingKeyword> _keywordsForDefaultSource = new[] { ComponentDefinition.ModelDefinitionTypeKeyword, ComponentDefinition.LibraryComponentTypeKeyword };
        /// <inheritdoc />
        protected override IEnumerable<BindingKeyword> BindingKeywords => PackageManagementFeatureToggles.IsRelativeFilePackageEnabled ? RequiredKeywords : _keywordsForDefaultSource;

        /// <inheritdoc />
        protected override IEnumerable<IDistributionBuildStep> GenerateBuildStepsForMember(DistributionMemberDependencySource member)
        {
            foreach (var step in base.GenerateBuildStepsForMember(member))
            {
                yield return step;
            }

            // When the toggle is on, this whole block is skipped and only the plain copy step
            // follows.
            if (!PackageManagementFeatureToggles.IsRelativeFilePackageEnabled)
            {
                if (member.RootLocation == VelleviaRootLocation.SameDirectory ||
                    member.GetOwningDistribution().DistributionOutput.GetIsRelativeFilePackage())
                {
                    // Runs in order: copy the files, generate caches, add to the add-on, compile
                    // palettes, then protect and license.
                    yield return new SequentialDistributionBuildStep(DistributionBuildPhases.MemberBuild,
                        new CopyMemberFilesDistributionBuildStep(member),
                        new GenerateComponentCachesDistributionBuildStep(member),
                        new AddToAddonDistributionBuildStep(member,
                            ComponentDefinition.ModelDefinitionTypeKeyword,
                            ComponentDefinition.ReferencedModelDefinitionTypeKeyword),
                        new CompileComponentPalettesDistributionBuildStep(member),
                        new ProtectAndLicenseComponentDistributionBuildStep(member)
                    );
                    // Stops here so the plain copy step below is not also produced, and member
                    // files are copied only once.
                    yield break;
                }
            }

            // Fallback for members that do not need the full sequential build.
            yield return new CopyMemberFilesDistributionBuildStep(member);
        }
    }
}
