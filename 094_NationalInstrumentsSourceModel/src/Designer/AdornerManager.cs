#region Using directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

#endregion

namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	/// Defines methods for adding, finding, and deleting adorners.
	/// </summary>
	public class AdornerManager
	{
		/// <summary>
		/// Maps each adorned element to its (owner, adorner) pairs; an element can carry adorners
		/// from several owners.
		/// </summary>
		private readonly ElementAdorners _activeAdorners;
		/// <summary>
		/// Null when nothing is hidden; non-null means a hide is in effect and later hide calls add
		/// no further adorners.
		/// </summary>
		private Collection<Adorner> _hiddenAdorners;
		/// <summary>
		/// Every hide request is recorded here, so adorners come back only when the last requestor
		/// has restored.
		/// </summary>
		private Collection<object> _adornerHiders;

		/// <summary>An empty instance of the AdornerManager class</summary>
		public static readonly AdornerManager EmptyManager = new AdornerManager();
		
		/// <summary>
		/// Initializes a new instance of the AdornerManager class.
		/// </summary>
		internal AdornerManager()
		{
			_activeAdorners = new ElementAdorners();
			_adornerHiders = new Collection<object>();
		}

		/// <summary>
		/// Gets the AdornerManager instance.
		/// </summary>
		/// <returns>The AdornerManager instance.</returns>
		public static AdornerManager GetAdornerManager(DependencyObject source)
		{
			DesignerEditControl designer = DesignerEditControl.GetDesigner(source);
			// Callers never get null; elements outside a designer share the one EmptyManager,
			// which has no adorners.
			return designer != null ? designer.AdornerManager : EmptyManager;
		}

		/// <summary>
		/// HideAllAdorners hides all of the adorners associated with this instance of DesignerEditControl with the exception of 'except'.
		/// The visibility of the hidden adorners can be restored with a call to RestoreHiddenAdorners.
		/// </summary>
		/// <remarks>
		/// <para>This function hides all the adorners in _activeAdorners with the exception of 'except'. Hidden adorners
		/// are added to _hiddenAdorners so that they can be easily retrieved by the function RestoreHiddenAdorners.
		/// </para>
		/// <para>Care should be taken in using this method, especially when mixing calls with other AdornerManager methods.
		/// For example, calling this twice without the necessary call to RestoreHiddenAdorners could cause unexpected
		/// behavior as a result of the method's protective guards.</para>
		/// </remarks>
		/// <param name="except">The adorner that should not be hidden.</param>
		public void HideAllAdorners(Object requestor, Adorner except)
		{
			HideAllAdornersInternal(requestor, except, null);
		}

		/// <summary>
		/// HideAllAdorners hides all of the adorners associated with this instance of DesignerEditControl with the exception of those
		/// assignable from 'exceptType'. The visibility of the hidden adorners can be restored with a call to RestoreHiddenAdorners.
		/// </summary>
		/// <remarks>
		/// <para>This function hides all the adorners in _activeAdorners with the exception of those
		/// assignable from 'exceptType'. Hidden adorners are added to _hiddenAdorners so that 
		/// they can be easily retrieved by the function RestoreHiddenAdorners.
		/// </para>
		/// <para>Care should be taken in using this method, especially when mixing calls with other AdornerManager methods. For
		/// example, calling this twice without the necessary call to RestoreHiddenAdorners could cause unexpected behavior as a 
		/// result of the method's protective guards.</para>
		/// </remarks>
		/// <param name="exceptType">Any adorners that are assignable from this type will not be hidden.</param>
		public void HideAllAdornersExceptType(Object requestor, Type exceptType)
		{
			HideAllAdornersInternal(requestor, null, exceptType);
		}

		[Todo("alex doe", "If _hiddenAdorners != null, early return. This seems to assume everytime a hide is called, the same items will be hidden. The test MultiHideRestoreAdorners_MixedHideCornerCase validates this current behavior. If the behavior changes, the test will need to be updated.")]
		private void HideAllAdornersInternal(Object requestor, Adorner except, Type exceptType)
		{
			// The requestor is recorded even when the early return below is taken, so each hide
			// call needs a matching restore.
			_adornerHiders.Add(requestor);

			// Only the first active hide picks what is hidden; a later call with a different
			// except or exceptType changes nothing.
			if (_hiddenAdorners != null)
			{
				return;
			}

			_hiddenAdorners = new Collection<Adorner>();

			foreach (KeyValuePair<FrameworkElement, List<KeyValuePair<object, Adorner>>> kvp in _activeAdorners)
			{
				FrameworkElement element = kvp.Key;
				// Adorners of an element that has no adorner layer are left visible and not
				// recorded, so restore does not touch them.
				AdornerLayer adornerLayer = GetAdornerLayer(element);
				if (adornerLayer != null)
				{
					foreach (KeyValuePair<object, Adorner> adorner in kvp.Value)
					{
						Adorner a = adorner.Value;
						bool hide = true;

						if (a == except ||
							(exceptType != null && exceptType.IsAssignableFrom(a.GetType())))
						{
							hide = false;
						}

						if (hide)
						{
							_hiddenAdorners.Add(a);
							a.Visibility = Visibility.Collapsed;
						}
					}
				}
			}
		}

		/// <summary>
		/// Restores the visibility of any hidden adorners.
		/// </summary>
		/// <remarks>
		/// Calling this restores the visibility of any adorners hidden by a call to HideAllAdorners. This method
		/// should be paired with HideAllAdorners, specifically by calling it at some point after every call to HideAdorners.
		/// Otherwise, the hidden adorners are not restored.
		/// </remarks>
		public void RestoreHiddenAdorners(Object requestor)
		{
			// An unknown or already-removed requestor is ignored, so an extra restore cannot
			// unhide adorners early.
			if (_adornerHiders.Contains(requestor))
			{
				_adornerHiders.Remove(requestor);

				// Other requestors still hold a hide, so the adorners stay collapsed.
				if (_adornerHiders.Count != 0)
				{
					return;
				}

				if (_hiddenAdorners != null)
				{
					foreach (Adorner adorner in _hiddenAdorners)
					{
						adorner.Visibility = Visibility.Visible;
					}

					// Clearing the field lets the next hide call build a new hidden set.
					_hiddenAdorners = null;
				}
			}
		}

		/// <summary>
		/// Adds an ActiveAdorner instance to the _activeAdorners collection with the
		/// specified FrameworkElement.
		/// </summary>
		/// <param name="owner">Object that added the adorner to the control.</param>
		/// <param name="child">FrameworkElement to store as a key in the _activeAdorners 
		/// collection.</param>
		/// <param name="adorner">The Adorner instance to create an ActiveAdorner object.</param>
		public void AddActiveAdorner(object owner, FrameworkElement child, Adorner adorner)
		{
			// The element's list is created even when it has no adorner layer, so an empty entry
			// can remain in the map.
			if (!_activeAdorners.Keys.Contains(child))
			{
				_activeAdorners[child] = new List<KeyValuePair<object, Adorner>>();
			}

			AdornerLayer adornerLayer = GetAdornerLayer(child);
			if (adornerLayer != null)
			{
				// The adorner is only tracked when it was added to a layer, so the map matches
				// what is on screen.
				adornerLayer.Add(adorner);
				_activeAdorners[child].Add(new KeyValuePair<object, Adorner>(owner, adorner));
			}
		}

		/// <summary>
		/// Gets an Adorner of the specified type associated with the specified element, or
		/// null if an adorner of the type is not found.
		/// </summary>
		/// <typeparam name="T">Adorner type.</typeparam>
		/// <param name="owner">Object that added the adorner to the control.</param>
		/// <param name="child">FrameworkElement to get the adorner.</param>
		/// <returns>An Adorner of the specified type associated with the specified element, 
		/// or null if an adorner of the type is not found.</returns>
		[SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "I like this design")]
		public T GetElementAdorner<T>(object owner, FrameworkElement child) where T : class
		{
			if (child != null && _activeAdorners.ContainsKey(child))
			{
				foreach (KeyValuePair<object, Adorner> kvp in _activeAdorners[child])
				{
					// Owner is matched by reference, and the first matching adorner in insertion
					// order wins.
					if (kvp.Key == owner && kvp.Value is T)
					{
						return kvp.Value as T;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Gets an adorner of the specified type from all child elements of the editing canvas.
		/// </summary>
		/// <typeparam name="T">The adorner's type.</typeparam>
		/// <param name="owner">Object that added the adorner to the control.</param>
		/// <returns>An Adorner of the specified type from all child elements of the editing canvas.</returns>
		[SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "I like this design")]
		public T GetAdorner<T>(object owner) where T : Adorner
		{
			// Searches every element, so with several matches the first found in dictionary order
			// is returned.
			foreach (List<KeyValuePair<object, Adorner>> list in _activeAdorners.Values)
			{
				foreach (KeyValuePair<object, Adorner> kvp in list)
				{
					if (kvp.Key == owner && kvp.Value is T)
					{
						return (T)kvp.Value;
					}
				}
			}

			return null;
		}
		
		/// <summary>
		/// Gets all of the adorners associated with the specified object.
		/// </summary>
		/// <param name="owner">The object that added the adorners to this control.</param>
		/// <returns>A collection of adorners associated with the owner's ActiveAdorners.</returns>
		public IEnumerable<Adorner> GetAdorners(object owner)
		{
			// Returns a new list, so callers may remove adorners while walking the result.
			var list = new List<Adorner>();

			foreach (List<KeyValuePair<object, Adorner>> temp in _activeAdorners.Values)
			{
				foreach (var kvp in temp)
				{
					if (kvp.Key == owner)
					{
						list.Add(kvp.Value);
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Removes an adorner from the list of ActiveAdorners based the FrameworkElement associated
		/// with the adorner.
		/// </summary>
		/// <param name="owner">Object that added the adorner to the control.</param>
		/// <param name="adorner">Adorner to remove.</param>
		public void RemoveAdorner(object owner, Adorner adorner)
		{
			if (adorner == null)
			{
				return;
			}

			// The element is taken from the adorner itself; a non-FrameworkElement target makes
			// this a no-op.
			RemoveAdorner(owner, adorner.AdornedElement as FrameworkElement, adorner);
		}

		/// <summary>
		/// Removes an adorner from the list of ActiveAdorners based on the given Adorner and
		/// FrameworkElement to denote ownership.
		/// </summary>
		/// <param name="owner">Object that added the adorner to the control.</param>
		/// <param name="child">FrameworkElement associated with the adorner. Not checked for
		/// cohesion with the current list of ActiveAdorners.</param>
		/// <param name="adorner">Adorner to remove.</param>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "owner", Justification = "TODO")]
		public void RemoveAdorner(object owner, FrameworkElement child, Adorner adorner)
		{
			if (child == null || adorner == null)
			{
				return;
			}

			if (_activeAdorners.ContainsKey(child))
			{
				List<KeyValuePair<object, Adorner>> temp = _activeAdorners[child];
				if (temp != null && temp.Count > 0)
				{
					foreach (KeyValuePair<object, Adorner> kvp in temp)
					{
						// Only the first entry holding this adorner is removed; the loop breaks at
						// once, so changing the list mid-loop does not throw.
						if (kvp.Value == adorner)
						{
							temp.Remove(kvp);
							break;
						}
					}
				}
			}

			// Removal from the layer happens even when the element was not tracked, so stray
			// adorners can still be cleared.
			AdornerLayer adornerLayer = GetAdornerLayer(adorner);
			if (adornerLayer != null)
			{
				adornerLayer.Remove(adorner);
			}
		}

		/// <summary>
		/// Removes all ActiveAdorners associated with the given FrameworkElement.
		/// </summary>
		/// <param name="child">FrameworkElement associated with adorner to remove.</param>
		public void RemoveItemAdorners(FrameworkElement child)
		{
			AdornerLayer adornerLayer = GetAdornerLayer(child);
			if (adornerLayer != null)
			{
				if (_activeAdorners.ContainsKey(child))
				{
					// Iterates a copy because entries are removed from the live list inside the
					// loop.
					List<KeyValuePair<object, Adorner>> temp = _activeAdorners[child].ToList();
					if (temp != null)
					{
						foreach (KeyValuePair<object, Adorner> kvp in temp)
						{
							adornerLayer.Remove(kvp.Value);
							_activeAdorners[child].Remove(kvp);
						}
					}
				}
			}

			// The element entry is dropped even when no adorner layer was found.
			_activeAdorners.Remove(child);
			FrameworkElement modeledVisual = DesignerNodeHelpers.ModeledVisualFromElement(child);
			// Adorners may be tracked on either the wrapper or its modeled visual, so both are
			// cleared; recursion stops when the modeled visual is the element itself.
			if (modeledVisual != child)
			{
				RemoveItemAdorners(modeledVisual);
			}
		}

		/// <summary>
		/// Removes all ActiveAdorners associated with the given FrameworkElement.
		/// </summary>
		/// <param name="owner">Object that added the adorners to the control.</param>
		/// <param name="child">FrameworkElement associated with adorner to remove.</param>
		public void RemoveItemAdorners(object owner, FrameworkElement child)
		{
			AdornerLayer adornerLayer = GetAdornerLayer(child);
			if (adornerLayer != null)
			{
				if (_activeAdorners.ContainsKey(child))
				{
					List<KeyValuePair<object, Adorner>> temp = _activeAdorners[child].ToList();
					if (temp != null)
					{
						foreach (KeyValuePair<object, Adorner> kvp in temp)
						{
							if (kvp.Key == owner)
							{
								adornerLayer.Remove(kvp.Value);
								_activeAdorners[child].Remove(kvp);
							}
						}
					}
				}
			}

			// The element entry is kept while other owners still have adorners on it.
			if (_activeAdorners.ContainsKey(child) && _activeAdorners[child].Count() == 0)
			{
				_activeAdorners.Remove(child);
			}

			FrameworkElement modeledVisual = DesignerNodeHelpers.ModeledVisualFromElement(child);
			if (modeledVisual != child)
			{
				RemoveItemAdorners(owner, modeledVisual);
			}
		}

		/// <summary>
		/// Remove all adorners that the requestor has associated with any element other than
		/// exceptChild.
		/// </summary>
		/// <param name="owner">The object that added the adorners with this control.</param>
		/// <param name="exceptChild">FrameworkElement associated with adorners that should not be
		/// removed.</param>
		internal void RemoveAllAdorners(Object owner, FrameworkElement exceptChild)
		{
			List<FrameworkElement> rawChildren = new List<FrameworkElement>();
			// Keys are copied first because RemoveItemAdorners removes entries from the dictionary
			// while this loops.
			rawChildren.AddRange(_activeAdorners.Keys);

			// Both the given element and its modeled visual are spared, since adorners may be
			// tracked under either.
			FrameworkElement exceptModeled = DesignerNodeHelpers.ModeledVisualFromElement(exceptChild);
			foreach (FrameworkElement child in rawChildren)
			{
				if (!Object.ReferenceEquals(child, exceptChild)
					&& !Object.ReferenceEquals(child, exceptModeled))
				{
					RemoveItemAdorners(owner, child);
				}
			}
		}

		/// <summary>
		/// Removes all adorners except those that are of the given type.
		/// </summary>
		/// <typeparam name="T">Type to except from removal.</typeparam>
		/// <param name="owner">The object that added the adorners with this control.</param>
		[SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "I like this design")]
		public void RemoveAllAdornersExceptType<T>(object owner)
		{
			IEnumerable<Adorner> adorners = GetAdorners(owner);

			// Despite its name, this holds the adorners that are not of type T, which are the ones
			// removed.
			IEnumerable<Adorner> except = adorners.Where(adorner => !(adorner is T));

			foreach (Adorner adorner in except)
			{
				RemoveAdorner(owner, adorner);
			}
		}

		/// <summary>
		/// Switch any soft selections to hard selections for elements associated
		/// with the given child.
		/// </summary>
		/// <param name="child">FrameworkElement associated with adorners that may need
		/// updated.</param>
		internal void UpdateToHardSelect(FrameworkElement child)
		{
			if (child == null)
			{
				return;
			}

			AdornerLayer adornerLayer = GetAdornerLayer(child);
			if (adornerLayer != null)
			{
				// Asks the layer directly, so adorners not tracked by this manager are updated as
				// well.
				var collection = adornerLayer.GetAdorners(child);
				if (collection != null)
				{
					foreach (Adorner adorner in collection)
					{
						var updatable = adorner as ISoftSelectionAdorder;
						if (updatable != null)
						{
							updatable.UpdateToHardSelection();
						}
					}
				}
			}
		}

		/// <summary>
		/// Determine if any of the adorners associated with this child should be reselected.
		/// </summary>
		/// <param name="child">FrameworkElement associated with adorners.</param>
		internal void ReselectAdorners(FrameworkElement child)
		{
			if (child == null)
			{
				return;
			}

			AdornerLayer adornerLayer = GetAdornerLayer(child);
			if (adornerLayer != null)
			{
				var collection = adornerLayer.GetAdorners(child);
				if (collection != null)
				{
					foreach (Adorner adorner in collection)
					{
						var reselectable = adorner as IReselectableAdorner;
						if (reselectable != null)
						{
							reselectable.Reselect();
						}
					}
				}
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		private AdornerLayer GetAdornerLayer(FrameworkElement element)
		{
			AdornerLayer adornerLayer = null;
			DesignerEditControl designer = DesignerEditControl.GetDesigner(element);
			if (designer != null && designer.EditPanel != null)
			{
				// The designer's edit panel layer is preferred so all adorners share one layer;
				// the element's own layer is the fallback.
				adornerLayer = AdornerLayer.GetAdornerLayer(designer.EditPanel);
			}

			return adornerLayer ?? AdornerLayer.GetAdornerLayer(element);
		}

		private class ElementAdorners : Dictionary<FrameworkElement, List<KeyValuePair<object, Adorner>>>
		{
			[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
			internal IEnumerable<KeyValuePair<object, Adorner>> AllAdorners()
			{
				return from x in Values from y in x select y;
			}
		}
	}
}
