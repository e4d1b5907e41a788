/*
 * Wraps grid and selection changes in editor commands and hands them to a command manager's
 * Invoke, so each change becomes a step that can be reverted.
 */
using System.Collections.Generic;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public static class CommandExtensions
    {
        public static void Update(this ICommandManager commandManager,
            PixelGrid newGrid,
            IEnumerable<PointInt> newSelection)
        {
            // The grid change runs before the selection change, and the two are batched so that
            // they are reverted together as one step.
            commandManager.Invoke(new BatchCommand(
                new MainGridCommand(newGrid),
                new SelectionCommand(newSelection)));
        }

        public static void UpdateSelection(this ICommandManager commandManager, IEnumerable<PointInt> newSelection)
        {
            commandManager.Invoke(new SelectionCommand(newSelection));
        }

        public static void Update(this ICommandManager commandManager, PixelGrid newGrid)
        {
            commandManager.Invoke(new MainGridCommand(newGrid));
        }
    }
}
