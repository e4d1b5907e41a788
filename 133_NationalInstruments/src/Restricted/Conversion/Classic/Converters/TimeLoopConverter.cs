using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataValues;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Diagram = NationalInstruments.SourceModel.Diagram;
using Node = NationalInstruments.SourceModel.Node;
using SimpleStructure = NationalInstruments.SourceModel.SimpleStructure;
using Structure = NationalInstruments.SourceModel.Structure;
using Tunnel = NationalInstruments.SourceModel.Tunnel;
using TimedLoop = NationalInstruments.VI.SourceModel.TimedLoop;
using TimeLoop = NationalInstruments.Conversion.Classic.Heap.TimeLoop;
using Direction = NationalInstruments.SourceModel.Direction;
using PlaceholderBorderNode = NationalInstruments.SourceModel.PlaceholderBorderNode;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
	/// <summary>
	/// Converter for timed loops.
	/// </summary>
	[Export(typeof(IBasicObjectConversionTransformer))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	[SuppressMessage("Microsoft.Naming", "CA1711", Justification = "Class name needs to be Loop since we are mimicking CG")]
	internal class TimeLoopConverter : SingleTypeConversionTransformer<TimeLoop>, IBasicObjectConversionTransformerChildHandler
	{
		#region Overrides of BasicObjectConversionTransformer<Loop>

		// Timing source types that we expect to find in CG vi.lib VIs.
		#region CG vi.lib Timing Source Constant Values

		/// <summary>
		/// String constant that represents the 'User 1 kHz (Alias)' Timing Source Type found in CG-based VIs.
		/// </summary>
		public const string TimingSource1kHzAType = "3";

		/// <summary>
		/// String constant that represents the 'User 1 MHz (Alias)' Timing Source Type found in CG-based VIs.
		/// </summary>
		public const string TimingSource1MHzAType = "4";

		/// <summary>
		/// String constant that represents the 'Sync to Scan Engine' Timing Source Type found in CG-based VIs.
		/// </summary>
		public const string TimingSyncToScanEngineType = "5";

		/// <summary>
		/// String constant that represents the 'User 1 kHz (Reference)' Timing Source Type found in CG-based VIs.
		/// </summary>
		public const string TimingSource1kHzRType = "6";

		/// <summary>
		/// String constant that represents the 'User 1 MHz (Reference)' Timing Source Type found in CG-based VIs.
		/// </summary>
		public const string TimingSource1MHzRType = "7";
		#endregion

		/// <see cref="SingleTypeConversionTransformer{TBasicObject}"/>
		/// <remarks>
		/// We don't do anything to single cycle timed loops.
		/// </remarks>
		protected override bool ShouldTransformOfT(TimeLoop obj)
		{
			// Single cycle loops return false here and are left untouched by this converter.
			return !obj.IsSingleCycleLoop;
		}

		/// <summary>
		/// Performs the conversion.
		/// </summary>
		/// <param name="obj"><see cref="TimeLoop"/> to convert.</param>
		/// <param name="context"><see cref="BasicObjectConversionContext"/>.</param>
		/// <returns>An <see cref="Task"/> representing the asynchronous operation.</returns>
		[SuppressMessage("Microsoft.Performance", "CA1822", Justification = "We want this to mirror the class structure of the CG equivalent utilities")]
		protected override async Task TransformOfTAsync(TimeLoop obj, BasicObjectConversionContext context)
		{
			// These casts throw if the configuration state lacks these entries or holds other
			// types.
			var config = (ICluster)((ICluster)obj.ConfigurationNode.StateData).GetValueFromName(@"Timing");
			var cgTimingSourceName = (string)config.GetValueFromName(@"Source Name");
			var cgTimingSourceType = (string)config.GetValueFromName(@"Source Type");
			var timingSourceWired = (bool)((ICluster)obj.ConfigurationNode.StateData).GetValueFromName(@"timing src wired?");

			var newLoop = context.VirtualInstrument.CreateNode<TimedLoop>();
			// The converted loop is registered before ConvertLoopAsync runs. This lets
			// PreChildTraversed find it through GetConvertedStructure when child diagrams are
			// traversed.
			obj.SetConvertedStructure(context, newLoop);
			context.VirtualInstrument.AddStructure(newLoop, obj.Bounds, obj.Label);
			// The loop and its nested diagram are both sized to the source bounds, so contents
			// placed at source coordinates still fit.
			newLoop.Height = (float)obj.Bounds.Height;
			newLoop.Width = (float)obj.Bounds.Width;
			newLoop.NestedDiagram.Height = (float)obj.Bounds.Height;
			newLoop.NestedDiagram.Width = (float)obj.Bounds.Width;

			await ClassicConversionHelpers.ConvertLoopAsync(context, obj, newLoop);
			// If nothing is wired to the loop's stop terminal, the loop could never stop from the
			// diagram, so its condition is made infinite.
			if (obj.Test.Terminal.OwnerSignal == null)
			{
				newLoop.LoopCondition.LoopConditionMode = LoopConditionMode.Infinite;
			}

			newLoop.LeftTimingSourceBorderNode.AlarmName = obj.AlarmName;
			// A wired timing source supplies its own value at run time, so the default name and
			// type are only set, and mismatches only reported, when it is unwired.
			if (!timingSourceWired)
			{
				var ngTimingSourceType = MapToNGTimingSourceType(cgTimingSourceType);
				var ngTimingSourceName = GetDefaultTimingSourceName(ngTimingSourceType);
				// This only compares against the default name for the mapped type, so any custom
				// name is reported. For example, type "4" named "1 MHz(A)" maps to "2" with
				// default "1 MHz", so this message is logged.
				if (ngTimingSourceName != cgTimingSourceName)
				{
					context.ErrorLog.LogMessage(ConversionMessageFactory.CustomTimingSourceNameNotSupported(cgTimingSourceName, ngTimingSourceName));
				}
				// This is logged whenever the mapping changed the type. In the type "4" example it
				// reports "1 MHz(A)" being replaced by "1 MHz". For an unknown type the first
				// argument is the empty string from GetDefaultTimingSourceName.
				if (ngTimingSourceType != cgTimingSourceType)
				{
					context.ErrorLog.LogMessage(ConversionMessageFactory.TimingSourceNotSupported(GetDefaultTimingSourceName(cgTimingSourceType), ngTimingSourceName));
				}
				newLoop.LeftTimingSourceBorderNode.DefaultTimingSourceName = ngTimingSourceName;
				newLoop.LeftTimingSourceBorderNode.DefaultTimingSourceType = ngTimingSourceType;
			}

			// The left-side border nodes take values from the configuration node and the input
			// demultiplexer, passed with true. Only the right timing error node below maps
			// outputs, from the multiplexer to the output node, with false.
			await TimeStructureHelpers.MapTerminalsAsync(context, newLoop, TimingSourceTerminals.TimingSourceBaseTerminals, newLoop.LeftTimingSourceBorderNode, true, obj.ConfigurationNode, obj.TimeDataNodeDMux);

			await TimeStructureHelpers.MapTerminalsAsync(context, newLoop, ExecutionSystemTerminals.ExecutionSystemBaseTerminals, newLoop.LeftExecutionSystemBorderNode, true, obj.ConfigurationNode, obj.TimeDataNodeDMux);

			await TimeStructureHelpers.MapTerminalsAsync(context, newLoop, TimingErrorTerminals.TimingErrorBaseTerminals, newLoop.LeftTimingErrorBorderNode, true, obj.ConfigurationNode, obj.TimeDataNodeDMux);

			await TimeStructureHelpers.MapTerminalsAsync(context, newLoop, TimingStatisticsTerminals.TimingStatisticsBaseTerminals, newLoop.TimingStatisticsBorderNode, true, obj.ConfigurationNode, obj.TimeDataNodeDMux);

			await TimeStructureHelpers.MapTerminalsAsync(context, newLoop, TimingErrorTerminals.TimingErrorBaseTerminals, newLoop.RightTimingErrorBorderNode, false, obj.TimeDataNodeMux, obj.OutputNode);

			await CreateAndPlaceRightPlaceholderNodeIfNeededAsync(context, obj, newLoop);
		}

		/// <summary>
		/// Maps CG timing source types to those supported by NG.
		/// </summary>
		/// <param name="cgTimingSourceType">The CG TimingSourceType.</param>
		/// <returns>
		/// "1" for 1kHz
		/// "2" for 1MHz
		/// </returns>
		/// <remarks>
		/// CG permits timing source names that are aliases of predefinited internal sources,
		/// but we don't support aliases and instead switch them to use supported timing
		/// source names. Not sure what if any corrective action here.
		/// </remarks>
		private static string MapToNGTimingSourceType(string cgTimingSourceType)
		{
			// Types "1" and "2" pass through unchanged. The 1 MHz alias and reference types ("4",
			// "7") become "2". Every other value, including "3", "5", "6" and any unknown type,
			// falls to "1". So the result is always "1" or "2".
			switch (cgTimingSourceType)
			{
				case @"1":
				case @"2":
					return cgTimingSourceType;
				case TimingSource1MHzAType:
					return @"2";
				case TimingSource1MHzRType:
					return @"2";
				default:
					return @"1";
			}
		}

		/// <summary>
		/// Gets the default name for the timing source when one is not wired in.
		/// </summary>
		/// <param name="timingSourceType">The CG timing source type</param>
		/// <returns>The default timing source name.</returns>
		/// <remarks>
		/// This default name is what CG supports and resembles a value of 1, i.e. default.
		/// </remarks>
		private static string GetDefaultTimingSourceName(string timingSourceType)
		{
			switch (timingSourceType)
			{
				case @"1":
					return @"1 kHz";
				case @"2":
					return @"1 MHz";
				case TimingSource1kHzAType:
					return @"1 kHz(A)";
				case TimingSource1MHzAType:
					return @"1 MHz(A)";
				case TimingSyncToScanEngineType:
					return @"Synchronize to Scan Engine";
				case TimingSource1kHzRType:
					return @"1 kHz(R)";
				case TimingSource1MHzRType:
					return @"1 MHz(R)";
				default:
					// Unknown types yield an empty name. An unwired loop with such a type
					// therefore always logs both unsupported-source messages.
					return string.Empty;
			}
		}
		#endregion

		#region IBasicObjectConversionTransformerChildHandler Implementation

		/// <summary>
		/// This method will be called before the given child is traversed.
		/// </summary>
		/// <param name="context"><see cref="BasicObjectConversionContext"/>.</param>
		/// <param name="obj">Structure which the <paramref name="child"/> belongs to.</param>
		/// <param name="child">Child which will be traversed.</param>
		public void PreChildTraversed(BasicObjectConversionContext context, BasicObject obj, BasicObject child)
		{
			var structure = (NationalInstruments.Conversion.Classic.Heap.Structure)obj;
			var convertedStructure = structure.GetConvertedStructure(context);
			// The child's index among the source structure's diagrams selects the nested diagram
			// at the same index in the converted structure. This relies on both lists being in the
			// same order. Every push here must be matched by the pop in PostChildTraversed.
			context.VirtualInstrument.PushDiagram(convertedStructure.NestedDiagrams.ElementAt(structure.Diagrams.IndexOf(child)));
		}

		/// <summary>
		/// This method will be called after the given child was traversed.
		/// </summary>
		/// <param name="context"><see cref="BasicObjectConversionContext"/>.</param>
		/// <param name="obj">Structure which the <paramref name="child"/> belongs to.</param>
		/// <param name="child">Child which was traversed.</param>
		public void PostChildTraversed(BasicObjectConversionContext context, BasicObject obj, BasicObject child)
		{
			context.VirtualInstrument.PopDiagram();
		}

		#endregion

		private static async Task CreateAndPlaceRightPlaceholderNodeIfNeededAsync(BasicObjectConversionContext context, TimeLoop obj, TimedLoop newLoop)
		{
			// Create and map right placeholder
			var rightNode = context.VirtualInstrument.CreateBorderNode<PlaceholderBorderNode>();
			// The placeholder spans the loop's single nested diagram and keeps the multiplexer's
			// type name for reporting.
			rightNode.NestedDiagramCount = 1;
			rightNode.OriginalNodeName = obj.TimeDataNodeMux.GetType().Name;
			rightNode.Docking = BorderNodeDocking.Right;
			rightNode.Direction = Direction.Output;
			newLoop.AddBorderNode(rightNode);
			var timingSourceTerminals = TimeStructureHelpers.CreateTerminals(TimingSourceInfosForCurrentGen, EnumerableHelper.ToEnumerable(TerminalPositions.Right));
			var timingStatisticsTerminals = TimeStructureHelpers.CreateTerminals(TimingStatisticsInfosForCurrentGen, EnumerableHelper.ToEnumerable(TerminalPositions.Left));
			var execTerminals = TimeStructureHelpers.CreateTerminals(ExecProcessorInfoForCurrentGen, new[] { TerminalPositions.Right, TerminalPositions.PolymorphicRight });
			var execPriorityTerminals = TimeStructureHelpers.CreateTerminals(ExecPriorityInfoForCurrentGen, EnumerableHelper.ToEnumerable(TerminalPositions.Right));

			// The terminal list and terminalInfos below are built from the same four filtered sets
			// in the same order. This keeps terminals and their infos aligned when mapping.
			var rightTerminals = timingSourceTerminals
				.Concat(timingStatisticsTerminals)
				.Concat(execTerminals)
				.Concat(execPriorityTerminals).ToList();

			var terminalInfos = TimingSourceInfosForCurrentGen
				.Concat(TimingStatisticsInfosForCurrentGen)
				.Concat(ExecProcessorInfoForCurrentGen)
				.Concat(ExecPriorityInfoForCurrentGen);

			TimeStructureHelpers.PutTerminalsOnBorderNode(newLoop, rightTerminals, rightNode);
			// Docking is enforced after the terminals are placed, because adding terminals can
			// change the node's bounds.
			var newRightDockedBounds = newLoop.GetGuide(rightNode).EnforceDocking(new BorderNodeGeometry(rightNode.Bounds, rightNode.Docking));
			rightNode.Bounds = newRightDockedBounds;
			rightNode.EnsureView(EnsureViewHints.EnsureUpdated);

			var mappingResult = await TimeStructureHelpers.MapTerminalsAsync(
				context,
				newLoop,
				terminalInfos,
				rightNode,
				false,
				obj.TimeDataNodeMux,
				obj.OutputNode);

			// A false result means no terminal on the placeholder got mapped, so the empty border
			// node is removed. Otherwise the node stays, and the log records that the right data
			// node is not supported.
			if (!mappingResult)
			{
				// Remove border node if none of the terminals got mapped
				newLoop.RemoveComponent(rightNode);
			}
			else
			{
				context.ErrorLog.LogMessage(ConversionMessageFactory.RightDataNodeNotSupported());
			}
		}

		#region Filtered collections of terminal info
		private static IEnumerable<TimedLoopBuiltInTerminalInfo> TimingSourceInfosForCurrentGen
		{
			// Source and structure terminals are excluded from the placeholder; the remaining
			// timing source terminals go on it.
			get { return TimingSourceTerminals.TimingSourceBaseTerminals.Where(term => (term.Name != TimingSourceTerminals.Source) && (term.Name != TimingSourceTerminals.Structure)); }
		}

		private static IEnumerable<TimedLoopBuiltInTerminalInfo> TimingStatisticsInfosForCurrentGen
		{
			// The start-time and wakeup-reason statistics are excluded from the placeholder.
			get { return TimingStatisticsTerminals.TimingStatisticsBaseTerminals.Where(term => (term.Name != TimingStatisticsTerminals.ExpectedStart) && (term.Name != TimingStatisticsTerminals.ActualStart) && (term.Name != TimingStatisticsTerminals.GlobalStartTime) && (term.Name != TimingStatisticsTerminals.WakeupReason)); }
		}

		private static IEnumerable<TimedLoopBuiltInTerminalInfo> ExecProcessorInfoForCurrentGen
		{
			// Only the processor terminal is kept. It is created at both the right and polymorphic
			// right positions.
			get { return ExecutionSystemTerminals.ExecutionSystemBaseTerminals.Where(term => term.Name == ExecutionSystemTerminals.Processor); }
		}

		private static IEnumerable<TimedLoopBuiltInTerminalInfo> ExecPriorityInfoForCurrentGen
		{
			get { return ExecutionSystemTerminals.ExecutionSystemBaseTerminals.Where(term => term.Name == ExecutionSystemTerminals.Priority); }
		}
		#endregion
	}
}
