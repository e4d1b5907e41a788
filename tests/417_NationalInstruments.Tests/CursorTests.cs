using NationalInstruments.UI;
using Xunit;

namespace NationalInstruments.Tests
{
	// The mouse cursors of the interactions load from the assembly's resources (blank placeholders) under
	// Windows Forms, which needs a display (Xvfb).
	public class CursorTests
	{
		[Fact]
		public void InteractionCursorsLoadOnceAndAreShared()
		{
			System.Windows.Forms.Cursor zoom = MouseCursors.ZoomX;
			Assert.NotNull(zoom);
			Assert.Same(zoom, MouseCursors.ZoomX);
			Assert.NotNull(MouseCursors.HandPressed);
			Assert.Same(MouseCursors.HandOpen, new NumericPointerInteractionMouseCursors().Drag);
		}
	}
}
