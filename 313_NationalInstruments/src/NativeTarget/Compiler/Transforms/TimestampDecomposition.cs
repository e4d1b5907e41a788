using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using System.Collections.Generic;
using System;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
	/// <summary>
	/// Decomposition of "To Timestamp" and "To Fixed Point".
	/// </summary>
	public sealed class TimestampDecomposition : IAsyncDfirTransform
	{
		private readonly ITemplateRepository _templates;
		private readonly ITargetCompiler _targetCompiler;

		/// <summary>
		/// Initializes a new instance of the <see cref="TimestampDecomposition"/> class.
		/// </summary>
		/// <param name="templates">The template provider.</param>
		/// <param name="targetCompiler">The target compiler.</param>
		public TimestampDecomposition(ITemplateRepository templates, ITargetCompiler targetCompiler)
		{
			_templates = templates;
			_targetCompiler = targetCompiler;
		}

		/// <summary>
		/// Executes the transform in a asynchronous task.
		/// </summary>
		/// <param name="dfirRoot">The DFIR diagram to transfom.</param>
		/// <param name="cancellationToken">The compile cancellation token.</param>
		/// <returns><see cref="Task" />.</returns>
		public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCanceled();

			// The node list is copied first because each decomposition adds and removes nodes
			// while the loop runs.
			foreach (Node node in dfirRoot.BlockDiagram.GetAllNodes().ToList())
			{
				if (node is ToTimestampPrimitive)
				{
					var toTimestampPrimitiveNode = node as ToTimestampPrimitive;
					// Only fixed-point inputs are decomposed; other input types keep the primitive
					// as it is.
					if (toTimestampPrimitiveNode.InputTerminal.DataType.IsAnyRealFixedPoint())
					{
						await DecomposeAsync(node as ToTimestampPrimitive, cancellationToken);
					}
				}
				else if (node is ToFixedPointPrimitive)
				{
					var toFixedPointPrimitiveNode = node as ToFixedPointPrimitive;
					// Only timestamp inputs are decomposed; a "To Fixed Point" fed by any other
					// type stays unchanged.
					if (toFixedPointPrimitiveNode.ValueInTerminal.DataType.IsTimestamp())
					{
						await DecomposeAsync(node as ToFixedPointPrimitive, cancellationToken);
					}
				}
			}
		}

		/// <summary>
		/// To timestamp is decomposed into "To Fixed Point", "Build Cluster" and "Type Cast".
		/// </summary>
		/// <param name="toTimestampPrimitiveNode">The "To Timestamp" node to be decomposed.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		private Task DecomposeAsync(ToTimestampPrimitive toTimestampPrimitiveNode, CompileCancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCanceled();

			var associator = DecompositionAssociator.Create();
			var newNodes = new List<Node>();

			Diagram parentDiagram = toTimestampPrimitiveNode.ParentDiagram;
			SourceModelIdCollection sourceModelIds = toTimestampPrimitiveNode.SourceModelIds;

			// The integer branch saturates and truncates, so the whole-seconds field keeps the
			// floor of the input clamped to the signed 64-bit range.
			ToFixedPointPrimitive integerPartFxp = ToFixedPointPrimitive.Create(parentDiagram);
			integerPartFxp.ValueOutTerminal.Override(TimestampDecompositionHelper.FixedPoint64IntegerType,
				OverflowMode.Saturate, QuantizationMode.Truncate);

			// The fractional branch keeps only the bits below the binary point: wraparound drops
			// the integer bits and the 0 integer-bit type leaves 64 fractional bits.
			ToFixedPointPrimitive fractionalPartFxp = ToFixedPointPrimitive.Create(parentDiagram);
			fractionalPartFxp.ValueOutTerminal.Override(TimestampDecompositionHelper.FixedPoint64UnsignedFractionalType,
				OverflowMode.Wrap, QuantizationMode.RoundToPlusInfinity);

			// update connections outside
			associator.UpdateConnections(toTimestampPrimitiveNode.InputTerminal, integerPartFxp.ValueInTerminal);
			// The same outside source feeds both conversions, so one input value is split into two
			// 64-bit halves.
			associator.UpdateConnections(toTimestampPrimitiveNode.InputTerminal, fractionalPartFxp.ValueInTerminal);
			BuildClusterNode buildNewClusterNode = BuildClusterNode.Create(parentDiagram, 2);

			buildNewClusterNode.InputTerminals[0].WireTogether(integerPartFxp.ValueOutTerminal, sourceModelIds);
			buildNewClusterNode.InputTerminals[1].WireTogether(fractionalPartFxp.ValueOutTerminal, sourceModelIds);
			// The cluster of whole and fractional seconds is reinterpreted as a timestamp by a
			// type cast, so the field order of the built cluster must match the timestamp layout.
			TypeCastPrimitive typeCast = TypeCastPrimitive.Create(parentDiagram);

			// get the timestamp cluster type
			Constant timestampTypeConstant = Constant.Create(parentDiagram, SolvaNia.Timestamp.CreateDefaultValue(), SolvaNia.Timestamp);
			timestampTypeConstant.OutputTerminal.WireTogether(typeCast.TypeTerminal, sourceModelIds);
			buildNewClusterNode.ClusterOutTerminal.WireTogether(typeCast.ValueInTerminal, sourceModelIds);

			// update connections inside
			associator.UpdateConnections(toTimestampPrimitiveNode.OutputTerminal, typeCast.ValueOutTerminal);

			newNodes.Add(integerPartFxp);
			newNodes.Add(fractionalPartFxp);
			newNodes.Add(buildNewClusterNode);
			newNodes.Add(typeCast);
			newNodes.Add(timestampTypeConstant);

			// update DFIR node list
			associator.UpdateNodes(toTimestampPrimitiveNode, newNodes);

			// remove the old node
			toTimestampPrimitiveNode.RemoveFromGraphWithUnwire();
			// All work is synchronous; the Task return only fits the shared overload used by
			// ExecuteAsync.
			return AsyncHelpers.CompletedTask;
		}

		/// <summary>
		/// To fixed point is decomposed into a "Type Cast", a property node, "Reinterpret Number" nodes and a call to a template VI.
		/// The property node retrieves from the input timestamp
		/// 64 bit for whole seconds (= the integer part of input) and 64 bit for fractional seconds.
		/// </summary>
		/// <param name="toFixedPointPrimitiveNode">The "To Fixed Point" node to be decomposed.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		private async Task DecomposeAsync(ToFixedPointPrimitive toFixedPointPrimitiveNode, CompileCancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCanceled();

			DecompositionAssociator associator = DecompositionAssociator.Create();

			var newNodes = new List<Node>();

			Terminal fixedPointTerminal = toFixedPointPrimitiveNode.ValueOutTerminal;

			// Sign, word length and integer bits of the requested output drive both the template's
			// output configuration and the final resizing step.
			bool isSigned = fixedPointTerminal.DataType.IsSigned();
			short wordLength = fixedPointTerminal.DataType.GetSizeOfTypeInBits();
			short integerWordLength = fixedPointTerminal.DataType.GetNumberOfIntegerBits();

			SourceModelIdCollection sourceModelIds = toFixedPointPrimitiveNode.SourceModelIds;
			Diagram parentDiagram = toFixedPointPrimitiveNode.ParentDiagram;

			// create a type cast to convert input timestamp data type to cluster data type
			TypeCastPrimitive timestampClusterTypeCast = TypeCastPrimitive.Create(parentDiagram);
			// The 64/64 cluster constant tells the type cast which cluster to produce, so the
			// property node below can read its two fields by name.
			Constant cluster6464Constant = CreateCluster6464(parentDiagram);
			cluster6464Constant.OutputTerminal.WireTogether(timestampClusterTypeCast.TypeTerminal, sourceModelIds);

			associator.UpdateConnections(toFixedPointPrimitiveNode.ValueInTerminal, timestampClusterTypeCast.ValueInTerminal);

			// create a property node to get whole seconds and fractional seconds
			PropertyNode cluster6464PropertyNode = PropertyNode.Create(parentDiagram, TimestampDecompositionHelper.Cluster6464Type);
			// The two property items are added in this order and read back by index 0 and 1 below;
			// reordering them swaps the wiring.
			cluster6464PropertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, TimestampDecompositionHelper.FixedPoint64IntegerType, TimestampDecompositionHelper.WholeSeconds);
			cluster6464PropertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, TimestampDecompositionHelper.FixedPoint64UnsignedFractionalType, TimestampDecompositionHelper.FractionalSeconds);
			timestampClusterTypeCast.ValueOutTerminal.WireTogether(cluster6464PropertyNode.InstanceInTerminal, sourceModelIds);

			// Reinterpret the 64 bit for whole seconds (filled in to 64 integer terminal);
			ReinterpretNumber wholeSecondsReinterpretNumber = ReinterpretNumber.Create(parentDiagram);
			ReinterpretNumber fractionalSecondsReinterpretNumber = ReinterpretNumber.Create(parentDiagram);

			// Whole seconds become the high 64 bits of a signed 128-bit value with 128 integer
			// bits, so they land at the integer end of the joined number.
			wholeSecondsReinterpretNumber.ValueOutTerminal.OverrideUnsafe(SolvaNia.Factory.MakeFixedPointSpecifyWordLength(true, 64, 128));
			// Fractional seconds become an unsigned 64-bit field with 64 integer bits; bits are
			// kept, only the scaling changes.
			fractionalSecondsReinterpretNumber.ValueOutTerminal.OverrideUnsafe(SolvaNia.Factory.MakeFixedPointSpecifyWordLength(false, 64, 64));

			// wire the property node items to "Reinterpret Number" nodes.
			cluster6464PropertyNode.PropertyItems.ElementAt(0).Terminal.WireTogether(wholeSecondsReinterpretNumber.ValueInTerminal, sourceModelIds);
			cluster6464PropertyNode.PropertyItems.ElementAt(1).Terminal.WireTogether(fractionalSecondsReinterpretNumber.ValueInTerminal, sourceModelIds);

			// build a FXP64 cluster with constant FALSE
			BuildClusterNode fixedPointInCluster = BuildClusterNode.Create(parentDiagram, 3);
			Constant falseBooleanConstant = Constant.Create(parentDiagram, false, SolvaNia.Boolean);
			wholeSecondsReinterpretNumber.ValueOutTerminal.WireTogether(fixedPointInCluster.InputTerminals[0], sourceModelIds);
			fractionalSecondsReinterpretNumber.ValueOutTerminal.WireTogether(fixedPointInCluster.InputTerminals[1], sourceModelIds);
			falseBooleanConstant.OutputTerminal.WireTogether(fixedPointInCluster.InputTerminals[2], sourceModelIds);

			// build a cluster with "Output representation", "Overflow" and "Rounding"
			Constant outputConfigurationCluster = CreatorClusterOutputConfiguration(
				parentDiagram,
				isSigned,
				(uint)wordLength,
				integerWordLength,
				fixedPointTerminal.GetQuantizationMode(),
				fixedPointTerminal.GetOverflowMode());

			// build input representation constant cluster
			Constant inputRepresentationCluster = CreateClusterInputRepresentation(parentDiagram);

			// build method call
			DfirRoot targetDfir = await _templates.GetTargetDfirAsync(
				new QualifiedName(new string[] { "NI", "FPGA", "Template", "FPGA_Template_ToDfxp64(dfxp128).gvi" }),
				parentDiagram,
				cancellationToken,
				_targetCompiler);

			var methodCall = MethodCall.Create(parentDiagram, targetDfir);
			fixedPointInCluster.ClusterOutTerminal.WireTogether(methodCall.GetMethodParameterTerminal("Dfxp128 in", targetDfir), sourceModelIds);
			outputConfigurationCluster.OutputTerminal.WireTogether(methodCall.GetMethodParameterTerminal("output config", targetDfir), sourceModelIds);
			inputRepresentationCluster.OutputTerminal.WireTogether(methodCall.GetMethodParameterTerminal("input representation", targetDfir), sourceModelIds);

			// The template always returns 64 bits; a narrower target widens the integer width by
			// the dropped bits so the binary point lines up. For example, a 32-bit output with 16
			// integer bits gives 16 + 32 = 48 integer bits here.
			int otherSize = integerWordLength;
			if (wordLength != 64)
			{
				otherSize += 64 - wordLength;
			}

			ReinterpretNumber filledInInt64ToFxpReinterpretNumber = ReinterpretNumber.Create(parentDiagram);
			filledInInt64ToFxpReinterpretNumber.ValueOutTerminal.OverrideUnsafe(SolvaNia.Factory.MakeFixedPointSpecifyWordLength(isSigned, 64, otherSize));
			methodCall.GetMethodParameterTerminal("int64 out", targetDfir).WireTogether(filledInInt64ToFxpReinterpretNumber.ValueInTerminal, sourceModelIds);

			// A 64-bit target already matches the template output, so no extra conversion node is
			// added.
			if (wordLength == 64)
			{
				associator.UpdateConnections(toFixedPointPrimitiveNode.ValueOutTerminal, filledInInt64ToFxpReinterpretNumber.ValueOutTerminal);
			}
			else
			{
				// need "To Fixed Point" primitive again to change fxp data type
				ToFixedPointPrimitive shiftRegisterToFixedPoint = ToFixedPointPrimitive.Create(parentDiagram);
				shiftRegisterToFixedPoint.ValueOutTerminal.Override(SolvaNia.Factory.MakeFixedPointSpecifyWordLength(isSigned, (uint)wordLength, integerWordLength), fixedPointTerminal.GetOverflowMode(), fixedPointTerminal.GetQuantizationMode());
				filledInInt64ToFxpReinterpretNumber.ValueOutTerminal.WireTogether(shiftRegisterToFixedPoint.ValueInTerminal, sourceModelIds);

				associator.UpdateConnections(toFixedPointPrimitiveNode.ValueOutTerminal, shiftRegisterToFixedPoint.ValueOutTerminal);
				newNodes.Add(shiftRegisterToFixedPoint);
			}

			// The template's overflow output replaces the original node's overflow indicator.
			associator.UpdateConnections(toFixedPointPrimitiveNode.OverflowTerminal, methodCall.GetMethodParameterTerminal("overflow", targetDfir));

			newNodes.Add(timestampClusterTypeCast);
			newNodes.Add(cluster6464Constant);
			newNodes.Add(cluster6464PropertyNode);
			newNodes.Add(wholeSecondsReinterpretNumber);
			newNodes.Add(fractionalSecondsReinterpretNumber);
			newNodes.Add(fixedPointInCluster);
			newNodes.Add(falseBooleanConstant);
			newNodes.Add(outputConfigurationCluster);
			newNodes.Add(inputRepresentationCluster);
			newNodes.Add(methodCall);
			newNodes.Add(filledInInt64ToFxpReinterpretNumber);
			// Node associations are recorded before the original node is removed, so source model
			// ids can still be read from it.
			associator.UpdateNodes(toFixedPointPrimitiveNode, newNodes);

			toFixedPointPrimitiveNode.RemoveFromGraphWithUnwire();
		}

		/// <summary>
		/// Creates the cluster 64-bit whole seconds and 64-bit fractional seconds.
		/// </summary>
		/// <param name="parentDiagram">The parent diagram of cluster.</param>
		/// <returns><see cref="Constant" />.</returns>
		private Constant CreateCluster6464(Diagram parentDiagram)
		{
			return Constant.Create(
				parentDiagram,
				TimestampDecompositionHelper.Cluster6464Type.CreateDefaultValue(),
				TimestampDecompositionHelper.Cluster6464Type);
		}

		/// <summary>
		/// Creates the cluster input representation.
		/// </summary>
		/// <param name="parentDiagram">The parent diagram.</param>
		/// <returns><see cref="Constant" />.</returns>
		private Constant CreateClusterInputRepresentation(Diagram parentDiagram)
		{
			return CreateFixedPointCluster(parentDiagram, true, 128, 64);
		}

		/// <summary>
		/// Creators the cluster output configuration.
		/// </summary>
		/// <param name="parentDiagram">The parent diagram.</param>
		/// <param name="signed">if set to <c>true</c> [signed].</param>
		/// <param name="wordLength">Length of the word.</param>
		/// <param name="integerWordLength">Length of the integer word.</param>
		/// <param name="quantizationMode">The quantization mode.</param>
		/// <param name="overflowMode">The overflow mode.</param>
		/// <returns>cluster constant.</returns>
		private Constant CreatorClusterOutputConfiguration(Diagram parentDiagram, bool signed, uint wordLength, int integerWordLength, QuantizationMode quantizationMode, OverflowMode overflowMode)
		{
			uint quantization;

			// These codes are the rounding-mode values the template expects; any other mode falls
			// back to truncate.
			if (quantizationMode == QuantizationMode.Truncate)
			{
				quantization = 0;
			}
			else if (quantizationMode == QuantizationMode.RoundToNearest)
			{
				quantization = 1;
			}
			else if (quantizationMode == QuantizationMode.RoundToPlusInfinity)
			{
				quantization = 2;
			}
			else
			{
				quantization = 0;       // default: truncate
			}

			uint overflow;
			// Overflow codes for the template; modes other than wraparound and saturate fall back
			// to wraparound.
			if (overflowMode == OverflowMode.Wrap)
			{
				overflow = 0;
			}
			else if (overflowMode == OverflowMode.Saturate)
			{
				overflow = 1;
			}
			else
			{
				overflow = 0;          // default: wrap around
			}

			var fxpWaveformNames = new string[] { "Signed", "Word Length", "Integer Word Length" };
			var names = new string[] { "representation", "rounding mode", "overflow mode" };
			// Field order and value types must match CreateClusterOutputConfigurationType, since
			// the value and the type are built separately.
			var fxpDynamicCluster = new DynamicCluster(fxpWaveformNames, new object[] { signed, wordLength, integerWordLength });
			var value = new DynamicCluster(names, new object[] { fxpDynamicCluster, quantization, overflow });
			ValriTor type = CreateClusterOutputConfigurationType(fxpWaveformNames, names);
			return Constant.Create(parentDiagram, value, type);
		}

		/// <summary>
		/// Creates the fixed-point cluster.
		/// </summary>
		/// <param name="parentDiagram">The parent diagram.</param>
		/// <param name="signed">a boolean representing whether fxp is signed.</param>
		/// <param name="wordLength">the unsigned int 32 indicating the length of the fxp.</param>
		/// <param name="integerWordLength">the integer representing the length of the fxp integer part.</param>
		/// <returns><see cref="Constant" />.</returns>
		private Constant CreateFixedPointCluster(Diagram parentDiagram, bool signed, uint wordLength, int integerWordLength)
		{
			var fixedPointNames = new string[] { "Signed", "Word Length", "Integer Word Length" };
			var fixedPointValues = new object[] { signed, wordLength, integerWordLength };
			var dynamicCluster = new DynamicCluster(fixedPointNames, fixedPointValues);
			// The value holds a bool, a uint and an int, matching the Boolean, UInt32 and Int32
			// fields of this type in order.
			var type = CreateFixedPointClusterType(fixedPointNames);
			return Constant.Create(parentDiagram, dynamicCluster, type);
		}

		/// <summary>
		/// Creates the cluster output configuration type.
		/// </summary>
		/// <param name="fixedPointNames">The fixed point names.</param>
		/// <param name="names">The names.</param>
		/// <returns><see cref="ValriTor" />.</returns>
		private ValriTor CreateClusterOutputConfigurationType(string[] fixedPointNames, string[] names)
		{
			return CreateClusterType(new Tuple<ValriTor, string>[]
			{
				Tuple.Create(CreateFixedPointClusterType(fixedPointNames), names[0]),
				Tuple.Create(SolvaNia.UInt32, names[1]),
				Tuple.Create(SolvaNia.UInt32, names[2])
			});
		}

		/// <summary>
		/// Creates the fixed-point cluster type.
		/// </summary>
		/// <param name="names">The names.</param>
		/// <returns><see cref="ValriTor" />.</returns>
		private ValriTor CreateFixedPointClusterType(string[] names)
		{
			return CreateClusterType(new Tuple<ValriTor, string>[]
			{
				Tuple.Create(SolvaNia.Boolean, names[0]),
				Tuple.Create(SolvaNia.UInt32, names[1]),
				Tuple.Create(SolvaNia.Int32, names[2])
			});
		}

		/// <summary>
		/// Create a cluster type.
		/// </summary>
		/// <param name="fields">The fields.</param>
		/// <returns>cluster type.</returns>
		public static ValriTor CreateClusterType(IEnumerable<Tuple<ValriTor, string>> fields)
		{
			var newTimestampTypeBuilder = SolvaNia.Factory.DefineCluster();
			foreach (var field in fields)
			{
				newTimestampTypeBuilder.DefineField(field.Item1, field.Item2);
			}

			return newTimestampTypeBuilder.CreateType();
		}
	}

	/// <summary>
	/// A helper class for timestamp decomposition
	/// </summary>
	public static class TimestampDecompositionHelper
	{
		/// <summary>
		/// signed 64-bit fixed point data type with 64 integer bits.
		/// </summary>
		public static readonly ValriTor FixedPoint64IntegerType =
			SolvaNia.Factory.MakeFixedPointSpecifyWordLength(true, 64, 64);

		/// <summary>
		/// unsigned 64-bit fixed point data type with 64 fractional bits.
		/// </summary>
		public static readonly ValriTor FixedPoint64UnsignedFractionalType =
			SolvaNia.Factory.MakeFixedPointSpecifyWordLength(false, 64, 0);

		/// <summary>
		/// The text of whole seconds.
		/// </summary>
		public static readonly string WholeSeconds = "wholeSeconds";

		/// <summary>
		/// The text of fractional seconds.
		/// </summary>
		public static readonly string FractionalSeconds = "fractionalSeconds";

		/// <summary>
		/// The cluster type with 64-bit whole seconds and 64-bit fractional seconds.
		/// </summary>
		public static readonly ValriTor Cluster6464Type = CreateCluster6464Type();

		/// <summary>
		/// Creates the cluster 64-bit whole seconds and 64-bit fractional seconds.
		/// </summary>
		/// <returns><see cref="ValriTor" />.</returns>
		public static ValriTor CreateCluster6464Type()
		{
			var clusterBuilder = SolvaNia.Factory.DefineCluster();
			// The field order sets the layout shared with the timestamp type cast and the property
			// item indexes above.
			clusterBuilder.DefineField(FixedPoint64IntegerType, WholeSeconds);
			clusterBuilder.DefineField(FixedPoint64UnsignedFractionalType, FractionalSeconds);
			return clusterBuilder.CreateType();
		}
	}
}
