using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Represents a complete action with zero or more required + optional steps, followed by a result.
	/// </summary>
	/// <typeparam name="T">Action result type.</typeparam>
	public abstract class CompositeAction<T>
	{
		/// <summary>
		/// Filled on the first read of Actions and then kept, so the step indexes stay tied to a
		/// single list.
		/// </summary>
		private List<CompositeActionStep> _rawActions;
		/// <summary>
		/// Number of steps that have run, which is also the index of the only step allowed to run
		/// next.
		/// </summary>
		private int _actionState;

		/// <summary>
		/// Gets wrapped actions monitoring forward progress.
		/// </summary>
		public IEnumerable<CompositeActionStep> Actions
		{
			get
			{
				if (_rawActions == null)
				{
					_rawActions = RawActions.ToList();
				}

				// Each of the actions will call through to the RawActionWrapper method which ensures sequence
				return _rawActions.Zip(Enumerable.Range(0, _rawActions.Count), (x, y) => new CompositeActionStep(x.Description, () => RawActionWrapper(x, y)));
			}
		}

		/// <summary>
		/// Gets composite action result.
		/// </summary>
		public T Result
		{
			get
			{
				// The result can be read only after every step has run; with zero steps, it can be
				// read as soon as Actions has been read once.
				if (_rawActions == null || _actionState != _rawActions.Count)
				{
					throw new InvalidOperationException("Invalid result query.");
				}

				return RawResult;
			}
		}

		/// <summary>
		/// Gets actions.
		/// </summary>
		protected abstract IEnumerable<CompositeActionStep> RawActions
		{
			get;
		}

		/// <summary>
		/// Gets result.
		/// </summary>
		protected abstract T RawResult
		{
			get;
		}

		private void RawActionWrapper(CompositeActionStep action, int index)
		{
			if (_actionState != index)
			{
				throw new InvalidOperationException("Out of sequence action call.");
			}

			// The counter goes up only when the step returns normally, so a step that throws can
			// be run again.
			action.Action();
			_actionState++;
		}
	}
}
