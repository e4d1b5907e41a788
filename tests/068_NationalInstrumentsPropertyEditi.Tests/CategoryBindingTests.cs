/*
 * Checks the notifications and culture handling that category rows rely on. The tests cover one
 * IsEmpty change when a category marked unused is refilled, no Remove event for an item a filtered
 * list never held, and a case-insensitive search under tr-TR.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Threading;
using NationalInstruments.SourceModel.PropertyEditing;
using Xunit;

namespace NationalInstruments.PropertyEditing.Design.Tests
{
    // What the category rows bind to: a category's IsEmpty, the filtered property list and the search box's match.
    public class CategoryBindingTests
    {
        private static PropertyValue Value(string property)
        {
            // Wraps a real CLR property of Sample; a null owner and a null value are enough for
            // the category code.
            return new BasePropertyValue(new CLRPropertyEntry(typeof(Sample).GetProperty(property), null), null, PropertyValueSource.LocalValue);
        }

        [Fact]
        public void ACategoryMarkedUnusedTellsItIsNoLongerEmptyWhenItGetsPropertiesAgain()
        {
            var category = new Category("Common");
            category.SetPropeties(new[] { Value("Width") });
            category.MarkAllPropertiesUnused();
            var changed = 0;
            // Only IsEmpty notifications are counted.
            category.PropertyChanged += (sender, e) => changed += e.PropertyName == "IsEmpty" ? 1 : 0;

            category.SetPropeties(new[] { Value("Name") });
            // There is exactly one IsEmpty change: from marked-unused, which is empty, to holding
            // a property.
            Assert.Equal(1, changed);
        }

        [Fact]
        public void RemovingAnItemTheFilteredListNeverHeldRaisesNoRemove()
        {
            var source = new ObservableCollection<string> { "a", "b" };
            var passes = false;
            var filtered = new FilteredObservableCollection<string>(source, item => passes || item == "b");
            var events = new Collection<NotifyCollectionChangedEventArgs>();
            filtered.CollectionChanged += (sender, e) => events.Add(e);

            // The filter now passes "a", but the list was built while it failed, so "a" was never
            // in it. Removing it from the source must raise no Remove for an item the list never
            // showed.
            passes = true;
            source.Remove("a");
            Assert.Empty(events);
            Assert.Equal(new[] { "b" }, filtered);
        }

        [Fact]
        public void ACaseInsensitiveSearchMatchesUnderATurkishCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Under tr-TR, upper-casing "i" gives a dotted İ and lower-casing "I" gives a
                // dotless ı, so a culture-sensitive case fold would fail to match "WI" against
                // "Width".
                Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
                var search = new SearchStringFilterPredicate { SearchString = "WI" };
                Assert.True(search.MatchesPredicate(new CLRPropertyEntry(typeof(Sample).GetProperty("Width"), null)));
            }
            finally
            {
                // The thread's culture is restored so later tests on this thread see their usual
                // culture.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
