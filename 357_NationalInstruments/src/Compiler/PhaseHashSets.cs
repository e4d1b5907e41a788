using System;
using System.Collections.Generic;

using System.Diagnostics;

using System.Linq;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// A strongly-typed collection that produces <see cref="IEnumerable{T}"/> of compile stages or compile phases through which the tuple contents of a hash set of type HashSet{T} have been served.
	/// </summary>
	/// <typeparam name="T">The type of the hash set that can flow through service bucket</typeparam>
	[DebuggerDisplay("SemanticAnalysisBucket Count = {SemanticAnalysisBucketCount}, ToTargetDfirBucket Count = {ToTargetDfirBucketCount}, TargetCompileBucket Count = {TargetCompileBucketCount}")]
	public class PhaseHashSets<T>
	{
		/// <summary>
		/// Buckets start null and a HashSet is only allocated on the first Add for a phase, so
		/// phases that never receive items cost nothing; every reader must treat a null bucket as
		/// empty.
		/// </summary>
		private readonly PhaseBuckets<HashSet<T>> _phaseBuckets = new PhaseBuckets<HashSet<T>>(null, null, null);

		/// <summary>
		/// Create an empty PhaseHashSets collection
		/// </summary>
		public PhaseHashSets()
		{
		}
		
		/// <summary>
		/// Create a PhaseHashSets collection for specified CompilePhases
		/// </summary>
		/// <param name="semanticAnalysisItems"></param>
		/// <param name="toTargetDfirItems"></param>
		/// <param name="targetCompileItems"></param>
		public PhaseHashSets(IEnumerable<T> semanticAnalysisItems, IEnumerable<T> toTargetDfirItems, IEnumerable<T> targetCompileItems)
		{
			// Each phase is filled through AddRange, so a null sequence for any phase leaves that
			// bucket unallocated rather than failing, as ToSafeEnumerable is applied to it.
			AddRange(CompilePhase.SemanticAnalysis, semanticAnalysisItems);
			AddRange(CompilePhase.ToTargetDfir, toTargetDfirItems);
			AddRange(CompilePhase.TargetCompile, targetCompileItems);
		}

		/// <summary>
		/// Returns the enumerable collection for the corresponding phase in this PhaseHashSets instance.
		/// This indexer is read-only.
		/// </summary>
		/// <param name="compilePhase">The phase to lookup in the dictionary</param>
		/// <returns>Hashset instance corresponding to the phase</returns>
		public IEnumerable<T> this[CompilePhase compilePhase]
		{
			get
			{
				// A phase that never had an item added has no set yet; return an empty sequence
				// instead of null so callers can enumerate without checking.
				var phaseSet = _phaseBuckets[compilePhase];
				return phaseSet == null ? Enumerable.Empty<T>() : phaseSet.AsEnumerable();
			}
		}
		
		/// <summary>
		/// Adds an item to the <see cref="HashSet{T}"/>.
		/// </summary>
		/// <param name="compilePhase"></param>
		/// <param name="itemToAdd">The object to add to the set</param>
		/// <returns>true if the element is added to the <see cref="HashSet{T}"/> object; false if the element is already present. </returns>
		public bool Add(CompilePhase compilePhase, T itemToAdd)
		{
			// Lazily create the set for this phase the first time an item is added to it.
			var phaseSet = _phaseBuckets[compilePhase];
			if (phaseSet == null)
			{
				phaseSet = new HashSet<T>();
				_phaseBuckets[compilePhase] = phaseSet;
			}
			// HashSet semantics: adding a duplicate returns false and leaves the set unchanged.
			return phaseSet.Add(itemToAdd);
		}
		
		/// <summary>
		/// Adds the specified items to this <see cref="PhaseHashSets{T}"/>.
		/// </summary>
		/// <param name="compilePhase"></param>
		/// <param name="itemsToAdd"></param>
		public void AddRange(CompilePhase compilePhase, IEnumerable<T> itemsToAdd)
		{
			// ToSafeEnumerable lets a null itemsToAdd act as an empty sequence, which the
			// constructor relies on for phases given no items.
			foreach (T item in itemsToAdd.ToSafeEnumerable())
			{
				Add(compilePhase, item);
			}
		}
		
		/// <summary>
		/// Removes the specified element from a <see cref="HashSet{T}"/>.
		/// </summary>
		/// <param name="compilePhase"></param>
		/// <param name="item">The element to remove.</param>
		/// <returns>true if the element is successfully removed; otherwise, false.</returns>
		public bool Remove(CompilePhase compilePhase, T item)
		{
			var phaseSet = _phaseBuckets[compilePhase];
			// Short-circuits on an unallocated bucket so removing from a phase that never had
			// items returns false without allocating.
			return phaseSet != null && phaseSet.Remove(item);
		}

		/// <summary>
		/// Contains checks if item exists in the hash set for the specified phase
		/// </summary>
		/// <param name="compilePhase"></param>
		/// <param name="item">The element to check for.</param>
		/// <returns>True if item exists in hash set, false otherwise</returns>
		public bool Contains(CompilePhase compilePhase, T item)
		{
			var phaseSet = _phaseBuckets[compilePhase];
			return phaseSet != null && phaseSet.Contains(item);
		}
		
		/// <summary>
		/// Determines whether any element of a sequence for the specified phase satisfies a condition.
		/// </summary>
		/// <param name="compilePhase"></param>
		/// <param name="predicate">A function to test each element for a condition.</param>
		/// <returns></returns>
		public bool Any(CompilePhase compilePhase, Func<T, bool> predicate)
		{
			var phaseSet = _phaseBuckets[compilePhase];
			return phaseSet != null && phaseSet.Any(predicate);
		}

		/// <summary>
		/// Determines whether any element of sequences of earlier phases, starting from the first compile phase
		/// SemanticAnalysis to the parameter phase compilePhase satisfies a condition.
		/// Note: that this function is not well defined when compilePhase is SemanticAnalysis
		/// In that case, it always return false.
		/// </summary>
		/// <param name="compilePhase"></param>
		/// <param name="predicate"></param>
		/// <returns></returns>
		public bool EarlierPhaseAny(CompilePhase compilePhase, Func<T, bool> predicate)
		{
			// Phase order is SemanticAnalysis, then ToTargetDfir, then TargetCompile; only phases
			// strictly before the argument are searched, so SemanticAnalysis and any unknown value
			// give false.
			switch (compilePhase)
			{
				case CompilePhase.ToTargetDfir:
					return Any(CompilePhase.SemanticAnalysis, predicate);
				case CompilePhase.TargetCompile:
					return Any(CompilePhase.SemanticAnalysis, predicate) || Any(CompilePhase.ToTargetDfir, predicate);
                 default:
					return false;
			}
		}

		/// <summary>
		/// Gets the concatenated enumeration of the buckets through the specified phase.
		/// </summary>
		/// <param name="phase">Indicates last phase to serve tuple contents</param>
		/// <returns>Concatenated enumeration of hash sets that have been fed through the specified phase.</returns>
		public IEnumerable<T> ItemsThroughPhase(CompilePhase phase)
		{
			// Unlike EarlierPhaseAny, the result includes the given phase itself, e.g.
			// ToTargetDfir yields SemanticAnalysis items followed by ToTargetDfir items.
			switch (phase)
			{
				case CompilePhase.SemanticAnalysis:
					return this[CompilePhase.SemanticAnalysis];
				case CompilePhase.ToTargetDfir:
					return this[CompilePhase.SemanticAnalysis].Concat(this[CompilePhase.ToTargetDfir]);
				case CompilePhase.TargetCompile:
					return
						this[CompilePhase.SemanticAnalysis].Concat(this[CompilePhase.ToTargetDfir])
							.Concat(this[CompilePhase.TargetCompile]);
				default:
					// Only the three known phases are accepted; any other value throws instead of
					// returning an empty sequence.
					throw new ArgumentException("Invalid phase, phase");
			}
		}

		/// <summary>
		/// Determines whether any element of sequences of later phases, starting from the last compile phase
		/// TargetCompile to the parameter phase compilePhase satisfies a condition.
		/// Note: that this function is not well defined when compilePhase is TargetCompile
		/// In that case, it always return false.
		/// </summary>
		/// <param name="compilePhase"></param>
		/// <param name="predicate"></param>
		/// <returns></returns>
		public bool LaterPhaseAny(CompilePhase compilePhase, Func<T, bool> predicate)
		{
			// Mirror of EarlierPhaseAny: only phases strictly after the argument are searched, so
			// TargetCompile and unknown values give false.
			switch (compilePhase)
			{
				case CompilePhase.SemanticAnalysis:
					return Any(CompilePhase.ToTargetDfir, predicate) || Any(CompilePhase.TargetCompile, predicate);
				case CompilePhase.ToTargetDfir:
					return Any(CompilePhase.TargetCompile, predicate);
				default:
					return false;
			}
		}

		/// <summary>
		/// Clear the hash set for a specific compile phase
		/// </summary>
		/// <param name="compilePhase"></param>
		public void ClearPhase(CompilePhase compilePhase)
		{
			// Clearing keeps the allocated set for reuse; an unallocated bucket stays null.
			var phaseSet = _phaseBuckets[compilePhase];
			//Only clear phaseSet if it isn't null to avoid allocating an new one.
			if (phaseSet != null)
			{
				phaseSet.Clear();
			}
		}

		/// <summary>
		/// Checks whether the queue has any item in it
		/// </summary>
		/// <returns></returns>
		public bool AnyItems()
		{
			return TotalCount > 0;
		}

		/// <summary>
		/// Return an IEnumerable that concatenates all the stages of compilation
		/// </summary>
		/// <returns></returns>
		public IEnumerable<T> AllPhasesAsEnumerable => this[CompilePhase.SemanticAnalysis].Concat(this[CompilePhase.ToTargetDfir]).Concat(this[CompilePhase.TargetCompile]);

		/// <summary>
		/// Finds the first executable phase that contains items
		/// </summary>
		/// <returns>Null if no such compile phase exists, the first compile phase containing items</returns>
		public CompilePhase? FirstCompilePhaseToContainItems()
		{
			// Relies on the enum's declaration order matching phase order, so the earliest
			// non-empty phase is found first.
			foreach (CompilePhase compilePhase in Enum.GetValues(typeof(CompilePhase)))
			{
				if (this[compilePhase].Any())
				{
					return compilePhase;
				}
			}

			// Null means every phase is empty or unallocated.
			return default(CompilePhase?);
		}
		
		/// <summary>
		/// Iterate through all the hashsets and get the count of items in it
		/// </summary>
		public int TotalCount
		{
			get
			{
				// Sets hold no duplicates within a phase, but the same item may sit in several
				// phases and is then counted once per phase.
				return SemanticAnalysisBucketCount + ToTargetDfirBucketCount + TargetCompileBucketCount;
			}
		}

		/// <summary>
		/// Number of items that will be fed in the next invocation of semantic analysis
		/// </summary>
		private int SemanticAnalysisBucketCount
		{
			get
			{
				var phaseSet = _phaseBuckets[CompilePhase.SemanticAnalysis];
				return phaseSet == null ? 0 : phaseSet.Count;
			}
		}

		/// <summary>
		/// Number of items that will be fed in the next invocation of custom compile code
		/// </summary>
		private int ToTargetDfirBucketCount
		{
			get
			{
				var phaseSet = _phaseBuckets[CompilePhase.ToTargetDfir];
				return phaseSet == null ? 0 : phaseSet.Count;
			}
		}

		/// <summary>
		/// Number of items that will shuttle through final stage
		/// </summary>
		private int TargetCompileBucketCount
		{
			get
			{
				var phaseSet = _phaseBuckets[CompilePhase.TargetCompile];
				return phaseSet == null ? 0 : phaseSet.Count;
			}
		}
	}
}
