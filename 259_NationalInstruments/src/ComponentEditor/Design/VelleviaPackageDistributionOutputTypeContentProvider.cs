/*
 * Supplies configuration-pane commands for distributions whose output type is
 * "DistributionOutputType:NiPackage". These are a store-product checkbox, an add-to-feed-on-build
 * checkbox and a folder path for the feed location. The commands are static and share one binding
 * keyword, one unique ID prefix and one weight. CreateCommandContentForDocument runs the base
 * content first and returns early if ShouldPushCommandContent rejects the document. Otherwise it
 * places the store-product checkbox in the DistributionNIPackageGroupCommand group and both feed
 * commands in a collapsed feeds group. Each enablement callback decides whether its command
 * applies, and the checkbox callback also sets the checked state.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Command content for "Distribution:NiPackagePartial".
    /// </summary>
    [ExportPushCommandContent]
    [ExportDistributionOutputTypeContentProviderAttribute("DistributionOutputType:NiPackage",
        "Distribution:NiPackagePartial",
        typeof(Resources.LocalizedStrings), "VelleviaPackageDistributionOutputType_DisplayName")]
    [BindsToKeyword("DistributionOutputType:NiPackage")]
    [PartMetadata("ExportIdentifier", "{6E14EA23-B4CF-4697-AAEE-6E997B496021}")]
    public sealed class
        VelleviaPackageDistributionOutputTypeContentProvider : DistributionOutputTypeContentProvider,
        IDistributionOutputTypeContentProvider
    {
        /// <summary>
        /// The default weight of the Vellevia package distribution commands.
        /// </summary>
        public const double
            VelleviaPackageDistributionCommandsDefaultWeight = 0.2;

        /// <summary>
        /// Returns the same single-keyword array the commands bind to, so the provider and its
        /// commands share one keyword.
        /// </summary>
        public override IEnumerable<BindingKeyword> BindingKeywords => CommandBindingKeywords;

        /// <summary>
        /// This field must stay above the command fields. Static initializers run in textual order,
        /// so moving it below them would leave their BindsToKeywords null.
        /// </summary>
        private static readonly IEnumerable<BindingKeyword> CommandBindingKeywords = new[]
            {new BindingKeyword("DistributionOutputType:NiPackage")};

        /// <summary>
        /// The command unique ID prefix for all Vellevia package distribution commands.
        /// </summary>
        public static readonly string VelleviaPackageDistributionCommandsUniqueIdPrefix =
            ComponentCommands.ComponentEditorUniqueIdPrefix + @"VelleviaPackageCommands.";

        /// <summary>
        /// Toggles whether the package is a store product.
        /// </summary>
        public static readonly ICommandEx DistributionSetIsStoreProductCommand =
            new DistributionOutputCheckboxCommand(VelleviaPackageDistributionOutputType.IsStoreProductPropertySymbol, null,
                CanSetIsStoreProductCommand)
            {
                LabelTitle = Resources.LocalizedStrings.DistributionDocument_DistributionSetIsStoreProductCommand,
                UniqueId = VelleviaPackageDistributionCommandsUniqueIdPrefix + @"DistributionSetIsStoreProductCommand",
                BindsToKeywords = CommandBindingKeywords,
                Weight = VelleviaPackageDistributionCommandsDefaultWeight,
            };

        /// <summary>
        /// The store-product checkbox is enabled only when three conditions hold. The parameter
        /// must be a DistributionOutputViewModel, it must allow both the distribution category and
        /// the store-product attached properties, and its category must not be Infrastructure. Any
        /// other parameter yields false. For example, an Infrastructure output marked as a store
        /// product comes out disabled and unchecked.
        /// </summary>
        private static bool CanSetIsStoreProductCommand(ICommandParameter parameter,
            PropertySymbol isStoreProductPropertySymbol)
        {
            var distributionViewModel = parameter.Parameter as DistributionOutputViewModel;
            var verifyAll = distributionViewModel?.IsAttachedPropertyAllowed(
                                VelleviaPackageDistributionOutputTypeBase.DistributionCategoryPropertySymbol)
                            ?? false;
            verifyAll = verifyAll && (distributionViewModel?.IsAttachedPropertyAllowed(isStoreProductPropertySymbol)
                                      ?? false);
            // distributionViewModel cannot be null here. A null view model already made verifyAll
            // false, and && stops evaluation before this dereference.
            verifyAll = verifyAll && (distributionViewModel.DistributionOutput.GetDistributionCategory() !=
                                      DistributionCategory.Infrastructure);
            // The box shows as checked only when the command is enabled and the output reports
            // that it is a store product.
            parameter.SetChecked((verifyAll &&
                                  distributionViewModel.DistributionOutput.GetIsStoreProduct()));
            return verifyAll;
        }

        /// <summary>
        /// Toggles add to feed.
        /// </summary>
        public static readonly ICommandEx DistributionAddToFeedOnBuildCommand =
            new DistributionOutputCheckboxCommand(VelleviaPackageDistributionOutputType.AddToFeedOnBuildPropertySymbol)
            {
                LabelTitle = Resources.LocalizedStrings.DistributionDocument_DistributionAddFeedCommand,
                UniqueId = VelleviaPackageDistributionCommandsUniqueIdPrefix + @"DistributionAddToFeedCommand",
                BindsToKeywords = CommandBindingKeywords,
                Weight = VelleviaPackageDistributionCommandsDefaultWeight
            };

        /// <summary>
        /// Sets feed location
        /// </summary>
        public static readonly ICommandEx DistributionFeedLocationCommand =
            new DistributionOutputTextCommand(VelleviaPackageDistributionOutputType.FeedLocationPropertySymbol, null,
                CanSetFeedLocation)
            {
                LabelTitle = Resources.LocalizedStrings.DistributionDocument_DistributionFeedLocationCommand,
                UniqueId = VelleviaPackageDistributionCommandsUniqueIdPrefix + @"DistributionFeedLocationCommand",
                BindsToKeywords = CommandBindingKeywords,
                Weight = VelleviaPackageDistributionCommandsDefaultWeight
            };

        /// <summary>
        /// Feed location editing is decided by CanSetTextCommandHelper. It is given a condition
        /// that casts the parameter to DistributionOutputViewModel and reads AddToFeedOnBuild,
        /// which ties this text command to the add-to-feed checkbox.
        /// </summary>
        private static bool CanSetFeedLocation(ICommandParameter parameter,
            PropertySymbol feedLocationPropertySymbol)
        {
            return DistributionOutputTextCommand.CanSetTextCommandHelper(parameter, feedLocationPropertySymbol,
                p => ((DistributionOutputViewModel) p.Parameter).DistributionOutput.GetAddToFeedOnBuild());
        }

        /// <inheritdoc />
        public override void CreateCommandContentForDocument(ICommandPresentationContext context,
            Document document)
        {
            // Base content is added before the check below, so it is pushed even for documents
            // this provider then skips.
            base.CreateCommandContentForDocument(context, document);
            if (!ShouldPushCommandContent(document))
            {
                return;
            }

            // Commands added inside each using block go into the pane or group that block opened.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(VelleviaPackageDistributionOutputTypeCommonContentProvider
                           .DistributionNIPackageGroupCommand))
                {
                    AddViewModelCommandContent(document, context, DistributionSetIsStoreProductCommand,
                        CheckBoxFactory.ForConfigurationPane);
                }

                // The feed commands use the shared DistributionCommands feeds group with a
                // collapsed layout. The store-product checkbox instead uses the group defined by
                // the common content provider.
                using (context.AddGroup(DistributionCommands.DistributionFeedsGroupCommand,
                    CategoryLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    AddViewModelCommandContent(document, context, DistributionAddToFeedOnBuildCommand,
                        CheckBoxFactory.ForConfigurationPane);
                    // The feed location is chosen with a folder browser that shows no
                    // clear-selection button.
                    AddViewModelCommandContent(document, context, DistributionFeedLocationCommand,
                        new PathSelectorFactory {ShowClearSelectionButton = false, BrowseOption = BrowseOption.Folder});
                }
            }
        }
    }
}
