using System.Collections.Generic;
using NationalInstruments.Dfir;
using Xunit;

namespace NationalInstruments.Compiler.Tests
{
    /// <summary>
    /// The bookkeeping of compile messages: attributes that equality allows can be hashed, and a message category
    /// changed again after a reflection is reported to the next one.
    /// </summary>
    public class DfirMessageTests
    {
        [Fact]
        public void AnAttributeWithoutAValueHashesLikeAnEqualOne()
        {
            var attributes = new HashSet<DfirMessageAttribute> { new DfirMessageAttribute("Name", null, true) };

            Assert.Contains(new DfirMessageAttribute("Name", null, true), attributes);
        }

        [Fact]
        public void ACategoryChangedAgainAfterAReflectionIsReportedToTheNextOne()
        {
            var root = DfirRoot.Create();
            root.MarkErrorCategoryChanged("Category");
            Assert.Contains("Category", root.GetAllChangedCategoriesAfterLastReflection());
            root.ClearAllCategories();
            Assert.Empty(root.GetAllChangedCategoriesAfterLastReflection());

            root.MarkErrorCategoryChanged("Category");

            Assert.Contains("Category", root.GetAllChangedCategoriesAfterLastReflection());
        }
    }
}
