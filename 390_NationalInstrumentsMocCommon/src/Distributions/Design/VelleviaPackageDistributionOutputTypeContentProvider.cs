/*
 * Adds NI package settings to the distribution output configuration pane: a store-product
 * checkbox, an add-to-feed-on-build checkbox and a feed location path. The three static commands
 * share one unique-id prefix, binding keyword list and weight. Each command's availability comes
 * from a can-execute callback that reads the DistributionOutputViewModel passed as the command
 * parameter. CreateCommandContentForDocument adds the base content first, then places the
 * store-product checkbox in the NI package group and the two feed commands in a collapsed feeds
 * group.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Component code for the distribution output provider for NI PM Packages.
    /// </summary>
    [ExportPushCommandContent]
    [ExportDistributionOutputTypeContentProvider("DistributionOutputType:NiPackage", "Distribution:NiPackagePartial", typeof(LocalizedStrings), "VelleviaPackageDistributionOutputType_DisplayName")]
    [BindsToKeyword("DistributionOutputType:NiPackage")]
    [PartMetadata("ExportIdentifier", "{6E14EA23-B4CF-4697-AAEE-6E997B496021}")]
    internal sealed class VelleviaPackageDistributionOutputTypeContentProvider : VelleviaDistributionOutputTypeContentProvider
    {
        /// <summary>
        /// Returns the uniqueid prefix for the nipackage distribution commands.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible", Justification = "Non-constant but never modified.")]
        public static readonly string VelleviaPackageDistributionCommandsUniqueIdPrefix =
            DistributionCommands.DistributionCommandsUniqueIdPrefix + "VelleviaPackageCommands.";

        /// <summary>
        /// Static field initializers run in textual order, so this field and the id prefix above
        /// must stay before the command fields that read them; moved below, BindsToKeywords would
        /// receive null.
        /// </summary>
        private static readonly IEnumerable<BindingKeyword> CommandBindingKeywords = new[] { new BindingKeyword("DistributionOutputType:NiPackage") };

        /// <summary>
        /// The default weight of the nipackage distribution commands.
        /// </summary>
        public const double VelleviaPackageDistributionCommandsDefaultWeight = 0.2;

        /// <summary>
        /// Gets the command indicating if the product to build is an NI Store product.
        /// </summary>
        public static readonly ICommandEx DistributionSetIsStoreProductCommand =
            new DistributionOutputCheckboxCommand(VelleviaPackageDistributionOutputType.IsStoreProductPropertySymbol,
                                                  execute: null, canExecute: CanSetIsStoreProductCommand)
            {
                LabelTitle = LocalizedStrings.DistributionDocument_DistributionSetIsStoreProductCommand,
                UniqueId = VelleviaPackageDistributionCommandsUniqueIdPrefix + "DistributionSetIsStoreProductCommand",
                BindsToKeywords = CommandBindingKeywords,
                Weight = VelleviaPackageDistributionCommandsDefaultWeight,
            };

        /// <summary>
        /// Determines if the set is store product command should be able to execute.
        /// </summary>
        private static bool CanSetIsStoreProductCommand(ICommandParameter parameter, PropertySymbol isStoreProductPropertySymbol)
        {
            // A parameter that is not a DistributionOutputViewModel gives null here, and the
            // null-conditional checks below then leave canExecute false.
            var viewModel = parameter.Parameter as DistributionOutputViewModel;

            // Both the distribution category property and the store-product property must be
            // allowed on the output before the command can be enabled.
            var canExecute = viewModel?.IsAttachedPropertyAllowed(VelleviaDistributionOutputType.DistributionCategoryPropertySymbol) ?? false;
            canExecute = canExecute && (viewModel?.IsAttachedPropertyAllowed(isStoreProductPropertySymbol) ?? false);
            // The && short-circuit means viewModel is known to be non-null when it is dereferenced
            // here. The command is disabled for outputs whose category is Infrastructure.
            canExecute = canExecute && VelleviaDistributionOutputTypeHelpers.GetDistributionCategory(viewModel.DistributionOutput) != DistributionCategory.Infrastructure;

            // The checked state is refreshed on every query and shows unchecked whenever the
            // command is disabled. For example, an Infrastructure output whose stored
            // store-product value is true still displays an empty checkbox.
            parameter.SetChecked(canExecute && viewModel.DistributionOutput.GetIsStoreProduct());
            return canExecute;
        }

        /// <summary>
        /// Gets the command indicating if the product is added to a feed on build.
        /// </summary>
        public static readonly ICommandEx DistributionAddToFeedOnBuildCommand =
            new DistributionOutputCheckboxCommand(VelleviaPackageDistributionOutputType.AddToFeedOnBuildPropertySymbol)
            {
                LabelTitle = LocalizedStrings.DistributionDocument_DistributionAddFeedCommand,
                UniqueId = VelleviaPackageDistributionCommandsUniqueIdPrefix + "DistributionAddToFeedCommand",
                BindsToKeywords = CommandBindingKeywords,
                Weight = VelleviaPackageDistributionCommandsDefaultWeight,
            };

        /// <summary>
        /// Gets the command indicating the location of the feed to be used on build.
        /// </summary>
        public static readonly ICommandEx DistributionFeedLocationCommand =
            new DistributionOutputTextCommand(VelleviaPackageDistributionOutputType.FeedLocationPropertySymbol,
                                              execute: null, canExecute: CanSetFeedLocation)
            {
                LabelTitle = LocalizedStrings.DistributionDocument_DistributionFeedLocationCommand,
                UniqueId = VelleviaPackageDistributionCommandsUniqueIdPrefix + "DistributionFeedLocationCommand",
                BindsToKeywords = CommandBindingKeywords,
                Weight = VelleviaPackageDistributionCommandsDefaultWeight,
            };

        /// <summary>
        /// Passes the helper a condition that reads the add-to-feed-on-build setting, which links
        /// the feed location's availability to that checkbox. The parameter is cast directly rather
        /// than with as.
        /// </summary>
        private static bool CanSetFeedLocation(NationalInstruments.Core.ICommandParameter parameter,
                                               PropertySymbol feedLocationPropertySymbol) =>
            DistributionOutputTextCommand.CanSetTextCommandHelper(parameter,
                                                                  feedLocationPropertySymbol,
                                                                  p => ((DistributionOutputViewModel)p.Parameter).DistributionOutput.GetAddToFeedOnBuild());

        /// <inheritdoc />
        public override IEnumerable<BindingKeyword> BindingKeywords => CommandBindingKeywords;

        /// <summary>
        /// Adds command content to context, retrieving the view model for the DistributionOutput from document.
        /// </summary>
        /// <param name="context">The context in which to add the command content.</param>
        /// <param name="document">The document which may or may not contain a BasicDistributionOutputTypeViewModel instance.</param>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            // The base content is added before the early return below, so inherited commands
            // appear even when this provider adds nothing of its own.
            base.CreateCommandContentForDocument(context, document);

            // Documents that should not receive this provider's content stop here.
            if (!ShouldPushCommandContent(document))
            {
                return;
            }

            // Each using block scopes the additions made inside it to that pane or group.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(VelleviaDistributionOutputTypeContentProvider.DistributionNIPackageGroupCommand))
                {
                    AddViewModelCommandContent(document, context, DistributionSetIsStoreProductCommand, CheckBoxFactory.ForConfigurationPane);
                }

                // Feed settings use the collapsed layout, so they stay folded in the configuration
                // pane until the user expands them.
                using (context.AddGroup(DistributionCommands.DistributionFeedsGroupCommand, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    AddViewModelCommandContent(document, context, DistributionAddToFeedOnBuildCommand, CheckBoxFactory.ForConfigurationPane);
                    // The path selector hides its clear button and browses in save mode, which
                    // accepts files or folders.
                    AddViewModelCommandContent(document, context, DistributionFeedLocationCommand,
                                               new PathSelectorFactory
                                               {
                                                   ShowClearSelectionButton = false,
                                                   BrowseOption = BrowseOption.SaveFilesOrFolders,
                                               });
                }
            }
        }
    }
}
