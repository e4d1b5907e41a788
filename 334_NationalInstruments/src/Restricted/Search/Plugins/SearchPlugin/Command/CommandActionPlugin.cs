/*
 * Opens a command search hit. It takes a guessed edit site and flashes the visual source found
 * through the hit's "commandSourceLocator" property, which CommandSearchPlugin sets for toolbar
 * commands, or else lets the edit site highlight the command.
 */
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Search;
using NationalInstruments.Search.Plugins;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.SearchPlugin.Command
{
    [Export(typeof(HitActions))]
    [HitActionsMetadata(CommandSearchPlugin.CommandCategoryId)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CommandActionPlugin : HitActions
    {
        [Import]
        public ICompositionHost Host { get; set; }

        public override System.Threading.Tasks.Task HitOpenAsync(IHit hit)
        {
            var editSite = DocumentEditSite.GuessEditSite(Host);
            if (editSite != null)
            {
                // Hits whose target is not an ICommandEx are ignored.
                if (hit.Target is ICommandEx command)
                {
                    if (hit.Properties.TryGetValue("commandSourceLocator", out var sourceLocator))
                    {
                        var source = (sourceLocator as ICommandSourceLocator).FindCommandSource(command, editSite, true);
                        // Nothing flashes when the located source is not a visual.
                        if (PlatformVisual.CastToVisual(source) != null)
                        {
                            PlatformVisual.CastToVisual(source).FlashFrameworkElement();
                        }
                    }
                    else
                    {
                        // Menu command hits carry no locator, so the edit site highlights them.
                        editSite.HighlightCommand(command);
                    }
                }
            }

            // All work runs synchronously, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        public override HitSummary GetSummary(IHit hit)
        {
            // The tooltip summary is just the hit title.
            return new HitSummary(hit.Title, null);
        }
    }
}
