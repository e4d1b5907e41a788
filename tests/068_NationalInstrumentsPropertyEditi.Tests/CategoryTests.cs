/*
 * Tests sorting, emptiness and filtering of Category and CategoryCollection over properties of
 * Sample. Properties sort by name, and categories sort by name ignoring case, while FindCategory
 * needs the exact name. A category marked unused reads as empty until SetPropeties fills it again.
 * ApplyFilter sets MatchesFilter on the category and on each property from a PropertyFilter
 * holding one SearchStringFilterPredicate.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.SourceModel.PropertyEditing;
using Xunit;

namespace NationalInstruments.PropertyEditing.Design.Tests
{
    // The editor's categories and its search box (PropertyEditor.BuildCategories and RunFilter).
    public class CategoryTests
    {
        private static PropertyValue Value(string property)
        {
            return new BasePropertyValue(new CLRPropertyEntry(typeof(Sample).GetProperty(property), null), null, PropertyValueSource.LocalValue);
        }

        [Fact]
        public void PropertiesAndCategoriesAreListedByNameIgnoringCase()
        {
            var category = new Category("Common");
            category.SetPropeties(new[] { Value("Width"), Value("Count"), Value("Name") });
            // Width, Count, Name go in and come back as Count, Name, Width.
            Assert.Equal(new[] { "Count", "Name", "Width" }, category.Properties.Select(p => p.Parent.PropertyName));

            var categories = new CategoryCollection();
            categories.Add(new Category("layout"));
            categories.Add(new Category("Brush"));
            categories.Add(new Category("Common"));
            // Sorting ignores case, so "layout" comes after "Common". FindCategory is
            // case-sensitive, so "Layout" finds nothing.
            Assert.Equal(new[] { "Brush", "Common", "layout" }, categories.Select(c => c.CategoryName));
            Assert.NotNull(categories.FindCategory("layout"));
            Assert.Null(categories.FindCategory("Layout"));
        }

        [Fact]
        public void ACategoryMarkedUnusedIsEmptyUntilItGetsPropertiesAgain()
        {
            var category = new Category("Common");
            Assert.True(category.IsEmpty);
            category.SetPropeties(new[] { Value("Width") });
            Assert.False(category.IsEmpty);
            category.MarkAllPropertiesUnused();
            Assert.True(category.IsEmpty);
            category.SetPropeties(new[] { Value("Name") });
            Assert.False(category.IsEmpty);
            // Only the new set remains; Width from before the unused mark is gone.
            Assert.Equal(new[] { "Name" }, category.Properties.Select(p => p.Parent.PropertyName));
            // An empty set makes the category empty again.
            category.SetPropeties(new PropertyValue[0]);
            Assert.True(category.IsEmpty);
        }

        [Fact]
        public void TheSearchMatchesPartOfThePropertyNameAndACategoryMatchesWhenOneOfItsPropertiesDoes()
        {
            var search = new SearchStringFilterPredicate();
            var filter = new PropertyFilter();
            filter.Predicates.Add(search);
            var category = new Category("Common");
            category.SetPropeties(new[] { Value("Width"), Value("Name") });

            // Matching is case-insensitive by default, so "WID" matches part of Width, and that
            // one match is enough for the category.
            search.SearchString = "WID";
            category.ApplyFilter(filter);
            Assert.True(category.MatchesFilter);
            Assert.Equal(new[] { "Width" }, category.Properties.Where(p => p.Parent.MatchesFilter).Select(p => p.Parent.PropertyName));

            // With case sensitivity on, "WID" matches neither Width nor Name, so the category no
            // longer matches.
            search.CaseSensitive = true;
            category.ApplyFilter(filter);
            Assert.False(category.MatchesFilter);

            // An empty search string matches every property.
            search.SearchString = string.Empty;
            category.ApplyFilter(filter);
            Assert.True(category.Properties.All(p => p.Parent.MatchesFilter));
        }
    }
}
