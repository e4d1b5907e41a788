using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using IStatus = NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis.IStatus;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
	/// <summary>
	/// Holds the outcome of the consistency and deadlock analysis for a diagram.
	/// </summary>
	internal class ModelValidityResult<TActor, TChannel> : IModelValidityResult<TActor, TChannel>, IStatus
	{
		#region Constructors

		/// <summary>
		/// Stores the given collections as they are, without copying, so later changes to them show
		/// through this result.
		/// </summary>
		public ModelValidityResult(bool isConsistent, bool isDeadlockFree,
			IList<IDictionary<TActor, int>> repetitionsVectors, ISet<TChannel> deadlockCycle,
			IList<TChannel> inconsistentExample, IDictionary<TChannel, int> fixedCreditAmounts)
		{
			IsConsistent = isConsistent;
			IsDeadlockFree = isDeadlockFree;
			FixedCreditAmounts = fixedCreditAmounts;
			RepetitionsVectors = repetitionsVectors;
			DeadlockCycle = deadlockCycle;
			InconsistentExample = inconsistentExample;
		}

		public ModelValidityResult(bool isConsistent, bool isDeadlockFree,
			IList<IDictionary<TActor, int>> repetitionsVectors, ISet<TChannel> deadlockCycle)
			: this(isConsistent, isDeadlockFree, repetitionsVectors,
				deadlockCycle, new List<TChannel>(), new Dictionary<TChannel, int>())
		{
		}

		/// <summary>
		/// Inconsistent and not deadlock-free, so a default result reports IsEmpty and an
		/// Inconsistent ValidityStatus, with every collection empty.
		/// </summary>
		public ModelValidityResult()
			: this(false, false, new List<IDictionary<TActor, int>>(), new HashSet<TChannel>())
		{
		}

		#endregion

		#region Implementation of IModelValidityResult

		public ModelValidityStatus ValidityStatus
		{
			get
			{
				// Inconsistency takes precedence. A graph that is both inconsistent and not
				// deadlock-free reports Inconsistent, and Deadlock is reported only for a
				// consistent graph.
				if (!IsConsistent || !IsDeadlockFree)
				{
					if (IsConsistent && !IsDeadlockFree)
					{
						return ModelValidityStatus.Deadlock;
					}
					return ModelValidityStatus.Inconsistent;
				}
				return ModelValidityStatus.Valid;
			}
		}

		public bool IsConsistent { get; private set; }

		public bool IsDeadlockFree { get; private set; }

		public bool IsValid
		{
			get { return IsConsistent && IsDeadlockFree; }
		}

		public bool IsEmpty
		{
			// Also true for any result built with both flags false, not only for the default
			// constructor.
			get { return !IsConsistent && !IsDeadlockFree; }
		}

		/// <summary>
		/// Gets, when consistent, the repetition vector -- the repetition count of each actor.
		/// </summary>
		public IList<IDictionary<TActor, int>> RepetitionsVectors { get; private set; }

		/// <summary>
		/// Gets, when deadlock is detected, an example of a cycle (represented as a set of 
		/// of channels) that may cause the deadlock.
		/// </summary>
		public ISet<TChannel> DeadlockCycle { get; private set; }

		/// <summary>
		/// Gets an example of a cycle (represented as a list of channels) that cause the inconsistency.
		/// </summary>
		public IList<TChannel> InconsistentExample { get; private set; }

		/// <summary>
		/// Gets a dictionary which contains a mapping from a channel to its minimal buffer sizes
		/// where the key is the channel and the value is the buffer size.
		/// The size is its minimal size, so the number of data stored must be 
		/// at least this number, in order to make the process deadlock-free.
		/// </summary>
		public IDictionary<TChannel, int> FixedCreditAmounts { get; private set; }

		#endregion

		#region Implementation of IStatus

		public int ErrorCode
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public bool HasError()
		{
			throw new NotSupportedException();
		}

		public Exception InternalException()
		{
			throw new NotSupportedException();
		}

		public string Message()
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
