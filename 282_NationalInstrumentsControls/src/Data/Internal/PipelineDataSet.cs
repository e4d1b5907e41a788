using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data.Internal
{
	/// <summary>
	/// Used internally by the <see cref="PipelineExecutor"/>.  Represents a set of input and output data that is scoped
	/// to a single stream of data being processed.  A subset of this data set can be obtained independently of other
	/// data sets.  Retrieving part of an input as another input does not create any additional resources to dispose
	/// of, rather it is simply a token that refers to a part of the same underlying data set.
	/// </summary>
	internal struct PipelineDataSet
	{
		#region Construction

		/// <summary>
		/// Creates a new <see cref="PipelineDataSet"/> based on a reference type state object.
		/// </summary>
		internal PipelineDataSet(PipelineExecutor.DataSetState state)
			: this(state, PipelineExecutor.SubsetToken.None)
		{
		}

		/// <summary>
		/// Creates a new <see cref="PipelineDataSet"/> based on a reference type state object and a subset token.
		/// </summary>
		private PipelineDataSet(PipelineExecutor.DataSetState state, PipelineExecutor.SubsetToken subset)
		{
			_state = state;
			_subset = subset;
		}

		#endregion

		#region Visitor

		/// <summary>
		/// Used to peek at inputs in a data set, but not extract them.
		/// </summary>
		/// <typeparam name="TInput">Indicates the type of object to cast the input to.</typeparam>
		/// <typeparam name="TState">Indicates the return value for the entire peek operation.</typeparam>
		/// <param name="value">Indicates the next input in the data set.</param>
		/// <param name="state">Indicates the state values that are passed from invocation to invocation.</param>
		/// <returns><lang langref="true"/> to continue visiting; otherwise <lang langref="false"/> if visiting is done.</returns>
		public delegate bool Visitor<in TInput, TState>(TInput value, ref TState state);

		#endregion

		#region Logging

		private void LogStep(IPipelineStep step, int indentSize, string prefix)
		{
			// Two spaces per nesting level, so begin and end lines of the same step align in the
			// log.
			string stepIndent = new string(' ', 2 * indentSize);
			Log.Verbose("Pipeline.Invoke", "[{0} \"{1}\"] {2}{3}", Id, Tag, stepIndent + prefix, step);
		}

		internal void LogInvoke(IPipelineStep step, bool begin)
		{
			string beginPrefix = begin ? "◸ " : "◺ ";
			// Post-increment on begin and pre-decrement on end give a matching begin/end pair the
			// same indent. Begin at level 0 logs at 0 and moves to 1; the matching end drops back
			// to 0 and logs at 0. Unmatched begin/end calls leave later lines shifted.
			int indentSize = begin ? _logIndent.Value++ : --_logIndent.Value;
			LogStep(step, indentSize, beginPrefix);
		}

		internal void LogSkip(IPipelineStep step)
		{
			// A skipped step does not nest, so it logs at the current level without changing it.
			LogStep(step, _logIndent.Value, "□ Skipping ");
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the id of the data set. This value may be used when building diagnostics to trace the data set through
		/// the system.
		/// </summary>
		public ulong Id => State.Id;

		/// <summary>
		/// <see cref="object"/> used to identify this data set during debugging session. For example, the tag can be
		/// set to the name of the method that created this data set for easier debugging of pipelines.
		/// </summary>
		public object Tag => State.Tag;

		/// <summary>
		/// Gets whether this is a subset of a larger <see cref="PipelineDataSet"/>.
		/// </summary>
		public bool IsSubset => _subset.IsSubset;

		/// <summary>
		/// Gets whether this instance has been disposed.
		/// </summary>
		public bool IsDisposed => State.IsDisposed;

		/// <summary>
		/// Gets whether <see cref="InputCount"/> is zero.
		/// </summary>
		public bool IsComplete => State.IsComplete(_subset);

		/// <summary>
		/// The number of inputs currently available in this data set.  This value is equal to the number of inputs in
		/// the data set plus the number of pass-through outputs. A non-zero value indicates that at least one input
		/// exists in this data set after all outputs have been published.  A zero value indicates that all inputs in
		/// this data set have been processed and only outputs remain.
		/// </summary>
		public int InputCount => State.GetInputCount(_subset);

		/// <summary>
		/// The number of outputs currently available in this data set.  This value is equal to the number of published
		/// outputs plus the number of pass-through outputs.  An output is considered pass-through if its value should be
		/// equal to the input at the same index.  Published and pass-through outputs are stored in the same
		/// <i>output</i> list and are sorted by index.  Published outputs, when extracted, effectively pass through
		/// outputs by decrementing the number of pass-through outputs published.  Pass-through outputs can only be
		/// converted to published outputs by extracting all inputs.
		/// </summary>
		public int OutputCount => State.GetOutputCount(_subset);

		#endregion

		#region Methods

		/// <summary>
		/// Retrieves a value for a specific input and marks the data set such that the next value is returned when this
		/// method is called again with the same index.  Once all inputs have been retrieved using this method, the data
		/// set becomes a data subset, by reference, which contains the same array of data values.
		/// </summary>
		/// <param name="inputIndex">
		/// Indicates the index of the input to retrieve.  This index is relative to the current extraction point, which
		/// is zero in situations where only <see cref="Extract(int)"/> is used and greater than zero for successive
		/// calls once the data set becomes subsets.
		/// </param>
		/// <returns>The next input value.</returns>
		/// <remarks>
		/// Like its name suggests, this method can only be called if <see cref="InputCount"/> is greater than zero.
		/// </remarks>
		[DebuggerHidden]
		public object Extract(int inputIndex) => State.Extract(_subset, inputIndex);

		/// <summary>
		/// Begins an extraction sequence that is relative to the extraction point established by this subset at the time
		/// of the call.  In this way, related data pipelines can all extract from the data set without interfering with
		/// each other or causing the user to shift the extraction point.
		/// </summary>
		/// <returns>Returns an <see cref="IDisposable"/> to use to reset the extraction point.</returns>
		[DebuggerHidden]
		public IDisposable BeginExtractSubsetSequence() => State.BeginExtractSubsetSequence(_subset);

		/// <summary>
		/// Takes as many of the next inputs as are required for the specified contract, returning null if there are not
		/// enough unextracted inputs available.
		/// </summary>
		/// <param name="contract">The next contract that should be extracted from this data set.</param>
		/// <returns>The subset for the contract if succeeded; otherwise, <lang langref="null"/>.</returns>
		public PipelineDataSet? ExtractSubset(PipelineContractCollection contract)
		{
			// A token that is not a subset means too few unextracted inputs were left for the
			// contract. That is reported as null rather than as an exception.
			PipelineExecutor.SubsetToken subset = State.ExtractSubset(_subset, contract);
			return subset.IsSubset
				? new PipelineDataSet(State, subset)
				: default(PipelineDataSet?);
		}

		/// <summary>
		/// Extracts the remaining data of this data set for asynchronous processing, returning a new data set that
		/// holds it.
		/// </summary>
		/// <param name="resume">Receives the action to call to resume processing.</param>
		[DebuggerHidden]
		public PipelineDataSet ExtractAsynchronously(out Action resume) => new PipelineDataSet(State.ExtractAsynchronously(_subset, out resume));

		/// <summary>
		/// Publishes an output value as part of the processing step and assigns it to the output location specified by
		/// the zero-based index.
		/// </summary>
		/// <param name="outputIndex">The zero-based index that designates the output position.</param>
		/// <param name="value">The value to publish to the output location.</param>
		[DebuggerHidden]
		public void Publish(int outputIndex, object value)
		{
			// Which output slot the index names depends on the subset token, so the same index can
			// land in different places for different subsets.
			State.Publish(_subset, outputIndex, value);
		}

		/// <summary>
		/// Passes an input unchanged to the outputs of the subset at the specified zero-based index.
		/// </summary>
		/// <remarks>
		/// Be sure to extract all other outputs into this subset prior to calling this method. If other inputs are
		/// extracted after this method is called, the input-to-output assocation will be broken and outputs will likely
		/// get overwritten.
		/// </remarks>
		/// <param name="index">The zero-based index of the input/output to pass through.</param>
		[DebuggerHidden]
		public void PassThru(int index) => State.PassThru(_subset, index);

		/// <summary>
		/// Peeks at the inputs in the data set, starting with the next unextracted input and continuing until all inputs
		/// have been visited or false is returned from a visit to a data value, without affecting overall input count or
		/// the state of inputs in the data set.  Care must be taken when using this method in an asynchronous overlapped
		/// environment and peeking must only be done at certain points according to the way the pipeline processes
		/// sequences.
		/// </summary>
		/// <typeparam name="TInput">Indicates the input type of the value to peek.</typeparam>
		/// <typeparam name="TState">Indicates the state type to carry between and return from invocations.</typeparam>
		/// <param name="initialState">The initial return state of the whole peek operation.</param>
		/// <param name="visitor">The visitor delegate for each input.</param>
		/// <returns>The last returned state value signaling the end of the visiting, otherwise the initial state.</returns>
		[DebuggerHidden]
		public TState Peek<TInput, TState>(TState initialState, Visitor<TInput, TState> visitor)
			=> State.Peek(_subset, initialState, visitor);

		/// <summary>
		/// Retrieves unextracted input data and removes it from the data set, replacing each value with the value
		/// specified.
		/// </summary>
		/// <param name="value">The value to assign to unextracted input values.</param>
		[DebuggerHidden]
		public IEnumerable<object> Abandon(object value) => State.Abandon(_subset, value);

		/// <inheritdoc />
		public override string ToString()
		{
			// A complete data set shows no counts, since no inputs remain.
			string state = IsComplete
				? "Complete"
				: "Input={0}, Output={1}".FormatWithCurrentCulture(InputCount, OutputCount);
			return "{0}[#{1}]: {2}".FormatWithCurrentCulture(GetType().GetDisplayName(), Id, state);
		}

		#endregion

		#region State

		/// <summary>
		/// The reference type data set that is currently in use by the pipeline.
		/// </summary>
		private PipelineExecutor.DataSetState State => _state ?? PipelineExecutor.DataSetState.Empty;

		/// <summary>
		/// The reference type state shared by this data set and all of its subsets.
		/// </summary>
		private readonly PipelineExecutor.DataSetState _state;

		/// <summary>
		/// The subset token to use with all method calls on the current subset.
		/// </summary>
		private readonly PipelineExecutor.SubsetToken _subset;

		/// <summary>
		/// The indent level for logging.
		/// </summary>
		/// <remarks>
		/// Helps show nesting of presentation and validation subsets in the log.
		/// </remarks>
		private static readonly ThreadLocal<int> _logIndent = new ThreadLocal<int>();

		#endregion
	}
}
