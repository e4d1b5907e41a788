using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// Cache entry in the compile cache.  Thread safe and immutable.
	/// </summary>
	[DebuggerDisplay("CompileCacheEntry, CompileState={CompileState}, TotalDependencies={TotalDependenciesForDebug}, SemanticRevisionId={SemanticRevisionId}")]
	public sealed class CompileCacheEntry : IEquatable<CompileCacheEntry>
	{
        /// <summary>
		/// Constructor.  
		/// </summary>
		/// <param name="compileState">The compile state.</param>
		/// <param name="dependencies">The envoy dependency and code dependency information.</param>
		/// <param name="builtPackageToken">The package token.</param>
		/// <param name="revisionId">The DFIR revision ID.</param>
		public CompileCacheEntry(CompileState compileState, IEnumerable<DfirDependencyEntry> dependencies, BuiltPackageToken builtPackageToken, SemanticRevisionId revisionId)
		{
			CompileState = compileState;
			BuiltPackageToken = builtPackageToken;
			SemanticRevisionId = revisionId;
			DependencyEntries = dependencies;
			// The dependency list is materialized once with ToList, but DependencyEntries keeps
			// the caller's sequence as given, so that sequence is enumerated again by Equals and
			// GetHashCode.
			Dependencies = dependencies.Select(d => d.Dependency).ToList();
		}

		/// <summary>
		/// Copies a compile cache entry and updates all the relevant pieces of information.
		/// </summary>
		/// <param name="compileState">Updated compile state.</param>
		/// <param name="allDependencies">Updated dependency information.</param>
		/// <param name="builtPackageToken">Updated built package token</param>
		/// <param name="revisionId">Updated DFIR revision ID.</param>
		/// <returns>CompileCacheEntry.</returns>
		public CompileCacheEntry CopyCompileCacheEntry(
			CompileState compileState,
			IEnumerable<DfirDependencyEntry> allDependencies,
			BuiltPackageToken builtPackageToken,
			SemanticRevisionId revisionId)
		{
			// The flags are settable only from within the assembly, so a copy carries the stale,
			// compiling and predicted-signature flags across. Equals ignores these flags.
			return new CompileCacheEntry(compileState, allDependencies, builtPackageToken, revisionId)
			{
				IsStale = IsStale,
				HasStaleDependency = HasStaleDependency,
				IsBeingCompiled = IsBeingCompiled,
				HasPredictedSignature = HasPredictedSignature
			};
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CompileCacheEntry()
			: this(CompileState.None, Enumerable.Empty<DfirDependencyEntry>(), default(BuiltPackageToken), default(SemanticRevisionId))
		{
		}

		/// <summary>
		/// Compile state (e.g., success, failure).
		/// </summary>
		public CompileState CompileState { get; }

		/// <summary>
		/// The dependencies of this cache entry.
		/// </summary>
		public IEnumerable<DfirDependency> Dependencies { get; }

		/// <summary>
		/// The dependencies of this cache entry, with associated metadata.
		/// </summary>
		public IEnumerable<DfirDependencyEntry> DependencyEntries { get; }

		/// <summary>
		/// Gets a token to access the code in the package.
		/// </summary>
		public BuiltPackageToken BuiltPackageToken { get; }

		/// <summary>
		/// The revision ID of the DFIR at the time of the entry.
		/// </summary>
		public SemanticRevisionId SemanticRevisionId { get; }

		/// <summary>
		/// Returns true if the cache entry either has a stale dependency or has a predicted signature.
		/// </summary>
		public bool HasStaleDependencyOrPredictedSignature => HasStaleDependency || HasPredictedSignature;

		/// <summary>
		/// Whether this entry has a stale direct or indirect dependency.
		/// </summary>
		public bool HasStaleDependency { get; internal set; }

		/// <summary>
		/// Whether this entry itself is stale.
		/// </summary>
		public bool IsStale { get; internal set; }

		/// <summary>
		/// Returns true if the node is stale or has a stale dependency.
		/// </summary>
		public bool HasOrIsStale => HasStaleDependencyOrPredictedSignature || IsStale;

		/// <summary>
		/// Whether the node is being compiled
		/// </summary>
		public bool IsBeingCompiled { get; internal set; }

		/// <summary>
		/// Whether this entry has a predicted signature.
		/// </summary>
		public bool HasPredictedSignature { get; internal set; }

		/// <summary>
		/// Determines whether this compile cache entry equals another one.
		/// </summary>
		/// <returns>Returns whether compile cache entries are the same.</returns>
		public bool Equals(CompileCacheEntry other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Dependency entries are compared without regard to order. The flags take no part in
			// equality.
			return CompileState == other.CompileState
				   && EnumerablesAreEqual(DependencyEntries, other.DependencyEntries)
				   && BuiltPackageToken.Equals(other.BuiltPackageToken)
				   && SemanticRevisionId.Equals(other.SemanticRevisionId);
		}

		private static bool EnumerablesAreEqual<T>(IEnumerable<T> thisEnumerable, IEnumerable<T> otherEnumerable)
		{
			if (ReferenceEquals(thisEnumerable, otherEnumerable))
			{
				return true;
			}

			if (thisEnumerable == null || otherEnumerable == null)
			{
				return false;
			}

			return thisEnumerable.UnorderedEquals(otherEnumerable);
		}

		/// <summary>
		/// Overridden Equals() method for compile cache entries.
		/// </summary>
		/// <returns>Returns whether compile cache entries are the same.</returns>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			return obj is CompileCacheEntry && Equals((CompileCacheEntry) obj);
		}

		/// <summary>
		/// Overridden GetHashCode() method for compile cache entries.
		/// </summary>
		/// <returns>Returns the hash code of the compile cache entry.</returns>
		public override int GetHashCode()
		{
			// The dependency entries are folded into the hash with CompileState as the seed, and
			// the order in which they are combined depends on HashCodeHelper.
			return
				HashCodeHelper.CombineHashCodes(
					HashCodeHelper.CombineHashCodes(
						HashCodeHelper.CombineHashCodes<DfirDependencyEntry>((int)CompileState, DependencyEntries),
						BuiltPackageToken.GetHashCode()),
					SemanticRevisionId.GetHashCode());
		}

		/// <summary>
		/// Define equality for the equality operator
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <returns></returns>
		public static bool operator ==(CompileCacheEntry left, CompileCacheEntry right)
		{
			// This calls the static object.Equals, which handles null on either side before it
			// calls the instance Equals.
			return Equals(left, right);
		}

		/// <summary>
		/// Define inequality for the inequality operator
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <returns></returns>
		public static bool operator !=(CompileCacheEntry left, CompileCacheEntry right)
		{
			return !Equals(left, right);
		}

		private int TotalDependenciesForDebug => Dependencies.Count();
	}
}
