using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;

namespace NationalInstruments.Core.Restricted
{
	/// <summary>
	/// Utility class for walking the visual tree.
	/// </summary>
	public static class VisualTreeWalker
	{
		#region Public Static Methods

		/// <summary>
		/// Get elements in the visual tree that are at specified location (relative to the given element).
		/// </summary>
		/// <param name="position">Position in screen coordinates.</param>
		/// <param name="belowParent">The vsisal element that elements will be searched for under.</param>
		/// <returns>Collection of elements that are at the specified position.</returns>
		/// <exception cref="ArgumentNullException">belowParent is null.</exception>
		public static IEnumerable<UIElement> GetElementsAtCoordinates(UIPosition position, UIElement belowParent)
		{
			if (belowParent == null)
			{
				throw new ArgumentNullException("belowParent");
			}
			return VisualTreeHelper.FindElementsInHostCoordinates(position.GetPosition(UIHelpers.RootVisual), belowParent);
		}

		/// <summary>
		/// Retrieve the parent of the specified element
		/// </summary>
		/// <param name="source">Element to retrieve parent of.</param>
		/// <returns>Parent of the given element.</returns>
		/// <exception cref="ArgumentNullException">source is null.</exception>
		public static DependencyObject GetParent(DependencyObject source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			DependencyObject parent;

			// While the tree is frozen, each parent lookup is cached, including null results, so
			// repeated walks see the same parents even if the tree changes meanwhile.
			if (_parentMap != null && _parentMap.TryGetValue(source, out parent))
			{
				return parent;
			}

			// A Hyperlink is treated as having no parent, so upward walks stop there.
			if (source is Hyperlink)
			{
				return null;
			}

			parent = VisualTreeHelper.GetParent(source);

			if (_parentMap != null)
			{
				// TryGetValue has just failed for this key, so Add cannot collide.
				_parentMap.Add(source, parent);
			}

			return parent;
		}

		/// <summary>
		/// Retrieve the visual ancestors of the specified element.
		/// </summary>
		/// <param name="frameworkElement">The element to get the visual ancestors for.</param>
		/// <returns>Collection of visual ancestors.</returns>
		/// <exception cref="ArgumentNullException">frameworkElement is null.</exception>
		public static IEnumerable<DependencyObject> GetVisualAncestors(FrameworkElement frameworkElement)
		{
			if (frameworkElement == null)
			{
				throw new ArgumentNullException("frameworkElement");
			}

			// Starts from the visual parent, so an element whose visual parent
			// is not a FrameworkElement yields an empty sequence.
			var element = GetParent(frameworkElement) as FrameworkElement;

			return element == null ? Enumerable.Empty<DependencyObject>() : GetVisualAncestorsAndSelf(element);
		}

		/// <summary>
		/// Retrieve the visual ancestors and the specified element.
		/// </summary>
		/// <param name="frameworkElement">The element to get the visual ancestors for.</param>
		/// <returns>Collection of visual ancestors and the specified element.</returns>
		/// <exception cref="ArgumentNullException">frameworkElement is null.</exception>
		public static IEnumerable<DependencyObject> GetVisualAncestorsAndSelf(FrameworkElement frameworkElement)
		{
			if (frameworkElement == null)
			{
				throw new ArgumentNullException("frameworkElement");
			}
			
			var child = frameworkElement;
			while (child != null)
			{
				yield return child;
				child = GetParent(child) as FrameworkElement;
			}
		}

		/// <summary>
		/// Retrieve the closest visual ancestor of the specified type.
		/// </summary>
		/// <typeparam name="T">Type of visual ancestor to find.</typeparam>
		/// <param name="source">Element to find closest ancestor from.</param>
		/// <returns>Instance of the visual ancestor if found, null otherwise.</returns>
		/// <exception cref="ArgumentNullException">source is null.</exception>
		public static T FindAncestorOfType<T>(DependencyObject source) 
			where T: DependencyObject
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			source = GetParent(source);
			while (source != null)
			{
				var ancestor = source as T;

				if (ancestor != null)
				{
					return ancestor;
				}

				source = GetParent(source);
			}

			return null;
		}

		/// <summary>
		/// Retrieve the closest visual ancestor of the specified type or equal to the source.
		/// </summary>
		/// <typeparam name="T">Type of visual ancestor to find.</typeparam>
		/// <param name="source">Element to find closest ancestor from.</param>
		/// <returns>Instance of the visual ancestor if found, null otherwise.</returns>
		public static T FindAncestorOrSelfOfType<T>(DependencyObject source)
			where T : DependencyObject
		{
			return source is T ? (T)source : FindAncestorOfType<T>(source);
		}

		/// <summary>
		/// Retrieve the ultimate (last) ancestor of the source element.
		/// </summary>
		/// <param name="source">Element to find ancestor of.</param>
		/// <returns>Instance of the ancestor, cannot return null.</returns>
		/// <exception cref="ArgumentNullException">source is null.</exception>
		public static object FindUltimateAncestor(DependencyObject source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			object result = source;

			source = GetParent(source);
			while (source != null)
			{
				result = source;
				source = GetParent(source);
			}

			return result;
		}

		/// <summary>
		/// Finds the closest parent or self, who has the specified data context type. 
		/// </summary>
		/// <typeparam name="T"> type of the method argument</typeparam>
		/// <param name="frameworkElement">The framework element.</param>
		/// <returns>The closest data context of type T, or null if none is found.</returns>
		/// <exception cref="ArgumentNullException">frameworkElement is null.</exception>
		public static T FindAncestorOrSelfDataContextOfType<T>(FrameworkElement frameworkElement)
			where T: class
		{
			if (frameworkElement == null)
			{
				throw new ArgumentNullException("frameworkElement");
			}

			while (frameworkElement != null)
			{
				var result = frameworkElement.DataContext as T;

				if (result != null)
				{
					return result;
				}

				frameworkElement = GetParent(frameworkElement) as FrameworkElement;
			}

			return null;
		}

		/// <summary>
		/// Retrieve the closest visual child of the specified type.
		/// </summary>
		/// <typeparam name="T">Type of visual child to find.</typeparam>
		/// <param name="source">Element to find closest child from.</param>
		/// <returns>Instance of the visual child if found, null otherwise.</returns>
		public static T FindVisualChild<T>(DependencyObject source)
			where T: DependencyObject
		{
			var children = FindVisualChildren<T>(source);
			return children.FirstOrDefault();
		}

		/// <summary>
		/// Retrieve the closest visual child of the specified type.
		/// </summary>
		/// <typeparam name="T">Type of visual child to find.</typeparam>
		/// <param name="source">Element to find closest child from.</param>
		/// <param name="filter">Filter delegate used to narrow which child is returned.</param>
		/// <returns>Instance of the visual child if found, null otherwise.</returns>
		public static T FindVisualChild<T>(DependencyObject source, Func<T, bool> filter)
			where T : DependencyObject
		{
			var children = FindVisualChildren(source, filter);
			return children.FirstOrDefault();
		}

		/// <summary>
		/// Retrieve all visual children of the specified type.
		/// </summary>
		/// <typeparam name="T">Base class for children to find.</typeparam>
		/// <param name="source">Element to find visual children from.</param>
		/// <returns>Collection of visual children that are of type T.</returns>
		public static IEnumerable<T> FindVisualChildren<T>(DependencyObject source)
			where T: DependencyObject
		{
			return FindVisualChildren<T>(source, null);
		}

		/// <summary>
		/// Retrieve all visual children of the specified type.
		/// </summary>
		/// <typeparam name="T">Base class for children to find.</typeparam>
		/// <param name="source">Element to find visual children from.</param>
		/// <param name="filter">
		/// Filter delegate used to narrow which children are returned.
		/// </param>
		/// <returns>Collection of visual children that are of type T.</returns>
		/// <exception cref="ArgumentNullException">source is null.</exception>
		public static IEnumerable<T> FindVisualChildren<T>(DependencyObject source, Func<T, bool> filter)
			where T : DependencyObject
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			var count = VisualTreeHelper.GetChildrenCount(source);
			// A control whose template has not been applied has no visual children, so applying
			// the template once first lets the search reach into it.
			if (count == 0)
			{
				var control = source as Control;
				if (control != null)
				{
					control.ApplyTemplate();
				}
			}
			count = VisualTreeHelper.GetChildrenCount(source);

			for (var i = 0; i < count; i++)
			{
				var child = VisualTreeHelper.GetChild(source, i);
				var target = child as T;

				if (target != null)
				{
					if (filter == null || filter(target))
					{
						yield return target;
					}
				}

				// This is a depth-first, pre-order search: each match comes before its own
				// descendants, and a child is searched even when it does not match or is filtered
				// out.
				foreach (var grandChild in FindVisualChildren(child, filter))
				{
					yield return grandChild;
				}
			}
		}

		#region Visual Tree Freeze

		/// <summary>
		/// Method to freeze the visualtree from changing.  VisualTreeWalker will ignore calls to 
		/// GetVisualAncestors* which could mutate in the current bus cycle.  The returned IDisposable
		/// is a wrapped lock that is used to disable freezing.
		/// </summary>
		/// <returns>A wrapped lock which can be used to disable the freeze.</returns>
		public static IDisposable VisualTreeIsFrozen()
		{
			// Freezes may be nested; the cache is created only by the first one and dropped only
			// when the count returns to zero, so each lock must be disposed exactly once.
			if (_treeFreezeCount++ == 0)
			{
				_parentMap = new Dictionary<DependencyObject, DependencyObject>();
			}
			return new VisualTreeFreezeLock();
		}

		/// <summary>
		/// Method to mark the visual tree as unlocked once again.
		/// </summary>
		internal static void VisualTreeIsNotFrozen()
        {
            if (--_treeFreezeCount == 0)
            {
                _parentMap = null;
            }
        }

        #endregion
        #endregion

        #region Private Member Variables

        private static int _treeFreezeCount;
		private static Dictionary<DependencyObject, DependencyObject> _parentMap;

		#endregion
	}
}
