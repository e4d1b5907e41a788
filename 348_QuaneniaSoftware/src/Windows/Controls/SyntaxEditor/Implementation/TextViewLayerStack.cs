using System;
using System.Collections.Generic;
using System.Windows.Controls;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// A custom visual element that serves as a stack of <see cref="ITextViewLayer"/> objects for rendering.
	/// </summary>
	internal class TextViewLayerStack : Canvas {

		// Fields
		private List<ITextViewLayer> layers = new List<ITextViewLayer>();

		/// <summary>
		/// Updates the layout of the layers in this stack.
		/// </summary>
		/// <param name="snapshot">The <see cref="ITextSnapshot"/> to update each layer with.</param>
		internal void UpdateLayout(ITextSnapshot snapshot) {
			// Only AdornmentLayer instances receive the snapshot; any other layer type in the
			// stack is skipped here.
			foreach (ITextViewLayer layer in this.layers) {
				AdornmentLayer adornmentLayer = layer as AdornmentLayer;
				if (adornmentLayer != null)
					adornmentLayer.UpdateLayout(snapshot);
			}
		}

		/// <summary>
		/// Adds a new <see cref="ITextViewLayer"/> instance to the stack.
		/// </summary>
		/// <param name="newLayer">A <see cref="ITextViewLayer"/> to add.</param>
		/// <exception cref="ArgumentNullException">
		/// The value of <paramref name="newLayer"/> is a null reference.
		/// </exception>
		public void AddLayer(ITextViewLayer newLayer) {
			if (newLayer == null)
				throw new ArgumentNullException(nameof(newLayer));

			// Remember new layer
			this.layers.Add(newLayer);

			// Sort the list in front to back so they are in back to front order after reversing
			ITextViewLayer[] sortedLayers = OrderableHelper.Sort<ITextViewLayer>(this.layers.ToArray());

			// Reverse the layers so they are in back to front order
			Array.Reverse(sortedLayers);

			// Now the layers are in back to front order
			this.layers.Clear();
			// Every add re-sorts all layers, including ones already added. WPF draws later
			// children over earlier ones, so the last layer in this list ends up frontmost.
			this.layers.AddRange(sortedLayers);

			// Clear the children
			this.Children.Clear();

			// Update the stack
			foreach (ITextViewLayer layer in this.layers)
				this.Children.Add(layer.VisualElement);
		}

		/// <summary>
		/// Returns the layer registered with the specified key.
		/// </summary>
		/// <param name="key">The key of the layer to retrieve.</param>
		/// <returns>The layer registered with the specified key.</returns>
		public ITextViewLayer GetLayer(string key) {
			// The first layer whose key matches wins. Every layer must implement IKeyedObject, or
			// this cast throws InvalidCastException.
			foreach (ITextViewLayer layer in this.layers) {
				if (((IKeyedObject)layer).Key == key)
					return layer;
			}

			// An unknown key gives null rather than an exception.
			return null;
		}

	}
}
