/*
 * Adds configuration-pane commands for NI package installer distribution outputs: a
 * certificates-package checkbox and a pair of radio buttons that choose how dependencies are
 * handled in the installer. The commands are static and share one binding keyword. Each reads or
 * writes attached properties on the DistributionOutputViewModel carried in its command parameter.
 * CreateCommandContentForDocument runs the base content first. Then, if ShouldPushCommandContent
 * allows, it puts the checkbox in the NI package group and the radio pair in the build group.
 */
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Provides command content for NI package installer distribution outputs
    /// </summary>
    [ExportPushCommandContent]
    [ExportDistributionOutputTypeContentProvider("DistributionOutputType:NiPackageInstaller", "Distribution:NiPackageInstaller", typeof(LocalizedStrings), "VelleviaPackageInstallerDistributionOutputType_DisplayName")]
    [BindsToKeyword("DistributionOutputType:NiPackageInstaller")]
    [PartMetadata("ExportIdentifier", "{2A53FA19-F88F-4A6D-BAE6-663841F2B0AA}")]
    public sealed class VelleviaPackageInstallerDistributionOutputTypeContentProvider : DistributionOutputTypeContentProvider, IDistributionOutputTypeContentProvider
    {
        /// <inheritdoc/>
        public override IEnumerable<BindingKeyword> BindingKeywords
        {
            // Returns the cached static array, so this property and every command's
            // BindsToKeywords share one sequence.
            get { return CommandBindingKeywords; }
        }

        /// <summary>
        /// Static initializers run in textual order, so this field and the UniqueId prefix below
        /// must stay declared above the command fields, or those commands would get a null keyword
        /// list or a prefix-less id.
        /// </summary>
        private static readonly IEnumerable<BindingKeyword> CommandBindingKeywords = new[] { new BindingKeyword("DistributionOutputType:NiPackageInstaller") };

        /// <summary>
        /// UniqueId prefix for the NI package installer commands
        /// </summary>
        public static readonly string VelleviaPackageInstallerDistributionCommandsUniqueIdPrefix = ComponentCommands.ComponentEditorUniqueIdPrefix + "VelleviaPackageInstallerCommands.";

        /// <summary>
        /// Writes true through whichever symbol it is given, without checking the current value.
        /// The null-conditional turns a parameter without a DistributionOutputViewModel into a
        /// no-op.
        /// </summary>
        private static void HandleSetIncludeDependenciesInInstaller(ICommandParameter parameter, PropertySymbol includeDependenciesInInstallerPropertySymbol)
        {
            (parameter.Parameter as DistributionOutputViewModel)
                ?.SetAttachedPropertyValue(includeDependenciesInInstallerPropertySymbol, true);
        }

        /// <summary>
        /// Writes false to the same IncludeDependenciesInInstaller property that the include
        /// handler sets to true. The two radio buttons therefore choose between the two values of
        /// one boolean.
        /// </summary>
        private static void HandleSetUseStrictDependenciesFromFeedInInstaller(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            (parameter.Parameter as DistributionOutputViewModel)
                ?.SetAttachedPropertyValue(VelleviaPackageInstallerDistributionOutputType.IncludeDependenciesInInstallerPropertySymbol, false);
        }

        /// <summary>
        /// Can-execute for the strict-from-feed radio button; it also sets the button's checked
        /// state.
        /// </summary>
        private static bool CanSetUseStrictDependenciesFromFeedInInstaller(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // An as-cast gives null for any other parameter payload.
            var distributionOutputViewModel = parameter.Parameter as DistributionOutputViewModel;
            // A null view model or a property that is not allowed gives false through ?? false,
            // and then the checked state is left untouched.
            var succeeded = distributionOutputViewModel?.IsAttachedPropertyAllowed(VelleviaPackageInstallerDistributionOutputType.IncludeDependenciesInInstallerPropertySymbol) ?? false;
            // The view model is non-null inside this branch, because a null one makes succeeded
            // false.
            if (succeeded)
            {
                // The checked state is the inverse of the include flag. When
                // IncludeDependenciesInInstaller is true, this button shows unchecked and the
                // include button is the selected one.
                parameter.SetChecked(!VelleviaPackageInstallerDistributionOutputTypeHelpers.GetIncludeDependenciesInInstaller(distributionOutputViewModel.DistributionOutput));
            }

            // The result reports whether the command can execute.
            return succeeded;
        }

        /// <summary>
        /// Can-execute for the certificates checkbox; it also sets the checkbox's checked state.
        /// </summary>
        private static bool CanSetIncludeCertificatesPackage(ICommandParameter parameter, PropertySymbol includeNiCertificatesPackagePropertySymbol)
        {
            var distributionOutputViewModel = parameter.Parameter as DistributionOutputViewModel;

            // The distribution category property must be allowed, and a null view model gives
            // false.
            var success = distributionOutputViewModel?.IsAttachedPropertyAllowed(VelleviaPackageDistributionOutputTypeBase.DistributionCategoryPropertySymbol) ?? false;
            // The certificates property itself must also be allowed; && skips this test once an
            // earlier one has failed.
            success = success && (distributionOutputViewModel?.IsAttachedPropertyAllowed(includeNiCertificatesPackagePropertySymbol) ?? false);
            // Infrastructure-category distributions never enable the checkbox. Short-circuiting
            // means the category is read only when both properties are allowed, and so only with a
            // non-null view model.
            success = success && VelleviaPackageDistributionOutputTypeBaseHelpers.GetDistributionCategory(distributionOutputViewModel.DistributionOutput) != DistributionCategory.Infrastructure;

            // SetChecked runs on every path, so a disabled checkbox always shows unchecked. The
            // stored flag is read only when success is true.
            parameter.SetChecked(success && VelleviaPackageInstallerDistributionOutputTypeHelpers.GetIncludeNiCertificatesPackage(distributionOutputViewModel.DistributionOutput));

            // The result reports whether the command can execute.
            return success;
        }

#region Commands

        /// <summary>
        /// Group command that holds the dependency radio buttons
        /// </summary>
        public static readonly ICommandEx DistributionIncludeDependenciesGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.DistributionDocument_DependenciesRadioGroupLabel,
            UniqueId = VelleviaPackageInstallerDistributionCommandsUniqueIdPrefix + nameof(DistributionIncludeDependenciesGroupCommand),
            BindsToKeywords = CommandBindingKeywords
        };

        /// <summary>
        /// Command that allows setting <see cref="VelleviaPackageInstallerDistributionOutputType.IncludeDependenciesInInstallerPropertySymbol"/> to true
        /// </summary>
        public static readonly ICommandEx DistributionIncludeDependenciesInInstallerCommand = new DistributionOutputCheckboxCommand(
            VelleviaPackageInstallerDistributionOutputType.IncludeDependenciesInInstallerPropertySymbol,
            HandleSetIncludeDependenciesInInstaller)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_IncludeDependenciesRadioButtonLabel,
            UIType = "radioButton",
            UniqueId = VelleviaPackageInstallerDistributionCommandsUniqueIdPrefix + nameof(DistributionIncludeDependenciesInInstallerCommand),
            BindsToKeywords = CommandBindingKeywords
        };

        /// <summary>
        /// Command that allows setting <see cref="VelleviaPackageInstallerDistributionOutputType.IncludeDependenciesInInstallerPropertySymbol"/> to false
        /// </summary>
        public static readonly ICommandEx DistributionUseStrictDependenciesFromFeedInInstallerCommand = new DistributionShellRelayCommand(
            HandleSetUseStrictDependenciesFromFeedInInstaller,
            CanSetUseStrictDependenciesFromFeedInInstaller)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_StrictFromFeedRadioButtonLabel,
            UIType = "radioButton",
            UniqueId = VelleviaPackageInstallerDistributionCommandsUniqueIdPrefix + nameof(DistributionUseStrictDependenciesFromFeedInInstallerCommand),
            BindsToKeywords = CommandBindingKeywords
        };

        /// <summary>
        /// Command that sets <see cref="VelleviaPackageInstallerDistributionOutputType.IncludeNiCertificatesPackagePropertySymbol"/>
        /// </summary>
        public static readonly ICommandEx IncludeCertificatesPackageCommand = new DistributionOutputCheckboxCommand(
            VelleviaPackageInstallerDistributionOutputType.IncludeNiCertificatesPackagePropertySymbol,
            null,
            CanSetIncludeCertificatesPackage)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_SetIncludeCertificatesPackageCommand,
            UniqueId = VelleviaPackageInstallerDistributionCommandsUniqueIdPrefix + nameof(IncludeCertificatesPackageCommand),
            BindsToKeywords = CommandBindingKeywords
        };
#endregion

        /// <inheritdoc/>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            // Base content is added first, before this provider decides whether to add its own.
            base.CreateCommandContentForDocument(context, document);

            // When ShouldPushCommandContent returns false, only the base content is added.
            if (!ShouldPushCommandContent(document))
            {
                return;
            }

            // Both groups below go inside one configuration-pane section.
            using (context.AddConfigurationPaneContent())
            {
                // The certificates checkbox joins the NI package group, which
                // VelleviaPackageDistributionOutputTypeCommonContentProvider defines.
                using (context.AddGroup(VelleviaPackageDistributionOutputTypeCommonContentProvider.DistributionNIPackageGroupCommand))
                {
                    // Added through the view-model command path with a configuration-pane checkbox
                    // factory.
                    AddViewModelCommandContent(document, context, IncludeCertificatesPackageCommand, CheckBoxFactory.ForConfigurationPane);
                }

                // The radio group is nested inside the build group and laid out by
                // RadioGroupLayoutFactory.
                using (context.AddGroup(DistributionCommands.DistributionBuildGroupCommand))
                using (context.AddGroup(DistributionIncludeDependenciesGroupCommand, RadioGroupLayoutFactory.ForConfigurationPane))
                {
                    // The include-dependencies button is added first, then the strict-from-feed
                    // button.
                    AddViewModelCommandContent(document, context, DistributionIncludeDependenciesInInstallerCommand, RadioButtonFactory.ForConfigurationPane);
                    // Its checked state comes from CanSetUseStrictDependenciesFromFeedInInstaller,
                    // as the inverse of the include flag.
                    AddViewModelCommandContent(document, context, DistributionUseStrictDependenciesFromFeedInInstallerCommand, RadioButtonFactory.ForConfigurationPane);
                }
            }
        }
    }
}
