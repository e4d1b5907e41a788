using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using JetBrains.Annotations;

namespace NationalInstruments.Controls.Data.Internal
{
	/// <summary>
	/// Represents a collection of <see cref="PipelineContract"/>s used internally by <see cref="PipelineExecutor"/>.
	/// </summary>
	internal sealed class PipelineContractCollection : IEnumerable<PipelineContract>
	{
		#region Singleton Contracts

		/// <summary>
		/// Every step that takes one input and yields one output can share this instance; it holds
		/// no array and has a maximum of one.
		/// </summary>
		[SuppressMessage(
			"Microsoft.Design",
			"CA1720:Identifier 'Single' contains type name",
			Justification = "Not related to System.Single.")]
		public static readonly PipelineContractCollection Single = ForSingleContract(new PipelineContract(1, 1));

		#endregion

		#region Factory Methods for Single and Composite Contract Collections

		/// <summary>
		/// Creates a contract collection for a step with a single contract.
		/// </summary>
		public static PipelineContractCollection ForSingleContract(PipelineContract contract, bool alwaysExtract = false)
		{
			// A single step needs room for whichever is larger, its inputs or its outputs. For a
			// (2, 3) contract that is 3 concurrent data sets.
			int maximumCount = Math.Max(contract.InputCount, contract.OutputCount);
			return new PipelineContractCollection(null, contract, maximumCount, alwaysExtract);
		}

		/// <summary>
		/// Creates a contract collection for a sequence of steps.
		/// </summary>
		/// <param name="sequenceContracts">Contract collections for the steps in the sequence.</param>
		public static PipelineContractCollection ForSequence(IEnumerable<PipelineContractCollection> sequenceContracts)
		{
			// Reuses the list when the caller passed one, so the sequence is walked only once. An
			// empty sequence fails at the first index access below.
			IList<PipelineContractCollection> contracts = sequenceContracts as IList<PipelineContractCollection> ?? sequenceContracts?.ToList();
			if (contracts.Count == 1)
			{
				// This is just an optimization to reduce allocations in degenerate cases.
				return contracts[0];
			}

			// Steps in a sequence run one after another, so the footprint is the largest single
			// step, not the sum. Maximums 2, 5 and 3 give 5.
			int maximumCount = 0;
			bool alwaysExtract = false;
			foreach (PipelineContractCollection contract in contracts)
			{
				MathUtility.UseIfLarger(contract.MaximumCount, ref maximumCount);
				// If any step needs synchronous extraction, the combined step needs it too.
				alwaysExtract |= contract.AlwaysExtract;
			}

			PipelineContractCollection firstContract = contracts[0];
			PipelineContractCollection lastContract = contracts[contracts.Count - 1];
			// A sequence consumes what its first step takes and produces what its last step
			// yields. Steps (2, 1), (1, 4) give (2, 4).
			var overallContract = new PipelineContract(firstContract.Summary.InputCount, lastContract.Summary.OutputCount);

			// We don't need to track all the contracts. Just keeping the overall contract is sufficient.
			return new PipelineContractCollection(null, overallContract, maximumCount, alwaysExtract);
		}

		/// <summary>
		/// Creates a contract collection for a group of steps.
		/// </summary>
		/// <param name="groupContracts">Contract collections for the steps in the group.</param>
		public static PipelineContractCollection ForGroup(IEnumerable<PipelineContractCollection> groupContracts)
		{
			// Same materialisation as in ForSequence, because the list is walked twice below. An
			// empty group yields an empty collection with a (0, 0) summary.
			IList<PipelineContractCollection> contracts = groupContracts as IList<PipelineContractCollection> ?? groupContracts?.ToList();
			if (contracts.Count == 1)
			{
				// This is just an optimization to reduce allocations in degenerate cases.
				return contracts[0];
			}

			int totalCount = 0;
			bool alwaysExtract = false;
			foreach (PipelineContractCollection contract in contracts)
			{
				// The array must hold one entry per concrete contract of every member, so nested
				// groups are flattened into it.
				totalCount += contract.Count;
				alwaysExtract |= contract.AlwaysExtract;
			}

			int index = 0;
			var concreteContracts = new PipelineContract[totalCount];

			// We can't just keep a maximum. It's possible we have, for example, two contract collections, with maximums
			// of one and three items, but with the same total input/output footprint. In that case, the summary must
			// either be (0, 4) or (4, 0), but the maximum would only be 3, which would be wrong.
			int maximumCount = 0;
			int inputCount = 0;
			int outputCount = 0;
			foreach (PipelineContractCollection contract in contracts)
			{
				// This also increments the index.
				index = contract.CopyContractsTo(concreteContracts, index);

				// Group members run side by side, so their footprints add up. Members with
				// maximums 1 and 3 give 4.
				maximumCount += contract.MaximumCount;
				// Inputs and outputs also add. Members (1, 2) and (3, 0) give a summary of (4, 2).
				inputCount += contract.Summary.InputCount;
				outputCount += contract.Summary.OutputCount;
			}

			var overallContract = new PipelineContract(inputCount, outputCount);
			return new PipelineContractCollection(concreteContracts, overallContract, maximumCount, alwaysExtract);
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Creates a new <see cref="PipelineContractCollection"/>.
		/// </summary>
		/// <param name="contracts">The set of concrete contracts.</param>
		/// <param name="summary">The summary <see cref="PipelineContract"/>.</param>
		/// <param name="maximumCount">The maximum number of concurrent <see cref="PipelineDataSet"/> instances.</param>
		/// <param name="alwaysExtract">
		/// Whether execution of the corresponding pipeline step must always synchronously extract from its
		/// <see cref="PipelineDataSet"/> input. Setting this flag to <lang langref="true"/> may prevent
		/// parallel IO, and adversely impact performance.
		/// </param>
		private PipelineContractCollection(
			PipelineContract[] contracts,
			PipelineContract summary,
			int maximumCount,
			bool alwaysExtract)
		{
			// A null array means the collection holds only Summary, which Count and the indexer
			// treat as the single entry.
			_contracts = contracts;
			Summary = summary;
			MaximumCount = maximumCount;
			AlwaysExtract = alwaysExtract;
		}

		#endregion

		#region Interface

		/// <summary>
		/// The maximum number of concurrent <see cref="PipelineDataSet"/> instances.
		/// </summary>
		public int MaximumCount { get; }

		/// <summary>
		/// The combined <see cref="PipelineContract"/>.
		/// </summary>
		public PipelineContract Summary { get; }

		/// <summary>
		/// Gets the number of <see cref="PipelineContract"/> instances in the collection.
		/// </summary>
		public int Count => _contracts?.Length ?? 1;

		/// <summary>
		/// Gets the concrete <see cref="PipelineContract"/> at a specific index.
		/// </summary>
		public PipelineContract this[int index]
		{
			get
			{
				// The cast to uint makes a negative index wrap to a large value, so one comparison
				// rejects both negative and too-large indexes.
				if (unchecked((uint) index) >= Count)
				{
					throw ExceptionBuilderBase.IndexOutOfRange();
				}

				// With no array, index zero is the only valid index and yields Summary.
				return _contracts?[index] ?? Summary;
			}
		}

		/// <summary>
		/// Gets whether execution of the corresponding pipeline step must always synchronously extract from its
		/// <see cref="PipelineDataSet"/> input. Setting this flag to <lang langref="true"/> may prevent
		/// parallel IO, and adversely impact performance.
		/// </summary>
		public bool AlwaysExtract { get; }

		/// <summary>
		/// Enumerates the collection of contracts.
		/// </summary>
		public IEnumerator<PipelineContract> GetEnumerator()
		{
			for (var index = 0; index < Count; index++)
			{
				yield return this[index];
			}
		}

		/// <inheritdoc />
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		/// <inheritdoc />
		public override string ToString()
		{
			// A null argument formats as empty text, so the suffix appears only when the flag is
			// set.
			string alwaysExtractString = AlwaysExtract ? ", AlwaysExtract" : null;
			return "{0}: Count={1}, {2}, Maximum={3}{4}".FormatWithCurrentCulture(GetType().GetDisplayName(), Count, Summary, MaximumCount, alwaysExtractString);
		}

		#region Concrete Pipeline Building

		/// <summary>
		/// Copies contracts to a contract array.
		/// </summary>
		/// <param name="contracts">The array to copy to.</param>
		/// <param name="offset">The index in the array to start copying from.</param>
		/// <returns>The index to start from on the next copy operation.</returns>
		private int CopyContractsTo(PipelineContract[] contracts, int offset)
		{
			int count;
			if (_contracts == null)
			{
				count = 1;
				// A collection without an array still contributes exactly one slot, its summary,
				// keeping Count and the copied length in step.
				contracts[offset] = Summary;
			}
			else
			{
				count = _contracts.Length;
				Array.Copy(_contracts, 0, contracts, offset, count);
			}

			// The caller feeds this back in as the next offset; the target array must already be
			// sized for every copy.
			return offset + count;
		}

		#endregion

		#endregion

		[CanBeNull] // For the case when the collection only has one contract, and therefore doesn't use the array.
		private readonly PipelineContract[] _contracts;
	}
}
