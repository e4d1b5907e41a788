using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{
	/// <summary>
	/// One instance draws the foreground or the background visual of each line layout, chosen once
	/// at construction; it never takes part in hit testing.
	/// </summary>
	internal class TextAreaContentLayer : FrameworkElement, ITextViewLayer, IOrderable, IKeyedObject
	{
		/// <summary>
		/// Fixed for the lifetime of the layer; selects which visual of each layout is hosted and
		/// which layer definition supplies the key and orderings.
		/// </summary>
		private bool isForeground;
		/// <summary>
		/// Parent is this element, so adding a visual here attaches it to the WPF visual tree and a
		/// visual can belong to only one such collection.
		/// </summary>
		private VisualCollection Children;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="TextAreaContentLayer"/> class.
		/// </summary>
		/// <param name="isForeground">A value indicating whether the layer is for the foreground as opposed to the background.</param>
		internal TextAreaContentLayer(bool isForeground) 
		{
			this.isForeground = isForeground;
			this.Children = new VisualCollection(this);
			// Clicks pass through to the text area beneath instead of stopping on rendered line
			// visuals.
			this.IsHitTestVisible = false;
		}

		/// <summary>
		/// Updates the lines within the layer.
		/// </summary>
		/// <param name="lineLayouts">The line layouts to use during the update.</param>
		internal void UpdateLines(TextFormatting.TextViewLineLayoutCollection lineLayouts)
		{
			if (lineLayouts != null)
			{
				// Capture old children
				var oldChildren = new Dictionary<Visual, bool>();
				// Every current child starts marked unused; only those still present in the new
				// layouts get marked kept.
				foreach (Visual child in this.Children)
					oldChildren.Add(child, false);

				// Update children
				foreach (TextFormatting.TextViewLineLayout layout in lineLayouts)
				{
					// A layout may have no visual for this layer, in which case it contributes
					// nothing.
					var line = (this.isForeground ? layout.VisualForeground : layout.VisualBackground);
					if (line != null)
					{
						// Reusing an existing child avoids detaching and reattaching a visual that
						// is already in the tree.
						if (oldChildren.ContainsKey(line))
							oldChildren[line] = true;
						else
							this.Children.Add(line);
					}
				}

				// Remove or re-use old children
				foreach (KeyValuePair<Visual, bool> kvp in oldChildren)
				{
					// Children not seen in the new layouts are dropped, so the final collection
					// matches the layouts with no duplicates.
					if (!kvp.Value)
						this.Children.Remove(kvp.Key);
				}
			}
			else
				this.Children.Clear();

			// Force a re-render
			this.InvalidateVisual();
		}

		/// <summary>
		/// Overrides <see cref="Visual.GetVisualChild"/>, and returns a child at the specified index from a collection of child elements.
		/// </summary>
		/// <param name="index">The zero-based index of the requested child element in the collection.</param>
		/// <returns>The requested child element. This should not return <c>null</c>; if the provided index is out of range, an exception is thrown.</returns>
		protected override Visual GetVisualChild(int index) 
		{
			// WPF calls this with indexes below VisualChildrenCount; anything else is a caller
			// error.
			if ((index < 0) || (index >= this.Children.Count))
				throw new ArgumentOutOfRangeException("index");

			return this.Children[index];
		}

		/// <summary>
		/// Gets the key for the object.
		/// </summary>
		public string Key 
		{
			// Key follows the same foreground/background choice as the hosted visuals.
			get { return (this.isForeground ? AdornmentLayerDefinitions.TextForeground.Key : AdornmentLayerDefinitions.TextBackground.Key); }
		}

		/// <summary>
		/// Gets a read-only collectionting of ordering objects.
		/// </summary>
		/// <remarks>Ordering objects are used by order-dependent objects when their relative ordering is needed for things such as layout and drawing.</remarks>
		public IEnumerable<Ordering> Orderings 
		{
			// Orderings come from the matching layer definition so this layer sorts with the other
			// adornment layers.
			get { return (this.isForeground ? AdornmentLayerDefinitions.TextForeground.Orderings : AdornmentLayerDefinitions.TextBackground.Orderings); }
		}

		/// <summary>
		/// Gets the number of visual child elements within this element.
		/// </summary>
		protected override int VisualChildrenCount 
		{
			// Must stay in step with GetVisualChild, which indexes the same collection.
			get { return this.Children.Count; }
		}

		/// <summary>
		/// Gets the underlying <see cref="UIElement"/> object.
		/// </summary>
		public UIElement VisualElement 
		{
			// The layer is its own visual element.
			get { return this; }
		}
	}
}
