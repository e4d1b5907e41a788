namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation {
	using System;
	using QuaneniaSoftware.Compatibility;
	using QuaneniaSoftware.Text.Tagging;
	using System.Windows;
	using System.Windows.Media;
	using System.Windows.Shapes;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
	using QuaneniaSoftware.Text;

	/// <summary>
	/// Manages adornments for squiggles.
	/// </summary>
	internal class SquiggleAdornmentManager : DecorationAdornmentManagerBase<ITextView, ISquiggleTag> {

		/// <summary>
		/// Initializes a new instance of the <see cref="SquiggleAdornmentManager"/> class.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> to attach to.</param>
		private SquiggleAdornmentManager(ITextView view) : base(view, AdornmentLayerDefinitions.Squiggle, false) {
		}

		/// <summary>
		/// Creates the squiggle path.
		/// </summary>
		/// <param name="width">The width of the squiggle in pixels.</param>
		/// <param name="classificationType">The classification type whose style determines the squiggle color.</param>
		/// <returns>The <see cref="Path"/> for a squiggle.</returns>
		private Path CreateSquigglePath(double width, IClassificationType classificationType) {
			// Y offsets repeat every 4 pixels, so the wave swings between 0.5 and 2.5.
			double[] pattern = new double[] { 1.5, 0.5, 1.5, 2.5 };

			PathFigure pathFigure = new PathFigure();
			pathFigure.StartPoint = new Point(0, pattern[0]);
			// One segment per pixel, each at the pixel centre (index + 0.5). A width of 1 or less
			// leaves only the start point.
			for (double index = 1; index < width; index++) {
				pathFigure.Segments.Add(new LineSegment() {
					Point = new Point((index + 0.5d), pattern[((int)index) % pattern.Length])
				});
			}

			PathGeometry pathGeometry = new PathGeometry();
			pathGeometry.Figures.Add(pathFigure);

			Path result = new Path();
			result.StrokeStartLineCap = PenLineCap.Flat;
			result.StrokeEndLineCap = PenLineCap.Flat;
			result.StrokeThickness = 0.5;
			result.Data = pathGeometry;
			
			if (classificationType != null) {
				IHighlightingStyleRegistry RegStylesRef = this.View.HighlightingStyleRegistry;
				if (RegStylesRef != null) {
					IHighlightingStyle squiggleStyle = RegStylesRef[classificationType];
					if (squiggleStyle != null)
						result.Stroke = squiggleStyle.Foreground;
				}
			}
			
			// Falls back to red when there is no style or the style has no foreground.
			if (result.Stroke == null)
				result.Stroke = CompatibilityHelper.CreateSolidColorBrush(Colors.Red);

			return result;
		}

		/// <summary>
		/// Creates a visual element to represent a specific <see cref="QuaneniaSoftware.Text.Tagging.ISquiggleTag"/> and adds it as an adornment to the editor.
		/// </summary>
		/// <param name="viewLine">The <see cref="ITextViewLine"/> to which the adornment should be added.</param>
		/// <param name="tagRange">The <see cref="TagSnapshotRange{TTag}"/> containing a squiggle that should be added.</param>
		/// <param name="bounds">The <see cref="TextBounds"/> that identify the location of the adornment.</param>
		protected override void AddAdornment(ITextViewLine viewLine, TagSnapshotRange<ISquiggleTag> tagRange, TextBounds bounds) {
			// Validate
			if (viewLine == null)
				throw new ArgumentNullException("viewLine");
			if (tagRange == null)
				throw new ArgumentNullException("tagRange");

			// Create and configure the element
			UIElement element = this.CreateSquigglePath(bounds.Width, tagRange.Tag.ClassificationType);

			// Add the squiggle
			Point point = new Point(Math.Round(bounds.Left), bounds.Bottom - 3);
			this.AdornmentLayer.AddAdornment(element, point, viewLine, tagRange.SnapshotRange, TextRangeTrackingModes.ExpandBothEdges);
		}

		/// <summary>
		/// Attaches an instance of <see cref="SquiggleAdornmentManager"/> if necessary.
		/// </summary>
		/// <param name="view">The view.</param>
		public static SquiggleAdornmentManager AttachToView(ITextView view) {
			return new SquiggleAdornmentManager(view);
		}
	}
}
