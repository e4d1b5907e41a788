using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides a set of static methods for querying visual objects.
    /// </summary>
    public static class PlatformVisualHelpers
    {
        /// <summary>
        /// Returns the name of the dependency object.
        /// </summary>
        /// <remarks>This name is only for diagnosing purposes. It's not the x:Name in XAML.</remarks>
        /// <param name="obj">A dependency object.</param>
        /// <returns>The name of the dependency object, it may be null.</returns>
        public static string NonVisualName(this DependencyObject obj)
        {
            // Never returns null. A null object yields the literal "<null>", so callers can put
            // the result into log text without checking it first.
            string objectName = "<null>";
            if (obj != null)
            {
                // For a Button whose hash code is 42 the result reads "{Button} [0x2A]: " followed
                // by the object's own ToString text. Only the short type name is used, without its
                // namespace.
                objectName = "{" + obj.GetType().Name + "} ";
                // The hash is formatted with the invariant culture, so diagnostic output is the
                // same on every machine locale. It only tells instances apart loosely, since types
                // that override GetHashCode can give equal values for distinct objects.
                objectName += "[0x" + obj.GetHashCode().ToString("X", CultureInfo.InvariantCulture) + "]";
                objectName += ": " + obj;
            }
            return objectName;
        }

        /// <summary>
        /// Returns the name of the visual object.
        /// </summary>
        /// <remarks>This name is only for diagnosing purposes. It's not the x:Name in XAML.</remarks>
        /// <param name="obj">A dependency object.</param>
        /// <returns>The name of the visual object, the results may be the same as calling the ToString() method on the object.</returns>
        public static string Name(this DependencyObject obj)
        {
            // Visuals are named by PlatformVisual. Anything that doesn't cast to a visual falls
            // back to the type-and-hash form above.
            PlatformVisual platformVisual = PlatformVisual.CastToVisual(obj);
            if (!platformVisual.IsEmpty)
            {
                return platformVisual.ToString();
            }
            return obj.NonVisualName();
        }

        /// <summary>
        /// Returns the name of the visual object with the specified options.
        /// </summary>
        /// <remarks>This name is only for diagnosing purposes. It's not the x:Name in XAML.</remarks>
        /// <param name="obj">A dependency object.</param>
        /// <param name="nameOptions">A bit field of <see cref="PlatformVisualToStringFlags"/> describing which properties are callable, settable, and visible.</param>
        /// <returns>The name of the visual object.</returns>
        public static string Name(this DependencyObject obj, PlatformVisualToStringFlags nameOptions)
        {
            // This uses the same fallback as the overload without options. nameOptions has no
            // effect for objects that aren't visuals.
            PlatformVisual platformVisual = PlatformVisual.CastToVisual(obj);
            if (!platformVisual.IsEmpty)
            {
                return platformVisual.Name(nameOptions);
            }
            return obj.NonVisualName();
        }

        /// <summary>
        /// Prints the visual hierarchy of this object with default options.
        /// </summary>
        /// <param name="obj">A dependency object.</param>
        public static void PrintHierarchy(this DependencyObject obj)
        {
            // Objects that are not visuals print nothing and raise no error. The same holds for
            // every PrintHierarchy overload below.
            PlatformVisual platformVisual = PlatformVisual.CastToVisual(obj);
            if (!platformVisual.IsEmpty)
            {
                platformVisual.PrintHierarchy();
            }
        }

        /// <summary>
        /// Prints the visual hierarchy of this object with the specified name string representation options.
        /// </summary>
        /// <param name="obj">A dependency object.</param>
        /// <param name="nameOptions">A bit field of <see cref="PlatformVisualToStringFlags"/> describing which properties are callable, settable, and visible.</param>
        public static void PrintHierarchy(this DependencyObject obj, PlatformVisualToStringFlags nameOptions)
        {
            PlatformVisual platformVisual = PlatformVisual.CastToVisual(obj);
            if (!platformVisual.IsEmpty)
            {
                // All overloads only forward to PlatformVisual. Defaults for omitted options come
                // from its overloads, not from this class.
                PlatformVisual.CastToVisual(obj).PrintHierarchy(nameOptions);
            }
        }

        /// <summary>
        /// Prints the visual hierarchy of this object with the specified name string representation options and path flag.
        /// </summary>
        /// <param name="obj">A dependency object.</param>
        /// <param name="nameOptions">A bit field of <see cref="PlatformVisualToStringFlags"/> describing which properties are callable, settable, and visible.</param>
        /// <param name="printFullPaths"><b>True</b> to print full paths for each visual in the hierarchy, <b>False</b> to print only the full path for the root node and only names for children.</param>
        public static void PrintHierarchy(this DependencyObject obj, PlatformVisualToStringFlags nameOptions, bool printFullPaths)
        {
            PlatformVisual platformVisual = PlatformVisual.CastToVisual(obj);
            if (!platformVisual.IsEmpty)
            {
                PlatformVisual.CastToVisual(obj).PrintHierarchy(nameOptions, printFullPaths);
            }
        }

        /// <summary>
        /// Prints the visual hierarchy of this object with the specified name string representation options and kind format header.
        /// </summary>
        /// <param name="obj">A dependency object.</param>
        /// <param name="nameOptions">A bit field of <see cref="PlatformVisualToStringFlags"/> describing which properties are callable, settable, and visible.</param>
        /// <param name="visualHierarchyKindHeader">The name of this hierarchy, useful when trying to determine the hierarchy in code analysis tools.</param>
        public static void PrintHierarchy(this DependencyObject obj, PlatformVisualToStringFlags nameOptions, string visualHierarchyKindHeader)
        {
            PlatformVisual platformVisual = PlatformVisual.CastToVisual(obj);
            if (!platformVisual.IsEmpty)
            {
                PlatformVisual.CastToVisual(obj).PrintHierarchy(nameOptions, visualHierarchyKindHeader);
            }
        }

        /// <summary>
        /// Prints the visual hierarchy of this object with the specified name string representation options and path flag and kind format header.
        /// </summary>
        /// <param name="obj">A dependency object.</param>
        /// <param name="nameOptions">A bit field of <see cref="PlatformVisualToStringFlags"/> describing which properties are callable, settable, and visible.</param>
        /// <param name="visualHierarchyKindHeader">The name of this hierarchy, useful when trying to determine the hierarchy in code analysis tools.</param>
        /// <param name="printFullPaths"><b>True</b> to print full paths for each visual in the hierarchy, <b>False</b> to print only the full path for the root node and only names for children.</param>
        public static void PrintHierarchy(this DependencyObject obj, PlatformVisualToStringFlags nameOptions, string visualHierarchyKindHeader, bool printFullPaths)
        {
            PlatformVisual platformVisual = PlatformVisual.CastToVisual(obj);
            if (!platformVisual.IsEmpty)
            {
                PlatformVisual.CastToVisual(obj).PrintHierarchy(nameOptions, visualHierarchyKindHeader, printFullPaths);
            }
        }

        /// <summary>
        /// Prints the visual hierarchy of this object with the specified name string representation options and path flag and kind format header.
        /// </summary>
        /// <param name="obj">A dependency object.</param>
        /// <param name="nameOptions">A bit field of <see cref="PlatformVisualToStringFlags"/> describing which properties are callable, settable, and visible.</param>
        /// <param name="visualHierarchyKindHeader">The name of this hierarchy, useful when trying to determine the hierarchy in code analysis tools.</param>
        /// <param name="printFullPaths"><b>True</b> to print full paths for each visual in the hierarchy, <b>False</b> to print only the full path for the root node and only names for children.</param>
        /// <param name="pathNameOptions">A bit field of <see cref="PlatformVisualToStringFlags"/> describing which properties are callable, settable, and visible.</param>
        public static void PrintHierarchy(this DependencyObject obj,
                                          PlatformVisualToStringFlags nameOptions,
                                          string visualHierarchyKindHeader,
                                          bool printFullPaths,
                                          PlatformVisualToStringFlags pathNameOptions)
        {
            PlatformVisual platformVisual = PlatformVisual.CastToVisual(obj);
            if (!platformVisual.IsEmpty)
            {
                PlatformVisual.CastToVisual(obj).PrintHierarchy(nameOptions, visualHierarchyKindHeader, printFullPaths, pathNameOptions);
            }
        }

        /// <summary>
        /// Returns the visual parent of the dependency object (the extension form of <see cref="VisualTreeWalker.GetParent"/>).
        /// </summary>
        public static PlatformVisual GetParent(this DependencyObject obj) => VisualTreeWalker.GetParent(obj);

        /// <summary>
        /// Returns the visual parent of the visual.
        /// </summary>
        public static PlatformVisual GetParent(this PlatformVisual visual) => VisualTreeWalker.GetParent(visual);

        /// <summary>
        /// Returns the visual ancestors of the dependency object, nearest first.
        /// </summary>
        public static IEnumerable<PlatformVisual> GetVisualAncestors(this DependencyObject obj) => VisualTreeWalker.GetVisualAncestors(obj);

        /// <summary>
        /// Returns the visual ancestors of the visual, nearest first (341's hardware view model asks of a PlatformVisual).
        /// </summary>
        public static IEnumerable<PlatformVisual> GetVisualAncestors(this PlatformVisual visual) => VisualTreeWalker.GetVisualAncestors(visual);

        /// <summary>
        /// Returns the first visual ancestor of the dependency object of type <typeparamref name="T"/>, or null.
        /// </summary>
        public static T FindAncestorOfType<T>(this DependencyObject obj) where T : class => VisualTreeWalker.FindAncestorOfType<T>(obj);

        /// <summary>
        /// Returns the first visual ancestor of the visual of type <typeparamref name="T"/>, or null (the distributions'
        /// group view finds its scroll viewer so).
        /// </summary>
        public static T FindAncestorOfType<T>(this PlatformVisual visual) where T : class => VisualTreeWalker.FindAncestorOfType<T>(visual);

        /// <summary>
        /// Returns the visual a command source is (<see cref="PlatformVisual.CastToVisual"/>; the component editor's commands
        /// ask their parameter's associated visual so).
        /// </summary>
        public static PlatformVisual CastToVisual(this ICommandSourceEx commandSource) => PlatformVisual.CastToVisual(commandSource);

        /// <summary>
        /// Returns the dependency object when it is of type <typeparamref name="T"/>, else its first visual ancestor of that type.
        /// </summary>
        public static T FindSelfOrAncestorOfType<T>(this DependencyObject obj) where T : class => ((PlatformVisual)obj).FindSelfOrAncestorOfType<T>();

        /// <summary>
        /// Returns the first visual of type <typeparamref name="T"/> at or below the dependency object, or null.
        /// </summary>
        public static T FindVisualChild<T>(this DependencyObject obj) where T : class => VisualTreeWalker.FindVisualChild<T>(obj);

        /// <summary>
        /// Returns the first visual of type <typeparamref name="T"/> at or below the dependency object that passes the filter, or null.
        /// </summary>
        public static T FindVisualChild<T>(this DependencyObject obj, Func<T, bool> filter) where T : class => VisualTreeWalker.FindVisualChild<T>(obj, filter);

        /// <summary>
        /// Returns the visuals of type <typeparamref name="T"/> at or below the dependency object.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject obj) where T : class => VisualTreeWalker.FindVisualChildren<T>(obj);
    }
}
