using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Search
{
    // Written new (declared in no part): what the hit actions give and take beside opening a hit: the summary shown
    // beside a hit, the options a hit is opened with, whether a category is ready to be searched, and the ids of the
    // extended actions.

    /// <summary>The summary of a hit: a title and the label and value pairs shown under it.</summary>
    public class HitSummary
    {
        /// <summary>Initializes a new instance of the <see cref="HitSummary"/> class.</summary>
        /// <param name="title">The title.</param>
        /// <param name="members">The label and value pairs, or null for none.</param>
        public HitSummary(string title, IEnumerable<Tuple<string, string>> members)
        {
            Title = title;
            Members = members?.ToList() ?? new List<Tuple<string, string>>();
        }

        /// <summary>Gets the title.</summary>
        public string Title { get; }

        /// <summary>Gets the label and value pairs, in the order shown.</summary>
        public IList<Tuple<string, string>> Members { get; }
    }

    /// <summary>The services a hit is opened with (e.g. the edit site of the document or the palette item that asks);
    /// the hit actions query them.</summary>
    public class OpenHitOptions : ServiceAggregator
    {
    }

    /// <summary>Whether a category is ready to be searched now.</summary>
    public enum PreferredCategoryStatus
    {
        /// <summary>The category is searched and shown.</summary>
        Ready,

        /// <summary>The category is shown but not searched now (e.g. its palette is not open).</summary>
        DisabledPerPreferences,

        /// <summary>The category is not shown.</summary>
        Hide,
    }

    /// <summary>The ids of the extended actions of a hit.</summary>
    public static class SearchActionIdentifiers
    {
        /// <summary>The "see all matches" button of a category: the hit's "query" property holds the text searched.</summary>
        public static readonly Guid ClickSeeAllMatchesButtonId = new Guid("6F0D8C52-3B1E-4A57-9C2D-7E41B5A9D013");
    }
}
