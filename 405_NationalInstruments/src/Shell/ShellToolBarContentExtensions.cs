using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part; by the search group, beside the shell3 group's tool bar content): the path of a
    // command in a tool bar, which the command search (334) titles its tool bar hits with.

    /// <summary>Finds commands in a tool bar's content.</summary>
    public static class ShellToolBarContentExtensions
    {
        /// <summary>Gets the path of a command in a tool bar: the groups that hold it, from the tool bar's own group
        /// inwards, then the command's content; empty when the tool bar doesn't hold it.</summary>
        /// <param name="toolBar">The tool bar's content.</param>
        /// <param name="command">The command.</param>
        /// <returns>The contents of the path.</returns>
        public static IEnumerable<CommandContent> GetHierarchyForCommand(this ShellToolBarContent toolBar, ICommandEx command)
        {
            var path = new List<CommandContent>();
            return FindPath(toolBar.Content, command, path) ? path : new List<CommandContent>();
        }

        /// <summary>Gets the commands of a path of contents (<see cref="GetHierarchyForCommand"/>).</summary>
        /// <param name="hierarchy">The contents of the path.</param>
        /// <returns>Their commands, in the same order.</returns>
        public static IEnumerable<ICommandEx> CommandInfoToCommandHierarchy(this IEnumerable<CommandContent> hierarchy)
        {
            return hierarchy.Select(content => content.Command).ToList();
        }

        private static bool FindPath(IEnumerable<CommandContent> contents, ICommandEx command, List<CommandContent> path)
        {
            foreach (var content in contents)
            {
                path.Add(content);
                var group = content as VisualLayoutCommandContent;
                if (group != null ? FindPath(group.Content, command, path) : CommandVisualFactoryContext.SameCommand(content.Command, command))
                {
                    return true;
                }
                path.RemoveAt(path.Count - 1);
            }
            return false;
        }
    }
}
