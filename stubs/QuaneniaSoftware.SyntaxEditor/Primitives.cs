// Stand-in for the syntax editor's custom-draw element (a third party's library that no registry serves), compiled into
// the editor assembly with the tree's part 348: an element that lets its owner draw it through an event; the block that
// fills the corner between a view's scroll bars.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

	public class CustomDrawElementCustomDrawEventArgs : EventArgs {
		public CustomDrawElementCustomDrawEventArgs(DrawingContext drawingContext) { this.DrawingContext = drawingContext; }
		public DrawingContext DrawingContext { get; }
	}

	/// <summary>An element drawn by the handlers of its CustomDraw event.</summary>
	public class CustomDrawElement : FrameworkElement {
		public event EventHandler<CustomDrawElementCustomDrawEventArgs> CustomDraw;
		protected override void OnRender(DrawingContext drawingContext) {
			base.OnRender(drawingContext);
			this.CustomDraw?.Invoke(this, new CustomDrawElementCustomDrawEventArgs(drawingContext));
		}
	}

	/// <summary>The block in the corner between a view's two scroll bars (267's editor paints it with its background).</summary>
	public class ScrollBarBlock : ContentControl {
	}
}
