using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using System.Windows.Media;
using NationalInstruments.Restricted.Core;
using System.Collections.ObjectModel;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Contains functionality that makes it easier to walk the visual tree, search
    /// for visual objects, or do hit tests on the visual tree.
    /// </summary>
    public static class VisualTreeWalker
    {
        /// <summary>
        /// Used to set the HitTestStop property of FrameworkElements.
        /// </summary>
        public static readonly PlatformDependencyProperty HitTestStopProperty =
            PlatformDependencyProperty.RegisterAttached<bool>(
                "HitTestStop",
                typeof(VisualTreeWalker),
                false);

        /// <summary>
        /// Sets the HitTestStop property on any PlatformVisual.
        /// </summary>
        /// <param name="target">
        /// Target object to set the property on. 
        /// </param>
        /// <param name="hitTestStop">
        /// True to stop all HitTest function calls from descending past this 
        /// visual; otherwise false.
        /// </param>
        public static void SetHitTestStop(PlatformVisual target, bool hitTestStop)
        {
            // When true, StandardHitTestFilterCallback still reports this visual but skips its
            // children.
            target.SetValue(HitTestStopProperty, hitTestStop);
        }

        /// <summary>
        /// Used to set the HitTestOverlay property of FrameworkElements.
        /// </summary>
        public static readonly PlatformDependencyProperty HitTestOverlayProperty =
            PlatformDependencyProperty.RegisterAttached<bool>(
                "HitTestOverlay", 
                typeof(PlatformVisual),
                false);

        /// <summary>
        /// Sets the HitTestOverlay property on any PlatformVisual.
        /// </summary>
        /// <param name="target">
        /// Target object to set the property on. 
        /// </param>
        /// <param name="hitTestOverlay">
        /// True to stop all HitTest function calls from returning this 
        /// visual, but let them return its children; otherwise false.
        /// </param>
        public static void SetHitTestOverlay(PlatformVisual target, bool hitTestOverlay)
        {
            // When true, StandardHitTestFilterCallback skips this visual itself but still tests
            // its children.
            target.SetValue(HitTestOverlayProperty, hitTestOverlay);
        }

        /// <summary>
        /// Gets the HitTestStop property of a FrameworkElement.
        /// </summary>
        /// <param name="target">
        /// Target object to query the property from. 
        /// </param>
        /// <returns>
        /// The value of HitTestStopProperty of the target element.
        /// </returns>
        public static bool GetHitTestStop(PlatformVisual target)
        {
            return (bool)target.GetValue(HitTestStopProperty);
        }

        /// <summary>
        /// Gets the HitTestOverlayProperty of a FrameworkElement.
        /// </summary>
        /// <param name="target">
        /// Target object to query the property from. 
        /// </param>
        /// <returns>
        /// The value of HitTestOverlayProperty of the target element.
        /// </returns>
        public static bool GetHitTestOverlay(PlatformVisual target)
        {
            return (bool)target.GetValue(HitTestOverlayProperty);
        }
       
        #region Visual Tree Freeze

        /// <summary>
        /// Locks the visual tree so that the tree is not changed during the course of multiple visual tree
        /// operations, the visual is considered frozen until the lock is disposed. When the lock is disposed,
        /// the thawed visual tree state will be restored.
        /// </summary>
        /// <returns>A lock that, when disposed, restores the visual tree lock state.</returns>
        public static IDisposable VisualTreeIsFrozen()
        {
            // Freezes can nest. Only the outermost call creates the parent cache, and nested calls
            // share it.
            if (_treeFreezeCount++ == 0)
            {
                _parentMap = new Dictionary<PlatformVisual, PlatformVisual>();
            }

            // Disposing the returned lock is expected to call VisualTreeIsNotFrozen. Every freeze
            // must be disposed, or the cache keeps returning stale parents for good.
            return new VisualTreeFreezeLock();
        }

        internal static void VisualTreeIsNotFrozen()
        {
            // Only the last release drops the cache, so parent lookups go back to reading the live
            // tree.
            if (--_treeFreezeCount == 0)
            {
                _parentMap = null;
            }
        }

        #endregion

        /// <summary>
        /// These are static and unsynchronized, so freezing and parent lookups are meant for a
        /// single UI thread.
        /// </summary>
        private static int _treeFreezeCount = 0;
        private static Dictionary<PlatformVisual, PlatformVisual> _parentMap = null;

        /// <summary>
        /// Returns the root (topmost) visual in a visual's visual tree. 
        /// </summary>
        /// <param name="visual">The visual whose root should be retrieved.</param>
        /// <returns>The visual's topmost visual.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the argument visual is null.</exception>
        public static PlatformVisual GetRootVisual(PlatformVisual visual)
        {
            // The loop climbs through GetParent, so while frozen it uses cached parents.
            if (visual.IsEmpty) throw new ArgumentNullException("visual");

            PlatformVisual result = visual;
            while (true)
            {
                PlatformVisual parent = GetParent(result);
                if (parent == PlatformVisual.NullVisual) break;
                result = parent;
            }
            return result;
        }

        /// <summary>
        ///  Retrieves the parent of the given visual, using the cached parent while the visual tree is frozen.
        /// </summary>
        /// <param name="visual">The visual whose parent should be retrieved.</param>
        /// <returns>The parent of the given visual.</returns>
        public static PlatformVisual GetParent(PlatformVisual visual)
        {
            if (visual.IsEmpty) throw new ArgumentNullException("visual");
            PlatformVisual result = PlatformVisual.NullVisual;

            // While frozen, a visual's first looked-up parent is returned for the rest of the
            // freeze, even if the tree changes.
            if (_parentMap != null && _parentMap.TryGetValue(visual, out result))
            {
                return result;
            }

            result = visual.Parent;

            if (_parentMap != null)
            {
                // A null parent is cached as well, so a root is not looked up again during the
                // freeze.
                _parentMap.Add(visual, result);
            }

            return result;
        }

        /// <summary>
        /// Gets an enumerable collection of the visual's ancestors.
        /// </summary>
        /// <param name="visual">The visual whose ancestors should be retrieved.</param>
        /// <returns>A collection of the given visual's ancestors.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the given visual is null.</exception>
        public static IEnumerable<PlatformVisual> GetVisualAncestors(PlatformVisual visual)
        {
            if (visual.IsEmpty) throw new ArgumentNullException("visual");

            // Only this first step reads Parent directly. The rest goes through the cache in
            // GetVisualAncestorsAndSelf.
            PlatformVisual parent = visual.Parent;
            if (parent.IsEmpty)
                return Enumerable.Empty<PlatformVisual>();

            // This is lazy. The argument check throws on the call, but the walk happens during
            // enumeration, so a freeze must still be active then.
            return GetVisualAncestorsAndSelf(parent);
        }

        /// <summary>
        /// Gets an enumerable collection of the visual's ancestors, and itself, if itself is a visual element.
        /// </summary>
        /// <param name="visual">The visual whose ancestors should be retrieved.</param>
        /// <returns>A collection of the given visual's ancestors.  If itself is a
        /// visual element, it will be returned as well.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the given visual is null.</exception>
        public static IEnumerable<PlatformVisual> GetVisualAncestorsAndSelf(PlatformVisual visual)
        {
            // Because this is an iterator, this check runs only when enumeration starts, not when
            // the method is called.
            if (visual.IsEmpty) throw new ArgumentNullException("visual");

            PlatformVisual element = visual;
            // The sequence starts with the visual itself and ends at the root.
            while (element != PlatformVisual.NullVisual)
            {
                yield return element;
                element = GetParent(element);
            }
        }

        /// <overloads>
        /// <summary>
        /// Gets a collection of all the visual's ancestors of type T.
        /// </summary>
        /// <include file='XmlReferences\VisualTreeWalker.xml' path='/VisualTreeWalker/GetVisualAncestorsOfType{T,V}/overload/*' />
        /// </overloads>
        /// <typeparam name="T">The type that the ancestors should be.</typeparam>
        /// <param name="visual">The visual whose ancestors should be retrieved.</param>
        /// <returns>A collection of the given visual's ancestors.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the given visual is null.</exception>
        public static IEnumerable<T> GetVisualAncestorsOfType<T>(PlatformVisual visual) where T : class
        {
            return GetVisualAncestorsOfType<T>(visual, null);
        }

        /// <summary>
        /// Gets a collection of all the visual's ancestors of type T.
        /// </summary>
        /// <typeparam name="T">The type that the ancestors should be.</typeparam>
        /// <param name="visual">The visual whose ancestors should be retrieved.</param>
        /// <param name="filter">A delegate predicate for filtering results.  
        /// Can be null to return all ancestors of type T.</param>
        /// <returns>A collection of the given visual's ancestors.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the given visual is null.</exception>
        public static IEnumerable<T> GetVisualAncestorsOfType<T>(PlatformVisual visual, Func<T, bool> filter) where T : class
        {
            return GetVisualAncestorsOfType<T>(visual, filter, false);
        }

        /// <summary>
        /// Gets a collection of all the visual's ancestors of type T.
        /// </summary>
        /// <typeparam name="T">The type that the ancestors should be.</typeparam>
        /// <param name="visual">The visual whose ancestors should be retrieved.</param>
        /// <param name="filter">A delegate predicate for filtering results.  
        /// Can be null to return all ancestors of type T.</param>
        /// <param name="includeSelf">
        /// True if the given visual should be queried for type T as well; otherwise false.
        /// </param>
        /// <returns>A collection of the given visual's ancestors.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the given visual is null.</exception>
        public static IEnumerable<T> GetVisualAncestorsOfType<T>(PlatformVisual visual, Func<T, bool> filter, bool includeSelf) where T : class
        {
            if (visual.IsEmpty) throw new ArgumentNullException("visual");

            // When includeSelf is false, the first step reads Parent directly rather than through
            // the cache.
            PlatformVisual element = includeSelf ? 
                visual : visual.Parent;

            while (false == element.IsEmpty)
            {
                T typedElement = element.AsType<T>();
                if (typedElement != null)
                {
                    // A null filter accepts every ancestor of type T. Results come nearest first.
                    if (filter == null || filter(typedElement))
                    {
                        yield return typedElement;
                    }
                }

                element = GetParent(element);
            }
        }

        /// <summary>
        /// Finds the closest data context of type T: the element's own, else its nearest visual ancestor's.
        /// </summary>
        /// <typeparam name="T">The data context type to search for.</typeparam>
        /// <param name="frameworkElement">The element to start at.</param>
        /// <returns>The closest data context of type T, or null if none is found.</returns>
        public static T FindAncestorOrSelfDataContextOfType<T>(this FrameworkElement frameworkElement) where T : class
        {
            if (frameworkElement == null) throw new ArgumentNullException("frameworkElement");
            return GetVisualAncestorsAndSelf(new PlatformVisual(frameworkElement))
                .Select(visual => visual.AsUserInput == null ? null : visual.AsUserInput.DataContext as T)
                .FirstOrDefault(dataContext => dataContext != null);
        }

        /// <summary>
        /// Finds the given visual if it is of type T, otherwise its first ancestor of type T.
        /// </summary>
        /// <typeparam name="T">The type to search for.</typeparam>
        /// <param name="visual">The visual to query for the requested type.</param>
        /// <returns>The given visual or its first ancestor of type T.</returns>
        public static T FindSelfOrAncestorOfType<T>(this PlatformVisual visual) where T : class
        {
            // The visual itself is tested before any of its ancestors.
            T asType = visual.AsType<T>();
            if (asType != null)
            {
                return asType;
            }
            return FindAncestorOfType<T>(visual, null);
        }

        /// <summary>
        /// Finds the first ancestor of the given visual of type T.
        /// </summary>
        /// <typeparam name="T">The type to search for.</typeparam>
        /// <param name="visual">The visual to query for the requested type.</param>
        /// <returns>The first ancestor of type T.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the given visual is null.</exception>
        public static T FindAncestorOfType<T>(PlatformVisual visual) where T : class
        {
            return FindAncestorOfType<T>(visual, null);
        }

        /// <summary>
        /// Finds the first ancestor of the given visual of type T using the given filter to stop.
        /// </summary>
        /// <typeparam name="T">The type to search for.</typeparam>
        /// <param name="visual">The visual to query for the requested type.</param>
        /// <param name="stopFunc">The filter function to use to stop looking for ancestors.</param>
        /// <returns>The first ancestor of type T.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the given visual is null.</exception>
        public static T FindAncestorOfType<T>(PlatformVisual visual, Func<PlatformVisual, bool> stopFunc) where T : class
        {
            return FindAncestorOfType<T>(visual, false, null, stopFunc);
        }

        /// <summary>
        /// Finds the first ancestor of the given visual of type T using the given filter to stop.
        /// </summary>
        /// <typeparam name="T">The type to search for.</typeparam>
        /// <param name="visual">The visual to query for the requested type.</param>
        /// <param name="checkSelf">True to check the given visual as well as its ancestors for the requested type; otherwise false.</param>
        /// <param name="test">The test function to determine if the visual is of type T.</param>
        /// <param name="stopFunc">The filter function to use to stop looking for ancestors.</param>
        /// <returns>The first ancestor of type T.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the given visual is null.</exception>
        public static T FindAncestorOfType<T>(PlatformVisual visual, bool checkSelf, Func<PlatformVisual, bool> test, Func<PlatformVisual, bool> stopFunc) where T : class
        {
            if (visual.IsEmpty) throw new ArgumentNullException("visual");

            // When checkSelf is false, the search starts at the parent, and the stop test is never
            // applied to the visual itself.
            if (!checkSelf) visual = GetParent(visual);

            // The stop function is checked before the type test, so a visual that stops the search
            // is never returned even if it matches.
            while (!visual.IsEmpty && (stopFunc == null || !stopFunc(visual)))
            {
                T retVal = visual.AsType<T>();
                // When test is given, it replaces the type check. The returned value is still
                // AsType<T>, which can be null when test passes on a visual not of type T.
                if ((retVal != null && test == null) || (test != null && test(visual)))
                {
                    return retVal;
                }

                visual = GetParent(visual);
            }

            return null;
        }

        /// <summary>
        /// Finds the eldest visual ancestor of the given type.
        /// </summary>
        /// <remarks>
        /// Unlike <see cref="FindAncestorOfType{T}(PlatformVisual)"/>, this method differs in that it
        /// continues searching all the way to the root, and it returns the last found result. This makes
        /// it so that, when two visuals of type T are present in the ancestors, this method returns 
        /// the one that is higher (or, older) in the tree.
        /// </remarks>
        /// <typeparam name="T">The type to search for.</typeparam>
        /// <param name="visual">The visual to query for the requested type.</param>
        /// <returns>The eldest visual ancestor of the given type, or null if none was found.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the given visual is null.</exception>
        public static T FindEldestAncestorOfType<T>(PlatformVisual visual) where T : class
        {
            if (visual.IsEmpty) throw new ArgumentNullException("visual");

            T retVal = null;

            // Unlike FindAncestorOfType, this starts at the visual itself and never stops early.
            // The last match found is the one closest to the root.
            while (false == visual.IsEmpty)
            {
                T asType = visual.AsType<T>();
                if (asType != null)
                {
                    retVal = asType;
                }
                visual = GetParent(visual);
            }

            return retVal;
        }

        /// <summary>
        /// Gets the closest common visual ancestor of an enumerable collection of visuals.
        /// </summary>
        /// <param name="visuals">The visuals to find the closest common ancestor from.</param>
        /// <returns>The closest common ancestor of visuals, or null if none was found.</returns>
        /// <exception cref="System.ArgumentException">Thrown when the given visuals collection is empty.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">Thrown when the given visuals collection is null.
        /// </exception>
        public static PlatformVisual GetCommonVisualAncestor(IEnumerable<PlatformVisual> visuals)
        {
            if (visuals == null) throw new ArgumentNullException(LocalizationHelpers.NotLocalized("visuals"));
            // Any and HasExactly can enumerate the source more than once, so a one-shot sequence
            // can run out before Aggregate.
            if (!visuals.Any()) throw new ArgumentException(LocalizationHelpers.NotLocalized("The visuals does not contain any elements"));

            if (visuals.HasExactly(1))
            {
                // A single visual is its own common ancestor.
                return visuals.First();
            }
            // Aggregate folds pairwise, so each step finds the common ancestor of the result so
            // far and the next visual. Every item must convert to Visual and DependencyObject.
            return visuals.Aggregate((v1, v2) => (PlatformVisual)v1.AsType<Visual>().FindCommonVisualAncestor(v2.AsType<DependencyObject>()));
        }

        /// <summary>
        /// Gets a collection of visual children from the given visual.
        /// </summary>
        /// <param name="visual">The visual to retrieve children from.</param>
        /// <returns>A collection of the children from the given visual.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the given visual is null.</exception>
        public static IEnumerable<PlatformVisual> GetChildren(PlatformVisual visual)
        {
            if (visual.IsEmpty) throw new ArgumentNullException("visual");

            // This is lazy. Children are read during enumeration, not when the method is called.
            foreach (var child in visual.Children)
            {
                yield return child;
            }
        }

        /// <summary>
        /// Selects only elements of a particular type from a collection of visuals.
        /// Draws an analogy with System.Linq.Enumerable.OfType(T)().
        /// </summary>
        /// <typeparam name="T">The type to filter by.</typeparam>
        /// <param name="visuals">The collection of visuals to filter.</param>
        /// <returns>A collection containing only visuals of the given type.</returns>
        public static IEnumerable<T> OfType<T>(this IEnumerable<PlatformVisual> visuals) where T : class
        {
            foreach(var visual in visuals)
            {
                // Items that do not convert to T are dropped. Their order is kept.
                T typedVisual = visual.AsType<T>();
                if (typedVisual != null)
                {
                    yield return typedVisual;
                }
            }
        }

        /// <overloads>
        /// <summary>
        /// Gets the child at the specified index from the given visual.
        /// </summary>
        /// <include file='XmlReferences\VisualTreeWalker.xml' path='/VisualTreeWalker/GetChild/overload/*' />
        /// </overloads>
        /// <param name="visual">The visual to retrieve the child from.</param>
        /// <param name="index">The index of the child to retrieve.</param>
        /// <returns>The child at the specified index from the given visual.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the given visual is null.</exception>
        public static PlatformVisual GetChild(PlatformVisual visual, int index)
        {
            if (visual.IsEmpty) throw new ArgumentNullException("visual");
            return visual.GetChild(index);
        }

        /// <overloads>
        /// <summary>
        /// Finds the first direct visual child of the given visual of type T, starting at and including the given visual.
        /// </summary>
        /// <include file='XmlReferences\VisualTreeWalker.xml' path='/VisualTreeWalker/FindVisualChild/overload/*' />
        /// </overloads>
        /// <typeparam name="T">The type to search for.</typeparam>
        /// <param name="visual">The visual to start searching for visual children at.</param>
        /// <returns>The first direct child of type T.</returns>
        public static T FindVisualChild<T>(this PlatformVisual visual) where T : class
        {
            // Only the first match is needed. Because the search is lazy, it stops as soon as one
            // is found.
            return FindVisualChildren<T>(visual).FirstOrDefault();
        }

        /// <summary>
        /// Finds the first direct visual child of the given visual of type T, starting at and including the given visual.
        /// </summary>
        /// <typeparam name="T">The type to search for.</typeparam>
        /// <param name="visual">The visual to start searching for visual children at.</param>
        /// <param name="filter">The filter predicate to apply to the search.</param>
        /// <returns>The first direct child of type T, or null if one is not found.</returns>
        public static T FindVisualChild<T>(this PlatformVisual visual, Func<T, bool> filter) where T : class
        {
            return FindVisualChildren<T>(visual, filter).FirstOrDefault();
        }

        /// <overloads>
        /// <summary>
        /// Finds all the visual children of the given visual of type T, starting at and including the given visual.
        /// </summary>
        /// <include file='XmlReferences\VisualTreeWalker.xml' path='/VisualTreeWalker/FindVisualChildren/overload/*' />
        /// </overloads>
        /// <typeparam name="T">The type to search for.</typeparam>
        /// <param name="visual">The visual to start searching for visual children at.</param>
        /// <returns>The direct children of type T.</returns>
        public static IEnumerable<T> FindVisualChildren<T>(this PlatformVisual visual) where T : class
        {
            return FindVisualChildren<T>(visual, null);
        }

        /// <summary>
        /// Finds all the visual children of the given visual of type T, starting at and including the given visual.
        /// </summary>
        /// <typeparam name="T">The type to search for.</typeparam>
        /// <param name="visual">The visual to start searching for visual children at.</param>
        /// <param name="filter">The filter predicate to apply to the search.</param>
        /// <returns>The direct children of type T.</returns>
        public static IEnumerable<T> FindVisualChildren<T>(PlatformVisual visual, Func<T, bool> filter) where T : class
        {
            return FindVisualChildren<T>(visual, filter, false);
        }

        /// <summary>
        /// Finds all the visual children of the given visual of type T, starting at and including the given visual.
        /// </summary>
        /// <typeparam name="T">The type to search for.</typeparam>
        /// <param name="visual">The visual to start searching for visual children at.</param>
        /// <param name="filter">The filter predicate to apply to the search.</param>
        /// <param name="includeSelf">
        /// True to query the given visual as well as its children for type T; otherwise false.
        /// </param>
        /// <returns>The collection of children of type T.</returns>
        public static IEnumerable<T> FindVisualChildren<T>(PlatformVisual visual, Func<T, bool> filter, bool includeSelf)  where T : class
        {
            return FindVisualChildren(visual, filter, includeSelf, null);
        }

        /// <summary>
        /// Finds all the visual children of the given visual of type T, starting at and including the given
        /// visual.  The search down each branch is controlled by the recurse delegate.
        /// </summary>
        /// <typeparam name="T">The type to search for.</typeparam>
        /// <param name="visual">The visual to start searching for visual children at.</param>
        /// <param name="filter">The filter predicate to apply to the search.</param>
        /// <param name="includeSelf">
        /// True to query the given visual as well as its children for type T; otherwise false.
        /// </param>
        /// <param name="recurse">
        /// The delegate predicate that will be called to determine if any child should be recursed into.
        /// </param>
        /// <returns>The collection of children of type T.</returns>
        public static IEnumerable<T> FindVisualChildren<T>(PlatformVisual visual, Func<T, bool> filter, bool includeSelf, Func<PlatformVisual, bool> recurse) where T : class
        {
            if (visual.IsEmpty) throw new ArgumentNullException("visual");


            // This is a breadth-first walk. Matches come level by level, shallowest first, and 100
            // is only the queue's starting capacity.
            Queue<PlatformVisual> queue = new Queue<PlatformVisual>(100);

            queue.Enqueue(visual);

            while (queue.Count > 0)
            {
                PlatformVisual current = queue.Dequeue();

                T asT = current.AsType<T>();
                // On the first pass includeSelf is the caller's value. After that it is forced to
                // true, so every descendant is tested.
                if (includeSelf && asT != null)
                {
                    if (filter == null || filter(asT))
                    {
                        yield return asT;
                    }
                }

                // The root's children are always queued when includeSelf is false. The recurse
                // predicate then gates only the visuals below it.
                if (!includeSelf || recurse == null || recurse(current))
                {
                    foreach (var child in GetChildren(current))
                    {
                        queue.Enqueue(child);
                    }
                }

                // This gives descendants both the type test and the recurse check.
                includeSelf = true;
            }
        }

        /// <summary>
        /// Finds all the visual children of the given visual of type T, starting at and including the given
        /// visual.  The search down each branch is controlled by the recurse delegate. Performs BFS.
        /// </summary>
        /// <typeparam name="T">The type to search for.</typeparam>
        /// <param name="visual">The visual to start searching for visual children at.</param>
        /// <param name="filter">The filter predicate to apply to the search.</param>
        /// <param name="includeSelf">
        /// True to query the given visual as well as its children for type T; otherwise false.
        /// </param>
        /// <param name="recurse">
        /// The delegate predicate that will be called to determine if any child should be recursed into.
        /// </param>
        /// <returns>The collection of children of type T.</returns>
        public static IEnumerable<T> FindVisualChildrenBreadthFirst<T>(PlatformVisual visual) where T : class
        {
            return FindVisualChildrenBreadthFirst<T>(visual, null, false, null);
        }

        /// <summary>
        /// Finds the visual descendants of type T, nearest levels first, that the filter accepts, going below only the
        /// visuals that <paramref name="recurse"/> accepts.
        /// </summary>
        public static IEnumerable<T> FindVisualChildrenBreadthFirst<T>(PlatformVisual visual, Func<T, bool> filter, bool includeSelf, Func<PlatformVisual, bool> recurse) where T : class
        {
            if (visual.IsEmpty) throw new ArgumentNullException("visual");


            Queue<PlatformVisual> queue = new Queue<PlatformVisual>(100);

            // The root's children are queued up front regardless of recurse. Only deeper branches
            // are subject to it.
            if (includeSelf)
            {
                queue.Enqueue(visual);
            }
            foreach (var child in GetChildren(visual))
            {
                queue.Enqueue(child);
            }

            while (queue.Count > 0)
            {
                PlatformVisual current = queue.Dequeue();

                T asT = current.AsType<T>();
                if (asT != null)
                {
                    if (filter == null || filter(asT))
                    {
                        yield return asT;
                    }
                }

                // The root is skipped here because its children are already queued. This way
                // includeSelf does not add them twice.
                if (current != visual)
                {
                    if (recurse == null || recurse(current))
                    {
                        foreach (var child in GetChildren(current))
                        {
                            queue.Enqueue(child);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns all visual elements at the given position via hit-testing.
        /// </summary>
        /// <param name="position">
        /// The coordinates for which visual hits are to be searched.
        /// </param>
        /// <param name="belowParent">
        /// A <see cref="DependencyObject"/> underneath which to conduct the search for visual hits. Hit tests
        /// will go no further up the visual tree than the given parent objects.
        /// </param>
        /// <returns>
        /// All the visual elements at the given position.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">Thrown when <paramref name="belowParent"/> is null.</exception>
        /// <exception cref="System.ArgumentException">Thrown when the position is invalid.</exception>
        public static IEnumerable<PlatformVisual> GetElementsAtCoordinates(
            UIPosition position,
            PlatformVisual belowParent)
        {
            if (belowParent.IsEmpty)
                throw new ArgumentNullException("belowParent");

           // InvalidPosition has no coordinates to convert into belowParent's space.
           if (position == UIPosition.InvalidPosition)
               throw new ArgumentException(
                   "Cannot pass InvalidPosition into GetElementsAtCoordinates",
                   "position");

            var hitTestResults = new List<PlatformVisual>();

            // The cast assumes belowParent wraps a FrameworkElement. Any other visual makes the
            // cast throw.
            VisualTreeHelper.HitTest(
                (FrameworkElement)belowParent,
                StandardHitTestFilterCallback,
                result => HitTestResultCallback(result, hitTestResults),
                new PointHitTestParameters((Point)position.GetPosition(belowParent)));

            // Hits are kept only when they convert to a non-empty PlatformVisual, so geometry-only
            // hits are dropped. Order is WPF's topmost-first order.
            return hitTestResults.
                Select(v => PlatformVisual.CastToVisual(v.AsFrameworkElement)).
                Where(v => !v.IsEmpty);
        }
   
        /// <summary>
        /// Returns all visual elements within the given rectangular space.
        /// </summary>
        /// <param name="selectionRect">
        /// The rect in UI space in which to conduct the rubber band selection.
        /// </param>
        /// <param name="belowParent">
        /// A <see cref="DependencyObject"/> underneath which to conduct the rubber band selection. Selection operations
        /// will go no further up the visual tree than the given parent objects.
        /// </param>
        /// <returns>
        /// A <see cref="ReadOnlyCollection{T}"/> containing all the visual elements within the rectangular selection space.
        /// </returns>
        public static IEnumerable<PlatformVisual> GetElementsInRect(
            SMRect selectionRect,
            PlatformVisual belowParent)
        {
            // Unlike GetElementsAtCoordinates, belowParent is not checked before the cast.
            var hitTestResults = new List<PlatformVisual>();

            VisualTreeHelper.HitTest(
                (FrameworkElement)belowParent,
                StandardHitTestFilterCallback,
                result => HitTestResultCallback(result, hitTestResults),
                new GeometryHitTestParameters(new RectangleGeometry((Rect)selectionRect)));

            return hitTestResults.
                Select(v => PlatformVisual.CastToVisual(v.AsFrameworkElement)).
                Where(v => !v.IsEmpty);
        }

        private static HitTestResultBehavior HitTestResultCallback(HitTestResult result, List<PlatformVisual> hitTestResults)
        {
            hitTestResults.Add((PlatformVisual)result.VisualHit);
            // Continue collects every hit, not only the topmost one.
            return HitTestResultBehavior.Continue;
        }

        /// <summary>
        /// Check to see if a visual element resides inside a rectangle within a visual tree.
        /// </summary>
        /// <param name="visual">The visual element to check.</param>
        /// <param name="topLeft">The UI position of the top left of the rectangle.</param>
        /// <param name="bottomRight">The UI position of the bottom right of the rectangle.</param>
        /// <param name="filter">The filter to apply to the hit test.  Can be null to use a standard filter.</param>
        /// <returns>True if the visual element resides inside the rectangle; otherwise, false.</returns>
        public static bool HitTestVisual(
            PlatformVisual visual,
            UIPosition topLeft, UIPosition bottomRight,
            HitTestFilterCallback filter)
        {
            // The helper keeps only the first, topmost hit, because its callback returns Stop.
            HitTestResultHelper helper = new HitTestResultHelper();

            HitTestFilterCallback filterCallback = filter ?? StandardHitTestFilterCallback;
            // The rectangle is made from the two corners after both are converted into the
            // visual's coordinates.
            HitTestParameters hitTestParameters = CreateHitTestParameters(
                new SMRect(topLeft.GetPosition(visual), bottomRight.GetPosition(visual)));
            
            HitTest(
                visual,
                filterCallback,
                helper.PlatformVisualFromPositionCallback,
                hitTestParameters);

            if (helper.Result == null)
                return false;

            // True when the topmost hit is the visual itself or one of its descendants. A covering
            // sibling on top makes this false.
            return visual == (PlatformVisual)helper.Result.VisualHit ||
                visual.IsAncestorOf((PlatformVisual)helper.Result.VisualHit);
        }

        /// <summary>
        ///  Gets the visual that is at a given position. 
        /// </summary>
        /// <param name="reference">
        /// The <see cref="PlatformVisual"/> to use as the reference root. 
        /// </param>
        /// <param name="position">
        /// The position at which to look for a visual. 
        /// </param>
        /// <param name="filter">
        /// A callback that is called for each visual ancestor to determine whether the search at that visual should
        /// continue upward, and whether the visual should be considered for results. Optional.
        /// </param>
        /// <returns>
        /// The most visible visual located at the given position.
        /// </returns>
        /// <remarks>
        /// This overload assumes the given <paramref name="position"/> is model and converts to UI accordingly.
        /// </remarks>
        public static PlatformVisual GetVisualAtPosition(
            PlatformVisual reference,
            SMPoint position,
            HitTestFilterCallback filter)
        {
            // The model point is wrapped as a UIPosition relative to reference before the UI-space
            // search runs.
            return GetVisualAtPosition(reference, new UIPosition(reference, position), filter);
        }

        /// <summary>
        ///  Gets the visual that is at a given position. 
        /// </summary>
        /// <param name="reference">
        /// The <see cref="PlatformVisual"/> to use as the reference root. 
        /// </param>
        /// <param name="position">
        /// The position at which to look for a visual. 
        /// </param>
        /// <param name="filter">
        /// A callback that is called for each visual ancestor to determine whether the search at that visual should
        /// continue upward, and whether the visual should be considered for results. Optional.
        /// </param>
        /// <returns>
        /// The most visible visual located at the given position.
        /// </returns>
        /// <remarks>
        /// This overload assumes the given <paramref name="position"/> is UI.
        /// </remarks>
        public static PlatformVisual GetVisualAtPosition(
            PlatformVisual reference,
            UIPosition position,
            HitTestFilterCallback filter = null)
        {
            // A threshold of 0 selects a point hit test, not a zero-sized rectangle.
            return GetVisualNearPosition(reference, position, filter, 0f);
        }
        /// <summary>
        /// Gets the visual that is near a given position passes the given <see cref="HitTestFilterCallback"/>.
        /// </summary>
        /// <param name="reference">The <see cref="IViewModel"/> to use as the reference root.</param>
        /// <param name="position">The <see cref="UIPosition"/> to use to gain the visual location.</param>
        /// <param name="filter">
        /// A <see cref="HitTestFilterCallback"/> that is called for each visual ancestor to determine whether the
        /// search at that visual should continue upward, and whether the visual should be considered for results. Optional.
        /// </param>
        /// <param name="threshold">
        /// An optional threshold that is applied to the <paramref name="position"/> to include dependency objects around the
        /// given position (in UI units).
        /// </param>
        /// <returns>
        /// The most visible visual located at the given <paramref name="position"/> that passes the given
        /// <paramref name="filter"/>, or null if none is located.
        /// </returns>
        public static PlatformVisual GetVisualNearPosition(
            IViewModel reference,
            UIPosition position,
            HitTestFilterCallback filter,
            double threshold)
        {
            return GetVisualNearPosition(reference.View, position, filter, threshold);
        }

        private static HitTestParameters CreateHitTestParameters(
            PlatformVisual reference,
            UIPosition uiPosition,
            double threshold)
        {
            HitTestParameters hitTestParameters = null;
            // With a non-zero threshold, the point becomes a square inflated by the threshold on
            // each side. A threshold of 5 gives a 10 x 10 square centered on the point.
            if (threshold == 0)
            {
                hitTestParameters = new PointHitTestParameters((Point)uiPosition.GetPosition(reference));
            }
            else
            {
                hitTestParameters = 
                    CreateHitTestParameters(new SMRect(uiPosition.GetPosition(reference), new SMSize(0, 0))
                        .Inflated(threshold, threshold));
            }
            return hitTestParameters;
        }

        /// <summary>
        /// A call to the WPF HitTest , created for easy mocking.
        /// </summary>
        /// <param name="reference">The visual to start the hit test at.</param>
        /// <param name="filterCallback">The filter to apply to the hit test.</param>
        /// <param name="resultCallback">The callback that receives the hit test results.</param>
        /// <param name="hitTestParameters">The parameters of the hit test.</param>
        public static void HitTest(PlatformVisual reference, HitTestFilterCallback filterCallback, HitTestResultCallback resultCallback, HitTestParameters hitTestParameters)
        {
            // The cast assumes reference wraps a FrameworkElement.
            VisualTreeHelper.HitTest((FrameworkElement)reference, filterCallback, resultCallback, hitTestParameters);
        }

        /// <summary>
        /// Determines whether the hit test should continue. This is the standard filter for VisualTreeWalker.
        /// </summary>
        /// <param name="target">The <see cref="DependencyObject"/> on which the hit test has been requested.</param>
        /// <returns>A value determining whether the hit test should continue.</returns>
        public static HitTestFilterBehavior StandardHitTestFilterCallback(DependencyObject target)
        {
            UIElement targetAsElement = target as UIElement;
            if (targetAsElement != null)
            {
                // Hidden or non-hit-testable elements are skipped with their whole subtree. This
                // takes precedence over the Stop and Overlay flags.
                if (!targetAsElement.IsHitTestVisible || !targetAsElement.IsVisible)
                    return HitTestFilterBehavior.ContinueSkipSelfAndChildren;

                // If both flags are set, Stop wins, because it is checked first.
                if (VisualTreeWalker.GetHitTestStop((PlatformVisual)targetAsElement))
                    return HitTestFilterBehavior.ContinueSkipChildren;

                if (VisualTreeWalker.GetHitTestOverlay((PlatformVisual)targetAsElement))
                    return HitTestFilterBehavior.ContinueSkipSelf;
            }
            return HitTestFilterBehavior.Continue;
        }

        /// <summary>
        /// Gets the visual that is near a given position passes the given <see cref="HitTestFilterCallback"/>.
        /// </summary>
        /// <param name="reference">The <see cref="PlatformVisual"/> to use as the reference root.</param>
        /// <param name="position">The <see cref="UIPosition"/> to use to gain the visual location.</param>
        /// <param name="filter">
        /// A <see cref="HitTestFilterCallback"/> that is called for each visual ancestor to determine whether the
        /// search at that visual should continue upward, and whether the visual should be considered for results. Optional.
        /// </param>
        /// <param name="threshold">
        /// An optional threshold that is applied to the <paramref name="position"/> to include dependency objects around the
        /// given position (in UI units).
        /// </param>
        /// <returns>
        /// The most visible visual located at the given <paramref name="position"/> that passes the given
        /// <paramref name="filter"/>, or null if none is located.
        /// </returns>
        public static PlatformVisual GetVisualNearPosition(
            PlatformVisual reference,
            UIPosition position,
            HitTestFilterCallback filter,
            double threshold)
        {
            PlatformVisual dependencyObject = GetDependencyObjectNearPosition(
                reference.Visual,
                position,
                filter,
                threshold);

            if (dependencyObject == PlatformVisual.NullVisual)
            {
                return PlatformVisual.NullVisual;
            }
            
            // The raw hit is first mapped to the visual above it before climbing to the nearest
            // FrameworkElement.
            dependencyObject = (PlatformVisual)PlatformSupport.GetVisualAboveTarget(dependencyObject);

            PlatformVisual element = (PlatformVisual)(dependencyObject.Visual as FrameworkElement);
            // The loop climbs from the hit until it reaches a FrameworkElement. If none is found
            // it returns a null visual.
            while (element == (PlatformVisual)(DependencyObject)null && dependencyObject != (PlatformVisual)(DependencyObject)null)
            {
                dependencyObject = GetParent(dependencyObject);
                element = (PlatformVisual)(dependencyObject.Visual as FrameworkElement);
            }
            return element;
        }

        private static PlatformVisual GetDependencyObjectNearPosition(
            DependencyObject reference,
            UIPosition uiPosition,
            HitTestFilterCallback filter,
            double threshold)
        {
            HitTestResultHelper helper = new HitTestResultHelper();
            HitTestFilterCallback filterCallback = filter ?? StandardHitTestFilterCallback;
            HitTestParameters hitTestParameters = CreateHitTestParameters((PlatformVisual)reference, uiPosition, threshold);
            // Only the topmost hit that passes the filter is kept.
            HitTest((PlatformVisual)reference, filterCallback, helper.PlatformVisualFromPositionCallback, hitTestParameters);
            if (helper.Result == null)
            {
                // A null visual is returned when nothing passed the filter at the position.
                return (PlatformVisual)(DependencyObject)null;
            }
            return (PlatformVisual)helper.Result.VisualHit;
        }
        private static HitTestParameters CreateHitTestParameters(SMRect hitTestRect)
        {
            return new GeometryHitTestParameters(new RectangleGeometry((Rect)hitTestRect));
        }
    }

    /// <summary>  Wrapper class to find the platform visual.
    /// </summary>
    public class HitTestResultHelper
    {
        private HitTestResult _result;

        /// <summary> 
        /// Gets the result of HitTestResultCallback function.
        /// </summary>
        public HitTestResult Result
        {
            get { return _result; }
        }

        /// <summary>
        /// Assigns the HitTestResult and returns the value of HitTestResultBehavior.Stop.
        /// </summary>
        /// <param name="result">The hit test result to store.</param>
        /// <returns>Always <see cref="HitTestResultBehavior.Stop"/>.</returns>
        public HitTestResultBehavior PlatformVisualFromPositionCallback(
            HitTestResult result)
        {
            // Stop ends the hit test after the first result, which WPF reports topmost first. A
            // reused helper is overwritten.
            _result = result;
            return HitTestResultBehavior.Stop;
        }
    }
}
