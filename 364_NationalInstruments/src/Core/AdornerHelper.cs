using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Helper class that provides methods for working with AdornerLayers.
	/// </summary>
	public static partial class AdornerHelper
	{
		/// <summary>
		/// Gets the root <see cref="AdornerDecorator"/> visible from the UI element passed in.
		/// </summary>
		/// <param name="visual">element to query</param>
		/// <returns>the root Decorator for the element</returns>
		public static AdornerDecorator GetAdornerDecorator(PlatformVisual visual)
		{
			return visual.FindSelfOrAncestorOfType<AdornerDecorator>();
		}

		/// <summary>
		/// Gets the AdornerDecorator for the adorner.
		/// </summary>
		/// <param name="adorner">adorner to query</param>
		/// <returns>the root Adorner Decorator for the adorner</returns>
		public static AdornerDecorator GetDecorator(this Adorner adorner)
		{
			return GetAdornerDecorator(adorner);
		}

		/// <summary>
		/// Extension method to see if <see  cref="AdornerLayer"/> contains the <see  cref="Adorner"/>.
		/// </summary>
		/// <param name="layer">layer that may contain an adorner</param>
		/// <param name="adorner">adorner that we want to know if a given layer contains</param>
		/// <returns>If the layer contained the element it returns true, otherwise false</returns>
		public static bool Contains(this AdornerLayer layer, Adorner adorner)
		{
			// Only adorners attached to this adorner's own element are searched.
			var contained = layer.GetAdorners(adorner.AdornedElement);
			return contained != null && contained.Contains(adorner);
		}

		/// <summary>
		/// Extension method to remove an <see  cref="Adorner"/> from the <see  cref="AdornerLayer"/>
		/// in which it exists.
		/// </summary>
		/// <param name="adorner">adorner class with the ability to Remove itself</param>
		public static void RemoveFromLayer(this Adorner adorner)
		{
			// Does nothing if the adorned element has no adorner layer above it.
			var layer = AdornerLayer.GetAdornerLayer(adorner.AdornedElement);
			if (layer != null)
			{
				layer.Remove(adorner);
			}
		}

		/// <summary>
		/// Extension method to add an <see  cref="Adorner"/> to the <see  cref="AdornerLayer"/>
		/// related to the UiElement that the adorner is linked.
		/// </summary>
		/// <param name="adorner">adorner class with the ability to find the AdornerLayer of the AdornedElement</param>
		public static void AddToLayer(this Adorner adorner)
		{
			var layer = AdornerLayer.GetAdornerLayer(adorner.AdornedElement);
			if (layer != null)
			{
				layer.Add(adorner);
			}
		}

		/// <summary>
		/// Gets the adorner layer that is at the top of the adorner heirarchy.
		/// </summary>
		/// <param name="visual">visual element in a layer</param>
		/// <returns>the outermost layer for the element</returns>
		public static AdornerLayer GetRootAdornerLayer(PlatformVisual visual)
		{
			var layer = AdornerLayer.GetAdornerLayer(visual);
			AdornerLayer lastLayer = null;
			// Climbs from each layer's parent to the next enclosing layer and returns the last one
			// found, or null if there is none.
			while (layer != null)
			{
				lastLayer = layer;
				layer = AdornerLayer.GetAdornerLayer(VisualTreeWalker.GetParent(layer));
			}
			return lastLayer;
		}

		/// <summary>
		/// Extension method to order an adorner to the end of its current AdornerLayer Adorner list
		/// (last thing in the layer that can receive mouse input).
		/// </summary>
		/// <param name="adorner">Adorner to push forward in the processing order</param>
		public static void MoveToFront(this Adorner adorner)
		{
			var layer = AdornerLayer.GetAdornerLayer((adorner.AdornedElement));
			// Removing and re-adding places the adorner last in the layer, so it is drawn on top
			// and gets mouse input first.
			if ((layer != null) && layer.Contains(adorner))
			{
				layer.Remove(adorner);
				layer.Add(adorner);
			}
		}

		/// <summary>
		/// Helper method to find all the adorners that may exist in a given AdornerLayer.
		/// </summary>
		/// <param name="layer">layer to fetch Adorners from</param>
		/// <returns>Enumerable set of adorners in the layer</returns>
		public static IEnumerable<Adorner> FindAllAdorners(this AdornerLayer layer)
		{
			return PlatformVisual.CastToVisual(layer).FindVisualChildren<Adorner>();
		}
	}
}
