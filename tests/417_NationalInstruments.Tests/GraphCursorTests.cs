/*
 * Checks that a BeginInit/EndInit pair on a cursor leaves properties set before it unchanged, for
 * the Position of a complex cursor and the SnapMode of an XY cursor.
 */
using NationalInstruments.UI;
using Xunit;

namespace NationalInstruments.Tests
{
	// The cursors that mark a position on a graph's plot area.
	public class GraphCursorTests
	{
		[Fact]
		public void InitBatchKeepsAPositionSetBeforeIt()
		{
			ComplexCursor cursor = new ComplexCursor();
			cursor.Position = new ComplexDouble(1, 2);
			cursor.BeginInit();
			cursor.EndInit();
			Assert.Equal(new ComplexDouble(1, 2), cursor.Position);
		}

		[Fact]
		public void InitBatchKeepsASnapModeSetBeforeIt()
		{
			XYCursor cursor = new XYCursor();
			cursor.SnapMode = CursorSnapMode.Fixed;
			cursor.BeginInit();
			cursor.EndInit();
			Assert.Equal(CursorSnapMode.Fixed, cursor.SnapMode);
		}
	}
}
