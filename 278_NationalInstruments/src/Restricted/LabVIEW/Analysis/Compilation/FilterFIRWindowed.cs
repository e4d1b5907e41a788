using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{

	#region Specializations

	/// <summary>
	/// Specialization for FIR Windowed Highpass Filter (DBL)
	/// </summary>
	internal class FIRWindowedHighpassFilterDBLNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// FIR Windowed Highpass Filter (DBL) Constructor
		/// </summary>
		public FIRWindowedHighpassFilterDBLNode(NationalInstruments.Analysis.SourceModel.FIRWindowedHighpassFilterDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Copy constructor for FIRWindowedHighpassFilterDBLNode
		/// </summary>
		/// <param name="parentNode">The new node will replace a node in this graph.</param>
		/// <param name="nodeToCopy">The node to replace.</param>
		/// <param name="nodeCopyInfo">If a node references other nodes, such as from NodeTerminalReference, use this to properly copy those references.</param>
		protected FIRWindowedHighpassFilterDBLNode(Node parentNode, FIRWindowedHighpassFilterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		/// <summary>
		/// Core.Compiler copy function
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy must be built as this same concrete class. A copy made as the base type
			// would lose this variant's terminal checks and overload group.
			return new FIRWindowedHighpassFilterDBLNode(newParentNode, this, copyInfo);
		}

        /// <summary>
        /// Type Propagation Handler for the FIRWindowedHighpassFilterDBLNode node
        /// </summary>
        /// <param name="node">The node to perform semantic analysis on.</param>
        /// <param name="typePropagationAccessor">Type propagation visitor. Only valid during the DoTypePropagation call.</param>
        /// <param name="cancellationToken">A cancellation token which indicates that this node's compilation execution needs to stop</param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation is awaited before any terminal checks, so the base class
			// finishes its work on the node before the connection checks report anything. Moving
			// the checks above this call would run them before that work is complete.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken); 
            // L0 is the only terminal whose absence is reported as required; every other name in
            // this list is only recommended. This is the same set as the CDB and 2D DBL Array
            // variants, so keep them aligned when a terminal is added or removed.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
        }

		#region IOverloadGroup Implementation

		/// <summary>
		/// Represents the functionality or purpose of a node.
		/// </summary>
		public string OverloadGroup
		{
			get
			{
				// All five highpass variants return this exact string, and that is what places
				// them in one overload group. Changing the text here without changing the others
				// would split this variant off into a group of its own. The string is marked as
				// not localized, so it stays the same in every UI language.
				return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Highpass Filter");
			}
		}

		/// <summary>
		/// Used in conjunction with OverloadGroup to display a friendly name for a node. 
		/// </summary>
		public string OverloadGroupSubId
		{
			get
			{
				// Type.ToString gives the namespace-qualified type name, so each variant gets a
				// distinct sub id within the shared group. Renaming this class or moving it to
				// another namespace changes the id.
				return typeof(FIRWindowedHighpassFilterDBLNode).ToString();
			}
		}

		/// <summary>
		/// This node is the node from which the current node (FIRWindowedHighpassFilterDBLNode) was copied.
		/// This is used in the unit test framework, for comparing a node with its original node.
		/// </summary>
		public Node OriginalNode { get; set; }

		#endregion

	}
	
	/// <summary>
	/// Specialization for FIR Windowed Highpass Filter (CDB)
	/// </summary>
	internal class FIRWindowedHighpassFilterCDBNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// FIR Windowed Highpass Filter (CDB) Constructor
		/// </summary>
		public FIRWindowedHighpassFilterCDBNode(NationalInstruments.Analysis.SourceModel.FIRWindowedHighpassFilterCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Copy constructor for FIRWindowedHighpassFilterCDBNode
		/// </summary>
		/// <param name="parentNode">The new node will replace a node in this graph.</param>
		/// <param name="nodeToCopy">The node to replace.</param>
		/// <param name="nodeCopyInfo">If a node references other nodes, such as from NodeTerminalReference, use this to properly copy those references.</param>
		protected FIRWindowedHighpassFilterCDBNode(Node parentNode, FIRWindowedHighpassFilterCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		/// <summary>
		/// Core.Compiler copy function
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy is built as the CDB class so it keeps this variant's checks and group
			// identity.
			return new FIRWindowedHighpassFilterCDBNode(newParentNode, this, copyInfo);
		}

        /// <summary>
        /// Type Propagation Handler for the FIRWindowedHighpassFilterCDBNode node
        /// </summary>
        /// <param name="node">The node to perform semantic analysis on.</param>
        /// <param name="typePropagationAccessor">Type propagation visitor. Only valid during the DoTypePropagation call.</param>
        /// <param name="cancellationToken">A cancellation token which indicates that this node's compilation execution needs to stop</param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation is awaited first so the terminal checks run only after the base
			// class has processed this node.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken); 
            // The terminal checks match the DBL variant name for name, including B0. Any change to
            // the terminal list should go to every highpass variant that has the same terminals.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
        }

		#region IOverloadGroup Implementation

		/// <summary>
		/// Represents the functionality or purpose of a node.
		/// </summary>
		public string OverloadGroup
		{
			get
			{
				// This must stay identical to the string in the other highpass variants so that
				// they stay in one group.
				return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Highpass Filter");
			}
		}

		/// <summary>
		/// Used in conjunction with OverloadGroup to display a friendly name for a node. 
		/// </summary>
		public string OverloadGroupSubId
		{
			get
			{
				// The sub id is the full type name, so it is unique among the highpass variants
				// and changes if the class is renamed or moved.
				return typeof(FIRWindowedHighpassFilterCDBNode).ToString();
			}
		}

		/// <summary>
		/// This node is the node from which the current node (FIRWindowedHighpassFilterCDBNode) was copied.
		/// This is used in the unit test framework, for comparing a node with its original node.
		/// </summary>
		public Node OriginalNode { get; set; }

		#endregion

	}
	
	/// <summary>
	/// Specialization for FIR Windowed Highpass Filter (2D DBL Array)
	/// </summary>
	internal class FIRWindowedHighpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// FIR Windowed Highpass Filter (2D DBL Array) Constructor
		/// </summary>
		public FIRWindowedHighpassFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.FIRWindowedHighpassFilter2DDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Copy constructor for FIRWindowedHighpassFilter2DDBLArrayNode
		/// </summary>
		/// <param name="parentNode">The new node will replace a node in this graph.</param>
		/// <param name="nodeToCopy">The node to replace.</param>
		/// <param name="nodeCopyInfo">If a node references other nodes, such as from NodeTerminalReference, use this to properly copy those references.</param>
		protected FIRWindowedHighpassFilter2DDBLArrayNode(Node parentNode, FIRWindowedHighpassFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		/// <summary>
		/// Core.Compiler copy function
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy is built as the 2D DBL Array class so it keeps this variant's checks and
			// group identity.
			return new FIRWindowedHighpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
		}

        /// <summary>
        /// Type Propagation Handler for the FIRWindowedHighpassFilter2DDBLArrayNode node
        /// </summary>
        /// <param name="node">The node to perform semantic analysis on.</param>
        /// <param name="typePropagationAccessor">Type propagation visitor. Only valid during the DoTypePropagation call.</param>
        /// <param name="cancellationToken">A cancellation token which indicates that this node's compilation execution needs to stop</param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation runs to completion before the connection checks, as in the
			// other variants.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken); 
            // Same checks as the DBL and CDB highpass variants: L0 is required and the rest,
            // through B0, are recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
        }

		#region IOverloadGroup Implementation

		/// <summary>
		/// Represents the functionality or purpose of a node.
		/// </summary>
		public string OverloadGroup
		{
			get
			{
				// This must stay identical to the string in the other highpass variants so that
				// they stay in one group.
				return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Highpass Filter");
			}
		}

		/// <summary>
		/// Used in conjunction with OverloadGroup to display a friendly name for a node. 
		/// </summary>
		public string OverloadGroupSubId
		{
			get
			{
				// The sub id is the full type name, so it is unique among the highpass variants
				// and changes if the class is renamed or moved.
				return typeof(FIRWindowedHighpassFilter2DDBLArrayNode).ToString();
			}
		}

		/// <summary>
		/// This node is the node from which the current node (FIRWindowedHighpassFilter2DDBLArrayNode) was copied.
		/// This is used in the unit test framework, for comparing a node with its original node.
		/// </summary>
		public Node OriginalNode { get; set; }

		#endregion

	}
	
	/// <summary>
	/// Specialization for FIR Windowed Highpass Filter (Single Channel)
	/// </summary>
	internal class FIRWindowedHighpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// FIR Windowed Highpass Filter (Single Channel) Constructor
		/// </summary>
		public FIRWindowedHighpassFilterSingleChannelNode(NationalInstruments.Analysis.SourceModel.FIRWindowedHighpassFilterSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Copy constructor for FIRWindowedHighpassFilterSingleChannelNode
		/// </summary>
		/// <param name="parentNode">The new node will replace a node in this graph.</param>
		/// <param name="nodeToCopy">The node to replace.</param>
		/// <param name="nodeCopyInfo">If a node references other nodes, such as from NodeTerminalReference, use this to properly copy those references.</param>
		protected FIRWindowedHighpassFilterSingleChannelNode(Node parentNode, FIRWindowedHighpassFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		/// <summary>
		/// Core.Compiler copy function
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy is built as the Single Channel class so it keeps the shorter check list,
			// without B0.
			return new FIRWindowedHighpassFilterSingleChannelNode(newParentNode, this, copyInfo);
		}

        /// <summary>
        /// Type Propagation Handler for the FIRWindowedHighpassFilterSingleChannelNode node
        /// </summary>
        /// <param name="node">The node to perform semantic analysis on.</param>
        /// <param name="typePropagationAccessor">Type propagation visitor. Only valid during the DoTypePropagation call.</param>
        /// <param name="cancellationToken">A cancellation token which indicates that this node's compilation execution needs to stop</param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation is awaited before the terminal checks, as in every variant in
			// this file.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken); 
            // Unlike the DBL, CDB and 2D DBL Array variants, this variant does not check B0. Its
            // list ends at R4, so do not copy the longer list here without checking its terminals.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        }

		#region IOverloadGroup Implementation

		/// <summary>
		/// Represents the functionality or purpose of a node.
		/// </summary>
		public string OverloadGroup
		{
			get
			{
				// This must stay identical to the string in the other highpass variants so that
				// they stay in one group.
				return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Highpass Filter");
			}
		}

		/// <summary>
		/// Used in conjunction with OverloadGroup to display a friendly name for a node. 
		/// </summary>
		public string OverloadGroupSubId
		{
			get
			{
				// The sub id is the full type name, so it is unique among the highpass variants
				// and changes if the class is renamed or moved.
				return typeof(FIRWindowedHighpassFilterSingleChannelNode).ToString();
			}
		}

		/// <summary>
		/// This node is the node from which the current node (FIRWindowedHighpassFilterSingleChannelNode) was copied.
		/// This is used in the unit test framework, for comparing a node with its original node.
		/// </summary>
		public Node OriginalNode { get; set; }

		#endregion

	}
	
	/// <summary>
	/// Specialization for FIR Windowed Highpass Filter (Multiple Channel)
	/// </summary>
	internal class FIRWindowedHighpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// FIR Windowed Highpass Filter (Multiple Channel) Constructor
		/// </summary>
		public FIRWindowedHighpassFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.FIRWindowedHighpassFilterMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Copy constructor for FIRWindowedHighpassFilterMultipleChannelNode
		/// </summary>
		/// <param name="parentNode">The new node will replace a node in this graph.</param>
		/// <param name="nodeToCopy">The node to replace.</param>
		/// <param name="nodeCopyInfo">If a node references other nodes, such as from NodeTerminalReference, use this to properly copy those references.</param>
		protected FIRWindowedHighpassFilterMultipleChannelNode(Node parentNode, FIRWindowedHighpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		/// <summary>
		/// Core.Compiler copy function
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy is built as the Multiple Channel class so it keeps the shorter check list,
			// without B0.
			return new FIRWindowedHighpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
		}

        /// <summary>
        /// Type Propagation Handler for the FIRWindowedHighpassFilterMultipleChannelNode node
        /// </summary>
        /// <param name="node">The node to perform semantic analysis on.</param>
        /// <param name="typePropagationAccessor">Type propagation visitor. Only valid during the DoTypePropagation call.</param>
        /// <param name="cancellationToken">A cancellation token which indicates that this node's compilation execution needs to stop</param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation is awaited before the terminal checks, as in every variant in
			// this file.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken); 
            // Like the Single Channel variant, this list stops at R4 and has no B0 check, unlike
            // the other three highpass variants.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        }

		#region IOverloadGroup Implementation

		/// <summary>
		/// Represents the functionality or purpose of a node.
		/// </summary>
		public string OverloadGroup
		{
			get
			{
				// This must stay identical to the string in the other highpass variants so that
				// they stay in one group.
				return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Highpass Filter");
			}
		}

		/// <summary>
		/// Used in conjunction with OverloadGroup to display a friendly name for a node. 
		/// </summary>
		public string OverloadGroupSubId
		{
			get
			{
				// The sub id is the full type name, so it is unique among the highpass variants
				// and changes if the class is renamed or moved.
				return typeof(FIRWindowedHighpassFilterMultipleChannelNode).ToString();
			}
		}

		/// <summary>
		/// This node is the node from which the current node (FIRWindowedHighpassFilterMultipleChannelNode) was copied.
		/// This is used in the unit test framework, for comparing a node with its original node.
		/// </summary>
		public Node OriginalNode { get; set; }

		#endregion

	}
	
	/// <summary>
	/// Specialization for FIR Windowed Bandpass Filter (DBL Array)
	/// </summary>
	internal class FIRWindowedBandpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// FIR Windowed Bandpass Filter (DBL Array) Constructor
		/// </summary>
		public FIRWindowedBandpassFilterDBLArrayNode(NationalInstruments.Analysis.SourceModel.FIRWindowedBandpassFilterDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}

		/// <summary>
		/// Copy constructor for FIRWindowedBandpassFilterDBLArrayNode
		/// </summary>
		/// <param name="parentNode">The new node will replace a node in this graph.</param>
		/// <param name="nodeToCopy">The node to replace.</param>
		/// <param name="nodeCopyInfo">If a node references other nodes, such as from NodeTerminalReference, use this to properly copy those references.</param>
		protected FIRWindowedBandpassFilterDBLArrayNode(Node parentNode, FIRWindowedBandpassFilterDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		/// <summary>
		/// Core.Compiler copy function
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy is built as the bandpass class so it keeps the extra L2 check and the
			// bandpass group.
			return new FIRWindowedBandpassFilterDBLArrayNode(newParentNode, this, copyInfo);
		}

        /// <summary>
        /// Type Propagation Handler for the FIRWindowedBandpassFilterDBLArrayNode node
        /// </summary>
        /// <param name="node">The node to perform semantic analysis on.</param>
        /// <param name="typePropagationAccessor">Type propagation visitor. Only valid during the DoTypePropagation call.</param>
        /// <param name="cancellationToken">A cancellation token which indicates that this node's compilation execution needs to stop</param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation is awaited before the terminal checks, as in every variant in
			// this file.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken); 
            // The bandpass variant checks one more terminal than the highpass variants: L2 is
            // recommended between L1 and L3. L0 is still the only required one.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
        }

		#region IOverloadGroup Implementation

		/// <summary>
		/// Represents the functionality or purpose of a node.
		/// </summary>
		public string OverloadGroup
		{
			get
			{
				// The bandpass group string differs from the highpass one, so this node forms a
				// separate overload group from the five highpass variants.
				return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter");
			}
		}

		/// <summary>
		/// Used in conjunction with OverloadGroup to display a friendly name for a node. 
		/// </summary>
		public string OverloadGroupSubId
		{
			get
			{
				// The sub id is the full type name of the bandpass class, so it changes if the
				// class is renamed or moved.
				return typeof(FIRWindowedBandpassFilterDBLArrayNode).ToString();
			}
		}

		/// <summary>
		/// This node is the node from which the current node (FIRWindowedBandpassFilterDBLArrayNode) was copied.
		/// This is used in the unit test framework, for comparing a node with its original node.
		/// </summary>
		public Node OriginalNode { get; set; }

		#endregion

	}
	
	#endregion
}
