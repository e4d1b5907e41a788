/*
 * Builds a radio button group with exactly three items inside one top-level transaction and wraps
 * it in its view model. MinimumSize is read before and after a second transaction switches the
 * group to horizontal, so the view model's size follows the model's orientation change.
 */
using NationalInstruments.Core;
using NationalInstruments.HtmlControls.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlControls.Tests
{
    // The radio button group's least size on its view model: one cell per item along its orientation.
    public class HtmlRadioButtonGroupViewModelTests
    {
        [Fact]
        public void TheRadioGroupsLeastSizeGrowsWithItsItemsAlongItsOrientation()
        {
            var definition = new HtmlTestDefinition();
            var file = SourceFile.Create(null, definition);
            var group = HtmlRadioButtonGroupModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Group", TransactionPurpose.User, () =>
            {
                definition.AddComponent(group);
                // Drops whatever items a new group starts with, so the count below is exactly
                // three.
                group.ClearSelectorInfos();
                for (int i = 0; i < 3; ++i)
                {
                    group.AddSelectorInfo(group.CreateInfoModel());
                }
            });
            var viewModel = new HtmlRadioButtonGroupViewModel(group);

            // Vertical: 60 wide and 3 × 24 = 72 tall; horizontal below: 3 × 60 = 180 wide and 24
            // tall, so each item takes a 60 by 24 cell.
            Assert.Equal(new SMSize(60, 72), viewModel.MinimumSize);
            file.TransactionManager.TransactTopLevel("Orientation", TransactionPurpose.User, () => group.Orientation = SMOrientation.Horizontal);
            Assert.Equal(new SMSize(180, 24), viewModel.MinimumSize);
        }
    }
}
