using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;
using Binding = System.Windows.Data.Binding;
using BindingBase = System.Windows.Data.BindingBase;
using BindingMode = System.Windows.Data.BindingMode;
using BindingOperations = System.Windows.Data.BindingOperations;
using CartesianEdge = NationalInstruments.Controls.Primitives.CartesianEdge;
using CollectionViewSource = System.Windows.Data.CollectionViewSource;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>Provides miscellaneous extension methods.</summary>
	internal static class FrameworkExtensions
	{
		/// <summary>The standard distance scrolled per notch of the mouse wheel (clicks, not pulses).</summary>
		public const int ScrollWheelDeltaForOneLine = 120;

		#region DependencyObjects

		/// <summary>Allows expression of <see cref="BindingOperations.SetBinding" /> as an extension method.</summary>
		public static void SetBinding(this DependencyObject target, DependencyProperty property, BindingBase binding)
		{
			BindingOperations.SetBinding(target, property, binding);
		}

		/// <summary>Allows expression of <see cref="BindingOperations.ClearBinding" /> as an extension method.</summary>
		public static void ClearBinding(this DependencyObject target, DependencyProperty property)
		{
			BindingOperations.ClearBinding(target, property);
		}

		/// <summary>Creates a binding to the given property of the element (the numeric array panel and the compass bind
		/// their parts to their own properties with it).</summary>
		public static Binding CreateBinding(this DependencyObject source, DependencyProperty property)
		{
			return Create.Binding(source, property);
		}

		/// <summary>
		/// Allows expression of <see cref="CommandManager.RegisterClassCommandBinding" /> as an
		/// extension method.
		/// </summary>
		public static void RegisterClassCommandBindings(this Type classType, params CommandBinding[] commandBindings)
		{
			// SafeForEach is used so a null params array registers nothing.
			commandBindings.SafeForEach(
				binding => CommandManager.RegisterClassCommandBinding(classType, binding));
		}

		/// <summary>Returns an IEnumerable of all ancestors of element of type T, starting at the current element.</summary>	
		/// <typeparam name="T">The type of the ancestors to return.</typeparam>
		/// <param name="element">The element from which to start looking.</param>
		/// <param name="stop">The predicate used to tell when to stop looking up the chain.</param>
		/// <returns>The list of matching ancestors.</returns>
		public static IEnumerable<T> GetAncestorsInclusive<T>(this DependencyObject element,
			Predicate<DependencyObject> stop = null)
			where T : DependencyObject
		{	
			// The walk starts at element itself and stops at the first node matching stop; the
			// stopping node is not returned. Only the visual tree is followed, so logical-only
			// parents end the walk.
			for (DependencyObject current = element; current != null && (null == stop || !stop(current));
				current = VisualTreeHelper.GetParent(current))
			{
				T match = current as T;
				if (match != null)
				{
					yield return match;
				}
			}
		}
		
		/// <summary>Returns the first ancestor of element of type T, starting at the current element.</summary>	
		/// <typeparam name="T">The type of the ancestors to return.</typeparam>
		/// <param name="element">The element from which to start looking.</param>
		/// <param name="stop">The predicate used to tell when to stop looking up the chain.</param>
		/// <returns>The first matching ancestor.</returns>
		public static T GetAncestorInclusive<T>(this DependencyObject element, Predicate<DependencyObject> stop = null)
			where T : DependencyObject
		{
			return element.GetAncestorsInclusive<T>(stop).FirstOrDefault();
		}

		#endregion DependencyObjects

		#region Shapes

		/// <summary>Updates the <see cref="UIElement.Clip" /> property of the given element.</summary>
		/// <param name="control">The <see cref="Control" /> to clip.</param>
		/// <param name="clipSize">The ellipse size.</param>
		public static void UpdateEllipseClipGeometry(this Control control, Size clipSize)
		{
			var ellipse = control.Clip as EllipseGeometry;
			// A frozen clip cannot be modified, so it is replaced by a new mutable geometry that
			// later calls update in place.
			if (ellipse == null || ellipse.IsFrozen)
			{
				ellipse = new EllipseGeometry();
				control.Clip = ellipse;
			}

			double xRadius = clipSize.Width / 2;
			double yRadius = clipSize.Height / 2;

			ellipse.RadiusX = xRadius;
			ellipse.RadiusY = yRadius;
			// The center sits at half the size so the ellipse spans the box from (0,0); a 100x40
			// size gives radii 50 and 20 at center (50,20).
			ellipse.Center = new Point(xRadius, yRadius);
		}

		#endregion Shapes

		#region Clip

		/// <summary>An empty clip.</summary>
		public static readonly Geometry EmptyClip =
			new RectangleGeometry(Rect.Empty).SafeFreeze();

		#endregion Clip

		#region Collection Views

		/// <summary>
		/// Obtains the collection view of a simplified version of a collection providing
		/// non-straightforward collection-changed notifications.
		/// </summary>
		/// <param name="collection">The collection from which to create a collection view.</param>
		/// <returns>
		/// The collection view obtained from a simplified version of the given collection.
		/// </returns>
		public static ICollectionView GetSimplifiedCollectionView(this INotifyCollectionChanging collection)
		{
			return CollectionViewSource.GetDefaultView(
				Converters.NotifyCollectionChangedSimplifier.TrySimplify(collection));
		}

		#endregion Collection Views

		#region Dependency Fonts

		/// <summary>
		/// Creates font property listeners to do CoerceValue when the changed text property affects font.
		/// </summary>
		/// <param name="target">The <see cref="UIElement"/> whose text properties should be listened to.</param>
		public static DependencyPropertyListener[] GetFontPropertyListeners(this UIElement target)
		{
			// Foreground is included alongside the font properties so colour changes are observed
			// too.
			var properties = new[] { TextElement.ForegroundProperty,
				TextElement.FontFamilyProperty, TextElement.FontSizeProperty, TextElement.FontWeightProperty,
				TextElement.FontStyleProperty, TextElement.FontStretchProperty };
			var listeners = new DependencyPropertyListener[properties.Length];

			for (int i = 0; i < properties.Length; i++)
			{
				DependencyProperty property = properties[i];
				listeners[i] = new DependencyPropertyListener(target, property);
			}

			return listeners;
		}
		
		#endregion Dependency Fonts

		#region Hashes

		/// <summary>Protected call to GetHashCode.</summary>
		/// <typeparam name="T">The type to obtain the hash code for.</typeparam>
		/// <param name="item">The item to get the hash code for.</param>
		/// <returns>The item's hash code, or zero for <see langword="null" />.</returns>
		public static int SafeGetHashCode<T>(this T item)
		{
			if (item == null)
			{
				return 0;
			}

			return item.GetHashCode();
		}

		#endregion Hashes

		#region Orientation

		/// <summary> Returns the opposite orientation to the one given.</summary>
		/// <param name="orientation">The orientation to invert.</param>
		/// <returns>The opposite orientation as the one given.</returns>
		public static Orientation Invert(this Orientation orientation)
		{
			return orientation.IsHorizontal() ? Orientation.Vertical : Orientation.Horizontal;
		}

		/// <summary>Checks if the &lt;see cref="Orientation"/&gt; is Horizontal.</summary>
		/// <param name="orientation">The <see cref="Orientation"/> to check.</param>
		/// <returns>True if the orientation is Horizontal, false otherwise.</returns>
		public static bool IsHorizontal(this Orientation orientation)
		{
			return orientation == Orientation.Horizontal;
		}

		/// <summary>Check whether the orientation is horizontal.</summary>
		/// <param name="orientation">The orientation.</param>
		/// <returns>True if the orientation is horizontal.</returns>
		public static bool IsHorizontal(this Orientation? orientation)
		{
			// A null orientation is neither horizontal nor vertical.
			return orientation == Orientation.Horizontal;
		}

		/// <summary>Checks if the &lt;see cref="Orientation"/&gt; is Vertical.</summary>
		/// <param name="orientation">The <see cref="Orientation"/> to check.</param>
		/// <returns>True if the orientation is Vertical, false otherwise.</returns>
		public static bool IsVertical(this Orientation orientation)
		{
			return orientation == Orientation.Vertical;
		}

		/// <summary>Check whether the orientation is vertical.</summary>
		/// <param name="orientation">The orientation.</param>
		/// <returns>True if the orientation is vertical.</returns>
		public static bool IsVertical(this Orientation? orientation)
		{
			return orientation == Orientation.Vertical;
		}

		#endregion Orientation

		#region Cartesian Edges

		/// <summary>Determines the edge's orientation.</summary>
		/// <param name="edge">The edge to decompose.</param>
		/// <returns>Whether the given edge is horizontal.</returns>
		public static bool IsHorizontal(this CartesianEdge edge)
		{
			switch (edge)
			{
				case CartesianEdge.HorizontalNear:
				case CartesianEdge.HorizontalFar:
					return true;
				case CartesianEdge.VerticalNear:
				case CartesianEdge.VerticalFar:
				// None and any unknown value count as vertical-far in effect: not horizontal and
				// not near.
				case CartesianEdge.None:
				default:
					return false;
			}
		}

		/// <summary>Determines the edge's position.</summary>
		/// <param name="edge">The edge to decompose.</param>
		/// <returns>Whether the given edge is near.</returns>
		public static bool IsNear(this CartesianEdge edge)
		{
			switch (edge)
			{
				case CartesianEdge.HorizontalNear:
				case CartesianEdge.VerticalNear:
					return true;
				case CartesianEdge.HorizontalFar:
				case CartesianEdge.VerticalFar:
				case CartesianEdge.None:
				default:
					return false;
			}
		}

		/// <summary>Converts two Boolean values to their corresponding cartesian edge.</summary>
		/// <param name="horizontal">A Boolean representing whether or not the edge is horizontal.</param>
		/// <param name="near">A Boolean representing whether or not the edge is near.</param>
		/// <returns>The cartesian edge corresponding to the given parameters.</returns>
		public static CartesianEdge ToEdge(this bool horizontal, bool near)
		{
			CartesianEdge returnValue;

			if (horizontal)
			{
				returnValue = (near) ? CartesianEdge.HorizontalNear : CartesianEdge.HorizontalFar;
			}
			else
			{
				returnValue = (near) ? CartesianEdge.VerticalNear : CartesianEdge.VerticalFar;
			}

			return returnValue;
		}

		/// <summary>Converts a CartesianEdge to a its basic information, which is the orientation and the character.</summary>
		/// <param name="edge">The edge to decompose.</param>
		/// <param name="orientation">The orientation of the given edge.</param>
		/// <param name="position">The position of the given edge.</param>
		public static void Decompose(this CartesianEdge edge, out Orientation orientation, out RelativePosition position)
		{
			double unusedAngle;
			Decompose(edge, out orientation, out position, out unusedAngle);
		}

		/// <summary>Converts a CartesianEdge to a its basic information, which is the orientation and the character.</summary>
		/// <param name="edge">The edge to decompose.</param>
		/// <param name="orientation">The orientation of the given edge.</param>
		/// <param name="position">The position of the given edge.</param>
		/// <param name="baseAngle">The angle relating to the given edge.</param>
		public static void Decompose(this CartesianEdge edge, out Orientation orientation, out RelativePosition position, out double baseAngle)
		{	
			switch (edge)
			{
				case CartesianEdge.HorizontalNear:
					orientation = Orientation.Horizontal;
					position = RelativePosition.Near;
					// Angles in degrees: horizontal near is 180, far 0; vertical near 270, far 90.
					// None falls back to horizontal near with angle 0, which is not the 180 of a
					// real horizontal near edge.
					baseAngle = 180;
					break;

				case CartesianEdge.HorizontalFar:
					orientation = Orientation.Horizontal;
					position = RelativePosition.Far;
					baseAngle = 0;
					break;

				case CartesianEdge.VerticalNear:
					orientation = Orientation.Vertical;
					position = RelativePosition.Near;
					baseAngle = 270;
					break;

				case CartesianEdge.VerticalFar:
					orientation = Orientation.Vertical;
					position = RelativePosition.Far;
					baseAngle = 90;
					break;

				// Generic defaults when the edge is invalid.
				case CartesianEdge.None:
				default:
					orientation = Orientation.Horizontal;
					position = RelativePosition.Near;
					baseAngle = 0;
					break;
			}
		}
		#endregion Cartesian Edges

		#region Disposable Objects

		/// <summary>Protected call to IDisposable.Dispose.</summary>
		/// <param name="disposable">The object to dispose.</param>
		public static void SafeDispose(this IDisposable disposable)
		{
			if (disposable != null) { disposable.Dispose(); }
		}

		/// <summary>Protected call to IDisposable.Dispose.</summary>
		/// <typeparam name="T">The object type.</typeparam>
		/// <param name="disposable">The object to dispose.</param>
		public static void SafeDispose<T>(ref T disposable) where T : class, IDisposable
		{
			var localDisposable = disposable;
			// The field is cleared before Dispose so that re-entrant code or an exception from
			// Dispose never leaves the caller holding a disposed object.
			disposable = null;
			SafeDispose(localDisposable);
		}

		#endregion Disposable Objects

		#region Distinct Neighbors

		/// <summary>
		/// Retrieves values from a value where any neighboring values are distinct.
		/// </summary>
		/// <typeparam name="T">The type of value.</typeparam>
		/// <param name="collection">The collection to seek distinct neighboring values from.</param>
		/// <returns>Collection of neighboring values that are distinct, in order of the original collection.</returns>
		public static IEnumerable<T> DistinctNeighbors<T>(this IOrderedEnumerable<T> collection)
		{
			// Only adjacent duplicates are removed, so the input must already be ordered for this
			// to yield distinct values; for 1,1,2,2,1 it yields 1,2,1.
			T neighbor = default(T);
			bool first = true;

			foreach (T item in collection)
			{
				if (first || !EqualityComparer<T>.Default.Equals(item, neighbor))
				{
					yield return item;
					neighbor = item;
					first = false;
				}
			}
		}

		#endregion Distinct Neighbors

		#region Lists

		/// <summary>Returns whether the given first list is equal to the given second list.</summary>
		/// <typeparam name="T">The list item type.</typeparam>
		/// <param name="first">The first list.</param>
		/// <param name="second">The second list.</param>
		/// <returns>Whether the given first list is equal to the given second list.</returns>
		public static bool SequenceEqual<T>(this IList<T> first, IList<T> second)
		{
			int count = first.Count;
			// Lists of different lengths compare unequal without examining items; both lists must
			// be non-null.
			bool equal = second.Count == count;
			EqualityComparer<T> comparer = EqualityComparer<T>.Default;

			for (int i = 0; equal && i < count; i++)
			{
				T firstItem = first[i];
				T secondItem = second[i];
				equal = comparer.Equals(firstItem, secondItem);
			}

			return equal;
		}

		/// <summary>Returns whether the given first list is equal to the given second list.</summary>
		/// <param name="first">The first list.</param>
		/// <param name="second">The second list.</param>
		/// <returns>Whether the given first list is equal to the given second list.</returns>
		public static bool ListEqual(this IList first, IList second)
		{
			int count = first.Count;
			bool equal = second.Count == count;

			for (int i = 0; equal && i < count; i++)
			{
				var firstItem = first[i];
				var secondItem = second[i];
				// object.Equals handles null items on either side.
				equal = Equals(firstItem, secondItem);
			}

			return equal;
		}

		#endregion Lists

		#region Supportability

		/// <summary>
		/// Applies an initial one-way, source binding to the specified property of the <paramref name="owner" />.
		/// </summary>
		/// <typeparam name="TValue">The type of the binding source value.</typeparam>
		/// <param name="owner">The DependencyObject to which to set the binding.</param>
		/// <param name="property">The property to which to set the binding.</param>
		/// <param name="value">The binding source value.</param>
		public static void SetInitialFreezableValue<TValue>(this DependencyObject owner, DependencyProperty property, TValue value)
			where TValue : Freezable
		{
			var binding = new Binding()
			{
				Mode = BindingMode.OneWay,
				Source = value,
				BindsDirectlyToSource = true,
			};
			owner.SetBinding(property, binding);
		}

		/// <summary>
		/// Replicates functionality of <see cref="DependencyObject.SetCurrentValue" />, but it also avoids overruling
		/// local values ahead of time if is not necesssary.
		/// </summary>
		/// <param name="owner">The element that owns the property.</param>
		/// <param name="property">The property.</param>
		/// <param name="value">The new value.</param>
		/// <remarks>
		/// Setting local values ahead of time can pose superfluous state maintenance issues for some objects that use
		/// style triggers.
		/// </remarks>
		public static void SafeSetCurrentValue(this DependencyObject owner, DependencyProperty property, object value)
		{
			// Skipping an equal value avoids setting a current value that would mask style trigger
			// changes; equality is object.Equals, so boxed values compare by value.
			if (!Equals(owner.GetValue(property), value))
			{
				owner.SetCurrentValue(property, value);
			}
		}

		/// <summary>Returns whether the specified property has a value from a source other than its default.</summary>
		/// <param name="owner">The dependency object container.</param>
		/// <param name="property">The dependency property being checked.</param>
		/// <returns>
		/// <see langword="true" /> if the property is set; otherwise, <see langword="false" />.
		/// </returns>
		public static bool IsPropertySet(this DependencyObject owner, DependencyProperty property)
		{
			// If set locally.
			if (owner.ReadLocalValue(property) != DependencyProperty.UnsetValue)
			{
				return true;
			}

			// Otherwise, set if the base value does not come from the default value.
			return (DependencyPropertyHelper.GetValueSource(owner, property).BaseValueSource != BaseValueSource.Default);
		}

		#endregion Supportability

		#region Operation Descriptors

		/// <summary>
		/// Tries to call <see cref="IGenericMaker{TDelegate}.DisableCaching"/> on <paramref name="maker"/>.
		/// </summary>
		/// <typeparam name="TDelegate">The type of delegate the maker makes.</typeparam>
		/// <param name="maker">The generic maker.</param>
		/// <returns>Returns the result of the generic maker.</returns>
		public static IGenericMaker<TDelegate> SafeDisableCaching<TDelegate>(this IGenericMaker<TDelegate> maker) where TDelegate : class
		{
			if (maker == null)
			{
				return null;
			}

			return maker.DisableCaching();
		}

		#endregion Operation Descriptors

		#region Naming

		/// <summary>Gets the display name of <paramref name="type" />, less the suffix of <paramref name="suffixType" />.</summary>
		/// <param name="type">The type whose display name minus the suffix is retrieved.</param>
		/// <param name="suffixType">The suffix to remove.</param>
		/// <returns>The display name of <paramref name="type" />, less the suffix of <paramref name="suffixType" />.</returns>
		public static string GetDisplayNameWithoutSuffix(this Type type, Type suffixType)
		{
			string displayName = type.GetDisplayName();
			string displayNameToSuffix = suffixType.GetDisplayName();
			// For an interface suffix type the leading "I" is ignored, so "Manipulator" is
			// stripped from "SlideManipulator" even when the suffix type is "IManipulator".
			int interfaceOffset = suffixType.IsInterface ? 1 : 0;

			// Check that e.g. "Manipulator" is at the end of "SlideManipulator" and is not the only part of "Manipulator".
			int displayNameLessDisplayNameToSuffixLength = displayName.Length - displayNameToSuffix.Length + interfaceOffset;
			// The remainder must be non-empty: "SlideManipulator" less "Manipulator" returns
			// "Slide", while "Manipulator" itself is returned unchanged.
			if ((displayNameLessDisplayNameToSuffixLength > 0)
				&& (string.CompareOrdinal(displayName, displayNameLessDisplayNameToSuffixLength, displayNameToSuffix, interfaceOffset, displayNameToSuffix.Length - interfaceOffset) == 0))
			{
				return displayName.Substring(0, displayNameLessDisplayNameToSuffixLength);
			}

			return displayName;
		}

		#endregion Naming
	}
}
