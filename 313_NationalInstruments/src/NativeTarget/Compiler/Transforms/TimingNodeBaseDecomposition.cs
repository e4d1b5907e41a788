using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
	/// <summary>
	/// Defines the decomposition work to compile "Tick Count",
	/// "Wait (ms)" and "Wait Until Next ms Multiple".
	/// </summary>
	[SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "This class is only used for this file.")]
	public class TimingNodeBaseDecomposition : NodeDecomposition<TimingNodeBase>
	{
		/// <summary>
		/// Gets the qualified name of the VI template used for node decomposition.
		/// </summary>
		/// <value>
		/// The qualified name of the VI template.
		/// </value>
		public override NationalInstruments.Core.QualifiedName VITemplateName
		{
			get
			{
				return TemplateHelper.GetNativeTargetTemplateVIName("node_template_TimingPrimitives.gvi");
			}
		}

		/// <summary>
		/// Does the actual work to replace a node with the actualized VI template.
		/// </summary>
		/// <param name="prim">The Node to be decomposed.</param>
		/// <param name="implementation">The implementation of the decomposition.</param>
		/// <returns>The VI template inlined into the calling VI.</returns>
		public override DfirRoot UpdateImplementation(TimingNodeBase prim, DfirRoot implementation)
		{
			var associator = DecompositionAssociator.Create();
			Terminal candidateOutputTerminal = null;
			Terminal tunnelTerminal = null;
			Node candidateMultipleNode = null;
			Node candidateWaitNode = null;

			// The template is scanned once for the constant that feeds the case selector, the
			// constant that feeds a tunnel, and the two named data accessors. If one is missing,
			// its variable stays null and the steps below fail.
			foreach (Node node in implementation.BlockDiagram.Nodes)
			{
				if (node is Constant)
				{
					var consumers = node.OutputTerminals[0].ConnectedTerminal.ParentNode.OutputTerminals;
					foreach (var terminal in consumers)
					{
						if (terminal.ConnectedTerminal.ParentNode is CaseSelector)
						{
							candidateOutputTerminal = node.OutputTerminals[0];
						}
						else if (terminal.ConnectedTerminal.ParentNode is Tunnel)
						{
							tunnelTerminal = node.OutputTerminals[0];
						}
					}
				}

				if (node is DataAccessor)
				{
					var accessor = node as DataAccessor;
					if (accessor.DataItem.Name == "multiple to wait")
					{
						candidateMultipleNode = node;
					}
					else if (accessor.DataItem.Name == "time to wait")
					{
						candidateWaitNode = node;
					}
				}
			}

			// These values select a template case and a unit: 2 is tick count, 0 is wait and 1 is
			// wait until next multiple; for units 0 is ticks, 1 is microseconds and 2 is
			// milliseconds.
			var zeroTick = Constant.Create(implementation.BlockDiagram, 0, SolvaNia.Int32);
			var oneTick = Constant.Create(implementation.BlockDiagram, 1, SolvaNia.Int32);
			var twoTick = Constant.Create(implementation.BlockDiagram, 2, SolvaNia.Int32);

			// Types are narrowed before any rewiring, so the constants created just above are also
			// set to the counter width.
			UpdateDatatypes(prim, implementation);

			if (prim is TickCountNode)
			{
				associator.UpdateConnections(candidateOutputTerminal, twoTick.OutputTerminal);
				// Tick count uses neither wait input, so both accessors are removed; each wait
				// variant keeps only its own.
				candidateWaitNode.RemoveFromGraphWithUnwire();
				candidateMultipleNode.RemoveFromGraphWithUnwire();
			}
			else if (prim is WaitNode)
			{
				associator.UpdateConnections(candidateOutputTerminal, zeroTick.OutputTerminal);
				candidateMultipleNode.RemoveFromGraphWithUnwire();
			}
			else if (prim is WaitUntilNextMultipleNode)
			{
				associator.UpdateConnections(candidateOutputTerminal, oneTick.OutputTerminal);
				candidateWaitNode.RemoveFromGraphWithUnwire();
			}

			UpdateTimingUnits(prim, tunnelTerminal, zeroTick, oneTick, twoTick);
			return implementation;
		}

		/// <summary>
		/// Updates the datatypes of all coercion dots based on the node's CounterSize property.
		/// </summary>
		/// <param name="node">The FPGA representation of the node.</param>
		/// <param name="inlinedVI">The decomposition VI.</param>
		private static void UpdateDatatypes(TimingNodeBase node, DfirRoot inlinedVI)
		{
			// A 32-bit counter leaves the template types as they are.
			if (node.CounterSize == TimingCounterSize.SixteenBit)
			{
				inlinedVI.BlockDiagram.SetAllDataTypes(SolvaNia.UInt16);
			}
			else if (node.CounterSize == TimingCounterSize.EightBit)
			{
				inlinedVI.BlockDiagram.SetAllDataTypes(SolvaNia.UInt8);
			}

			////32 bit coercion dots at 32 by default
		}

		/// <summary>
		/// Updates the units of the time conversion based on the node's units property.
		/// </summary>
		/// <param name="node">The FPGA representation of the node.</param>
		/// <param name="newTerminal">The terminal to wire the reset constant to.</param>
		/// <param name="ticksConstant">A constant for a reset signal.</param>
		/// <param name="microsecondsConstant">A constant for a tick signal.</param>
		/// <param name="millisecondsConstant">A constant for a millisecond timeout.</param>
		private static void UpdateTimingUnits(TimingNodeBase node, Terminal newTerminal, Constant ticksConstant, Constant microsecondsConstant, Constant millisecondsConstant)
		{
			var associator = DecompositionAssociator.Create();

			if (node.Units == TimingUnit.Ticks)
			{
				associator.UpdateConnections(newTerminal, ticksConstant.OutputTerminal);
			}
			else if (node.Units == TimingUnit.Milliseconds)
			{
				associator.UpdateConnections(newTerminal, millisecondsConstant.OutputTerminal);
			}
			else
			{
				associator.UpdateConnections(newTerminal, microsecondsConstant.OutputTerminal);
			}
		}

		/// <summary>
		/// Determines whether the specified node is decomposable (see<see cref="NodeDecomposition{TNode}.ApplyDecomposition"/>).
		/// </summary>
		/// <param name="node">The node to be decomposed.</param>
		/// <returns>
		///   <c>true</c> if node is decomposable; otherwise <c>false</c>.
		/// </returns>
		protected override bool IsDecomposable(TimingNodeBase node)
		{
			// A 32-bit millisecond node is left for TimingNodeDecomposition to turn into a legacy
			// primitive, and loop timers are never decomposed here.
			return (node.Units != TimingUnit.Milliseconds || node.CounterSize != TimingCounterSize.ThirtyTwoBit) && !(node is LoopTimerNode);
		}

		/// <summary>
		/// Determines whether a decomposition is valid for a particular decomposition target
		/// (e.g. no support for floating point on a fixedpoint-only target).
		/// </summary>
		/// <param name="node">A FunctionalNode for determining decomposition capabilities.</param>
		/// <param name="compilerSupport"> Exposes compiler capabilities. </param>
		/// <returns> A boolean representing whether the decomposition is valid for the node. </returns>
		protected override bool IsValidSignature(TimingNodeBase node, ICompilerSupportForVITemplate compilerSupport)
		{
			return true;
		}
	}
}
