namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
    using QuaneniaSoftware.Text;
    using System;
    using System.Collections;

    /// <summary>Represents a completion item matcher that <see cref="CompletionSelection"/>-type matches when the item text starts with a fragment (typed text) minued by one or more of its end characters.</summary>
    internal class StartsWithFragmentCompletionItemMatcher : CompletionItemMatcherBase {

        /// <summary>Gets the unique key for the instance.</summary>
        /// <value>The unique key for the instance.</value>
        public override string Key {
            get {
                return "StartsWithFragment";
            }
        }

        /// <summary>Returns a <see cref="CompletionSelection"/> instance representing the best match to the specified text.</summary>
        /// <param name="session">The <see cref="ICompletionSession"></see> initiating the matching.</param>
        /// <param name="items">An <see cref="IEnumerable"></see> containing <see cref="ICompletionItem"></see> instances to match.</param>
        /// <param name="text">The text to match the best selection with.</param>
        /// <param name="uniqueFullMatchOnly">Whether only a single full match is allowed, i.e. if multiple matches with the text exist, a full value is not returned.</param>
        /// <returns>A <see cref="CompletionSelection"/> instance representing the best match or <c>null</c> if there is no match.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <para><paramref name="session">session</paramref> is <c>null</c>.</para> -or-
        /// <para><paramref name="items">items</paramref> is <c>null</c>.</para> -or-
        /// <para><paramref name="text">text</paramref> is <c>null</c>.</para>
        /// </exception>
        public override CompletionSelection Match(ICompletionSession session, IEnumerable items, string text, bool uniqueFullMatchOnly) {
            // In unique-full mode this matcher never matches, so it only helps choose a selection
            // and never keeps items in the dynamic filter.
            if (uniqueFullMatchOnly) {
                return null;
            }

            // Guard against null
            if (session == null) throw new ArgumentNullException("session");
            if (items == null) throw new ArgumentNullException("items");
            if (text == null) throw new ArgumentNullException("text");

            // Save match options
            bool targetsDisplayText = ((session.MatchOptions & CompletionMatchOptions.TargetsDisplayText) == CompletionMatchOptions.TargetsDisplayText);
            var charsFromEnd = text.Length;

            // Initialize state for text
            ICompletionItem foundItem = null;

            // Count down the end characters for searching.
            while (charsFromEnd > 1) {
                // Get rid of trailing character
                text = text.Substring(0, text.Length - 1);
                charsFromEnd = text.Length;

                 // Loop through the items
                    foreach (ICompletionItem item in items) {
                        string itemText = (targetsDisplayText ? item.Text : item.AutoCompletePreText ?? item.Text) ?? string.Empty;
                            if (String.Compare(text, 0, itemText, 0, charsFromEnd, StringComparison.OrdinalIgnoreCase) == 0) {
                                foundItem = item;
                                // The first item in enumeration order that matches the longest
                                // working fragment wins.
                                break;
                            }
                    }

                    if (foundItem != null) {
                        break;
                    }
                }

            // No matches?
            if (foundItem == null) return null;

            // Result
            CompletionSelectionState state = CompletionSelectionState.Partial;    
            // Always Partial, because the full typed text did not match.
            return new CompletionSelection(foundItem, state);
        }

    }
}
