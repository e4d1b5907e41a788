using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Shell
{
    // Written new (declared in no part): the view model of a source file's message control, which shows the messages
    // grouped by the source that reported them and remembers which groups the user collapsed.

    /// <summary>The view model of the message control of a source file.</summary>
    public class SourceFileMessageControlViewModel : ViewModelBase
    {
        private readonly HashSet<string> _collapsedCategories = new HashSet<string>(StringComparer.Ordinal);

        /// <summary>Gets the messages shown, the most severe first.</summary>
        public NationalInstruments.Shell.SortedMessagesCollection Messages { get; } = new NationalInstruments.Shell.SortedMessagesCollection();

        /// <summary>Gets whether the group of messages of a category (an originating source's name; null or empty for
        /// the compile) is expanded; groups are expanded until the user collapses them.</summary>
        public bool IsMessageCategoryExpanded(string categoryName)
        {
            return !_collapsedCategories.Contains(categoryName ?? string.Empty);
        }

        /// <summary>Remembers whether the group of messages of a category is expanded.</summary>
        public void SetMessageCategoryExpanded(string categoryName, bool expanded)
        {
            if (expanded)
            {
                _collapsedCategories.Remove(categoryName ?? string.Empty);
            }
            else
            {
                _collapsedCategories.Add(categoryName ?? string.Empty);
            }
        }
    }
}
