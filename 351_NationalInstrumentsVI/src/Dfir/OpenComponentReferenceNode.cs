using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.VI.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Open component reference
    /// </summary>
	public sealed class OpenComponentReferenceNode : PluginNode
	{
	    /// <summary>
        /// gets the error out terminal
        /// </summary>
	    public Terminal ErrorOutTerminal => Terminals[0];

	    /// <summary>
	    /// gets the refnum out terminal
	    /// </summary>
	    public Terminal ComponentReferenceOutTerminal => Terminals[1];

	    /// <summary>
	    /// gets the error in terminal
	    /// </summary>
	    public Terminal ErrorInTerminal => Terminals[2];

	    /// <summary>
	    /// gets the name terminal
	    /// </summary>
	    public Terminal NameTerminal => Terminals[3];

        /// <summary>
        /// the application reference input terminal
        /// </summary>
        public Terminal ApplicationReferenceInTerminal => VIFeatureToggles.IsApplicationReferenceEnabled ? Terminals[4] : null;

        /// <summary>
        /// constructor for the node
        /// </summary>
        /// <param name="parentNode"></param>
        private OpenComponentReferenceNode(Diagram parentNode) : base(parentNode, CreateTerminalInfo())
	    {
	    }

	    /// <summary>
	    /// constructor called by the framework
	    /// </summary>
	    /// <param name="parentNode"></param>
	    /// <param name="nodeToCopy"></param>
	    /// <param name="nodeCopyInfo"></param>
	    private OpenComponentReferenceNode(Diagram parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
	    {
	    }

        /// <summary>
        /// Terminal order fixes the indices used by the properties. The application reference input
        /// exists only when the toggle is on, and ApplicationReferenceInTerminal is then null.
        /// </summary>
        internal static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo()
        {
            var list = new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo
                {
                    // The component name input is ConstantRequired, so it must be fed by a
                    // constant.
                    DataType = SolvaNia.Error,
                    Direction = Direction.Output,
                    Name = "error out"
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = VITypes.ComponentRefnum,
                    Direction = Direction.Output,
                    Name = "component reference"
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Input,
                    Name = "error in"
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Input,
                    Name = "component name",
                    Usage = TerminalUsage.ConstantRequired
                }
            };
            // Must read the same toggle as ApplicationReferenceInTerminal, or index 4 would be
            // read without existing.
            if (VIFeatureToggles.IsApplicationReferenceEnabled)
            {
                list.Add(new CommonPluginNodeTerminalInfo
                {
                    DataType = VITypes.ApplicationRefnum,
                    Direction = Direction.Input,
                    Name = "application reference"
                });
            }
            // Returned as a read-only list; callers cannot add terminals through it.
            return list;
	    }

	    /// <summary>
	    /// create a new node
	    /// </summary>
	    /// <param name="diagram">the diagram to contain the new node</param>
	    /// <returns>a OpenComponent Reference node</returns>
	    static public OpenComponentReferenceNode Create(Diagram diagram)
	    {
	        // Factory the framework calls; the terminals are built fresh, so the current toggle
	        // state applies.
	        return new OpenComponentReferenceNode(diagram);
	    }

	    /// <inheritdoc />
	    public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.Start | RuntimeBehaviorFlags.Converge;

		#region decompose

		/// <inheritdoc />
		public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
		{
			// this node is decomposed during semantic analysis
			throw new NotSupportedException();
		}

		/// <inheritdoc />
		public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
		{
			// Replaced during semantic analysis, so DecomposeAsync throws instead of decomposing.
			return DecomposeStrategy.Never;
        }
		#endregion

		/// <summary>
		/// method to copy the node
		/// </summary>
		/// <param name="newParentNode">the diagram to contain the copy</param>
		/// <param name="copyInfo">copy information</param>
		/// <returns>the copy of the node</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast assumes the new parent is a Diagram.
			return new OpenComponentReferenceNode((Diagram)newParentNode, this, copyInfo);
	    }
    }
}
