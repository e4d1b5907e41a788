using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Naming
{
	/// <summary>
	/// Describes the reason why a dependency was changed - by resolution or non-resolution.
	/// </summary>
	public enum DependencyChangedReason
	{
		/// <summary>
		/// The dependency was added.
		/// </summary>
		Added,
		/// <summary>
		/// The dependency was removed.
		/// </summary>
		Removed,
		/// <summary>
		/// The dependency was resolved.
		/// </summary>
		Resolved,
		/// <summary>
		/// The dependency was unresolved.
		/// </summary>
		Unresolved,
	}

	/// <summary>
	/// Describes the result of calling EvaluateResolution on <see cref="IQualifiedDependency"/>.
	/// </summary>
	public enum DependencyResolutionResult
	{
		/// <summary>
		/// The dependency remains unresolved.
		/// </summary>
		DependencyNotResolved,

		/// <summary>
		/// The dependency is resolved to the object passed in, cast to the type
		/// of <see cref="IQualifiedObject"/>.
		/// </summary>
		ObjectResolvesDependency,
		ObjectUnresolvesDependency,
		// The names the VI model's method call (050) gives the same results.
		Failed = DependencyNotResolved, Completed = ObjectResolvesDependency
	}

	/// <summary>
	/// Describes the reason why a dependency was unresolved.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unresolve")]
	public enum DependencyUnresolveReason
	{
		/// <summary>
		/// The dependency was unresolved because the model type at some point is no longer able to
		/// serve in that dependency.
		/// </summary>
		Unknown,

		/// <summary>
		/// The dependency was unresolved because the object it reference was closed for reasons
		/// unrelated to any rename that might have taken place.
		/// </summary>
		Closed,

		/// <summary>
		/// The dependency was unresolved because the object it referenced was deleted.
		/// </summary>
		Deleted,

		/// <summary>
		/// The dependency was unable to resolve because the dependency could not
		/// adapt to the given name change.
		/// </summary>
		Renamed,
	}

	/// <summary>
	/// Describes qualified scopes and objects that keep track of their dependencies.
	/// </summary>
	/// <remarks>Dependents with the same IQualifiedScope parent (not descendants)
	/// and same Name may not be dependent on the same target.</remarks>
	public interface IQualifiedDependency : IQualifiedDependent
	{
		/// <summary>
		/// Gets the name of the dependency.
		/// </summary>
		/// <remarks>During move/rename, the dependency will take on the name of
		/// its scope; during move, the name then gets converted to a qualified name
		/// relative to the dependency's new scope</remarks>
		QualifiedName Name { get; }

		/// <summary>
		/// Gets the name of the property on the dependent that describes the value of this dependency.
		/// </summary>
		string DependentPropertyName { get; }

		/// <summary>
		/// Gets the dependent associated with this dependency.
		/// </summary>
		IQualifiedDependent Dependent { get; }

		/// <summary>
		/// Gets the qualified objects that the dependency resolved to.
		/// </summary>
		IEnumerable<IQualifiedObject> QualifiedObjects { get; }

		/// <summary>
		/// Tests whether this dependency can resolve to the given object.
		/// </summary>
		/// <param name="addingObject">The <see cref="IQualifiedObject"/>, or something
		/// derived from it, to test adding to the dependency.</param>
		/// <returns>True if the input object can be connected to the dependency.</returns>
		/// <remarks>If this method returns none, then it means that the input
		/// qualified object is in no way related to the dependency or what it resolves
		/// to.</remarks>
		bool CanResolve(IQualifiedObject addingObject);

		/// <summary>
		/// Evaluates the addition of an object to this dependency.
		/// </summary>
		/// <param name="addedObject">The <see cref="IQualifiedObject"/> or object derived
		/// from it that was added in the context of resolving this dependency.</param>
		/// <returns>A <see cref="DependencyResolutionResult"/> indicating whether the added object
		/// resolves this dependency.</returns>
		/// <remarks>Caller should be adding the object to the dependency using the List property.
		/// Calls this method for them to get the List to contain the object</remarks>
		DependencyResolutionResult EvaluateResolve(IQualifiedObject addedObject);

		/// <summary>
		/// Evaluates the removal of an object from this dependency.
		/// </summary>
		/// <param name="removedObject">The <see cref="IQualifiedObject"/> or object derived from it being removed.</param>
		/// <param name="reason">The <see cref="DependencyUnresolveReason"/> controlling the way in which the removal should
		/// be evaluated.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unresolve")]
		void EvaluateUnresolve(IQualifiedObject removedObject, DependencyUnresolveReason reason);

		/// <summary>
		/// Evaluates the rename of a dependent object.
		/// </summary>
		/// <param name="renamedObject">The <see cref="IQualifiedObject"/> or object derived from it being renamed.</param>
		/// <returns>A <see cref="DependencyResolutionResult"/> indicating whether the object resolved to its new name.</returns>
		DependencyResolutionResult EvaluateNameChange(IQualifiedObject renamedObject);

		/// <summary>
		/// Ensures that the resolution state of the dependency is in sync with the
		/// qualified objects associated with the dependency.
		/// </summary>
		void EnsureStateFromQualifiedObjects();
	}

	/// <summary>
	/// Describes qualified objects and interactions with the qualifying namespace around them.
	/// </summary>
	public interface IQualifiedDependent
	{
		/// <summary>
		/// Gets the parent scope associated with this dependent.
		/// </summary>
		IQualifiedScope ParentScope { get; }

		/// <summary>
		/// Gets the dependencies that are rooted at or beneath this dependent.
		/// </summary>
		IEnumerable<IQualifiedDependency> Dependencies { get; }
	}

	/// <summary>
	/// Describes qualified objects and interactions with the qualifying namespace around them.
	/// </summary>
	public interface IQualifiedObject
	{
		/// <summary>
		/// Gets or sets the name of the object.
		/// </summary>
		QualifiedName Name { get; set; }

		/// <summary>
		/// Gets the parent scope associated with this object.
		/// </summary>
		IQualifiedScope ParentScope { get; }
	}

	/// <summary>
	/// Describes the qualified context in which qualified objects are referenced by other objects.
	/// </summary>
	public interface IQualifiedScope : IQualifiedObject
	{
		/// <summary>
		/// Gets or sets a value indicating whether names in this namespace are partial or absolute.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Partial")]
		bool Partial
		{
			// True means names in this scope are partial and false means they are absolute.
			// Resolve always takes a local name relative to the scope it is called on, so this
			// flag does not let a caller pass a scope-prefixed name as targetName.
			get;
			// The setter belongs to the contract, so every implementer must accept writes, even on
			// a scope that already holds objects and dependencies. The interface sets no rule for
			// how names already in the scope change when the flag is changed.
			set;
		}

		/// <summary>
		/// Gets the named scopes that are direct children of this scope.
		/// </summary>
		IEnumerable<IQualifiedScope> ChildScopes { get; }

		/// <summary>
		/// Gets the objects within that scope that are direct children of the scope.
		/// </summary>
		IEnumerable<IQualifiedObject> QualifiedObjects { get; }

		/// <summary>
		/// Gets the dependencies contained within this scope that are direct children of the scope.
		/// </summary>
		IEnumerable<IQualifiedDependency> QualifiedDependencies { get; }

		/// <summary>
		/// Resolve a given relative scope/local name pair from within this context to the set of 
		/// <see cref="IQualifiedObject"/>s with which they are associated.
		/// </summary>
		/// <param name="targetScopeName">The relative <see cref="IQualifiedScope"/> name to
		/// begin searching under. Null to search the current scope.
		/// </param>
		/// <param name="targetName">The local name within the relative scope.</param>
		/// <returns>An enumeration of associated objects that could be found given the input constraints.</returns>
		/// <remarks>
		/// <para>
		/// This method always starts looking for objects directly under the scope
		/// that it's asked to look under. The input targetScopeName is the first thing 
		/// used to refine that scope to a more desirable one. 
		/// A null value returns self. Then, based on whether we are a LocalNamingContext, and 
		/// what depth the caller requests, we may end up walking parent scopes for additional
		/// scopes to look in.
		/// </para>
		/// <para>
		/// Please note that all names looked up in a given scope are relative to itself. This means
		/// that a QualifiedName supplied as targetName can't be a nested name with a scope prefix.
		/// Rather, it is just the local name within a given qualifying scope.
		/// </para>
		/// </remarks>
		IEnumerable<IQualifiedObject> Resolve(QualifiedName targetScopeName, QualifiedName targetName);

		/// <summary>
		/// Generates the enumeration of qualified dependencies that depend on the specified target.
		/// </summary>
		/// <param name="target">The <see cref="IQualifiedObject"/> that will enumerate those dependencies that depend on it.</param>
		/// <returns>An enumeration of dependencies.</returns>
		IEnumerable<IQualifiedDependency> GetDependencySources(IQualifiedObject target);

		/// <summary>
		/// Generates the enumeration of qualified objects that the dependency resolves to.
		/// </summary>
		/// <param name="source">The <see cref="IQualifiedDependency"/> that enumerates what it resolved to.</param>
		IEnumerable<IQualifiedObject> GetDependencyTargets(IQualifiedDependency source);

		/// <summary>
		/// Generates a unique name, with conflicts defined in a special way.
		/// </summary>
		/// <param name="baseName">The base name to use. Name will be the baseName, or the result of
		/// transform(baseName), minus conflicts.</param>
		/// <param name="transform">Optional callback to call on the base name that can define different
		/// ways of looking at conflicts. May be null.</param>
		/// <param name="comparison">The <see cref="StringComparison"/> to use when comparing the input names
		/// to the known set of names being used in this scope.</param>
		/// <returns>A unique string that can be used as a name in this scope with the supplied base name.</returns>
		/// <example>
		/// var result = GetUniqueName(baseName, this.Transform);
		///
		/// where Transform has the following delegate body:
		/// 
		/// <code>
		/// name =>
		/// {
		///		int index = name.IndexOf('.');
		///		if (index == -1)
		///		{
		///			return name;
		///		}
		///
		///		// Only take the first component of the name
		///		return name.Substring(0, index);
		///	}</code>
		///	In this case, if baseName is "this.New", then this method would normally return
		/// "this.New0" in the scope. However, because of the transform function, it will return
		/// either "this" or "this0" depending on what's already in the scope with that name. This may
		/// not be a valid name to pass to this.Resolve because it is not qualified - it is sufficiently
		/// qualified to not conflict with others in the scope.
		/// </example>
		string GetUniqueName(string baseName, Func<string, string> transform, StringComparison comparison);
	}

	/// <summary>
	/// Describes the set of depths to use when looking at dependencies rooted under an IQualifiedDependent.
	/// </summary>
	[Flags]
	public enum QualifiedDependentDepths
	{
		/// <summary>
		/// Only this dependent.
		/// </summary>
		This = 0x01,

		/// <summary>
		/// Dependencies that stem from a Dependent that is a descendant to this one.
		/// </summary>
		Descendants = 0x02,

		/// <summary>
		/// This dependent and descendant dependents.
		/// </summary>
		All = This | Descendants,
	}
}
