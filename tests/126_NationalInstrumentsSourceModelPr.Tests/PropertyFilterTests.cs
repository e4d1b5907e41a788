/*
 * Checks how entries are matched and marked by filters. PropertyFilter needs every predicate to
 * accept an entry and stops at the first one that rejects it; with no predicates it matches all
 * entries. ApplyFilter stores the filter's answer in MatchesFilter and raises PropertyChanged and
 * then StatusChanged, but only when that answer changes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.SourceModel.PropertyEditing;
using Xunit;

namespace NationalInstruments.SourceModel.PropertyEditing.Tests
{
    public class PropertyFilterTests
    {
        private sealed class Subject
        {
            public int Width { get; set; }
            public string Title { get; set; }
        }

        /// <summary>
        /// Calls counts how often the filter asked this predicate, which shows whether later
        /// predicates were skipped.
        /// </summary>
        private sealed class NamePredicate : IPropertyFilterPredicate
        {
            private readonly string _name;
            public int Calls;

            public NamePredicate(string name)
            {
                _name = name;
            }

            public bool MatchesPredicate(PropertyEntry entry)
            {
                Calls++;
                return entry.PropertyName == _name;
            }
        }

        /// <summary>
        /// Answers with whatever Result holds, so a test can switch the outcome between calls.
        /// </summary>
        private sealed class FixedFilter : IPropertyFilter
        {
            public bool Result;

            public bool Match(PropertyEntry target)
            {
                return Result;
            }
        }

        private static PropertyEntry Entry(string name)
        {
            return new CLRPropertyEntry(typeof(Subject).GetProperty(name), null);
        }

        [Fact]
        public void Match_NeedsEveryPredicate_StopsAtFirstFailure_AndEmptyMatchesAll()
        {
            var width = Entry("Width");
            var filter = new PropertyFilter();
            // A new filter has no predicates, and an empty list matches every entry.
            Assert.True(filter.Match(width));

            var first = new NamePredicate("Title");
            var second = new NamePredicate("Width");
            filter.Predicates = new Collection<IPropertyFilterPredicate> { first, second };

            Assert.False(filter.Match(width));
            Assert.Equal(1, first.Calls);
            // "Title" rejects the Width entry first, so the second predicate is never asked.
            Assert.Equal(0, second.Calls);

            // Two predicates that both accept Width: every one passes, so the entry matches.
            filter.Predicates = new Collection<IPropertyFilterPredicate> { second, new NamePredicate("Width") };
            Assert.True(filter.Match(width));
        }

        [Fact]
        public void ApplyFilter_NotifiesOnlyWhenTheResultChanges_PropertyChangedBeforeStatusChanged()
        {
            var entry = Entry("Title");
            var events = new List<string>();
            entry.PropertyChanged += (s, e) => events.Add("PropertyChanged:" + e.PropertyName);
            entry.StatusChanged += (s, e) => events.Add("StatusChanged");
            var filter = new FixedFilter();

            Assert.False(entry.MatchesFilter);
            entry.ApplyFilter(filter);
            // MatchesFilter starts false and the filter also answers false, so nothing changed and
            // no event is raised.
            Assert.Empty(events);

            filter.Result = true;
            entry.ApplyFilter(filter);
            Assert.True(entry.MatchesFilter);
            // PropertyChanged, naming MatchesFilter, comes before StatusChanged.
            Assert.Equal(new[] { "PropertyChanged:MatchesFilter", "StatusChanged" }, events);

            entry.ApplyFilter(filter);
            // The same true answer again changes nothing, so the count stays at two.
            Assert.Equal(2, events.Count);

            filter.Result = false;
            entry.ApplyFilter(filter);
            Assert.False(entry.MatchesFilter);
            // Going back to false is a change, so both events fire again: 2 + 2 = 4.
            Assert.Equal(4, events.Count);
        }

        [Fact]
        public void ApplyFilter_ThroughPropertyFilter_SelectsTheNamedEntries()
        {
            var filter = new PropertyFilter();
            // A new PropertyFilter already has a Predicates collection that can be added to.
            filter.Predicates.Add(new NamePredicate("Width"));
            var width = Entry("Width");
            var title = Entry("Title");

            width.ApplyFilter(filter);
            title.ApplyFilter(filter);

            Assert.True(width.MatchesFilter);
            Assert.False(title.MatchesFilter);
        }
    }
}
