using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.SourceModel.Naming
{
    /// <summary>
    /// Extension methods for <see cref="IQualifiedScope"/>
    /// </summary>
    public static class IQualifiedScopeExtensions
    {
        #region ANCESTOR / DESCENDANT METHODS

        ////////////////////////
        // ANCESTOR / DESCENDANT
        ////////////////////////  

        /// <summary>
        /// Gets all the ancestor scopes of <paramref name="thisScope"/>, from immediate parent to root.
        /// </summary>
        /// <param name="thisScope">The scope to get the ancestors of.</param>
        /// <returns>An ordered list of parent scopes, beginning with the immediate parent 
        ///          of <paramref name="thisScope"/> up to ultimate ancestor.</returns>
        public static IEnumerable<IQualifiedScope> GetAncestorScopes(this IQualifiedScope thisScope)
        {
            IQualifiedScope tempParent = thisScope.ParentScope;
            while (tempParent != null)
            {
                yield return tempParent;
                tempParent = tempParent.ParentScope;
            }
        }

        /// <summary>
        /// Determines whether the given scope has an equivalent name as the given other
        /// </summary>
        /// <param name="thisScope">This scope instance.</param>
        /// <param name="otherScope">The other scope instance.</param>
        /// <returns>True if both scopes are the same instance or if both instances has an equal <see cref="IQualifiedObject.Name"/>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "No")]
        public static bool NameEqual(this IQualifiedScope thisScope, IQualifiedScope otherScope)
        {
            if (thisScope == null || otherScope == null)
            {
                // If either side is null, the scopes are equal only when both are null.
                return thisScope == otherScope;
            }

            // Names are compared with QualifiedName.Equals, not the fully qualified names, so
            // same-named scopes in different places match.
            return thisScope.Name.Equals(otherScope.Name);
        }

        /// <summary>
        /// If this scope and the given scope both have equivalent <see cref="IQualifiedObject.Name"/> and
        /// one scope has an ancestor with an equivalent <see cref="IQualifiedObject.Name"/>,
        /// the name-equal ancestor scope is returned.
        /// </summary>
        /// <param name="thisScope">This scope instance</param>
        /// <param name="otherScope">The other scope instance</param>
        /// <returns>The name equal scope, or null if this name differs.</returns>
        /// <remarks>This does not take into account the fully qualified name.</remarks>
        public static IQualifiedScope GetNameEqualAncestorScope(this IQualifiedScope thisScope, IQualifiedScope otherScope)
        {
            if (thisScope.NameEqual(otherScope))
            {
                return thisScope;
            }

            if (thisScope.NameEqual(otherScope.ParentScope))
            {
                return thisScope;
            }

            // This and later steps dereference thisScope.ParentScope, and the ancestor loops
            // assume that both scopes are non-null.
            if (thisScope.ParentScope.NameEqual(otherScope))
            {
                return otherScope;
            }

            if (thisScope.ParentScope.NameEqual(otherScope.ParentScope))
            {
                return thisScope.ParentScope;
            }

            // The checks run from nearest to farthest. Direct and parent matches come first, then
            // each scope against the other's ancestors, and finally every ancestor pair, with
            // otherScope's ancestors in the outer loop.
            foreach (IQualifiedScope thisAncestorScope in thisScope.GetAncestorScopes())
            {
                if (thisAncestorScope.NameEqual(otherScope))
                {
                    return otherScope;
                }
            }

            foreach (IQualifiedScope otherAncestorScope in otherScope.GetAncestorScopes())
            {
                if (otherAncestorScope.NameEqual(thisScope))
                {
                    return thisScope;
                }
            }

            foreach (IQualifiedScope otherAncestorScope in otherScope.GetAncestorScopes())
            {
                foreach (IQualifiedScope thisAncestorScope in thisScope.GetAncestorScopes())
                {
                    if (thisAncestorScope.NameEqual(otherAncestorScope))
                    {
                         return thisAncestorScope;
                    }
                }
            }

            return null;
        }

        #endregion

        #region RESOLVE METHODS

        ////////////////////////
        // RESOLVE
        ////////////////////////
        
        /// <summary>
        /// Resolves <paramref name="targetName"/> relative to the context of <paramref name="scope"/>.
        /// </summary>
        /// <param name="scope">The scope (context) to resolve the object name against.</param>
        /// <param name="targetName">The name of the object to resolve.</param>
        /// <returns>A collection of objects that resolve to a definition of <paramref name="targetName"/>.</returns>
        public static IEnumerable<IQualifiedObject> Resolve(this IQualifiedScope scope, QualifiedName targetName)
        {
            // Resolution starts from this scope's own absolute name, so a relative targetName is
            // interpreted from here.
            return scope.Resolve(scope.MakeAbsoluteQualifiedName(), targetName);
        }

        #endregion

        #region UNIQUE NAME METHODS

        /// <summary><para>
        /// Generates an identifier tor the next instance of the objects with the specified name within the given scope.
        /// </para>
        /// <para>
        /// Names are compared ordinally.
        /// </para>
        /// </summary>
        /// <param name="scope">The <see cref="IQualifiedScope"/> to search in for the next unique name.</param>
        /// <param name="baseName">The base name to use when generating the unique name.</param>
        /// <returns>A string that uniquely identifies the next instance of the named objects based on the base name.</returns>
        public static string GetUniqueName(this IQualifiedScope scope, string baseName)
        {
            // Passing null and StringComparison.Ordinal makes the comparison ordinal, which means
            // case-sensitive.
            return scope.GetUniqueName(baseName, null, StringComparison.Ordinal);
        }

        /// <summary>
        /// Generates a unique name for the specified base name within the given collection of scopes.
        /// </summary>
        /// <param name="scopes">The scopes to search in for the next unique name.</param>
        /// <param name="baseName">The base name to use when generating the unique name.</param>
        /// <returns>A string that does not resolve in any of the scopes, based on the base name.</returns>
        public static string GetUniqueName(this IEnumerable<IQualifiedScope> scopes, string baseName)
        {
            string candidateName = baseName;
            int uniqueNameDecoration = 2;
            // Only the base for the suffixed candidates is trimmed. The first candidate tried is
            // the untrimmed input, so "Item5" is returned unchanged if it is free; otherwise the
            // next tries are "Item2", "Item3" and so on.
            baseName = baseName.TrimEnd(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
            while (true)
            {
                QualifiedName qualifiedTestName = new QualifiedName(candidateName);
                // A candidate is accepted only if it resolves in none of the scopes. With an empty
                // scope collection, All returns true and the input name is returned at once. If
                // every candidate resolves, the loop never ends, and the int counter would
                // eventually overflow.
                bool nameFound = scopes.All(scope => !scope.Resolve(qualifiedTestName).Any());
                if (nameFound)
                {
                    return candidateName;
                }

                // A fresh NumberFormatInfo is invariant, so the suffix is written as plain ASCII
                // digits no matter what the current culture is.
                candidateName = baseName + uniqueNameDecoration.ToString(new NumberFormatInfo());
                uniqueNameDecoration++;
            }
        }

        #endregion

        #region DEPENDENCY METHODS

        ////////////////////////
        // DEPENDENCIES
        //////////////////////// 

        /// <summary>
        /// Gets an enumberable of all descendant scopes to <paramref name="thisScope"/>.
        /// </summary>
        /// <param name="thisScope">This scope instance.</param>
        /// <returns>An enumerable that contains all descendant scopes of type <see cref="IQualifiedScope"/> in depth-first order.</returns>
        public static IEnumerable<IQualifiedScope> GetDescendantScopes(this IQualifiedScope thisScope)
        {
            Stack<IQualifiedScope> stack = new Stack<IQualifiedScope>();
            // The starting scope itself is never yielded; only its descendants are.
            foreach (IQualifiedScope child in thisScope.ChildScopes.Reverse())
            {
                stack.Push(child);
            }

            while (stack.Count > 0)
            {
                IQualifiedScope current = stack.Pop();
                yield return current;
                // Children are pushed in reverse so that the first child is popped first. This
                // gives a pre-order traversal in the same order as ChildScopes.
                foreach (IQualifiedScope child in current.ChildScopes.Reverse())
                {
                    stack.Push(child);
                }
            }
        }

        /// <summary>
        /// Gets all dependencies of <paramref name="thisScope"/> that cannot be resolved within the contents of <paramref name="thisScope"/>.
        /// </summary>
        /// <param name="thisScope">This scope instance.</param>
        /// <param name="depths">The scope depths to include in dependency analysis.</param>
        /// <returns>An enumerable of all types of <see cref="IQualifiedDependency"/> in depth-first order.</returns>
        public static IEnumerable<IQualifiedDependency> GetExternalDependencies(this IQualifiedScope thisScope, QualifiedDependentDepths depths)
        {
            return GetDependencies(thisScope, depths, false);
        }

        /// <summary>
        /// Gets all dependencies of <paramref name="thisScope"/> including those that can be internally resolved.
        /// </summary>
        /// <param name="thisScope">This scope instance.</param>
        /// <param name="depths">The scope depths to include in dependency analysis.</param>
        /// <returns>An enumerable of all types of <see cref="IQualifiedDependency"/> in depth-first order.</returns>
        public static IEnumerable<IQualifiedDependency> GetAllDependencies(this IQualifiedScope thisScope, QualifiedDependentDepths depths)
        {
            return GetDependencies(thisScope, depths, true);
        }

        /// <summary>
        /// Gets all dependencies of <paramref name="thisScope"/> including those that can be internally resolved.
        /// </summary>
        /// <param name="thisScope">This scope instance.</param>
        /// <param name="depths">The scope depths to include in dependency analysis.</param>
        /// <returns>An enumerable of all objects that are depended on, in depth-first order.</returns>
        /// <remarks>This method operates on the first qualified object associated with a dependency and does not
        /// account for duplicates after a dependency has been resolved to an object.</remarks>
        public static IEnumerable<IQualifiedObject> GetAllDependencyObjects(this IQualifiedScope thisScope, QualifiedDependentDepths depths)
        {
            HashSet<IQualifiedObject> returnedDependencies = new HashSet<IQualifiedObject>();
            foreach (var dependency in GetDependencies(thisScope, depths, true))
            {
                // Only the first resolved object is considered. Dependencies that resolve to
                // nothing are dropped, and objects already returned are skipped, so each object is
                // yielded once, in the order it is first seen.
                var resolution = dependency.QualifiedObjects.FirstOrDefault();   
                if(resolution != null && !returnedDependencies.Contains(resolution))
                {
                    returnedDependencies.Add(resolution);
                    yield return resolution;
                }
            }
        }

        /// <summary>
        /// Gets all dependencies of <paramref name="thisScope"/>.
        /// </summary>
        /// <param name="thisScope">This scope instance.</param>
        /// <param name="depths">The scope depths to include in dependency analysis.</param>
        /// <param name="includeInternal">If true, include internal dependencies in the results.</param>
        /// <returns>An enumerable of all types of <see cref="IQualifiedDependency"/> in depth-first order.</returns>
        private static IEnumerable<IQualifiedDependency> GetDependencies(IQualifiedScope thisScope, QualifiedDependentDepths depths, bool includeInternal)
        {
            if (thisScope == null)
            {
                // The parameter name reported in the exception is "thisDependent", not
                // "thisScope".
                throw new ArgumentNullException("thisDependent");
            }

            // The flags are tested separately, so This and Descendants can be combined. The
            // dependencies of this scope are always returned before those of its descendants.
            if ((depths & QualifiedDependentDepths.This) == QualifiedDependentDepths.This)
            {
                foreach (IQualifiedDependency dependency in thisScope.QualifiedDependencies)
                {
                    // Descendant dependencies are resolved against thisScope as well as this
                    // scope's own dependencies, not against the descendant scope that declared
                    // them.
                    IEnumerable<IQualifiedObject> resolvedTargets = thisScope.Resolve(dependency.Name);
                    IEnumerable<IQualifiedObject> containedTargets = resolvedTargets.Where(r => dependency.CanResolve(r));

                    // A dependency does not exist if the path can be resolved fully within the local scope (EXCLUDING DESCENDANTS)
                    // AND we DO NOT want to include dependencies fully resolved locally
                    if (resolvedTargets.Any() && !includeInternal && !containedTargets.Any(r => r.ParentScope != thisScope))
                    {
                        continue;
                    }

                    yield return dependency;
                }
            }

            if ((depths & QualifiedDependentDepths.Descendants) == QualifiedDependentDepths.Descendants)
            {
                IEnumerable<IQualifiedScope> descendants = thisScope.GetDescendantScopes();
                foreach (IQualifiedScope descendant in descendants)
                {
                    // gather scope members for name resolving
                    var localScopes = new List<IQualifiedScope>();
                    IQualifiedScope localScopeIt = descendant;
                    // This walk assumes the descendant lies under thisScope. It collects the chain
                    // from the descendant up to thisScope, so the chain is the set of local scopes
                    // for that dependency.
                    while (localScopeIt != thisScope)
                    {
                        localScopes.Add(localScopeIt);
                        localScopeIt = localScopeIt.ParentScope;
                    }
                    localScopes.Add(thisScope);

                    foreach (IQualifiedDependency dependency in descendant.QualifiedDependencies)
                    {
                        IEnumerable<IQualifiedObject> resolvedTargets = thisScope.Resolve(dependency.Name);
                        IEnumerable<IQualifiedObject> containedTargets = resolvedTargets.Where(r => dependency.CanResolve(r));
                        
                        // A dependency does not exist if the path can be resolved fully within the local scopes
                        // AND we DO NOT want to include dependencies fully resolved locally
                        if (resolvedTargets.Any() && !includeInternal && !containedTargets.Any(r => !localScopes.Contains(r.ParentScope)))
                        {
                            continue;
                        }

                        yield return dependency;
                    }    
                }
            }
        }

        /// <summary><para>
        /// Gets the set of names that scopes under <paramref name="scope"/> depend on
        /// and that cannot be resolved within <paramref name="scope"/>.
        /// </para></summary>
        /// <param name="scope">The root <see cref="IQualifiedScope"/> to consider.</param>
        /// <returns>
        /// A set of the innermost tails of the names of all external dependencies.
        /// </returns>
        public static HashSet<QualifiedName> GetCalleeNames(this IQualifiedScope scope)
        {
            IEnumerable<IQualifiedDependency> dependencies = scope.GetExternalDependencies(QualifiedDependentDepths.All);

            HashSet<QualifiedName> nameDependencies = new HashSet<QualifiedName>();
            foreach (IQualifiedDependency dependency in dependencies)
            {
                QualifiedName tempName = dependency.Name;
                // Each name is reduced to its innermost tail, so different paths ending in the
                // same tail collapse into one entry in the set.
                while (tempName.HasTail)
                {
                    tempName = tempName.Tail;
                }

                nameDependencies.Add(tempName);
            }

            return nameDependencies;
        }

        #endregion  
      
        #region NEXT UNIQUE INSTANCES METHODS
        
        /// <summary>
        /// Gets a collection of unique names beginning with the specified base name and the specified number of successive unique names.
        /// </summary>
        /// <param name="scope">The scope to in which to create the unique names.</param>
        /// <param name="baseName">The base name used when creating a unique name.</param>
        /// <param name="uniqueCount">The number of names to return in addition to the first name.</param>
        /// <returns>A collection of unique names starting with a fully unique name equal to the specified base name followed by a specified number of additional consecutively unique names.</returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public static List<string> GetUniqueNames(this IQualifiedScope scope, string baseName, int uniqueCount)
        {
            int uniqueCounter = scope.GetNextUniqueValue(baseName);

            List<string> uniqueNames = new List<string>();
            NumberFormatInfo format = new NumberFormatInfo();
            // A value of 1 means no matching name is in use, so the bare base name comes first and
            // numbering continues from 2. Example: base "A" in an empty scope with uniqueCount 3
            // gives "A", "A2" and "A3".
            if (uniqueCounter == 1)
            {
                uniqueNames.Add(baseName);
                uniqueCounter++;
            }
            else
            {
                // Here the base name is not trimmed, but GetNextUniqueValue trimmed it while
                // counting. A base ending in digits, such as "A1", can therefore produce names
                // like "A12".
                uniqueNames.Add(baseName + uniqueCounter.ToString(format));
                uniqueCounter++;
            }

            // The list always holds the first name, and uniqueCount - 1 more are added after it.
            // In total there are uniqueCount names, or just one when uniqueCount is 0 or negative.
            if (uniqueCount > 0)
            {
                for (int i = 0; i < uniqueCount - 1; ++i)
                {
                    uniqueNames.Add(baseName + uniqueCounter.ToString(format));
                    uniqueCounter++;
                }
            }

            return uniqueNames; 
        }

        /// <summary>
        /// Retrieves the next unique name for a name created using the specified base name.
        /// </summary>
        /// <param name="scope">The scope that is searched for a unique name.</param>
        /// <param name="baseName">The base name to use when creating a unique name.</param>
        /// <returns>The next unique value to use when appending to the base name.</returns>
        /// <remarks>
        /// The next unique value is generated by searching the specified scope and returning a value one greater than the 
        /// maximum value represented by names that contain the base name.  If the scope does not already contain the base name
        /// or extensions of the base name, 1 is returned.
        /// </remarks>
        public static int GetNextUniqueValue(this IQualifiedScope scope, string baseName)
        {
            // Only the leaf part of each direct member's name is compared, so members of nested
            // scopes do not affect the count.
            return scope.QualifiedObjects.Select(qualifiedObject => qualifiedObject.Name.Leaf).GetNextUniqueValue(baseName);
        }

        /// <summary>
        /// Retrieves the next unique name for a name created using the specified base name.
        /// </summary>
        /// <param name="names">These collection of names that are searched for a unique name.</param>
        /// <param name="baseName">The base name to use when creating a unique name.</param>
        /// <remarks>
        /// The next unique value is generated by searching the specified collection and returning a value one greater than the 
        /// maximum value represented by names that contain the base name.  If the collection does not already contain the base name
        /// or extensions of the base name, 1 is returned.
        /// </remarks>
        /// <returns>The next unique value to use when appending to the base name</returns>
        public static int GetNextUniqueValue(this IEnumerable<string> names, string baseName)
        {
            // Trailing digits are removed first, so "Node3" and "Node" are treated as the same
            // family. A base made only of digits trims to empty, and every name then matches.
            baseName = baseName.TrimEnd(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
            // Firstly count the qualified objects to see if our name exists and is in use.
            int currentNumber = 0;
            int baseLen = baseName.Length;
            foreach (string name in names)
            {
                // Names are compared ordinally, so case matters: "node2" is not counted for base
                // "Node".
                if (name.Length >= baseLen && name.StartsWith(baseName, StringComparison.Ordinal))
                {
                    // The suffix is everything after the trimmed base. "Node12" with base "Node"
                    // gives "12", and "Nodes" gives "s", which is ignored below.
                    string numStr = name.Substring(baseLen, name.Length - baseLen);
                    if (!string.IsNullOrEmpty(numStr))
                    {
                        int num = 0;
                        // Suffixes that do not parse as an Int32, such as letters, signs or values
                        // above Int32.MaxValue, are ignored. Parsing uses the current culture's
                        // default styles, so a suffix like " 3" with a leading space also counts.
                        if (Int32.TryParse(numStr, out num) && num > currentNumber)
                        {
                            currentNumber = num;
                        }
                    }
                    else
                    {
                        // A name equal to the trimmed base counts as one use, but this increment
                        // is applied to the running maximum. With "Node" before "Node1" the count
                        // reaches 1 and then stays 1, giving 2; with "Node5" before "Node" it
                        // becomes 6, giving 7.
                        currentNumber++;
                    }
                }
            }

            // The result is one past the highest suffix seen, so it is always at least 1. Example:
            // base "Node" with names "Node", "Node3" and "Node7" yields 8; with no matching names
            // it yields 1.
            return ++currentNumber;
        }

        #endregion        
    }
}
