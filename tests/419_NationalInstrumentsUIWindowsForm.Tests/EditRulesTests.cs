using NationalInstruments.UI;
using Xunit;

namespace NationalInstruments.UI.WindowsForms.Tests
{
	// What the user types into a numeric edit: it keeps a change its format accepts (a number or the start of one),
	// and puts the caret back where a refused change began.
	public class EditRulesTests
	{
		[Fact]
		public void ANumericEditKeepsNumbersAndTheirBeginnings()
		{
			NumericFormatMode mode = NumericFormatMode.CreateSimpleDoubleMode(2);
			Assert.True(mode.IsValidChange(new NumericEditChangeArgs("1", "-")));
			Assert.True(mode.IsValidChange(new NumericEditChangeArgs("1", "1e")));
			Assert.True(mode.IsValidChange(new NumericEditChangeArgs("1", "12.5")));
			NumericEditChangeArgs rejected = new NumericEditChangeArgs("12.5", "12x5");
			Assert.False(mode.IsValidChange(rejected));
			Assert.Equal(2, rejected.CharacterChangePosition);
		}
	}
}
