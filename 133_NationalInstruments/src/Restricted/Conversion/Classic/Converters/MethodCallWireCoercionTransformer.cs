using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using Diagram = NationalInstruments.SourceModel.Diagram;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
	/// <summary>
	/// Base class for wire coercion transformers that need to add a method call to a vi in
	/// HandleConversionPhase(), and wire it to the sink terminal in HandleWiringPhase(). Handles the
	/// passing of the method call reference from the semiVI phase to the wiring phase.
	/// </summary>
	internal abstract class MethodCallWireCoercionTransformer : IWireCoercionTransformer
	{
		/// <summary>
		/// Keyed first by conversion entry and then by signal, because one shared instance serves
		/// every diagram and nested conversions can reuse signal objects.
		/// </summary>
		private readonly Dictionary<ConversionEntry, Dictionary<Signal, MethodCall>> _methodCalls =
			new Dictionary<ConversionEntry, Dictionary<Signal, MethodCall>>();

		/// <summary>
		/// Gets the qualified name of the method call that should be added to the diagram.
		/// </summary>
		protected abstract QualifiedName MethodCallTarget { get; }

		/// <inheritdoc />
		public abstract bool ShouldInsertCoercion(BaseType originalSourceType, BaseType originalSinkType, ValriTor convertedSourceType, ValriTor convertedSinkType);

		/// <inheritdoc />
		public abstract IEnumerable<IWiringEnd> HandleWiringPhase(
			BasicObjectConversionContext context,
			Signal signal,
			IEnumerable<Terminal> sinksToCoerce,
			Diagram diagram,
			SMPoint position);

		/// <inheritdoc />
		public async Task HandleConversionPhase(BasicObjectConversionContext context, Signal signal, IEnumerable<Terminal> sinksToCoerce, SMPoint position)
		{
			// The offset puts the new call slightly up and to the left of the coercion point, so
			// it sits on the wire and not over the sink.
			MethodCall methodCall = await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context, signal, new SMPoint(-60, -15) + position, MethodCallTarget);

			// A null result stores nothing, and the wiring phase then logs the coercion as
			// unsupported.
			if (methodCall != null)
			{
				StoreMethodCallForWiringPhase(context.ClassicConverter.ConversionEntry, signal, methodCall);
			}
		}

		/// <summary>
		/// Gets the method call added during the Conversion phase, which is in the form of a semi phase command.
		/// </summary>
		/// <param name="entry">The entry value used for the conversion.</param>
		/// <param name="signal">The signal corresponding to the wire with the coercion dot.</param>
		protected MethodCall GetMethodCall(ConversionEntry entry, Signal signal)
		{
			// Returns null instead of throwing when either key is missing.
			if (_methodCalls.ContainsKey(entry) && _methodCalls[entry].ContainsKey(signal))
			{
				return _methodCalls[entry][signal];
			}

			return null;
		}

		/// <summary>
		/// Stores the method call for the wiring phase, keyed by entry and signal to deal with recursion from semi vis.
		/// </summary>
		/// <param name="entry">The entry value used for the conversion.</param>
		/// <param name="signal">The signal corresponding to the wire with the coercion dot.</param>
		/// <param name="methodCall">The method call to store for the wiring phase.</param>
		private void StoreMethodCallForWiringPhase(ConversionEntry entry, Signal signal, MethodCall methodCall)
		{
			if (!_methodCalls.ContainsKey(entry))
			{
				_methodCalls[entry] = new Dictionary<Signal, MethodCall>();
			}

			// A second store for the same entry and signal replaces the earlier call.
			_methodCalls[entry][signal] = methodCall;
		}
	}
}
