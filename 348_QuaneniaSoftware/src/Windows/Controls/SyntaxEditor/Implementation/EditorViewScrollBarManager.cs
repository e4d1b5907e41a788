using System;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Implements scroll bar functionality for an editor view.
	/// </summary>
	internal class EditorViewScrollBarManager {

		private DispatcherTimer			accelerationTimer;
		private int						horizontalScrollBarSmallChange;
		private double					manipulationLineHeight;
		private double					manipulationStartHorizontalScrollBarValue;
		private double					manipulationStartVerticalScrollBarValue;
		private ScrollBar				horizontalScrollBar;
		private bool					ignoreScroll = false;
		private ScrollBar				verticalScrollBar;
		private EditorView				view;

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="view">The editor view.</param>
		public EditorViewScrollBarManager(EditorView view) {
			this.view = view;

			// Connect manipulation
			view.ManipulationCompleted += OnViewManipulationCompleted;
			view.ManipulationStarting += OnViewManipulationStarting;
			view.ManipulationDelta += OnViewManipulationDelta;
		}

		/// <summary>
		/// Creates the horizontal scroll bar.
		/// </summary>
		/// <returns>
		/// The horizontal scroll bar.
		/// </returns>
		internal ScrollBar CreateHorizontalScrollBar() {
			if (horizontalScrollBar == null) {
				horizontalScrollBar = new ScrollBar() {
					Orientation=System.Windows.Controls.Orientation.Horizontal,
					SmallChange=1,
				};
				horizontalScrollBar.PreviewMouseLeftButtonDown+= this.OnHorizontalScrollBarPreviewMouseLeftButtonDown;
				horizontalScrollBar.PreviewMouseLeftButtonUp += this.OnHorizontalScrollBarPreviewMouseLeftButtonUp;
				horizontalScrollBar.Scroll							+= this.OnHorizontalScrollBarScroll;
			}

			return horizontalScrollBar;
		}

		/// <summary>
		/// Creates the vertical scroll bar.
		/// </summary>
		/// <returns>
		/// The vertical scroll bar.
		/// </returns>
		internal ScrollBar CreateVerticalScrollBar() {
			if (verticalScrollBar == null) {
				verticalScrollBar = new ScrollBar() {
					Orientation=Orientation.Vertical,
					SmallChange=1
				};
				verticalScrollBar.PreviewMouseLeftButtonDown+= this.OnVerticalScrollBarPreviewMouseLeftButtonDown;
				verticalScrollBar.PreviewMouseLeftButtonUp	+= this.OnVerticalScrollBarPreviewMouseLeftButtonUp;
				verticalScrollBar.Scroll						+= this.OnVerticalScrollBarScroll;
			}

			return verticalScrollBar;
		}

		/// <summary>
		/// Gets the resolved visibility with the given <see cref="ScrollBarVisibility"/>.
		/// </summary>
		/// <param name="scrollBarVisibility">A <see cref="ScrollBarVisibility"/>.</param>
		/// <returns>The resolved visibility.</returns>
		private static Visibility GetResolvedVisibility(System.Windows.Controls.ScrollBarVisibility scrollBarVisibility) {

			// Auto and Visible map to Visible, all others map to Collapsed
			if ((scrollBarVisibility == ScrollBarVisibility.Disabled) || (scrollBarVisibility == ScrollBarVisibility.Hidden))
				return Visibility.Collapsed;
			else
				return Visibility.Visible;
		}

		/// <summary>
		/// Gets the horizontal scroll bar's maximum value.  This is a shortcut method that
		/// will return 0 if the horizontal scroll bar hasn't been created.
		/// </summary>
		internal int HorizontalScrollBarMaximum { 
			get {
				if (horizontalScrollBar == null)
					return 0;
				else
					return (int)horizontalScrollBar.Maximum;
			}
		}
		
		/// <summary>
		/// Notifies the scroll bar manager that major changes have occurred and the UI scroll bars needs to
		/// reflect the new settings.  This method controls the visibility of the scroll bars as well.
		/// </summary>
		internal void NotifyScrollBarUIChanged() {

			// If single-line editor...
			if (!view.SyntaxEditor.IsMultiLine) {
				// A single-line editor keeps both bars at zero with their hosts collapsed. Both
				// bars must already exist here.
				this.horizontalScrollBar.Value = 0;
				this.verticalScrollBar.Value = 0;

				UIElement element = this.horizontalScrollBar.Parent as UIElement;
				if (element != null)
					element.Visibility = Visibility.Collapsed;

				element = this.verticalScrollBar.Parent as UIElement;
				if (element != null)
					element.Visibility = Visibility.Collapsed;
			}

			// If word wrap is enabled...
			else if (view.SyntaxEditor.IsWordWrapEnabled) {
				this.horizontalScrollBar.Value = 0;
				// With word wrap on, the horizontal bar is enabled only when no tray template is
				// set. An enabled bar's host is then collapsed, while a disabled bar's host
				// follows the horizontal visibility setting.
				this.horizontalScrollBar.IsEnabled = (
						view.SyntaxEditor.ScrollBarTrayLeftTemplate == null
					&&	view.SyntaxEditor.ScrollBarTrayRightTemplate == null
				);

				UIElement element = this.horizontalScrollBar.Parent as UIElement;
				if (element != null)
					element.Visibility = (
						(this.horizontalScrollBar.IsEnabled) 
						? Visibility.Collapsed
						: GetResolvedVisibility(view.SyntaxEditor.HorizontalScrollBarVisibility)
					);

				element = this.verticalScrollBar.Parent as UIElement;
				if (element != null)
					element.Visibility = GetResolvedVisibility(view.SyntaxEditor.VerticalScrollBarVisibility);
			}

			// If multi-line...
			else {
				this.horizontalScrollBar.IsEnabled = true;

				UIElement element = this.horizontalScrollBar.Parent as UIElement;
				if (element != null)
					element.Visibility = GetResolvedVisibility(view.SyntaxEditor.HorizontalScrollBarVisibility);

				element = this.verticalScrollBar.Parent as UIElement;
				if (element != null)
					element.Visibility = GetResolvedVisibility(view.SyntaxEditor.VerticalScrollBarVisibility);
			}
		}

		/// <summary>
		/// Called before the horizontal scroll bar left mouse button is pressed.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">Event data for the event.</param>
		private void OnHorizontalScrollBarPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			this.StopAccelerationTimer();
		}

		/// <summary>
		/// Called before the horizontal scroll bar left mouse button is released.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">Event data for the event.</param>
		private void OnHorizontalScrollBarPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
			this.StopAccelerationTimer();
		}

		/// <summary>
		/// Called after the horizontal scroll bar is scrolled.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">Event data for the event.</param>
		private void OnHorizontalScrollBarScroll(object sender, ScrollEventArgs e) {

			// Ignore external scroll logic if we're already scrolling because of external logic
			if (ignoreScroll)
				return;

			int firstVisibleX = (int)e.NewValue;
			if (view.FirstVisibleX != firstVisibleX)
				view.FirstVisibleX = firstVisibleX;

			this.ProcessScrollEventForAcceleration(this.horizontalScrollBar, e);
		}

		/// <summary>
		/// Called before the vertical scroll bar left mouse button is pressed.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">Event data for the event.</param>
		private void OnVerticalScrollBarPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			this.StopAccelerationTimer();
		}

		/// <summary>
		/// Called before the vertical scroll bar left mouse button is released.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">Event data for the event.</param>
		private void OnVerticalScrollBarPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
			this.StopAccelerationTimer();
		}

		/// <summary>
		/// Called after the vertical scroll bar is scrolled.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">Event data for the event.</param>
		private void OnVerticalScrollBarScroll(object sender, ScrollEventArgs e) {

			// Ignore external scroll logic if we're already scrolling because of external logic
			if (ignoreScroll)
				return;

			// Handle optimized scrolling
			switch (e.ScrollEventType) {
				case ScrollEventType.LargeDecrement:
					// A page moves FullyVisibleCount - 1 lines so one line stays on screen as
					// overlap. With 20 fully visible lines, a page moves 19.
					view.Scroller.ScrollVerticallyByLine(-(view.VisibleViewLines.FullyVisibleCount - 1));
					break;
				case ScrollEventType.LargeIncrement:
					view.Scroller.ScrollVerticallyByLine(view.VisibleViewLines.FullyVisibleCount - 1);
					break;
				case ScrollEventType.SmallDecrement:
					// SmallChange can be raised by the acceleration timer, so each arrow step may
					// move several lines.
					view.Scroller.ScrollVerticallyByLine((int)-verticalScrollBar.SmallChange);
					break;
				case ScrollEventType.SmallIncrement:
					view.Scroller.ScrollVerticallyByLine((int)verticalScrollBar.SmallChange);
					break;

				// Handle normal scrolling
				default:
					// Thumb drags and direct value changes are mapped back to the start of a view
					// line.
					TextPosition firstVisiblePosition = this.VerticalScrollBarValueToPosition((int)e.NewValue);
					if (view.FirstVisiblePosition != firstVisiblePosition)
						view.FirstVisiblePosition = firstVisiblePosition;
					break;
			}

			this.ProcessScrollEventForAcceleration(this.verticalScrollBar, e);
		}

		/// <summary>
		/// Called when a manipulation completes on the view.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">A <see cref="ManipulationCompletedEventArgs"/>.</param>
		private void OnViewManipulationCompleted(object sender, ManipulationCompletedEventArgs e) {

			// A completed touch manipulation is marked handled only when both scroll bars exist,
			// the same condition the other manipulation handlers check.
			if (e != null && e.Device != null)
				if (horizontalScrollBar != null && verticalScrollBar != null)
					e.Handled = true;
		}

		/// <summary>
		/// Called when a manipulation delta is raised on the view.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">A <see cref="ManipulationDeltaEventArgs"/>.</param>
		private void OnViewManipulationDelta(object sender, ManipulationDeltaEventArgs e) {

			// Ignore manipulation if already handled
			if (e == null || e.Handled)
				return;

			// Ignore manipulation if not on a device
			if (e.Device == null)
				return;

			// Ignore if no scroll bars
			if (horizontalScrollBar == null || verticalScrollBar == null)
				return;

			// Ignore manipulation if a zoom
			if (e.DeltaManipulation.Scale.X != 1 || e.DeltaManipulation.Scale.Y != 1)
				return;

			if (view.IsTouchSelecting)
				return;

			// Cumulative translation is measured against the values captured when the manipulation
			// started, so rounding in each delta does not build up.
			ManipulationDelta deltaManipulation = e.CumulativeManipulation;

			// If vertical...
			if (e.DeltaManipulation.Translation.Y != 0) {

				double deltaVertical = deltaManipulation.Translation.Y;
				// The line height is clamped to at least 1 to avoid dividing by zero. The
				// direction is negated because dragging down scrolls up. For example, 65 px of
				// drag over 20 px lines gives 3 lines.
				var numberOfLinesToScroll = Math.Round(deltaVertical / Math.Max(1, manipulationLineHeight));
				if (numberOfLinesToScroll != 0) {

					int newScrollBarValue;
					if (view.SyntaxEditor.IsWordWrapEnabled) {
						TextPosition firstVisiblePosition = view.OffsetToPosition((int)manipulationStartVerticalScrollBarValue);
						firstVisiblePosition = view.PositionFinder.GetPositionForLineDelta(firstVisiblePosition, (int)-numberOfLinesToScroll, false, false);
						// The result is clamped to the range 0 to Maximum before it is converted
						// back to a position.
						newScrollBarValue = (int)Math.Max(0, Math.Round(Math.Min(verticalScrollBar.Maximum, view.PositionToOffset(firstVisiblePosition))));
					}
					else {
						TextPosition firstVisiblePosition = new TextPosition((int)manipulationStartVerticalScrollBarValue, 0);
						firstVisiblePosition = view.PositionFinder.GetPositionForLineDelta(firstVisiblePosition, (int)-numberOfLinesToScroll, false, false);
						newScrollBarValue = (int)Math.Max(0, Math.Round(Math.Min(verticalScrollBar.Maximum, firstVisiblePosition.Line)));
					}

					TextPosition newFirstVisiblePosition = this.VerticalScrollBarValueToPosition(newScrollBarValue);
					view.FirstVisiblePosition = newFirstVisiblePosition;
				}
			}

				// Otherwise horizontal...
			else {
				// For example, a start value of 100 with a 30 px drag to the right gives 70, kept
				// within 0 to Maximum.
				int newScrollValueHorizontal = Math.Max(0, (int)Math.Round(Math.Min(horizontalScrollBar.Maximum, manipulationStartHorizontalScrollBarValue - deltaManipulation.Translation.X)));
				view.FirstVisibleX = newScrollValueHorizontal;
			}

			e.Handled = true;
		}

		/// <summary>
		/// Called when a manipulation is starting on the view.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">A <see cref="ManipulationStartingEventArgs"/>.</param>
		private void OnViewManipulationStarting(object sender, ManipulationStartingEventArgs e) {
			if (horizontalScrollBar != null && verticalScrollBar != null) {

				this.manipulationStartHorizontalScrollBarValue = horizontalScrollBar.Value;
				this.manipulationStartVerticalScrollBarValue = verticalScrollBar.Value;
				// Each line is assumed to be as tall as the first visible line, and 20 is used
				// when no lines are realized.
				this.manipulationLineHeight = view.VisibleViewLines.Count > 0 ? view.VisibleViewLines[0].Bounds.Height : 20;

				// Only translation is requested, so pinch zoom does not reach the delta handler
				// through this manipulation.
				e.Mode = ManipulationModes.Translate;
				e.Handled = true;
			}
		}

		/// <summary>
		/// Converts a position to a vertical scroll bar value.
		/// </summary>
		/// <param name="position">The position to convert.</param>
		private int PositionToVerticalScrollBarValue(TextPosition position) {
			// The vertical scroll bar uses two units. With word wrap on, a value is a document
			// offset; otherwise it is a line index. Every conversion in this class must use the
			// same rule.
			if (view.SyntaxEditor.IsWordWrapEnabled)
				return view.PositionToOffset(position);
			else
				return position.Line;
		}

		/// <summary>
		/// Processes a small scroll event, which may indicate that acceleration should be started.
		/// </summary>
		/// <param name="scrollBar">The <see cref="ScrollBar"/> raising the event.</param>
		/// <param name="e">A <see cref="ScrollEventArgs"/></param>
		private void ProcessScrollEventForAcceleration(ScrollBar scrollBar, ScrollEventArgs e) {

			// Ignore if scrolling is optimized
			if (e.ScrollEventType == ScrollEventType.LargeDecrement
				|| e.ScrollEventType == ScrollEventType.LargeIncrement
				|| e.ScrollEventType == ScrollEventType.ThumbTrack)
				return;

			// When a scroll bar is clicked (down) the first time, SmallChange is 1 (since modern applications use easing in/out
			// animation for scrolling).  If the user then presses (and holds) on the scroll bar for a lenth of time, assume
			// the desire to accelerate the scrolling rate and change SmallChange.
			if (e.ScrollEventType == ScrollEventType.SmallDecrement || e.ScrollEventType == ScrollEventType.SmallIncrement) {
				// Only one timer exists per press. The button-down and button-up handlers discard
				// it and restore SmallChange.
				if (accelerationTimer == null && Mouse.LeftButton == MouseButtonState.Pressed) {
					accelerationTimer = new DispatcherTimer();

					if (view.SyntaxEditor != null) {
						if (view.SyntaxEditor.ScrollBarAccelerationMaximum > 1) {
							// Acceleration happens only for intervals longer than 250 ms and a
							// maximum above 1. The interval is capped at 10 seconds.
							if (view.SyntaxEditor.ScrollBarAccelerationInterval > TimeSpan.FromMilliseconds(250)) {
								// The horizontal step unit is the pixel SmallChange computed from
								// the character width; the vertical unit is one line.
								int unit = (scrollBar.Orientation == Orientation.Horizontal ? horizontalScrollBarSmallChange : 1);
								int max = unit * view.SyntaxEditor.ScrollBarAccelerationMaximum;
								accelerationTimer.Interval = (view.SyntaxEditor.ScrollBarAccelerationInterval > TimeSpan.FromSeconds(10) ? TimeSpan.FromSeconds(10) : view.SyntaxEditor.ScrollBarAccelerationInterval);
								accelerationTimer.Tick += (sender2, e2) => {
									// Each tick adds one unit until the maximum is reached, then
									// the timer stops. For example, with unit 1 and max 4,
									// SmallChange goes 1, 2, 3, then 4 and stops.
									if (scrollBar.SmallChange == max - unit) {
										scrollBar.SmallChange = max;
										accelerationTimer.Stop();
									}
									else if (scrollBar.SmallChange < max)
										scrollBar.SmallChange += unit;
									else
										scrollBar.SmallChange = 2 * unit;
								};
								accelerationTimer.Start();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Scrolls horizontally to a specified value.
		/// </summary>
		/// <param name="firstVisibleX">The first visible x-offset.</param>
		internal void ScrollHorizontally(int firstVisibleX) {
			// The flag suppresses this class's Scroll handlers while the value is set here.
			this.ignoreScroll = true;
			this.horizontalScrollBar.Value = firstVisibleX;
			this.ignoreScroll = false;
		}

		/// <summary>
		/// Scrolls vertically to a specified position.
		/// </summary>
		/// <param name="firstVisiblePosition">The first visible <see cref="TextPosition"/>.</param>
		internal void ScrollVertically(TextPosition firstVisiblePosition) {

			// Ignore if not yet sized because calculations will be off
			if (this.verticalScrollBar.ViewportSize == 0)
				return;

			this.ignoreScroll = true;

			// When scrolling past the end is allowed, the last line may sit at the top. Otherwise
			// the value stops one viewport early: 100 lines with 30 fully visible gives 70.
			int fullCount = (view.SyntaxEditor.CanScrollPastDocumentEnd ? 1 : view.VisibleViewLines.FullyVisibleCount);
			int value = this.PositionToVerticalScrollBarValue(firstVisiblePosition);

			if (!view.SyntaxEditor.IsMultiLine)
				value = 0;
			else if (view.SyntaxEditor.IsWordWrapEnabled)
				value = Math.Max(0, Math.Min(value, view.CurrentSnapshot.Length));
			else
				value = Math.Max(0, Math.Min(value, view.CurrentSnapshot.Lines.Count - fullCount));

			if (this.verticalScrollBar.Value != value)
				this.verticalScrollBar.Value = value;

			// The value is read back from the scroll bar because it may have been coerced into the
			// bar's range. The view is then aligned to the start of a view line.
			TextPosition newFirstVisiblePosition = this.VerticalScrollBarValueToPosition((int)this.verticalScrollBar.Value);
			if (view.FirstVisiblePosition != newFirstVisiblePosition)
				view.FirstVisiblePosition = newFirstVisiblePosition;

			this.ignoreScroll = false;
		}

		/// <summary>
		/// Stops the acceleration timer, if it's enabled.
		/// </summary>
		private void StopAccelerationTimer() {
			if (this.accelerationTimer != null) {
				// This restores the base step sizes that acceleration may have raised.
				this.horizontalScrollBar.SmallChange = this.horizontalScrollBarSmallChange;
				this.verticalScrollBar.SmallChange = 1;
				if (this.accelerationTimer.IsEnabled)
					this.accelerationTimer.Stop();
				this.accelerationTimer = null;
			}
		}

		/// <summary>
		/// Updates the horizontal scroll bar range values.
		/// </summary>
		/// <param name="maximum">The <see cref="ScrollBar.Maximum"/> value.</param>
		/// <param name="smallChange">The <see cref="ScrollBar.SmallChange"/> value.</param>
		/// <param name="largeChange">The <see cref="ScrollBar.LargeChange"/> value.</param>
		private void UpdateHorizontalScrollBarRanges(int maximum, int smallChange, int largeChange) {
			this.horizontalScrollBarSmallChange = smallChange;
			horizontalScrollBar.Maximum = maximum;
			horizontalScrollBar.SmallChange = smallChange;
			horizontalScrollBar.LargeChange = largeChange;
			horizontalScrollBar.ViewportSize = largeChange;
		}

		/// <summary>
		/// Updates the scroll bar range values.
		/// </summary>
		internal void UpdateScrollBarRanges(bool updateHorizontal, bool updateVertical) {

			Rect textAreaViewportBounds = view.TransformToTextArea(view.TextAreaViewportBounds);

			// Update horizontal scroll bar
			if (updateHorizontal) {
				if (view.SyntaxEditor.IsWordWrapEnabled)
					this.UpdateHorizontalScrollBarRanges(0, 0, 0);
				else {

					// NOTE: We don't care if this is 100% accurate since every line isn't realized
					double maximumWidth = view.VisibleViewLines.GetMaximumWidth();
					// The maximum never drops below the current value, so an open scroll position
					// is not clamped. Wide lines stop when 15% of the viewport is still filled.
					// For example, a 1000 px line in a 400 px viewport gives 660.
					int maximum = (int)Math.Max(horizontalScrollBar.Value, Math.Max(0, Math.Ceiling(maximumWidth - 0.85 * textAreaViewportBounds.Width)));
					// The step is one character width but at most a fifth of the viewport, with a
					// minimum of 1 px.
					int smallChange = Math.Max(1, (int)Math.Min(view.SyntaxEditor.CharacterWidth, Math.Max(3, textAreaViewportBounds.Width) / 5D));
					// A page keeps two character widths of overlap and is never less than 3 px.
					int largeChange = Math.Max(3, (int)(textAreaViewportBounds.Width - 2 * view.SyntaxEditor.CharacterWidth));

					this.UpdateHorizontalScrollBarRanges(maximum, smallChange, largeChange);
				}
			}

			// Update vertical scroll bar
			if (updateVertical) {
				int maximum = 0;
				int largeChange = 3;
				if (view.SyntaxEditor.IsWordWrapEnabled) {
					maximum = view.CurrentSnapshot.Length;
					// With word wrap on, a page in characters is estimated from the viewport area.
					// For example, 600 × 300 / 300 gives 600 characters, capped at the document
					// length.
					largeChange = Math.Min(maximum, (int)((textAreaViewportBounds.Width * textAreaViewportBounds.Height) / 300D));
				}
				else {
					int fullCount = view.VisibleViewLines.FullyVisibleCount;
					if (fullCount > 0) {
						IEditorViewLine lastViewLine = view.VisibleViewLines[view.VisibleViewLines.Count - 1];
						if (lastViewLine != null) {
							// Space below the last line is converted into the number of whole
							// lines that would fit. Lines shorter than 1 px are skipped so the
							// division stays meaningful.
							double partialHeight = textAreaViewportBounds.Bottom - lastViewLine.Bounds.Bottom;
							if (partialHeight > 0) {
								if (lastViewLine.Bounds.Height >= 1D)
									fullCount += (int)(partialHeight / lastViewLine.Bounds.Height);
							}
						}
					}

					int lineCount = view.CurrentSnapshot.Lines.Count;
					// For example, 100 lines with 30 fully visible and no scrolling past the end
					// gives a maximum of 70.
					maximum = Math.Max(0, lineCount - (view.SyntaxEditor.CanScrollPastDocumentEnd ? 1 : fullCount));
					largeChange = Math.Max(3, fullCount - 1);
				}

				this.UpdateVerticalScrollBarRanges(maximum, largeChange);
			}
		}

		/// <summary>
		/// Updates the vertical scroll bar range values.
		/// </summary>
		/// <param name="maximum">The <see cref="ScrollBar.Maximum"/> value.</param>
		/// <param name="largeChange">The <see cref="ScrollBar.LargeChange"/> value.</param>
		private void UpdateVerticalScrollBarRanges(int maximum, int largeChange) {
			verticalScrollBar.Maximum = maximum;
			// The viewport size equals the page size so the thumb length is in proportion to the
			// visible share.
			verticalScrollBar.ViewportSize = largeChange;
		}

		/// <summary>
		/// Converts a vertical scroll bar value to a position.
		/// </summary>
		/// <param name="value">The scroll bar value to convert.</param>
		private TextPosition VerticalScrollBarValueToPosition(int value) {
			if (view.SyntaxEditor.IsWordWrapEnabled)
				return view.GetViewLine(value).StartPosition;
			else
				return view.GetViewLine(new TextPosition(value, 0)).StartPosition;
		}
	}

}
