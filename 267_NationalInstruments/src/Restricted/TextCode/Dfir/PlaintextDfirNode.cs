using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Dfir;
using NationalInstruments.TextCode.Text;
using Task = System.Threading.Tasks.Task;

namespace NationalInstruments.Restricted.TextCode.Dfir
{
	/// <summary>
	/// Dfir node that represents a piece of Plaintext
	/// </summary>
	internal class PlaintextDfirNode : TextCodeDfirNode
	{
		/// <summary>
		/// Constructor that specifies the new node's parent, variables, code string being used, and the parser that corresponds to the code string
		/// </summary>
		/// <param name="parent">New node's parent node</param>
		/// <param name="variableInfo">Input and output variable information for the new node</param>
		/// <param name="codeContent">Plaintext to be translated</param>
		/// <param name="parser">Plaintext parser</param>
		public PlaintextDfirNode(Node parent, IEnumerable<VariableInfo> variableInfo, ITextCodeContent codeContent, TextCodeParser parser)
			: base(parent, variableInfo, codeContent, parser)
		{
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="parent">New node's parent node</param>
		/// <param name="nodeToCopy">Node to copy from</param>
		/// <param name="copyInfo">Copy information</param>
		public PlaintextDfirNode(Node parent, TextCodeDfirNode nodeToCopy, NodeCopyInfo copyInfo)
			: base(parent, nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Decompose the contents into Dfir
		/// </summary>
		/// <param name="diagram">The target Diagram</param>
		/// <param name="terminalAssociator">Terminal associator</param>
		/// <param name="targetInfo">Target platform info</param>
		/// <param name="cancellationToken">Token used to determine if decomposition has been cancelled</param>
		/// <returns>Returns a task that will decompose the contents</returns>
		public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
		{
			// Plaintext nodes contain no code, so no decomposition will be performed.
			return AsyncHelpers.CompletedTask;
		}

		/// <summary>
		/// Determines whether given variable name is a valid name in the scripting language
		/// </summary>
		/// <param name="name">name to test</param>
		/// <returns>always true</returns>
		protected override bool VariableNameIsValid(string name)
		{
			// This language can use any variable name.
			return true;
		}

		/// <summary>
		/// Gets whether the node causes any side effects that depend on the runtime scheduler.
		/// </summary>
		public override bool CausesRuntimeSideEffects
		{
			// Plaintext decomposes to nothing, so there is no scheduler-dependent work; reporting
			// false keeps the node free of runtime side-effect handling.
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets whether the node causes any side effects that do not depend on the runtime scheduler.
		/// </summary>
		public override bool CausesDfirRootInvariantSideEffects
		{
			// No work runs when compiled, so there is nothing that could change state independent
			// of scheduling either.
			get { return false; }
		}

		/// <summary>
		/// Indicates if this node is a yield node.
		/// </summary>
		public override bool IsYielding
		{
			// The node never yields because it produces no code at all.
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets whether this node relies on runtime state, which may cause the node to have different side effects from one iteration to the next, regardless of the execution times on its inputs.
		/// </summary>
		public override bool ReliesOnRuntimeState
		{
			// Returning false lets the node be treated as having identical behaviour on every
			// iteration.
			get { return false; }
		}

		/// <summary>
		/// Gets whether this node relies on dataflow state, which may cause the node to have different side effects from one iteration to the next, if and only if the execution times on its inputs have changed.
		/// </summary>
		public override bool ReliesOnDfirRootInvariantState
		{
			// Also false, since an empty node cannot depend on input execution times.
			get { return false; }
		}

		/// <summary>
		/// Create a copy of this node optionally into a new parent
		/// </summary>
		/// <param name="newParentNode">The new parent node for the copy</param>
		/// <param name="copyInfo">Copy information</param>
		/// <returns>A copy of this node</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy constructor is used so the copied node keeps the source node's code content
			// and parser through the base class.
			return new PlaintextDfirNode(newParentNode, this, copyInfo);
		}
	}
}
