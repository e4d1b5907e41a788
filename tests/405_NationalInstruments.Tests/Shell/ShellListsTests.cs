/*
 * Checks SortedMessagesCollection's ordering and FilteredTreeView.Filter's search over a small
 * tree. Report builds a Message whose descriptor uses the same text for both of its strings, so
 * each message can be identified by Descriptor.Identifier. TreeItem gives each node search content
 * made of its name plus a tag holding the name's length, so a search can match on text that is not
 * displayed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>
    /// The lists the shell shows: a source file's messages, the most severe first, and the search results of a
    /// filtered tree.
    /// </summary>
    public class ShellListsTests
    {
        private sealed class TreeItem : IFilteredTreeViewDataItem
        {
            public TreeItem(string name, params TreeItem[] children)
            {
                DisplayContent = name;
                ChildItems = children.ToList();
            }

            public string DisplayContent { get; }

            /// <summary>
            /// For example "Stepper" and "Sensors" both have seven letters, so both carry "tag:7",
            /// while "Drives" carries "tag:6".
            /// </summary>
            public IEnumerable<string> SearchContent => new[] { DisplayContent, "tag:" + DisplayContent.Length };

            public IList ChildItems { get; }

            public bool IsSelectionStateUnchangeable => false;

            public string GroupName => null;

            public InfoTipProvider InfoTipProvider => null;

            public Style InfoTipStyle => null;
        }

        private static Message Report(string text, MessageSeverity severity) =>
            new Message("Compile", null, new MessageDescriptor(text, text), severity);

        [Fact]
        public void MessagesAreShownErrorsFirstThenWarningsThenInformationEachInTheOrderReported()
        {
            var messages = new SortedMessagesCollection(new[]
            {
                Report("info 1", MessageSeverity.Information),
                Report("warning 1", MessageSeverity.Warning),
                Report("error 1", MessageSeverity.Error),
                Report("unwired", MessageSeverity.UnwiredTerminalWarning),
            });
            messages.Add(Report("error 2", MessageSeverity.Error));
            // Insert at index 0 does not put info 2 first: the test expects it after info 1, so
            // within one severity the order added is kept.
            messages.Insert(0, Report("info 2", MessageSeverity.Information));

            // UnwiredTerminalWarning ranks among the warnings after warning 1, and
            // IsWarningMessage is true for both warning kinds.
            Assert.Equal(
                new[] { "error 1", "error 2", "warning 1", "unwired", "info 1", "info 2" },
                messages.Select(message => message.Descriptor.Identifier));
            Assert.Equal(new[] { true, true, false, false, false, false }, messages.Select(message => message.IsErrorMessage()));
            Assert.Equal(new[] { false, false, true, true, false, false }, messages.Select(message => message.IsWarningMessage()));
        }

        [Fact]
        public void ASearchFindsTheItemsOfTheWholeTreeWhoseSearchContentHoldsTheText()
        {
            var tree = new[]
            {
                new TreeItem("Drives", new TreeItem("Motor"), new TreeItem("Stepper", new TreeItem("MotorControl"))),
                new TreeItem("Sensors"),
            };

            // Matching ignores case, descends into children, and returns only matching items in
            // tree order, without their ancestors.
            Assert.Equal(new[] { "Motor", "MotorControl" }, FilteredTreeView.Filter(tree, "motor").Cast<TreeItem>().Select(item => item.DisplayContent));
            // "TAG:7" matches through the hidden tag only, so both seven-letter names are found,
            // while MotorControl (12) and Drives (6) are not.
            Assert.Equal(new[] { "Stepper", "Sensors" }, FilteredTreeView.Filter(tree, "TAG:7").Cast<TreeItem>().Select(item => item.DisplayContent));
            // An empty search text yields no items rather than the whole tree.
            Assert.Empty(FilteredTreeView.Filter(tree, string.Empty));
        }
    }
}
