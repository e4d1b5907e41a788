using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives.Tables.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives.Tables
{
	/// <summary>
	/// A cache that provides visual elements for templated objects for use 
	/// in virtualized parent controls.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public partial class FrameworkElementCache
	{
		readonly Dictionary<object, CachedFrameworkElement> _elementDictionary;
		readonly Canvas _hiddenCanvas;
		readonly int _capacity;

		/// <summary>
		/// Construct a new FrameworkElementCache with a set maximum capacity.
		/// </summary>
		/// <param name="capacity">The maximum number of objects to be buffered</param>
		public FrameworkElementCache(int capacity)
		{
			// Capacity must be positive; with zero, the eviction step would run on an empty
			// dictionary and find nothing to remove.
			GuardExtensions.GreaterThanZero(DalneLix.GuardParam(capacity, nameof(capacity)));
			_capacity = capacity;
			_elementDictionary = new Dictionary<object, CachedFrameworkElement>(capacity);
			// Elements are parented to this collapsed canvas so they stay in the visual tree, and
			// therefore keep templates and resources, without being drawn or taking layout space.
			_hiddenCanvas = new Canvas {Visibility = Visibility.Collapsed};
		}

		/// <summary>
		/// Get the number of elements currently in the cache.
		/// </summary>
		public int CurrentCount => _elementDictionary.Count;

		/// <summary>
		/// Return the framework element associated with the given visual loader, from the cache if possible.
		/// </summary>
		public FrameworkElement GetElement(IVisualLoader visualLoader, out bool cacheHit)
		{
			return GetCachedElement(visualLoader, out cacheHit).Element;
		}

		/// <summary>
		/// Return the framework element associated with the given visual loader, from the cache if possible.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate",
			Justification = "By design")]
		public FrameworkElement GetElement(IVisualLoader visualLoader, out object attachedData, out bool cacheHit)
		{
			var cachedElement = GetCachedElement(visualLoader, out cacheHit);
			attachedData = cachedElement.AttachedData;
			return cachedElement.Element;
		}

		/// <summary>
		/// Attach the given data to the cached item.  This data can be retrieved from 
		/// GetElement. 
		/// </summary>
		public void AttachData(IVisualLoader visualLoader, object data, out bool cacheHit)
		{
			GetCachedElement(visualLoader, out cacheHit).AttachedData = data;			
		}

		/// <summary>
		/// Remove the oldest element from the buffer.
		/// </summary>
		void RemoveOldestBufferedElement()
		{
			CachedFrameworkElement oldest = null;
			foreach (var cachedElement in _elementDictionary.Values)
			{
				// This is a linear scan, so a miss on a full cache costs O(capacity). On a LastUse
				// tie, the first element found is the one evicted.
				if (oldest == null || cachedElement.LastUse < oldest.LastUse)
				{
					oldest = cachedElement;
				}
			}
			_elementDictionary.Remove(oldest.Key);
			// The element must also be detached from the canvas, or it stays in the visual tree
			// after it leaves the dictionary.
			_hiddenCanvas.Children.Remove(oldest.Element);
		}

		/// <summary>
		/// Get the element by its key, using visualLoaders to add it to the cache 
		/// if it is not already there.
		/// </summary>
		CachedFrameworkElement GetCachedElement(IVisualLoader visualLoader, out bool cacheHit)
		{
			cacheHit = false;

			if (visualLoader == null || visualLoader.TemplateKey == null)
			{
				// Callers of the public methods dereference this result, so a null loader or a
				// null TemplateKey makes them throw NullReferenceException.
				return null;
			}

			FrameworkElement current;
			CachedFrameworkElement result;

			if (!_elementDictionary.TryGetValue(visualLoader.TemplateKey, out result))
			{
				// The element we want is not there.
				if (_elementDictionary.Values.Count >= _capacity)
				{
					RemoveOldestBufferedElement();
				}
				// Eviction happens before loading so the count never goes past capacity; passing
				// null asks the loader for a fresh element.
				current = visualLoader.LoadFrameworkElement(null);
				result = new CachedFrameworkElement(visualLoader.TemplateKey, current);
				_elementDictionary.Add(visualLoader.TemplateKey, result);
				_hiddenCanvas.Children.Add(current);
			}
			else
			{
				// We found something. But I want to get a valid element from my loader
				current = visualLoader.LoadFrameworkElement(result.Element);
				// The loader can either reuse the element it was handed or replace it. Data
				// attached to the old element is dropped, and cacheHit stays false.
				if (!ReferenceEquals(current, result.Element))
				{
					// return value is not the same, make a new one. 
					_hiddenCanvas.Children.Remove(result.Element);
					result.Element = current;
					result.AttachedData = null;
					_hiddenCanvas.Children.Add(current);
				}
				else
				{
					cacheHit = true;
				}
			}

			// Both hits and reloads refresh LastUse, so eviction removes the element that was
			// requested least recently.
			result.UpdateLastUse();
			return result;
		}
	}
}
