/*
 * Adds open-panel commands to the command bar for the current system model selection, both for a
 * single element and for a selection. AddCommands finds the soft front panels that all selected
 * items support, builds one command per panel through the provider, and passes them to
 * SoftFrontPanelUtilities. A chassis counts as supporting a panel if it or any of its descendants
 * does, while every other item must support the panel itself. Items in a remote system are
 * ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SoftFrontPanel.SystemDiagram.Design
{
    /// <summary>
    /// SoftFrontPanel command bar contribution.
    /// </summary>
    [ExportPushCommandContent]
    [BindsToKeyword("StudioWindow")]
    [PartMetadata("ExportIdentifier", "{7388F61D-A7AF-4116-AAA3-5B1E394AE23C}")]
    internal sealed class SoftFrontPanelPushCommandContent : PushCommandContent
    {
        #region Overrides of CommandBarContributionFactory

        /// <inheritdoc />
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            base.CreateCommandContentForElement(context);
            AddCommands(context);
        }

        /// <inheritdoc />
        public override void CreateCommandContentForSelection(ICommandPresentationContext context)
        {
            base.CreateCommandContentForSelection(context);
            AddCommands(context);
        }

        #endregion

        #region Private/helpers

        private static void AddCommands(ICommandPresentationContext context)
        {
            IEnumerable<ISystemModelContent> models = context.Selection.GetSelectedSystemModelContents();
            if (!models.Any())
            {
                return;
            }

            var curator = models.First().Curator;
            var provider = curator.Host.GetSharedExportedValue<ISoftFrontPanelProvider>();
            // Remote-system content is dropped before grouping. If every item is remote, both
            // groups are empty and no commands are added.
            var filtered = models.Where(c => !c.IsInRemoteSystem());
            var chassis = filtered.OfKind<ChassisKind>();
            var nonChassis = filtered.Except(chassis);
            // Non-chassis items are intersected, so supported sets {A,B} and {B,C} give {B}. With
            // no non-chassis items this result is empty.
            var allSfps = SoftFrontPanelArrayAggregate(nonChassis, provider,Enumerable.Intersect);

            if (chassis.Any())
            {
                if (!nonChassis.Any())
                {
                    // An empty starting set would wipe out every later intersection, so the first
                    // chassis seeds the result and is then skipped in the loop.
                    allSfps = SoftFrontPanelArrayAggregate(chassis.First().SelfAndDescendantContent, provider, Enumerable.Union);
                    chassis = chassis.Skip(1);
                }
                foreach (var item in chassis)
                {
                    // A chassis's set is the union over itself and all its descendants, and each
                    // chassis then narrows the running result.
                    var allSfpsForChassis = SoftFrontPanelArrayAggregate(item.SelfAndDescendantContent, provider, Enumerable.Union);
                    allSfps = allSfps.Intersect(allSfpsForChassis);
                }
            }

            // ToArray runs the deferred query once, so Any and the command creation see the same
            // commands.
            var commands = GetCommands(provider, allSfps, curator).ToArray();

            if (!commands.Any())
            {
                return;
            }

            SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, commands);
        }

        private static IEnumerable<ISoftFrontPanel> SoftFrontPanelArrayAggregate(IEnumerable<ISystemModelContent> content, ISoftFrontPanelProvider provider,
            Func<IEnumerable<Lazy<ISoftFrontPanel>>, IEnumerable<Lazy<ISoftFrontPanel>>, IEnumerable<Lazy<ISoftFrontPanel>>> selector)
        {
            // Seeds the fold with the first item's supported panels, combines each further item's
            // panels through selector, and then unwraps the Lazy values. Empty content yields an
            // empty sequence.
            return !content.Any() ? Enumerable.Empty<ISoftFrontPanel>() : content.Skip(1).Aggregate(provider.GetSupportedSoftFrontPanels(content.First()), (current, m) => selector(current, provider.GetSupportedSoftFrontPanels(m))).Select(p=>p.Value);
        }

        private static IEnumerable<ICommandEx> GetCommands(ISoftFrontPanelProvider provider, IEnumerable<ISoftFrontPanel> panels, ICurator curator)
        {
            // If there is only one Panel available, set it as the command name and override the image to make it more obvious that the button opens the panel
            var singlePanel = panels.HasExactly(1);

            foreach (var panel in panels)
            {
                var command = provider.GetOpenSoftFrontPanelCommand(panel, curator) as ShellCommandInstance;

                // If the command is null, no user defined Panel could be found for the system model content => no command for this kind of content
                if (command != null)
                {
                    // With exactly one panel, the label becomes the localized create-named-panel
                    // text and the small image is cleared. Otherwise the panel's name and icon are
                    // used. The panel's weight orders the command either way.
                    command.LabelTitle = singlePanel ? FormatSoftFrontPanelCreateCommandName(panel.Name) : panel.Name;
                    command.Weight = panel.Weight;
                    command.SmallImageSource = singlePanel ? null : panel.IconSmall;
                    yield return command;
                }
            }
        }

        /// <summary>
        /// Formats the SoftFrontPanel command name
        /// </summary>
        /// <param name="softFrontPanelName">The original name</param>
        /// <returns>Formated name.</returns>
        public static string FormatSoftFrontPanelCreateCommandName(string softFrontPanelName)
        {
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SoftFrontPanelCommand_CreateNamedPanel, softFrontPanelName);
        }

        #endregion
    }
}
