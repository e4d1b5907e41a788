/*
 * Adds three configuration-pane checkboxes to the package installer output type's content
 * provider: including the certificates package, including dependencies in the installer, and using
 * strict dependency versions from the feed. Each checkbox is a static command tied to a property
 * symbol of the output type and to the installer keyword. CreateCommandContentForDocument first
 * lets the base add its content. Then, only when ShouldPushCommandContent allows it, it places the
 * certificates checkbox in the package group and the two dependency checkboxes in the build group.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    [ExportPushCommandContent]
    [ExportDistributionOutputTypeContentProvider("DistributionOutputType:NiPackageInstaller", "Distribution:NiPackageInstaller", typeof(LocalizedStrings), "VelleviaPackageInstallerDistributionOutputType_DisplayName")]
    [BindsToKeyword("DistributionOutputType:NiPackageInstaller")]
    [PartMetadata("ExportIdentifier", "{2A53FA19-F88F-4A6D-BAE6-663841F2B0AA}")]
    internal sealed class VelleviaPackageInstallerDistributionOutputTypeContentProvider : VelleviaDistributionOutputTypeContentProvider
    {
        /// <summary>
        /// Shared by the provider's BindingKeywords and by all three commands, so every one of them
        /// binds to the same keyword.
        /// </summary>
        private static readonly IEnumerable<BindingKeyword> CommandBindingKeywords = new[]
        {
            new BindingKeyword("DistributionOutputType:NiPackageInstaller"),
        };

        /// <summary>
        /// Nested under the shared distribution commands prefix, so the UniqueIds below stay
        /// distinct from those of other distribution commands.
        /// </summary>
        public static readonly string VelleviaPackageInstallerDistributionCommandsUniqueIdPrefix = DistributionCommands.DistributionCommandsUniqueIdPrefix + "VelleviaPackageInstallerCommands.";

        /// <summary>
        /// Unlike the strict-version command, this one supplies its own handlers, and they negate
        /// the value in both directions. The stored value is the opposite of the parameter's
        /// checked state, falling back to the property default when no state is set. The checkbox
        /// is set to the opposite of the value passed to the can-execute callback.
        /// </summary>
        public static readonly ICommandEx DistributionIncludeDependenciesInPackageInstallerCommand = new DistributionOutputCheckboxCommand(VelleviaPackageInstallerDistributionOutputType.IncludeDependenciesInInstallerPropertySymbol, HandleSetIncludeDependenciesInPackageInstallerCommand, CanSetIncludeDependenciesInPackageInstallerCommand)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_IncludeDependenciesCheckboxLabel,
            UIType = "checkBox",
            UniqueId = VelleviaPackageInstallerDistributionCommandsUniqueIdPrefix + "DistributionIncludeDependenciesInInstallerCommand",
            BindsToKeywords = CommandBindingKeywords
        };

        /// <summary>
        /// No handlers are passed, so setting the value and showing the checked state rely on the
        /// command type's defaults.
        /// </summary>
        public static readonly ICommandEx DistributionUseStrictDependenciesFromFeedInPackageInstallerCommand = new DistributionOutputCheckboxCommand(VelleviaPackageInstallerDistributionOutputType.ForceStrictVersionInInstallerPropertySymbol)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_StrictFromFeedCheckboxLabel,
            UIType = "checkBox",
            UniqueId = VelleviaPackageInstallerDistributionCommandsUniqueIdPrefix + "DistributionUseStrictDependenciesFromFeedInInstallerCommand",
            BindsToKeywords = CommandBindingKeywords
        };

        /// <summary>
        /// Passes null as the set handler, together with a can-execute callback that also decides
        /// the checked state. Unlike the other two commands, it sets no UIType.
        /// </summary>
        public static readonly ICommandEx IncludeCertificatesPackageCommand = new DistributionOutputCheckboxCommand(VelleviaPackageInstallerDistributionOutputType.IncludeNiCertificatesPackagePropertySymbol, null, CanSetIncludeCertificatesPackage)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_SetIncludeCertificatesPackageCommand,
            UniqueId = VelleviaPackageInstallerDistributionCommandsUniqueIdPrefix + "IncludeCertificatesPackageCommand",
            BindsToKeywords = CommandBindingKeywords
        };

        private static void HandleSetIncludeDependenciesInPackageInstallerCommand(ICommandParameter parameter, DynamicProperties.PropertySymbol propertySymbol)
        {
            // The default is read from the view model's output so that a parameter without a
            // checked state falls back to it. The parameter must wrap a
            // DistributionOutputViewModel, or the cast throws.
            var defaultValue = (bool)propertySymbol.GetDefaultValue(((DistributionOutputViewModel)parameter.Parameter).DistributionOutput);
            DistributionOutputCommand<bool>.HandleSetCommandHelper(parameter, propertySymbol, p => !CheckableCommandParameter.IsCheckedOrDefault(p, defaultValue));
        }

        private static bool CanSetIncludeDependenciesInPackageInstallerCommand(ICommandParameter parameter, DynamicProperties.PropertySymbol propertySymbol)
        {
            return DistributionOutputCommand<bool>.CanSetCommandHelper(parameter, propertySymbol, null, (p, v) => CheckableCommandParameter.SetChecked(p, !v));
        }

        private static bool CanSetIncludeCertificatesPackage(ICommandParameter parameter, DynamicProperties.PropertySymbol includeNiCertificatesPackagePropertySymbol)
        {
            var viewModel = parameter.Parameter as DistributionOutputViewModel;
            // The checkbox is allowed only when a view model is present, the output supports a
            // distribution category, it supports the certificates property, and its category is
            // not Infrastructure; each step short-circuits to false.
            bool isAttributeAllowed = viewModel?.IsAttachedPropertyAllowed(VelleviaDistributionOutputType.DistributionCategoryPropertySymbol) ?? false;
            isAttributeAllowed = isAttributeAllowed && (viewModel?.IsAttachedPropertyAllowed(includeNiCertificatesPackagePropertySymbol) ?? false);
            isAttributeAllowed = isAttributeAllowed && (viewModel !=null
                && VelleviaDistributionOutputTypeHelpers.GetDistributionCategory(viewModel.DistributionOutput) != DistributionCategory.Infrastructure);

            // A disallowed checkbox is never shown checked, and the && keeps viewModel from being
            // dereferenced when it is null.
            CheckableCommandParameter.SetChecked(parameter, isAttributeAllowed
                && VelleviaPackageInstallerDistributionOutputTypeHelpers.GetIncludeNiCertificatesPackage(viewModel.DistributionOutput));

            return isAttributeAllowed;
        }

        public override IEnumerable<BindingKeyword> BindingKeywords => CommandBindingKeywords;

        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);

            // The base content has already been added even when this provider's own checkboxes are
            // skipped.
            if (!ShouldPushCommandContent(document))
            {
                return;
            }

            // Each using block scopes a pane or a group, so a command added inside it lands in
            // that group of the configuration pane.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(VelleviaDistributionOutputTypeContentProvider.DistributionNIPackageGroupCommand))
                {
                    DistributionOutputTypeContentProvider.AddViewModelCommandContent(document, context, IncludeCertificatesPackageCommand, NationalInstruments.Design.CheckBoxFactory.ForConfigurationPane);
                }

                using (context.AddGroup(DistributionCommands.DistributionBuildGroupCommand))
                {
                    DistributionOutputTypeContentProvider.AddViewModelCommandContent(document, context, DistributionIncludeDependenciesInPackageInstallerCommand, NationalInstruments.Design.CheckBoxFactory.ForConfigurationPane);
                    DistributionOutputTypeContentProvider.AddViewModelCommandContent(document, context, DistributionUseStrictDependenciesFromFeedInPackageInstallerCommand, NationalInstruments.Design.CheckBoxFactory.ForConfigurationPane);
                }
            }
        }
    }
}
