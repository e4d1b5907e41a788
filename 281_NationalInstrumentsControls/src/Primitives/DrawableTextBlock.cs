using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>Represents a lightweight text block that is intended to be used temporarily in a visual tree for rendering purposes.</summary>
	public class DrawableTextBlock : TextBlock, IDrawable
	{
		private readonly DependencyPropertyListener _textChangedListener;

		/// <summary>Initializes a new instance of the <see cref="DrawableTextBlock"/> class.</summary>
		public DrawableTextBlock()
		{
			// The listener is kept in a field so it lives as long as this block and keeps raising
			// text changes.
			_textChangedListener = new DependencyPropertyListener(this, TextProperty);

			// Text edits raise Invalidated so owners that cache the rendering redraw.
			_textChangedListener.Changed += TextChangedListenerOnChanged;

			// enable layout rounding for crisper text visualization
			UseLayoutRounding = true;
		}

		/// <summary>Provides a text representation.</summary>
		/// <returns>A <see cref="T:System.String"/> containing the <see cref="P:System.Windows.Controls.TextBlock.Text"/> of the control.</returns>
		public override string ToString()
		{
			return "{0}: Text=\"{1}\"".FormatWithCurrentCulture("TextBlock", Text);
		}

		private void TextChangedListenerOnChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
		{
			OnInvalidated(EventArgs.Empty);
		}
		
		void IDrawable.ArrangeForRender(Size finalSize)
		{
			// A text block used outside normal layout may never be measured, so it sizes itself to
			// its unconstrained desired size before rendering.
			if (!IsMeasureValid)
			{
				Measure(MathUtility.InfiniteSize);
			}

			if (!IsArrangeValid)
			{
				// The arrange rect sits at the origin with the desired size.
				Arrange(new Rect(DesiredSize));
			}
		}

		void IDrawable.Render(DrawingContext drawingContext)
		{
			OnRender(drawingContext);
		}

		/// <summary>Occurs when something invalidates the object.</summary>
		public event EventHandler Invalidated;

		/// <summary>Raises the Invalidated event.</summary>
		/// <param name="e">The arguments of the event that contain the event data.</param>
		protected virtual void OnInvalidated(EventArgs e)
		{
			DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
			Interlocked.CompareExchange(ref Invalidated, null, null)
				.IfNotNull(handlers => handlers(this, e));
		}
	}
}
