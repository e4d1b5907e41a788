using NationalInstruments.Core.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Security.Policy;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

#pragma warning disable 1634, 1691
namespace NationalInstruments.Core
{
	public static class PlatformSupport
	{
		/// <summary>
		/// Gets the visual rect for a given element that has an arbitrary transform
		/// in the visual tree.  The element can basically be transformed until
		/// forWho is null, meaning the root of the visual tree.
		/// </summary>
		/// <param name="element">element whose rect is to be gotten</param>
		/// <param name="forWho">has to be in the visual tree above the element</param>
		/// <returns>correct rect of element in the forWho shape coordinate space</returns>
		public static Rect GetVisualRect(UIElement element,
			FrameworkElement forWho)
		{
			// The rectangle's far corner is taken from element's rendered size.
			// Both corners are mapped through element's transform to forWho, and Rect(Point,
			// Point) spans them in whatever order they land. A flipping or rotating transform
			// therefore still yields a non-negative width and height.
			Point start = new Point(0, 0);
			FrameworkElement fork = forWho;
			Point ends = new Point(element.RenderSize.Width, element.RenderSize.Height);

			// TransformToVisual throws when the two visuals share no common ancestor, so forWho
			// must really sit above element.
			GeneralTransform trans = element.TransformToVisual(forWho);
			start = trans.Transform(start);
			ends = trans.Transform(ends);

			return new Rect(start, ends);
		}

		/// <summary>
		/// Given a dependency object somewhere below in the visual tree, 
		/// returns a FrameworkElement above the target.
		/// </summary>
		/// <param name="target">Object somewhere below in the visual tree.</param>
		/// <returns>A FrameworkElement somewhere above (or at) the target.</returns>
		public static FrameworkElement GetVisualAboveTarget(
			PlatformVisual target)
		{
			// Walks up one parent at a time and stops at the first FrameworkElement, which may be
			// target itself. Reaching the root without finding one returns null.
			while (target != PlatformVisual.NullVisual)
			{
				FrameworkElement fw = target.Visual as FrameworkElement;
				if (fw != null)
				{
					return fw;
				}
				try
				{
					// GetParent can throw InvalidOperationException. This is treated as "nothing
					// found" rather than propagated.
					target = VisualTreeWalker.GetParent(target.Visual);
				}
				catch (InvalidOperationException)
				{
					// It can be in a different tree or something. 
					return null;
				}
			}
			return null;
		}

		/// <summary>
		/// A general purpose utility function that gives you the 
		/// instance of the visual somewhere above the dependency object
		/// provided.  
		/// 
		/// Do not assume this returns a FrameworkElement.
		/// </summary>
		/// <param name="target">Object somewhere below in the visual tree</param>
		/// <returns>A visual it has found somewhere above the element.</returns>
		public static Visual GetVisualAboveTargetObject(Object target)
		{
			// Anything that is not a DependencyObject, including null, yields null without
			// walking.
			DependencyObject d = target as DependencyObject;
			if (d != null)
			{
				return GetVisualAboveTarget(d);
			}
			return null;
		}

		/// <summary> Invokes an action after a specified time in a specified thread</summary>
		public static void PlatformBeginInvokeMilliseconds(this System.Windows.Threading.Dispatcher dispatcher, 
			double milliseconds, Action action)
		{
			// One-shot timer. It runs on the given dispatcher's thread at Background priority, so
			// the delay is a minimum, not exact.
			DispatcherTimer timer = new DispatcherTimer(DispatcherPriority.Background, dispatcher);
			timer.Interval = TimeSpan.FromMilliseconds(milliseconds);
			timer.Tick += delegate(object sender, EventArgs e)
			{
				// Stopped before the action runs, so the action fires once even if it throws or
				// takes longer than the interval.
				timer.Stop();
				action();
			};
			timer.Start();
		}

		/// <summary> Returns the name of a member. </summary>
		public static string PlatformName(this MemberInfo type)
		{
			return type.Name;
		}

		/// <summary> Creates a shallow copy of an array. </summary>
		public static Array PlatformClone(this Array source)
		{
			return (Array)source.Clone();
		}

		/// <summary> Retrieves a custom attribute of a specified type that is applied to a specified member.</summary>
		public static Attribute PlatformGetCustomAttribute(MemberInfo type, Type attributeType)
		{
			return Attribute.GetCustomAttribute(type, attributeType);
		}

		/// <summary> Retrieves a custom attribute of a specified type that is applied to a specified assembly.</summary>
		public static Attribute PlatformGetCustomAttribute(Assembly assembly, Type attributeType)
		{
			return Attribute.GetCustomAttribute(assembly, attributeType);
		}

		/// <summary> Returns a reflection type from a type.</summary>
		public static Type PlatformGetTypeInfo(this Type type)
		{
			return type;
		}

		/// <summary> Gets all the types in an assembly. </summary>
		public static IEnumerable<Type> PlatformGetTypes(this Assembly assembly)
		{
			return assembly.GetTypes();
		}

		/// <summary> Returns an type with a specified name. </summary>
		public static Type PlatformGetType(this Assembly assembly, string name, bool ignoreCase)
		{
			// throwOnError is true, so an unknown name throws instead of returning null.
			return assembly.GetType(name, true, ignoreCase);
		}

		/// <summary> Returns the public methods defined on a type. </summary>
		public static IEnumerable<MethodInfo> PlatformGetMethods(this Type type)
		{
			return type.GetMethods();
		}

		/// <summary>Determines whether a class is derived from a specified class.</summary>
		public static bool PlatformIsSubclassOf(this Type lhs, Type rhs)
		{
			return lhs.IsSubclassOf(rhs);
		}

		/// <summary> Returns a copy of this string converted to lowercase. </summary>
		public static string PlatformToLower(this string value, CultureInfo culture)
		{
			return value.ToLower(culture);
		}

		/// <summary>
		/// Uses the explicit Width and Height, falling back to the laid-out size when they are
		/// unset (NaN). The result is clamped to the max first, then the min, so the min wins on
		/// conflict. Example: Width NaN, ActualWidth 120, MaxWidth 100, MinWidth 150 gives 150.
		/// </summary>
		public static Rect GetDescendantBounds(this FrameworkElement element)
		{
			double width = element.Width;
			double height = element.Height;

			// If the element has no specified size, the layout pass won't
			// set up the width and height appropriately, and we'll get NaN
			if (double.IsNaN(width))
			{
				width = element.ActualWidth;
			}
			if (double.IsNaN(height))
			{
				height = element.ActualHeight;
			}

			double minWidth = element.MinWidth;
			double minHeight = element.MinHeight;
			double maxWidth = element.MaxWidth;
			double maxHeight = element.MaxHeight;

			if (!double.IsNaN(maxWidth) && (width > maxWidth))
			{
				width = maxWidth;
			}
			if (!double.IsNaN(maxHeight) && (height > maxHeight))
			{
				height = maxHeight;
			}
			if (!double.IsNaN(minWidth) && (width < minWidth))
			{
				width = minWidth;
			}
			if (!double.IsNaN(minHeight) && (height < minHeight))
			{
				height = minHeight;
			}
			return new Rect(0, 0, width, height);
		}

		/// <summary>
		/// Gets whether <paramref name="source"/> is a visual ancestor of <paramref name="toTest"/> (an element is
		/// not its own ancestor).
		/// </summary>
		public static bool IsAncestorOf(DependencyObject source, DependencyObject toTest)
		{
			if (toTest == source || toTest == null)
			{
				return false;
			}
			for (var parent = VisualTreeHelper.GetParent(toTest); parent != null; parent = VisualTreeHelper.GetParent(parent))
			{
				if (parent == source)
				{
					return true;
				}
			}
			return false;
		}

		public static void BeginInvokeBackground(this Dispatcher dispatcher, Action action)
		{
			// ApplicationIdle runs only after input and rendering work at higher priority has
			// drained.
			dispatcher.BeginInvoke(action, DispatcherPriority.ApplicationIdle);
		}

		#region Rect

		/// <summary> Returns whether a rectangle contains a rectangle. </summary> 
		public static bool PlatformContains(this Rect rect, Rect toTest)
		{
			return rect.Contains(toTest);
		}

		/// <summary>
		/// Returns whether two rectangles overlap: unlike <see cref="Rect.IntersectsWith"/>, rectangles
		/// that only touch on an edge don't (as the left-out Platform/Restricted copy of this class has it).
		/// </summary>
		public static bool Overlaps(this Rect rect, Rect other)
		{
			rect.Intersect(other);
			return rect != Rect.Empty && rect.Width != 0 && rect.Height != 0;
		}

		/// <summary> Returns whether a rectangle intersects a rectangle. </summary> 
		public static bool PlatformIntersectsWith(this Rect rect, Rect toTest)
		{
			return rect.IntersectsWith(toTest);
		}

		#endregion

		#region Char

		/// <summary> Returns a copy of this Unicode character converted to lowercase. </summary>
		public static char PlatformToLower(this char value)
		{
			// Always invariant, unlike the string overload, which takes a culture.
			return char.ToLowerInvariant(value);
		}

		#endregion

		#region Bool

		/// <summary> Converts the value of this instance to its equivalent string representation, using the formatting conventions of the current culture. </summary>
		public static string PlatformToString(this bool value, IFormatProvider culture)
		{
			return value.ToString(culture);
		}

		#endregion

		#region Matrix

		/// <summary> Factory method that create initialized instance of a <see cref="Matrix"/> structure. </summary>
		public static Matrix PlatformCreateMatrix(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
		{
			return new Matrix(m11, m12, m21, m22, offsetX, offsetY);
		}

		/// <summary> Indicates an identity matrix. This static property is read-only. </summary>
		public static Matrix IdentityMatrix
		{
			get
			{
				return Matrix.Identity;
			}
		}

		#endregion

		/// <summary> UIElement or ContentElement focus-ability property. </summary>
		public static void SetFocusable(this UIElement element, bool focusable)
		{
			element.Focusable = focusable;
		}
		/// <summary>Navigate to the given <see cref="Uri"/>.</summary>
		/// <param name="uri">The URI that should be loaded.</param>
		public static void NavigateToUri(Uri uri)
		{
			if (uri == null)
				throw new ArgumentNullException("uri");
			LaunchWebBrowserHelpers.LaunchWebBrowser(uri);
		}

		private static readonly string CommonLName = LocalizationHelpers.NotLocalized("Measurement Studio for National Instruments Assembly");

		private static string GetKey(string keyIn)
		{
			// XORs each character with 0xad. Applying the same transform twice restores the input.
			var chars = keyIn.ToCharArray();
			for (var i = 0; i < chars.Length; i++)
				chars[i] = (char)(chars[i] ^ 0xad);
			return new string(chars);
		}

		public static void InitPlatformControls()
		{
			// Registration runs on every call. Only the frame-rate override below is guarded.
			NationalInstruments.Restricted.LicenseProviderBase.RegisterNIAssembly(GetKey(CommonLName));
			// OverrideMetadata throws if repeated for the same type, so the flag limits it to the
			// first call.
			if (!_didTimelineInit)
			{
				_didTimelineInit = true;
				// Changes the default DesiredFrameRate for every Timeline in the process to 30
				// frames per second.
				Timeline.DesiredFrameRateProperty.OverrideMetadata(typeof(Timeline), new FrameworkPropertyMetadata { DefaultValue = 30 });
			}
		}
		
		public static bool IsNaN(this double value)
		{
			return double.IsNaN(value);
		}
		
		public static bool IsNaN(this float value)
		{
			return float.IsNaN(value);
		}
		
		private static bool _didTimelineInit = false;
	}
}
