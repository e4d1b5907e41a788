using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Data.Internal
{
	/// <summary>
	/// Typed helpers over PipelineDataSet. The index-based overloads return the next index, so
	/// successive calls read successive inputs without moving the data set's own extraction point.
	/// </summary>
	internal static class PipelineDataSetExtensions
	{
		#region Overloads for inputs

		/// <summary>
		/// Extracts the next typed value in the data set.
		/// </summary>
		/// <param name="data">
		/// Indicates that data set to extract the value from.  It is assumed that the value at the
		/// current extraction point is of the given type.
		/// </param>
		/// <param name="value">Indicates the value that was extracted.</param>
		/// <typeparam name="T">Indicates the type of the value to extract.</typeparam>
		/// <returns>Returns a extraction point object to use for extracting additional values.</returns>
		/// <remarks>
		/// The extraction point of the original data set does not change.  Multiple pipelines may extract values
		/// independently of one another from a single data set.
		/// </remarks>
		public static Pair<PipelineDataSet, int> Extract<T>(this PipelineDataSet data, out T value)
			=> Extract(data, 0, out value);

		/// <summary>
		/// Extracts the next typed value in the data set starting at the given index in the virtual subset indicated by
		/// this data set instance.
		/// </summary>
		/// <param name="data">
		/// Indicates that data set to extract the value from.  It is assumed that the value at the
		/// current extraction point is of the given type.
		/// </param>
		/// <param name="index">Indicates the index in the data set to extract from.</param>
		/// <param name="value">Indicates the value that was extracted.</param>
		/// <typeparam name="T">Indicates the type of the value to extract.</typeparam>
		/// <returns>Returns a extraction point object to use for extracting additional values.</returns>
		/// <remarks>
		/// The extraction point of the original data set does not change.  Multiple pipelines may extract values
		/// independently of one another from a single data set.
		/// </remarks>
		public static Pair<PipelineDataSet, int> Extract<T>(this PipelineDataSet data, int index, out T value)
			=> Extract<T>(Create.Pair(data, index), out value);

		/// <summary>
		/// Extracts the next typed value in the data set from the given extraction point.
		/// </summary>
		/// <param name="extractionPoint">Indicates the extraction point to use.</param>
		/// <param name="value">Indicates the value that was extracted.</param>
		/// <typeparam name="T">Indicates the type of the value to extract.</typeparam>
		/// <returns>Returns a extraction point object to use for extracting additional values.</returns>
		/// <remarks>
		/// The extraction point of the original data set does not change.  Multiple pipelines may extract values
		/// independently of one another from a single data set.
		/// </remarks>
		public static Pair<PipelineDataSet, int> Extract<T>(
			this Pair<PipelineDataSet, int> extractionPoint,
			out T value)
		{
			PipelineDataSet data = extractionPoint.Item1;
			int inputIndex = extractionPoint.Item2;
			// The cast throws if the input at this index is not a T; a null input fails the cast
			// only when T is a value type.
			value = (T) data.Extract(inputIndex);

			// Returns the following index, so chained calls read inputs 0, 1, 2 and so on.
			return Create.Pair(data, 1 + inputIndex);
		}

		/// <summary>
		/// Gets the all the input as the specified type as an array.
		/// </summary>
		/// <param name="data">The data set to retrieve values from.</param>
		/// <typeparam name="T">The type to which to convert the values to.</typeparam>
		/// <returns>Returns the sequence of input values as an array.</returns>
		public static T[] ExtractAll<T>(this PipelineDataSet data)
			=> ExtractAll<T>(data, -1, default(T));

		/// <summary>
		/// Gets the all the input as the specified type as an array.
		/// </summary>
		/// <param name="data">The data set to retrieve values from.</param>
		/// <param name="extractedValueIndex">The index of a value that has already been extracted.</param>
		/// <param name="extractedValue">The value of the value that has already been extracted.</param>
		/// <typeparam name="T">The type to which to convert the values to.</typeparam>
		/// <returns>Returns the sequence of input values as an array.</returns>
		public static T[] ExtractAll<T>(this PipelineDataSet data, int extractedValueIndex, T extractedValue)
		{
			// The array length is the input count taken before this loop extracts anything.
			var inputs = new T[data.InputCount];
			// A value already pulled out by the caller goes into its slot as is, and the loop
			// skips that index so it is not extracted twice. A negative index means nothing was
			// taken beforehand.
			if (extractedValueIndex >= 0)
			{
				inputs[extractedValueIndex] = extractedValue;
			}

			// ReSharper disable once ForCanBeConvertedToForeach
			for (var index = 0; index < inputs.Length; index++)
			{
				if (index == extractedValueIndex)
				{
					continue;
				}

				// We don't need to shift the indexes in the data set because the array we return is referentially
				//   transparent; no other code could possibly mutate the array on their end.

				var value = (T) data.Extract(index);
				inputs[index] = value;
			}

			return inputs;
		}

		#endregion

		#region Overloads for Outputs

		/// <summary>
		/// Publishes every item in the specified collection into this subset's unpublished output collection.
		/// </summary>
		public static void PublishAll<T>(this PipelineDataSet data, IList<T> values)
		{
			// ReSharper disable once ForCanBeConvertedToForeach
			for (var index = 0; index < values.Count; index++)
			{
				T value = values[index];
				// The list position becomes the output index, so values[0] goes to output 0.
				data.Publish(index, value);
			}
		}

		/// <summary>
		/// Passes all unpublished inputs through to the unpublished outputs of the specified data set.
		/// </summary>
		public static void PassThru(this PipelineDataSet data) => PassThru(data, -1, null);

		/// <summary>
		/// Passes all unpublished inputs through to the unpublished outputs of the specified data set.
		/// </summary>
		public static void PassThru(this PipelineDataSet data, int extractedValueIndex, object extractedValue)
		{
			if (extractedValueIndex >= 0)
			{
				// The caller already extracted this input, so its value is published directly
				// instead of passed through.
				data.Publish(extractedValueIndex, extractedValue);
			}

			// Read once before the loop, so the loop bound stays fixed while inputs are passed
			// through.
			int inputCount = data.InputCount;

			// ReSharper disable once ForCanBeConvertedToForeach
			for (var index = 0; index < inputCount; index++)
			{
				if (index == extractedValueIndex)
				{
					continue;
				}

				data.PassThru(index);
			}
		}

		#endregion

		#region Overloads For Peeks

		/// <summary>
		/// Peeks the first item of a specified type. This means that the visiting will stop once the first item is
		/// found.
		/// </summary>
		/// <typeparam name="TInput">Indicates the specific type being peeked at.</typeparam>
		/// <typeparam name="TState">Indicates data to flow from one visit to the next.</typeparam>
		/// <param name="data">Indidcates the data set to peek at.</param>
		/// <param name="initialState">Indicates the initial state returned from this function.</param>
		/// <param name="visitor">Indicates a simple function to apply as the state to each input.</param>
		/// <returns>The last value returned from the visitor on the first item.</returns>
		public static TState PeekFirst<TInput, TState>(
			this PipelineDataSet data,
			TState initialState,
			Func<TInput, TState, TState> visitor)
			=> data.Peek<TInput, Pair<TState, Func<TInput, TState, TState>>>(
				Create.Pair(initialState, visitor),
				(TInput input, ref Pair<TState, Func<TInput, TState, TState>> state) =>
				{
					// Applies the caller's function to the first matching input and stores the
					// result together with the same function, so Peek returns it.
					TState result = state.Item2(input, state.Item1);
					state = Create.Pair(result, state.Item2);
					// Returning false stops the visit after the first input. With no inputs at
					// all, the initial state comes back.
					return false;
				}).Item1;

		/// <summary>
		/// Peeks at all inputs in the specified data set and disposes each one.
		/// </summary>
		/// <param name="data">The data to peek at.</param>
		/// <remarks>
		/// Useful for cleaning up inputs that aren't going to be processed.
		/// </remarks>
		public static void PeekDispose(this PipelineDataSet data)
		{
			data.Peek<IIndicateDisposed, object>(
				null,
				(IIndicateDisposed input, ref object state) =>
				{
					// Every input visited is disposed. Returning true keeps the visit going to the
					// last input.
					input.Dispose();
					return true;
				});
		}

		/// <summary>
		/// Disposes all inputs and replaces them with the specified value.
		/// </summary>
		/// <param name="data">The data to peek at.</param>
		/// <param name="value">The value to place back into the data instead of the disposed objects.</param>
		/// <remarks>
		/// Useful for cleaning up inputs that aren't going to be processed and replacing the values with a new object
		/// that will flow down to the next step.
		/// </remarks>
		public static void AbandonAndDispose(this PipelineDataSet data, object value)
		{
			// Peeked inputs are disposed first. The values Abandon returns are then disposed too,
			// for those that indicate disposal, so an object seen by both passes is disposed
			// twice.
			PeekDispose(data);
			data.Abandon(value).OfType<IIndicateDisposed>().DisposeAll();
		}

		#endregion
	}
}
