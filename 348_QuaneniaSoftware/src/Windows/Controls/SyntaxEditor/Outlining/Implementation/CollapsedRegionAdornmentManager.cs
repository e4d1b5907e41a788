namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Tagging;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

	/// <summary>
	/// Manages collapsed region adornments for views when tagger support is available.
	/// </summary>
	internal class CollapsedRegionAdornmentManager : IntraTextAdornmentManagerBase<ITextView, OutliningManager.CollapsedRegionTag>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CollapsedRegionAdornmentManager"/> class.
		/// </summary>
		public CollapsedRegionAdornmentManager(ITextView view)
			: base(view, AdornmentLayerDefinitions.CollapsedRegion, false)
		{
		}

		/// <summary>
		/// The placeholder shows the tag's text in the editor's font, keyed in the layer by the
		/// tag's key. The collapsed-text style's foreground colours both text and border. Without a
		/// registry, style or foreground, the control's own colours stay.
		/// </summary>
		protected override void AddAdornment(ITextViewLine viewLine, TagSnapshotRange<OutliningManager.CollapsedRegionTag> tagRange, TextBounds bounds)
		{
			// Validate parameters
			if (tagRange == null)
				throw new ArgumentNullException("tagRange");

			// Create an adornment
			CollapsedRegionAdornment adornment = new CollapsedRegionAdornment(tagRange);
			// Width, height and position are all rounded to whole units, so the box may differ
			// from the text bounds by up to half a unit per edge.
			adornment.Width = Math.Round(bounds.Width);
			adornment.Height = Math.Round(bounds.Height);
			adornment.Content = tagRange.Tag.Text;
			adornment.FontFamily = this.View.SyntaxEditor.FontFamily;
			adornment.FontSize = this.View.SyntaxEditor.FontSize;
			// Fonts of size 12 or below get one unit of top padding, and larger fonts get none.
			adornment.Padding = new Thickness(0, (adornment.FontSize > 12 ? 0 : 1), 0, 0);

			IHighlightingStyleRegistry highlightingStyles = this.View.HighlightingStyleRegistry;
			IHighlightingStyle highlightingStyle = (highlightingStyles != null ? highlightingStyles[DisplayItemClassificationTypes.CollapsedText] : null);
			if ((highlightingStyle != null) && (highlightingStyle.Foreground != null))
			{
				adornment.BorderBrush = highlightingStyle.Foreground;
				adornment.Foreground = highlightingStyle.Foreground;
			}

			// Add the adornment
			this.AdornmentLayer.AddAdornment(adornment,
				new Point(Math.Round(bounds.Left), Math.Round(bounds.Top)),
				tagRange.Tag.Key, null);
		}

		/// <summary>
		/// Attaches a new <see cref="CollapsedRegionAdornmentManager"/> to the view.
		/// </summary>
		/// <param name="view">The <see cref="ITextView"/> to attach to.</param>
		/// <returns>A new <see cref="CollapsedRegionAdornmentManager"/> for the view.</returns>
		public static CollapsedRegionAdornmentManager AttachToView(ITextView view)
		{
			return new CollapsedRegionAdornmentManager(view);
		}

		/// <summary>
		/// Clears every adornment before base teardown, so no placeholder is left drawn once the
		/// manager closes.
		/// </summary>
		protected override void OnClosed()
		{
			// Remove all adornments from the layer
			this.AdornmentLayer.RemoveAllAdornments();

			base.OnClosed();
		}
	}
}
