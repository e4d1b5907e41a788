using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
	/// <summary>
	///     Represents the compilable name of an envoy.
	/// </summary>
	[Serializable]
	public struct CompilableEnvoyName : IEquatable<CompilableEnvoyName>
	{
        /// <summary> A string of length zero which represents "no component."</summary>
        /// <remarks>
        /// This is provided to be a backwards-compatible, minimal shims for areas that (legacy) may have assumed that
        /// any owning clib name provided was an empty string. Stategically we should not use strings to represent names,
        /// I/We know that this is less than ideal. But, we can't fix it in one swoop-because it is in the middle of
        /// some code.
        /// We might be able to remove this is we were to refactor away "raw name" APIs.
        /// </remarks>
        public static readonly string NoComponent = string.Empty;


		/// <summary>
		///     Constructs a CompilableEnvoyName
		///     using the envoy's qualified name and the owning component's runtime name.
		/// </summary>
		public CompilableEnvoyName(QualifiedName envoyName, string owningComponentRuntimeName)
		{
			QualifiedName = envoyName;
			// A null component name is normalized to empty, so null and empty compare equal in
			// Equals and IsEmpty.
			OwningComponentRuntimeName = owningComponentRuntimeName ?? string.Empty;
		}
		
		/// <summary>
		///     Gets the envoy's qualified name
		/// </summary>
		public QualifiedName QualifiedName { get; }

		/// <summary>
		///     Gets the runtime name of the component that owns the envoy
		/// </summary>
		public string OwningComponentRuntimeName { get; }

		/// <summary>
		///     Gets whether the name is empty.
		/// </summary>
		public bool IsEmpty =>
			(QualifiedName == QualifiedName.Empty)
			&& string.IsNullOrEmpty(OwningComponentRuntimeName);

		/// <summary>
		///     Gets an empty CompilableEnvoyName instance
		/// </summary>
		public static CompilableEnvoyName Empty => default(CompilableEnvoyName);

		/// <summary>
		///     Gets a CompilableDefinitionName equivalent to the compilable envoy name.
		/// </summary>
		public CompilableDefinitionName AsCompilableDefinitionName =>
				new CompilableDefinitionName(QualifiedName, OwningComponentRuntimeName);

		/// <summary>
		///     Returns whether the given <paramref name="envoy" /> has this compilable envoy name.
		/// </summary>
		public bool DoesEnvoyMatch(Envoy envoy)
		{
			// Equality covers both the qualified name and the owning component, so an envoy with
			// the same name in a different component does not match.
			return envoy.GetCompilableEnvoyName() == this;
		}

		/// <inheritdoc />
		public bool Equals(CompilableEnvoyName other)
		{
			return
				(QualifiedName == other.QualifiedName)
				&& ((OwningComponentRuntimeName ?? string.Empty) == (other.OwningComponentRuntimeName ?? string.Empty));
		}

		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			return (obj is CompilableEnvoyName) && Equals((CompilableEnvoyName)obj);
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			// Only the qualified name is hashed. This is consistent with Equals, but names that
			// differ only by component fall into the same bucket.
			return QualifiedName.GetHashCode();
		}

		/// <inheritdoc />
		public override string ToString()
		{
			return QualifiedName.ToUserVisibleString() + ":" + OwningComponentRuntimeName;
		}

		/// <summary>
		///     CompilableEnvoyName equality operator.
		/// </summary>
		/// <param name="x">The first compilable envoy name to compare by.</param>
		/// <param name="y">The second compilable envoy name to compare by.</param>
		/// <returns>True or false whether or not the names are equal.</returns>
		public static bool operator == (CompilableEnvoyName x, CompilableEnvoyName y)
		{
			return x.Equals(y);
		}

		/// <summary>
		///     CompilableEnvoyName not equality operator.
		/// </summary>
		/// <param name="x">The first compilable envoy name to compare by.</param>
		/// <param name="y">The second compilable envoy name to compare by.</param>
		/// <returns>True or false whether or not the names are equal.</returns>
		public static bool operator != (CompilableEnvoyName x, CompilableEnvoyName y)
		{
			return !x.Equals(y);
		}
	}

	/// <summary>
	///     Contains extensions for finding definitions of compilable envoy name.
	/// </summary>
	public static class CompilableEnvoyNameExtensions
	{
		/// <summary>
		///     This method retrieves the compilable envoy name of the specified <paramref name="envoy" />.
		/// </summary>
		/// <param name="envoy">The envoy from which to derive the compilable name.</param>
		/// <returns>The compilable envoy name.</returns>
		public static CompilableEnvoyName GetCompilableEnvoyName(this Envoy envoy)
		{
			// Local variables help us get around a bug in Xaml (GetQualifiedName doesn't work for local variables)
			var componentName = envoy.GetOwningComponentRuntimeName();
			return new CompilableEnvoyName(envoy.MakeAbsoluteQualifiedName(), componentName);
		}

		/// <summary>
		///     This method retrieves the compilable envoy name of the specified <paramref name="name" />.
		/// </summary>
		/// <param name="name">The CompilableDefinitionName to return as a ComilableEnvoyName.</param>
		/// <returns> The compilable envoy name.</returns>
		public static CompilableEnvoyName GetCompilableEnvoyName(this CompilableDefinitionName name)
		{
			var componentName = name.OwningComponentRuntimeName;
			return new CompilableEnvoyName(name.SourceName, componentName);
		}

		/// <summary>
		///     This method retrieves the compilable name of the specified <paramref name="envoy" />.
		/// </summary>
		/// <param name="envoy">The envoy from which to derive the compilable name.</param>
		/// <returns>The compilable definition name.</returns>
		public static CompilableDefinitionName GetCompilableDefinitionName(this Envoy envoy)
		{
			var componentName = envoy.GetOwningComponentRuntimeName();
			return new CompilableDefinitionName(envoy.MakeAbsoluteQualifiedName(), componentName);
		}

		/// <summary>
		///     Finds the specified <paramref name="name" /> in the scope's result,
		///     or null if no import resolves to the requested name.
		/// </summary>
		/// <param name="scope">Scope in which to search.</param>
		/// <param name="name">The full name of the Envoy that is expected to be resolved.</param>
		/// <param name="options">Optional ResolveOptions.</param>
		/// <returns>Returns a node, if found. Null, if node not resolved.</returns>
		public static Envoy FindEnvoy(this IQualifiedScope scope, CompilableEnvoyName name, ResolveOptions options)
		{
			// Resolve can return several envoys for one qualified name. The owning component
			// decides which one is returned, and the result is null when none matches.
			return scope.Resolve(name.QualifiedName, options).FirstOrDefault(e => name.DoesEnvoyMatch(e));
		}

		/// <summary>
		///     Finds the specified <paramref name="name" /> in the scope's result,
		///     or null if no import resolves to the requested name.
		/// </summary>
		/// <param name="scope">Scope in which to search.</param>
		/// <param name="name">The full name of the Envoy that is expected to be resolved.</param>
		/// <returns>Returns a node, if found. Null, if node not resolved.</returns>
		public static Envoy FindEnvoy(this IQualifiedScope scope, CompilableEnvoyName name)
		{
			return scope.Resolve(name.QualifiedName).FirstOrDefault(e => name.DoesEnvoyMatch(e));
		}


		/// <summary>
		///     Asynchronously finds the specified <paramref name="name" /> in the scope's result,
		///     or null if no import resolves to the requested name.
		/// </summary>
		/// <param name="scope">Scope in which to search.</param>
		/// <param name="name">The full name of the Envoy that is expected to be resolved.</param>
		/// <returns>Returns a node, if found. Null, if node not resolved.</returns>
		public static async Task<Envoy> FindEnvoyAsync(this IQualifiedScope scope, CompilableEnvoyName name)
		{
			IEnumerable<Envoy> resolvedEnvoys = await scope.ResolveAsync(name.QualifiedName);
			return resolvedEnvoys.FirstOrDefault(e => name.DoesEnvoyMatch(e));
		}
	}
}
