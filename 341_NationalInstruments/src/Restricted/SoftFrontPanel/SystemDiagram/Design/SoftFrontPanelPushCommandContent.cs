using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.PRESentation.Editing;
using NationalInstruments.SoftFrontPanel;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Restricted.SoftFrontPanel.SystemDiagram.Design
{
    [ExportPushCommandContentAttribute]
    [BindsToKeyword("StudioWindow")]
    [PartMetadata("ExportIdentifier", "{7388F61D-A7AF-4116-AAA3-5B1E394AE23C}")]
    public class SoftFrontPanelPushCommandContent : PushCommandContent
    {
        /// <inheritdoc />
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            base.CreateCommandContentForElement(context);
            AddCommands(context, false);
        }

        /// <inheritdoc />
        public override void CreateCommandContentForSelection(ICommandPresentationContext context)
        {
            base.CreateCommandContentForSelection(context);
            AddCommands(context, false);
        }

        /// <inheritdoc />
        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            base.CreateContextMenuContent(context, sourceVisual);

            // If no models are available for the given VI, there will be no visual to attach the context menu to or ViewModel to pull data from
            // In this case, we just rely on the create command content function for the context menu
            var viewModel = context.AsRoutedUIEventArgs()?.ViewModelSource;
            // Only adds commands when a system document view model is behind the menu; otherwise
            // the element and selection handlers already supply them.
            if (viewModel is ISystemDocumentContentViewModel)
            {
                // we could easily have error behavior here...but silently filtering for now
                // does not get out of the way - just lets the work be redundant
                AddCommands(context, true);
            }
        }


        /// <summary>
        /// Add SoftFrontPanel commands to content
        /// </summary>
        private static void AddCommands(ICommandPresentationContext context, bool forContextMenu)
        {
            // With nothing selected there is no curator to open a panel against, so no commands
            // are added.
            var systemContent = context.Selection.GetSelectedSystemModelContents();
            if (!systemContent.Any())
            {
                return;
            }

            var curator = systemContent.First().Curator;
            var provider = curator.Host.GetSharedExportedValue<ISoftFrontPanelProvider>();
            // Chassis and other hardware combine differently: other items must each support a
            // panel, while a chassis counts a panel if itself or anything inside it supports it.
            var chassis = systemContent.OfKind<ChassisKind>();
            var nonChassisContent = systemContent.Except(chassis);
            // Intersect keeps only panels every non-chassis item supports; with no non-chassis
            // items this yields an empty set.
            var compatiblePanels = SoftFrontPanelArrayAggregate(nonChassisContent, provider, (current, next) => current.Intersect(next));
            if (chassis.Any())
            {
                if (!nonChassisContent.Any())
                {
                    // When only chassis are selected, the first chassis seeds the set, since
                    // intersecting with the empty set above would always leave nothing. It is then
                    // skipped so it is not counted twice.
                    compatiblePanels = SoftFrontPanelArrayAggregate(chassis.First().SelfAndDescendantContent, provider, (current, next) => current.Union(next));
                    chassis = chassis.Skip(1);
                }
                foreach (var systemModelContent in chassis)
                {
                    var panelsForChassis =
                        SoftFrontPanelArrayAggregate(systemModelContent.SelfAndDescendantContent, provider,
                            (current, next) => current.Union(next));
                    // Each further chassis narrows the set to panels that also suit it.
                    compatiblePanels = compatiblePanels.Intersect(panelsForChassis);
                }
            }
            var commands = GetCommands(provider, compatiblePanels, curator).ToArray();

            if (!commands.Any())
            {
                return;
            }

            SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, commands, forContextMenu);
        }

        /// <summary>
        /// Folds the supported panel lists of all items with func, seeded by the first item. Empty
        /// content gives an empty result rather than throwing from First.
        /// </summary>
        private static IEnumerable<ISoftFrontPanel> SoftFrontPanelArrayAggregate(IEnumerable<ISystemModelContent> content, ISoftFrontPanelProvider provider, Func<IEnumerable<Lazy<ISoftFrontPanel>>, IEnumerable<Lazy<ISoftFrontPanel>>, IEnumerable<Lazy<ISoftFrontPanel>>> func)
        {
            if (!content.Any())
            {
                return Enumerable.Empty<ISoftFrontPanel>();
            }
            // Intersect and Union compare the Lazy wrappers, so matching depends on the provider
            // returning the same Lazy instances for the same panel.
            var frontPanels = content.Skip(1).Aggregate(provider.GetSupportedSoftFrontPanels(content.First()), (current, next) => func(current, provider.GetSupportedSoftFrontPanels(next))).Select(p => p.Value);
            return frontPanels;
        }

        /// <summary>
        /// Gets commands for supported SoftFrontPanels from a list of panels
        /// </summary>
        /// <param name="provider">The SoftFrontPanel provider</param>
        /// <param name="panels">The SoftFrontPanels to create commands for</param>
        /// <param name="curator">The container the SFP was selected from</param>
        /// <returns>A set of commands for all SoftFrontPanels supported</returns>
        private static IEnumerable<ICommandEx> GetCommands(ISoftFrontPanelProvider provider, IEnumerable<ISoftFrontPanel> panels, ICurator curator)
        {
            // A lone panel gets a formatted "create" label and no icon; several get plain names
            // with icons, so they can be told apart in a list.
            bool singlePanel = panels.HasExactly(1);
            foreach (var softFrontPanel in panels)
            {
                var command = provider.GetOpenSoftFrontPanelCommand(softFrontPanel, curator);
                // Panels for which the provider gives no command are left out, so the result can
                // be empty even when panels were compatible.
                if (command != null)
                {
                    command.LabelTitle = singlePanel ? FormatSoftFrontPanelCreateCommandName(softFrontPanel.Name) : softFrontPanel.Name;
                    command.Weight = softFrontPanel.Weight;
                    command.SmallImageSource = singlePanel ? null : softFrontPanel.IconSmall;
                    yield return command;
                }
            }
        }

        /// <summary>
        /// Formats the name used to describe the command for creating a SoftFrontPanel instance
        /// </summary>
        /// <param name="sfpName">The name of the SoftFrontPanel</param>
        /// <returns>The formatter command name</returns>
        public static string FormatSoftFrontPanelCreateCommandName(string sfpName)
        {
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, Restricted.SystemDesigner.Resources.LocalizedStrings.SoftFrontPanelCommand_CreateNamedPanel, sfpName);
        }
    }
}
