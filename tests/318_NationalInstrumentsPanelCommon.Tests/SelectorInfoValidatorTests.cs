/*
 * Runs SelectorInfoValidator.ValidateDataCore over editor rows built from name and value text
 * pairs for a string-typed selector, and checks which error it reports and on which row. The stub
 * selector has no items of its own, so only the rows passed in are validated.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using Xunit;
using DataModelErrorInfo = NationalInstruments.PanelCommon.Design.DataModelErrorInfo;
using SelectorInfoError = NationalInstruments.PanelCommon.Design.SelectorInfoError;

namespace NationalInstruments.PanelCommon.Tests
{
    // The items editor of a selector checks the items the user typed: their values must be unique, and so must their
    // names.
    public class SelectorInfoValidatorTests
    {
        /// <summary>
        /// A string-typed selector with no items: its add and remove methods do nothing and
        /// CreateInfoModel returns null. The tests read only its ValueType, which picks the
        /// operations.
        /// </summary>
        private sealed class TextTestSelector : ISelectorModel
        {
            public ValriTor ValueType { get; set; } = PFTypes.String;

            public object Value { get; set; }

            public IEnumerable<ISelectorInfoModel> SelectorInfos => Enumerable.Empty<ISelectorInfoModel>();

            public void ClearSelectorInfos()
            {
            }

            public void RemoveSelectorInfos(IEnumerable<ISelectorInfoModel> infosToRemove)
            {
            }

            public void AddSelectorInfo(ISelectorInfoModel info)
            {
            }

            public void RemoveSelectorInfo(ISelectorInfoModel info)
            {
            }

            public ISelectorInfoModel CreateInfoModel() => null;
        }

        private static DataModelErrorInfo Validate(params (string name, string value)[] items)
        {
            var selector = new TextTestSelector();
            // Each pair becomes one row, with the name as display text and the value as text, in
            // the order given.
            var infos = new Collection<SelectorInfoDataModel>(items.Select(item => new SelectorInfoDataModel(item.name, item.value)).ToList());
            return SelectorInfoValidator.ValidateDataCore(selector, SelectorHelpers.GetSelectorControlOperations(selector.ValueType), infos);
        }

        [Fact]
        public void RepeatedValuesAndNamesAreRefused()
        {
            // Both rows have the value "one"; the error is pinned on High, the second row, which
            // repeats the earlier value.
            var duplicate = Validate(("Low", "one"), ("High", "one"));
            Assert.Equal(SelectorInfoError.DuplicateValue, duplicate.Error);
            Assert.Equal("High", duplicate.SelectorInfo.DisplayValue);
            // The same name Low with different values gives the name error instead.
            Assert.Equal(SelectorInfoError.DuplicateDisplayValue, Validate(("Low", "zero"), ("Low", "one")).Error);
            // Distinct names and distinct values pass with None.
            Assert.Equal(SelectorInfoError.None, Validate(("Low", "zero"), ("High", "one")).Error);
        }
    }
}
