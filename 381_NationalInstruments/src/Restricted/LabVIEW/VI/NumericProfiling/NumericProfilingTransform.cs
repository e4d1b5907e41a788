/*
 * Adds numeric profiling to a compiled diagram: it picks outputs to observe, wires each into a
 * profile node that records its values and fixed-point overflow, and registers it in a data set
 * held in a shared store. Execute gets the data set, asks the selection delegate for terminals and
 * nodes, scripts each terminal through RunOn, then records mirror pairs between sibling outputs of
 * each selected node. Overflow comes from one of three helpers: real fixed point, complex fixed
 * point, or a constant zero stream for other outputs. Constants skip scripting and pass their
 * converted values to the data set through the ConvertValue helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
	public partial class NumericProfilingTransform : IDfirTransform
	{
		/// <summary>
		/// Passed to the selection delegate on every run through the IDfirTransform entry point.
		/// </summary>
		public INumericProfilingOptions Options { get; private set; }
		/// <summary>
		/// Set only by the IDfirTransform entry point, which replaces it with the result of each
		/// run.
		/// </summary>
		public ResultOfNumericProfiling ResultsOfNumericProfilingForTestingOnly { get; private set; }
		
		/// <summary>
		/// Chooses which output terminals to profile and which nodes to check for mirror pairs;
		/// called only when a usable data set exists.
		/// </summary>
		readonly SelectForNumericProfiling _selectForProfiling;

		/// <summary>
		/// Uses the default options and the standard selector.
		/// </summary>
		public NumericProfilingTransform()
			: this(NumericProfilingOptions.Default, NumericProfilingSelector.Run)
		{ }

		public NumericProfilingTransform(INumericProfilingOptions profilingOptions, SelectForNumericProfiling selectForProfiling)
		{
			Options = profilingOptions;
			_selectForProfiling = selectForProfiling;
		}

		/// <summary>
		/// Passes no source-terminal handler, so replaced terminals are not reported to any caller
		/// on this path.
		/// </summary>
		void IDfirTransform.Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
		{
			ResultsOfNumericProfilingForTestingOnly = Execute(dfirRoot, Options, _selectForProfiling, null, cancellationToken);
		}

		/// <summary>
		/// Same as the private overload but always with the default options.
		/// </summary>
		public static ResultOfNumericProfiling Execute(DfirRoot dfirRoot, SelectForNumericProfiling selectForProfiling,
			OnSourceTerminalReplacedHandler onSourceTerminalReplacedHandler, CompileCancellationToken cancellationToken)
		{
			return Execute(dfirRoot, NumericProfilingOptions.Default, selectForProfiling, onSourceTerminalReplacedHandler, cancellationToken);
		}

		/// <summary>
		/// If no data set is usable, nothing is scripted and the result holds an empty selection
		/// and an empty node collection.
		/// </summary>
		static ResultOfNumericProfiling Execute(DfirRoot dfirRoot, INumericProfilingOptions profilingOptions, SelectForNumericProfiling selectForProfiling,
			OnSourceTerminalReplacedHandler onSourceTerminalReplacedHandler, CompileCancellationToken cancellationToken)
		{
			var selectionForProfiling = new SelectionForNumericProfiling();
			ICollection<Node> unsupportedNodes = new Collection<Node>();
			var dataSet = RetrieveDataSetForProfiling(dfirRoot);
			if (dataSet != null)
			{
				selectionForProfiling = selectForProfiling(dfirRoot, profilingOptions, cancellationToken);
				// RunOn clears the data set and registers every terminal, and it must run before
				// the mirror pairs are added, since UpdateMirrorPair only pairs terminals the data
				// set already contains.
				unsupportedNodes = RunOn(selectionForProfiling.OutputTerminals, dataSet, ValuesForConstant, onSourceTerminalReplacedHandler);
				foreach (Node node in selectionForProfiling.Nodes) {
					UpdateMirrorPair(node, dataSet);
				}
			}
			return new ResultOfNumericProfiling(selectionForProfiling, unsupportedNodes);
		}

		/// <summary>
		/// Returns null unless the root is marked for profiling, its data set id is valid in the
		/// shared store, and that data set is ready to collect; any failed check stops the rest.
		/// </summary>
		public static INumericProfileDataSet RetrieveDataSetForProfiling(DfirRoot dfirRoot)
		{
			if (!dfirRoot.GetIncludeInNumericProfilingAttribute()[dfirRoot])
				return null;
			// An absent id attribute yields -1, which is then judged by the store's IsValid.
			var id = dfirRoot.GetNumericProfileDataSetIdAttribute().ValueOrDefaultFor(dfirRoot, -1);
			if (!NumericProfileDataStore.Instance.IsValid(id))
				return null;
			var dataSet = NumericProfileDataStore.Instance.GetDataSet(id);
			if (!dataSet.IsReadyForDataCollection)
				return null;
			return dataSet;
		}

		/// <summary>
		/// The data set is cleared only when at least one terminal is given, so an empty list
		/// leaves earlier data in place; the returned collection gathers the nodes that each
		/// terminal's scripting added to the diagram.
		/// </summary>
		public static ICollection<Node> RunOn(ICollection<Terminal> outputTerminals, INumericProfileDataSet dataSet, ValuesForConstant valuesForConstant, OnSourceTerminalReplacedHandler onSourceTerminalReplacedHandler)
		{
			ICollection<Node> unsupportedNodes = new Collection<Node>();
			if (outputTerminals.Count > 0)
			{
				dataSet.Clear();
				foreach (var outputTerminal in outputTerminals)
				{
					var newUnsupportedNodes = RunOn(outputTerminal, dataSet, valuesForConstant, onSourceTerminalReplacedHandler);
					unsupportedNodes.AddRange(newUnsupportedNodes);
				}
			}
			return unsupportedNodes;
		}

		/// <summary>
		/// Returns the sink conversion node only when the terminal feeds one sink, or two sinks of
		/// which one is a DebugPoint; e.g. sinks {DebugPoint, ToFixedPoint} give the ToFixedPoint
		/// node, while two non-debug sinks or three sinks give null.
		/// </summary>
		static Node GetFixedPointCoercionAt(Terminal terminal)
		{
			var immediateSinkTerminals = terminal.GetImmediateSinkTerminals();
			if (immediateSinkTerminals.HasMoreThan(2)) 
				return null;
			Node node = null;
			if (immediateSinkTerminals.HasExactly(2))
			{
				var node1 = immediateSinkTerminals.ElementAt(0).ParentNode;
				var node2 = immediateSinkTerminals.ElementAt(1).ParentNode;
                if (node1 is DebugPoint)
                    node = node2;
                else if (node2 is DebugPoint)
                    node = node1;                
			    else return null;
			}
			// With zero sinks neither branch runs, node stays null and the method returns null.
			if (immediateSinkTerminals.HasExactly(1))
			{
			    node = immediateSinkTerminals.ElementAt(0).ParentNode;
			}
			// A conversion whose type terminal is wired takes its type from that wire, so only
			// conversions with an unconnected type terminal are returned.
			if ((node as ToFixedPointPrimitive) != null || (node as ToComplexFixedPointPrimitive) != null)
			{
                if ((node as ToFixedPointPrimitive) != null)
                {
                    if ((node as ToFixedPointPrimitive).TypeTerminal.IsConnected)
                        return null;
                }
                else
                {                    
                    if ((node as ToComplexFixedPointPrimitive).TypeTerminal.IsConnected)
                        return null;
                }				
				return node;
			}
			return null;
		}

		/// <summary>
		/// Builds the terminal's identifying information, then uses the overload that takes it.
		/// </summary>
		public static ICollection<Node> RunOn(Terminal output, INumericProfileDataSet dataSet, ValuesForConstant valuesForConstant,
			OnSourceTerminalReplacedHandler onSourceTerminalReplacedHandler)
		{
			var terminalInformation = TerminalInformationHelpers.ConstructTerminalInformation(output);
			return RunOn(output, terminalInformation, dataSet, valuesForConstant, onSourceTerminalReplacedHandler);
		}

		/// <summary>
		/// Registers one output in the data set and scripts its recording: a constant's values are
		/// added as they stand (nothing is scripted); any other output is wired to a profile node
		/// with its overflow count. Returns the nodes added to the diagram.
		/// </summary>
		public static ICollection<Node> RunOn(Terminal output, TerminalInformation terminalInformation, INumericProfileDataSet dataSet,
			ValuesForConstant valuesForConstant, OnSourceTerminalReplacedHandler onSourceTerminalReplacedHandler)
		{
			var profileNodes = new List<Node>();
			var dataType = output.DataType;
			// The element type decides, so an array of complex values counts as complex.
			var isComplex = (dataType.IsArray() ? dataType.GetElementType() : dataType).IsComplex();
			// With no value delegate, a constant is scripted like any other output instead of
			// being stored as values.
			if (output.ParentNode is Constant constant && valuesForConstant != null)
			{
				dataSet.AddConstantTerminal(terminalInformation, isComplex, valuesForConstant(constant), dataType);
				return profileNodes;
			}
			var terminalId = dataSet.AddTerminal(terminalInformation, isComplex, dataType);
			List<Node> overflowNodes;
			// Outputs that are not fixed point, or whose parent node is not configurable, get a
			// zero overflow stream; fixed-point ones get real or complex overflow scripting.
			var overflowTerminals = !IncludeOverflow(output) ? ScriptOverflowTerminalOfZeros(output, out overflowNodes)
				: isComplex ? ScriptOverflowTerminalForComplexFXP(output, onSourceTerminalReplacedHandler, out overflowNodes)
				: ScriptOverflowTerminalForRealFXP(output, onSourceTerminalReplacedHandler, out overflowNodes);
			profileNodes.AddRange(overflowNodes);
			var sourceModelIds = output.ParentNode.SourceModelIds;
			// The profile node carries the data set's mode and id and the terminal's id, which
			// ties the recorded values to this registration.
			var profileNode = new NationalInstruments.VI.Dfir.NumericProfileNode(output.ParentDiagram, dataSet.Mode, dataSet.Id, terminalId);
			profileNode.SetSourceModelIds(sourceModelIds);
			profileNodes.Add(profileNode);
			WiringHelpers.WireTogether(output, profileNode.ValueTerminal, sourceModelIds);
			WiringHelpers.WireTogether(overflowTerminals[0], profileNode.OverflowTerminal, sourceModelIds);
			// For real outputs the array has one terminal, so index 0 and the last index are the
			// same and one overflow signal feeds both the real and imaginary overflow inputs;
			// complex outputs supply two distinct terminals.
			WiringHelpers.WireTogether(overflowTerminals[overflowTerminals.Length - 1], profileNode.OverflowImagTerminal, sourceModelIds);
			// The call hierarchy input is always fed a constant Int32 zero.
			var callHierarchy = Constant.Create(output.ParentDiagram, 0, PFTypes.Int32);
			callHierarchy.SetSourceModelIds(sourceModelIds);
			profileNodes.Add(callHierarchy);
			WiringHelpers.WireTogether(callHierarchy.OutputTerminal, profileNode.CallHierarchyTerminal, sourceModelIds);
			return profileNodes;
		}

		/// <summary>
		/// Links outputs of one node that the data set treats as mirrors of each other; nodes with
		/// fewer than two outputs and the two polar-conversion primitives are skipped.
		/// </summary>
		static void UpdateMirrorPair(Node node, INumericProfileDataSet dataSet)
		{
			if (node.OutputTerminals.Count <= 1)
				return;
			if (node is ComplexToPolarPrimitive || node is ReOrImToPolarPrimitive)
				return;
			var terminalIds = new List<ushort>();
			// Only connected outputs that are already registered in the data set join a pair.
			foreach (var connectedOutput in node.ConnectedOutputs)
			{
				var mirrorPairTerminal = TerminalInformationHelpers.ConstructTerminalInformation(connectedOutput);
				if (dataSet.Contains(mirrorPairTerminal))
				{
					var id = dataSet.GetTerminalSequentialId(mirrorPairTerminal);
					terminalIds.Add(id);
				}
			}
			// Adds every unordered pair once: ids {a, b, c} give (a,b), (a,c) and (b,c), and a
			// single registered id gives no pair.
			for (int i = 0; i < terminalIds.Count - 1; i++)
			{
				for (int j = i + 1; j < terminalIds.Count; j++)
				{
					dataSet.AddMirrorPair(terminalIds[i], terminalIds[j]);
				}
			}
		}

		/// <summary>
		/// True only for outputs of configurable nodes whose element type is any fixed-point type,
		/// real or complex.
		/// </summary>
		static bool IncludeOverflow(Terminal terminal)
		{
			var elementType = (terminal.DataType.IsArray() ? terminal.DataType.GetElementType() : terminal.DataType);
			return terminal.ParentNode.IsConfigurable() && elementType.IsAnyFixedPoint();
		}

		/// <summary>
		/// Produces an overflow value that is always zero: the output is converted to Int32 and
		/// subtracted from itself, so x - x gives 0 for every element. A complex output contributes
		/// only its real part, and one terminal is returned.
		/// </summary>
		static Terminal[] ScriptOverflowTerminalOfZeros(Terminal output, out List<Node> newNodes)
		{
			newNodes = new List<Node>();
			var parentDiagram = output.ParentDiagram;
			var sourceModelIds = output.ParentNode.SourceModelIds;
			var outputDataType = output.DataType;
			var elementDataType = (outputDataType.IsArray() ? outputDataType.GetElementType() : outputDataType);
			var to32BitIntegerNode = ToSigned32BitIntegerPrimitive.Create(parentDiagram);
			var subtractNode = SubtractPrimitive.Create(parentDiagram);
			to32BitIntegerNode.SetSourceModelIds(sourceModelIds);
			subtractNode.SetSourceModelIds(sourceModelIds);

			newNodes.Add(to32BitIntegerNode);
			newNodes.Add(subtractNode);
			if (elementDataType.IsComplex())
			{
				var complexToReIm = ComplexToReOrImPrimitive.Create(parentDiagram);
				complexToReIm.SetSourceModelIds(sourceModelIds);
				WiringHelpers.WireTogether(output, complexToReIm.XPlusIyTerminal, sourceModelIds);
				WiringHelpers.WireTogether(complexToReIm.XTerminal, to32BitIntegerNode.NumberTerminal, sourceModelIds);
				newNodes.Add(complexToReIm);
			}
			else
			{
				WiringHelpers.WireTogether(output, to32BitIntegerNode.NumberTerminal, sourceModelIds);
			}
			WiringHelpers.WireTogether(to32BitIntegerNode.ThirtyTwoBitIntegerTerminal, subtractNode.XTerminal, sourceModelIds);
			WiringHelpers.WireTogether(to32BitIntegerNode.ThirtyTwoBitIntegerTerminal, subtractNode.YTerminal, sourceModelIds);
			return new[] { subtractNode.XMinusYTerminal };
		}

		static Terminal[] ScriptOverflowTerminalForRealFXP(Terminal output, OnSourceTerminalReplacedHandler onSourceTerminalReplacedHandler, out List<Node> newNodes)
		{
			newNodes = new List<Node>();
			var parentDiagram = output.ParentDiagram;
			var sourceModelIds = output.ParentNode.SourceModelIds;
			var outputDataType = output.DataType;
			var elementDataType = (outputDataType.IsArray() ? outputDataType.GetElementType() : outputDataType);
			// The output's own type becomes the overflow-including version of its element type,
			// kept as an array of the same rank when the output is an array.
			var newDataType = elementDataType.SetOverflowIncluded();
			if (outputDataType.IsArray())
			{
				output.DataType = newDataType.MakeArray(outputDataType.GetRank());
			}
			else
			{
				output.DataType = newDataType;
			}
			// An overridden terminal would otherwise keep its old type, so the override is set to
			// the new scalar type too.
			if (output.IsOverridden())
			{
				output.OverrideUnsafe(newDataType);
			}
			
			var toFixedPointNode = ToFixedPointPrimitive.Create(parentDiagram);
			// The default constant gives the conversion the original element type, so downstream
			// sinks still receive the type they had before.
			var defaultConstant = Constant.Create(parentDiagram, elementDataType.CreateDefaultValue(), elementDataType);
			var booleanTo0Or1Node = BooleanTo0Or1Primitive.Create(parentDiagram);
			var to32BitIntegerNode = ToSigned32BitIntegerPrimitive.Create(parentDiagram);
			toFixedPointNode.SetSourceModelIds(sourceModelIds);
			defaultConstant.SetSourceModelIds(sourceModelIds);
			booleanTo0Or1Node.SetSourceModelIds(sourceModelIds);
			to32BitIntegerNode.SetSourceModelIds(sourceModelIds);

			newNodes.Add(toFixedPointNode);
			newNodes.Add(defaultConstant);
			newNodes.Add(booleanTo0Or1Node);
			newNodes.Add(to32BitIntegerNode);
			WiringHelpers.WireTogether(defaultConstant.OutputTerminal, toFixedPointNode.TypeTerminal, sourceModelIds);
			// The conversion's overflow boolean becomes 0 or 1 and then Int32, which is the form
			// the profile node's overflow input is wired with.
			WiringHelpers.WireTogether(toFixedPointNode.OverflowTerminal, booleanTo0Or1Node.BooleanTerminal, sourceModelIds);
			WiringHelpers.WireTogether(booleanTo0Or1Node.ZeroOrOneTerminal, to32BitIntegerNode.NumberTerminal, sourceModelIds);
			// Puts the conversion between the output and its former sinks; the output then drives
			// only the conversion's value input.
			ReplaceSourceTerminal(output, toFixedPointNode.ValueOutTerminal, toFixedPointNode.ValueInTerminal, sourceModelIds, onSourceTerminalReplacedHandler);
			return new[] { to32BitIntegerNode.ThirtyTwoBitIntegerTerminal };
		}

		/// <summary>
		/// Same as the real case, but the value is split into real and imaginary parts, each goes
		/// through its own fixed-point conversion, and the parts are rejoined, giving a separate
		/// overflow signal for each part.
		/// </summary>
		static Terminal[] ScriptOverflowTerminalForComplexFXP(Terminal output, OnSourceTerminalReplacedHandler onSourceTerminalReplacedHandler, out List<Node> newNodes)
		{
			newNodes = new List<Node>();
			var parentDiagram = output.ParentDiagram;
			var sourceModelIds = output.ParentNode.SourceModelIds;
			var outputDataType = output.DataType;
			// Strips both complex and array wrapping to get the real scalar part type, which both
			// conversions and the default constant use.
			var elementDataType = outputDataType.DemoteComplexArrayOrScalarToRealScalar();
			var newDataType = elementDataType.SetOverflowIncluded();
			if (outputDataType.IsArray())
			{
				// The output becomes the complex form of the overflow-including part type, wrapped
				// back into an array of the same rank when needed.
				output.DataType = newDataType.PromoteToComplex().MakeArray(outputDataType.GetRank());
			}
			else
			{
				output.DataType = newDataType.PromoteToComplex();
			}
			if (output.IsOverridden())
			{
				output.OverrideUnsafe(newDataType);
			}
			
			var complexToReIm = ComplexToReOrImPrimitive.Create(parentDiagram);
			var toFixedPointNode1 = ToFixedPointPrimitive.Create(parentDiagram);
			var toFixedPointNode2 = ToFixedPointPrimitive.Create(parentDiagram);
			// One default constant supplies the type to both conversions.
			var defaultConstant = Constant.Create(parentDiagram, elementDataType.CreateDefaultValue(), elementDataType);
			var reImToComplex = ReOrImToComplexPrimitive.Create(parentDiagram);

			var booleanTo0Or1Node1 = BooleanTo0Or1Primitive.Create(parentDiagram);
			var to32BitIntegerNode1 = ToSigned32BitIntegerPrimitive.Create(parentDiagram);
			var booleanTo0Or1Node2 = BooleanTo0Or1Primitive.Create(parentDiagram);
			var to32BitIntegerNode2 = ToSigned32BitIntegerPrimitive.Create(parentDiagram);

			complexToReIm.SetSourceModelIds(sourceModelIds);
			toFixedPointNode1.SetSourceModelIds(sourceModelIds);
			toFixedPointNode2.SetSourceModelIds(sourceModelIds);
			defaultConstant.SetSourceModelIds(sourceModelIds);
			reImToComplex.SetSourceModelIds(sourceModelIds);
			booleanTo0Or1Node1.SetSourceModelIds(sourceModelIds);
			to32BitIntegerNode1.SetSourceModelIds(sourceModelIds);
			booleanTo0Or1Node2.SetSourceModelIds(sourceModelIds);
			to32BitIntegerNode2.SetSourceModelIds(sourceModelIds);

			newNodes.Add(complexToReIm);
			newNodes.Add(toFixedPointNode1);
			newNodes.Add(toFixedPointNode2);
			newNodes.Add(defaultConstant);
			newNodes.Add(reImToComplex);
			newNodes.Add(booleanTo0Or1Node1);
			newNodes.Add(to32BitIntegerNode1);
			newNodes.Add(booleanTo0Or1Node2);
			newNodes.Add(to32BitIntegerNode2);
			WiringHelpers.WireTogether(complexToReIm.XTerminal, toFixedPointNode1.ValueInTerminal, sourceModelIds);
			WiringHelpers.WireTogether(complexToReIm.YTerminal, toFixedPointNode2.ValueInTerminal, sourceModelIds);
			WiringHelpers.WireTogether(defaultConstant.OutputTerminal, toFixedPointNode1.TypeTerminal, sourceModelIds);
			WiringHelpers.WireTogether(defaultConstant.OutputTerminal, toFixedPointNode2.TypeTerminal, sourceModelIds);
			WiringHelpers.WireTogether(toFixedPointNode1.ValueOutTerminal, reImToComplex.XTerminal, sourceModelIds);
			WiringHelpers.WireTogether(toFixedPointNode2.ValueOutTerminal, reImToComplex.YTerminal, sourceModelIds);
			WiringHelpers.WireTogether(toFixedPointNode1.OverflowTerminal, booleanTo0Or1Node1.BooleanTerminal, sourceModelIds);
			WiringHelpers.WireTogether(booleanTo0Or1Node1.ZeroOrOneTerminal, to32BitIntegerNode1.NumberTerminal, sourceModelIds);
			WiringHelpers.WireTogether(toFixedPointNode2.OverflowTerminal, booleanTo0Or1Node2.BooleanTerminal, sourceModelIds);
			WiringHelpers.WireTogether(booleanTo0Or1Node2.ZeroOrOneTerminal, to32BitIntegerNode2.NumberTerminal, sourceModelIds);
			ReplaceSourceTerminal(output, reImToComplex.XPlusIyTerminal, complexToReIm.XPlusIyTerminal, sourceModelIds, onSourceTerminalReplacedHandler);
			// Index 0 is the real-part overflow and index 1 the imaginary-part overflow, matching
			// how RunOn wires the first and last entries.
			return new[] { to32BitIntegerNode1.ThirtyTwoBitIntegerTerminal, to32BitIntegerNode2.ThirtyTwoBitIntegerTerminal };
		}


		/// <summary>
		/// Returns an IEnumerable of ComplexDouble for complex element types and of double
		/// otherwise, typed as object for the data set.
		/// </summary>
		public static object ValuesForConstant(Constant constant)
		{
			var constantDataType = constant.DataType;
			var elementType = (constantDataType.IsArray() ? constantDataType.GetElementType() : constantDataType);
			if (elementType.IsComplex())
			{
				return ValuesForComplexConstant(constant);
			}
			return ValuesForRealConstant(constant);
		}

		public static IEnumerable<double> ValuesForRealConstant(Constant constant)
		{
			// ConvertValue2 is an iterator, so the conversion runs only when the data set
			// enumerates the result; the value and type are captured when this call is made.
			return ConvertValue2<double>(constant.Value, constant.DataType);
		}

		public static IEnumerable<ComplexDouble> ValuesForComplexConstant(Constant constant)
		{
			return ConvertValue2<ComplexDouble>(constant.Value, constant.DataType);
		}

		/// <summary>
		/// Splices a new node into an existing wire: the old source ends up driving only the new
		/// sink, and the new source takes over its former connections.
		/// </summary>
		static void ReplaceSourceTerminal(Terminal existingSourceTerminal, Terminal newSourceTerminal, 
			Terminal newSinkTerminal, SourceModelIdCollection sourceModelIds, OnSourceTerminalReplacedHandler onSourceTerminalReplacedHandler)
		{
			// Runs while the old source's connections are still in place, before Disconnect
			// removes them.
			DecompositionAssociator.Create().UpdateConnections(existingSourceTerminal, newSourceTerminal);

			existingSourceTerminal.Disconnect();
			WiringHelpers.WireTogether(existingSourceTerminal, newSinkTerminal, sourceModelIds);
			// Lets callers track which terminal now stands for the original output.
			if (onSourceTerminalReplacedHandler != null)
			{
				onSourceTerminalReplacedHandler(existingSourceTerminal, newSourceTerminal);
			}
		}

		/// <summary>
		/// Complex single and complex fixed-point values are widened part by part; any real type
		/// goes through NumericToDouble and becomes a complex value built from that one real part.
		/// </summary>
		static ComplexDouble NumericToComplexDouble(ValriTor sourceType, object sourceData)
		{
			if (sourceType.IsComplexSingle())
			{
				var complexSingle = (ComplexSingle)sourceData;
				return new ComplexDouble(complexSingle.Real, complexSingle.Imaginary);
			}
			if (sourceType.IsComplexDouble())
			{
				return (ComplexDouble)sourceData;
			}
			if (sourceType.IsAnyComplexFixedPoint())
			{
				var cn = (DataValues.ComplexNumber)sourceData;
				return new ComplexDouble((double)cn.Real, (double)cn.Imaginary);
			}
			return ComplexDouble.FromDouble(NumericToDouble(sourceType, sourceData));
		}

		/// <summary>
		/// Boxed fixed-point values are matched by runtime type before the type kind is checked,
		/// and complex values keep only their real part; any other kind throws ArgumentException.
		/// </summary>
		static double NumericToDouble(ValriTor sourceType, object sourceData)
		{
			if (sourceData is DataValues.Number number)
			{
				return (double)number;
			}
			if (sourceData is DataValues.ComplexNumber complex)
			{
				return (double)complex.Real;
			}
			switch (sourceType.GetKind())
			{
				case ValriTorKind.UInt8:
					return (byte)sourceData;
				case ValriTorKind.UInt16:
					return (ushort)sourceData;
				case ValriTorKind.UInt32:
					return (uint)sourceData;
				case ValriTorKind.UInt64:
					// Values above 2^53 may round when converted to double.
					return (ulong)sourceData;
				case ValriTorKind.Int8:
					return (sbyte)sourceData;
				case ValriTorKind.Int16:
					return (short)sourceData;
				case ValriTorKind.Int32:
					return (int)sourceData;
				case ValriTorKind.Int64:
					return (long)sourceData;
				case ValriTorKind.Single:
					return (float)sourceData;
				case ValriTorKind.Double:
					return (double)sourceData;
				case ValriTorKind.FixedPoint:
					return (double)(DataValues.Number)sourceData;
				case ValriTorKind.ComplexSingle:
					return ((ComplexSingle)sourceData).Real;
				case ValriTorKind.ComplexDouble:
					return ((ComplexDouble)sourceData).Real;
				default:
					throw new ArgumentException(LocalizationHelpers.NotLocalized("source type is invalid: ") + sourceType.ToString(), "sourceType");
			}
		}

		/// <summary>
		/// When the target is neither ComplexDouble nor double, the boxed double 0.0 is returned,
		/// so a double target that falls through still yields 0.0, while a ComplexDouble check on
		/// it fails.
		/// </summary>
		static object ConvertScalarData(ValriTor sourceType, object source, ValriTor destinationType)
		{
			object result = 0.0;
			if (destinationType.IsComplexDouble())
			{
				result = NumericToComplexDouble(sourceType, source);
			}
			else if (destinationType.IsDouble())
			{
				result = NumericToDouble(sourceType, source);
			}
			return result;
		}

		/// <summary>
		/// A scalar becomes a one-item array, or an empty array if the conversion is not of type T;
		/// a list value is converted element by element into an array of its length.
		/// </summary>
		public static IEnumerable<T> ConvertValue1<T>(object value, ValriTor dataType)
		{
			var coreType = dataType.IsArray() ? dataType.GetElementType() : dataType;
			var rank = dataType.IsArray() ? dataType.GetRank() : 0;
			var coreTargetType = PFTypes.TypeToValriTor(typeof(T));
			if (rank == 0)
			{
				var convertedScalarData = ConvertScalarData(coreType, value, coreTargetType);
				if (convertedScalarData is T)
					return new[] { (T)convertedScalarData };
			}
			else
			{
				if (value is IList list)
				{
					var result = new T[list.GetLength()];
					var index = 0;
					foreach (var d in list)
					{
						var elementData = ConvertScalarData(coreType, d, coreTargetType);
						// Each converted element is cast directly to T.
						result[index++] = ((T)elementData);
					}
					return result;
				}
			}
			return new T[0];
		}

		/// <summary>
		/// Lazy version of the scalar and list conversion: elements whose conversion is not of type
		/// T are skipped, so the sequence may be shorter than the array; a non-list array value
		/// gives an empty sequence.
		/// </summary>
		public static IEnumerable<T> ConvertValue2<T>(object value, ValriTor dataType)
		{
			var coreType = dataType.IsArray() ? dataType.GetElementType() : dataType;
			var rank = dataType.IsArray() ? dataType.GetRank() : 0;
			var coreTargetType = PFTypes.TypeToValriTor(typeof(T));
			if (rank == 0)
			{
				var convertedScalarData = ConvertScalarData(coreType, value, coreTargetType);
				if (convertedScalarData is T)
				{
					yield return (T)convertedScalarData;
				}
			}
			else
			{
				if (value is IList list)
				{
					foreach (var d in list)
					{
						var elementData = ConvertScalarData(coreType, d, coreTargetType);
						if (elementData is T)
						{
							yield return ((T)elementData);
						}
					}
				}
			}
		}

		/// <summary>
		/// Converts the whole value at once with DataServices to an array of T's type with the same
		/// rank, then returns a scalar as a one-item array or a list as a sequence cast to T.
		/// </summary>
		public static IEnumerable<T> ConvertValue3<T>(object value, ValriTor dataType)
		{
			var rank = dataType.IsArray() ? dataType.GetRank() : 0;
			var targetDataType = PFTypes.TypeToValriTor(typeof(T)).MakeArray(rank);
			var convertedValue = DataServices.ConvertData(dataType, value, targetDataType);
			if (rank == 0)
			{
				if (convertedValue is T)
					return new[] { (T)convertedValue };
				return new T[0];
			}
			else
			{
				if (convertedValue is IList enumerableValue)
				{
					try
					{
						return enumerableValue.Cast<T>();
					}
					catch (InvalidCastException)
					{
						return new T[0];
					}
				}
			}
			return new T[0];
		}

		/// <summary>
		/// Like ConvertValue3, but typed one-, two- and three-dimensional arrays are matched before
		/// the general IList case, so they are returned directly or flattened by Enumerate.
		/// </summary>
		public static IEnumerable<T> ConvertValue4<T>(object value, ValriTor dataType)
		{
			var rank = dataType.IsArray() ? dataType.GetRank() : 0;
			var targetDataType = PFTypes.TypeToValriTor(typeof(T)).MakeArray(rank);
			var convertedValue = DataServices.ConvertData(dataType, value, targetDataType);
			if (rank == 0)
			{
				if (convertedValue is T)
					return new[] { (T)convertedValue };
				return new T[0];
			}
			else
			{
				switch (convertedValue)
				{
					case T[] singleArray:
						return singleArray;
					case T[,] array2D:
						return Enumerate(array2D);
					case T[,,] array3D:
						return Enumerate(array3D);
					case IList enumerableValue:
					{
						try
						{
							return enumerableValue.Cast<T>();
						}
						catch (InvalidCastException)
						{
							return new T[0];
						}
					}
				}
			}
			return new T[0];
		}

		/// <summary>
		/// Yields elements in row-major order from the actual bounds, so non-zero lower bounds
		/// work; a 2x3 array yields [0,0], [0,1], [0,2], [1,0], [1,1], [1,2].
		/// </summary>
		public static IEnumerable<T> Enumerate<T>(T[,] array2D)
		{
			for (int i = array2D.GetLowerBound(0); i <= array2D.GetUpperBound(0); i++)
			{
				for (int j = array2D.GetLowerBound(1); j <= array2D.GetUpperBound(1); j++)
				{
					T value = array2D[i, j];
					yield return value;
				}
			}
		}

		/// <summary>
		/// Row-major over three dimensions from the actual bounds: the last index changes fastest,
		/// e.g. [0,0,0], [0,0,1], and then [0,1,0].
		/// </summary>
		public static IEnumerable<T> Enumerate<T>(T[,,] array3D)
		{
			for (int i = array3D.GetLowerBound(0); i <= array3D.GetUpperBound(0); i++)
			{
				for (int j = array3D.GetLowerBound(1); j <= array3D.GetUpperBound(1); j++)
				{
					for (int k = array3D.GetLowerBound(2); k <= array3D.GetUpperBound(2); k++)
					{
						T value = array3D[i, j, k];
						yield return value;
					}
				}
			}
		}
	}
}
