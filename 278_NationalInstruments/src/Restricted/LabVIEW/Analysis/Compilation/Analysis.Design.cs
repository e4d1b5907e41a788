/*
 * Declares seven compiler-side filter nodes that all follow one pattern. The public constructor
 * builds each node from the source-model node of the same name. It hands that node's Target, the
 * parent node and the terminal info to BaseAnalysisNode. CopyNodeInto clones a node through a
 * protected copy constructor. During type propagation each node first awaits the base pass, then
 * checks its wiring: L0 is required and a fixed list of other terminals is recommended. Through
 * IOverloadGroup each node reports a constant group string and its own qualified type name, so
 * nodes that share a group stay distinguishable.
 */
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	/// <summary>
	/// Of the source-model argument, only its Target reaches the base class. The parent node and
	/// terminal info are passed along unchanged. Its recommended terminals include L2 and exclude
	/// B1, which sets both Butterworth nodes apart from the four Chebyshev nodes below.
	/// </summary>
	internal class ButterworthBandpassFilterDBLNode
		: BaseAnalysisNode, NationalInstruments.Dfir.IOverloadGroup
	{
		
		// Public constructors
		public ButterworthBandpassFilterDBLNode(global::NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterDBLNode viMethodCall, global::NationalInstruments.Dfir.Node parentNode, global::NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}
		
		// Protected constructors
		protected ButterworthBandpassFilterDBLNode(global::NationalInstruments.Dfir.Node parentNode, global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthBandpassFilterDBLNode nodeToCopy, global::NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		// Protected instance methods
		protected override global::NationalInstruments.Dfir.Node CopyNodeInto(global::NationalInstruments.Dfir.Node newParentNode, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
		{
			// Cloning goes through the protected copy constructor so the copy keeps this concrete
			// type, and with it the terminal checks and overload identity defined here. That
			// constructor's body assigns nothing, so this class does not carry OriginalNode over
			// to the copy.
			return new ButterworthBandpassFilterDBLNode(newParentNode, this, copyInfo);
		}
		
		// Public instance methods
		public override async global::System.Threading.Tasks.Task DoTypePropagationAsync(global::NationalInstruments.Dfir.Node node, global::NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, global::NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			// The base pass is awaited before any wiring check. The checks therefore run only
			// after it completes, and if it throws, none of the checks below run.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// L0 is the only terminal tested with the required variant. Every other terminal in
			// this method goes through the recommended test instead.
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			// The recommended set for this node has eight terminals: L1, L2, L3, L4, T0, R0, R4
			// and B0. Adding or removing a terminal here changes only which wiring is tested, not
			// the terminals the node has.
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
		}
		
		// Public properties
		public string OverloadGroup
		{
			get
			{
				// A constant literal serves as the group key. The bandstop node returns a
				// different literal, so the two Butterworth nodes never share a group.
				return global::NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Bandpass Filter");
			}
		}
		
		public string OverloadGroupSubId
		{
			get
			{
				// typeof(...).ToString() yields the namespace-qualified name,
				// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthBandpassFilterDBLNode.
				// That keeps it distinct from the source-model class with the same simple name in
				// NationalInstruments.Analysis.SourceModel.
				return typeof(ButterworthBandpassFilterDBLNode).ToString();
			}
		}
		
		/// <summary>
		/// This class neither reads nor writes OriginalNode. It stays null until outside code
		/// assigns it.
		/// </summary>
		public global::NationalInstruments.Dfir.Node OriginalNode { get; set; }
	}
	
	/// <summary>
	/// Same shape as the bandpass node, down to an identical terminal list. Only the source-model
	/// type, the group literal and the sub-id differ.
	/// </summary>
	internal class ButterworthBandstopFilterDBLNode
		: BaseAnalysisNode, NationalInstruments.Dfir.IOverloadGroup
	{
		
		// Public constructors
		public ButterworthBandstopFilterDBLNode(global::NationalInstruments.Analysis.SourceModel.ButterworthBandstopFilterDBLNode viMethodCall, global::NationalInstruments.Dfir.Node parentNode, global::NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}
		
		// Protected constructors
		protected ButterworthBandstopFilterDBLNode(global::NationalInstruments.Dfir.Node parentNode, global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthBandstopFilterDBLNode nodeToCopy, global::NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		// Protected instance methods
		protected override global::NationalInstruments.Dfir.Node CopyNodeInto(global::NationalInstruments.Dfir.Node newParentNode, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
		{
			// Builds the copy as this concrete type so the bandstop checks and group identity
			// survive cloning. OriginalNode is not assigned by the copy constructor here.
			return new ButterworthBandstopFilterDBLNode(newParentNode, this, copyInfo);
		}
		
		// Public instance methods
		public override async global::System.Threading.Tasks.Task DoTypePropagationAsync(global::NationalInstruments.Dfir.Node node, global::NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, global::NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			// Awaiting the base first means a failure there skips every wiring test that follows.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// L0 must be wired; the remaining calls below only recommend wiring.
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			// This covers the same eight recommended terminals as the bandpass node: L1 to L4, T0,
			// R0, R4 and B0.
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
		}
		
		// Public properties
		public string OverloadGroup
		{
			get
			{
				// The bandstop group literal differs from the bandpass one, so the two nodes are
				// grouped apart.
				return global::NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Bandstop Filter");
			}
		}
		
		public string OverloadGroupSubId
		{
			get
			{
				// The sub-id is the fully qualified class name, so it changes if the class is
				// renamed or moved to another namespace.
				return typeof(ButterworthBandstopFilterDBLNode).ToString();
			}
		}
		
		/// <summary>
		/// OriginalNode is an auto-property set only from outside this class and defaults to null.
		/// </summary>
		public global::NationalInstruments.Dfir.Node OriginalNode { get; set; }
	}
	
	/// <summary>
	/// First of four nodes that return the identical Chebyshev group string. The array, CDB, scalar
	/// and 2D variants differ in their source-model type and in the sub-id each one reports.
	/// </summary>
	internal class ChebyshevLowpassFilterDBLArrayNode
		: BaseAnalysisNode, NationalInstruments.Dfir.IOverloadGroup
	{
		
		// Public constructors
		public ChebyshevLowpassFilterDBLArrayNode(global::NationalInstruments.Analysis.SourceModel.ChebyshevLowpassFilterDBLArrayNode viMethodCall, global::NationalInstruments.Dfir.Node parentNode, global::NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}
		
		// Protected constructors
		protected ChebyshevLowpassFilterDBLArrayNode(global::NationalInstruments.Dfir.Node parentNode, global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevLowpassFilterDBLArrayNode nodeToCopy, global::NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		// Protected instance methods
		protected override global::NationalInstruments.Dfir.Node CopyNodeInto(global::NationalInstruments.Dfir.Node newParentNode, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
		{
			// The copy keeps this concrete array-variant type, so the Chebyshev terminal list
			// below still applies after cloning.
			return new ChebyshevLowpassFilterDBLArrayNode(newParentNode, this, copyInfo);
		}
		
		// Public instance methods
		public override async global::System.Threading.Tasks.Task DoTypePropagationAsync(global::NationalInstruments.Dfir.Node node, global::NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, global::NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			// The base pass completes before the wiring checks; an exception from it stops the
			// method there.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// As in every node here, L0 is the one required terminal.
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			// The Chebyshev recommended set differs from the Butterworth one. It has no L2 test
			// but adds B1, for eight terminals: L1, L3, T0, R0, B0, B1, L4, R4. L4 and R4 are
			// tested last in this list.
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
		}
		
		// Public properties
		public string OverloadGroup
		{
			get
			{
				// This literal is shared with the three other Chebyshev nodes. The group alone
				// therefore cannot tell them apart.
				return global::NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Chebyshev Lowpass Filter");
			}
		}
		
		public string OverloadGroupSubId
		{
			get
			{
				// The sub-id is what separates this node within the shared Chebyshev group. For
				// example, it yields ...Compilation.ChebyshevLowpassFilterDBLArrayNode, while the
				// scalar variant yields ...Compilation.ChebyshevLowpassFilterDBLNode.
				return typeof(ChebyshevLowpassFilterDBLArrayNode).ToString();
			}
		}
		
		/// <summary>
		/// OriginalNode is not touched by this class and stays null unless set elsewhere.
		/// </summary>
		public global::NationalInstruments.Dfir.Node OriginalNode { get; set; }
	}
	
	/// <summary>
	/// CDB array variant of the Chebyshev node. Its constructor, copy logic and terminal list match
	/// the DBL array node; only the source-model type and the sub-id differ.
	/// </summary>
	internal class ChebyshevLowpassFilterCDBArrayNode
		: BaseAnalysisNode, NationalInstruments.Dfir.IOverloadGroup
	{
		
		// Public constructors
		public ChebyshevLowpassFilterCDBArrayNode(global::NationalInstruments.Analysis.SourceModel.ChebyshevLowpassFilterCDBArrayNode viMethodCall, global::NationalInstruments.Dfir.Node parentNode, global::NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}
		
		// Protected constructors
		protected ChebyshevLowpassFilterCDBArrayNode(global::NationalInstruments.Dfir.Node parentNode, global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevLowpassFilterCDBArrayNode nodeToCopy, global::NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		// Protected instance methods
		protected override global::NationalInstruments.Dfir.Node CopyNodeInto(global::NationalInstruments.Dfir.Node newParentNode, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
		{
			// The clone keeps the CDB array type, so its sub-id stays distinct within the shared
			// Chebyshev group.
			return new ChebyshevLowpassFilterCDBArrayNode(newParentNode, this, copyInfo);
		}
		
		// Public instance methods
		public override async global::System.Threading.Tasks.Task DoTypePropagationAsync(global::NationalInstruments.Dfir.Node node, global::NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, global::NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			// The wiring checks start only once the awaited base pass has finished.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// L0 is required and the rest are recommended. The list matches the other Chebyshev
			// nodes: no L2, with B1 included.
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
		}
		
		// Public properties
		public string OverloadGroup
		{
			get
			{
				// This is the same group string as the other Chebyshev nodes, so changing it here
				// alone would split this variant from them.
				return global::NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Chebyshev Lowpass Filter");
			}
		}
		
		public string OverloadGroupSubId
		{
			get
			{
				// The qualified class name acts as the sub-id, separating this CDB array variant
				// from the DBL array, scalar and 2D variants.
				return typeof(ChebyshevLowpassFilterCDBArrayNode).ToString();
			}
		}
		
		/// <summary>
		/// OriginalNode is an externally assigned link that this class never reads.
		/// </summary>
		public global::NationalInstruments.Dfir.Node OriginalNode { get; set; }
	}
	
	/// <summary>
	/// Scalar DBL variant of the Chebyshev node, identical in behaviour to the array variants apart
	/// from its source-model type and sub-id.
	/// </summary>
	internal class ChebyshevLowpassFilterDBLNode
		: BaseAnalysisNode, NationalInstruments.Dfir.IOverloadGroup
	{
		
		// Public constructors
		public ChebyshevLowpassFilterDBLNode(global::NationalInstruments.Analysis.SourceModel.ChebyshevLowpassFilterDBLNode viMethodCall, global::NationalInstruments.Dfir.Node parentNode, global::NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}
		
		// Protected constructors
		protected ChebyshevLowpassFilterDBLNode(global::NationalInstruments.Dfir.Node parentNode, global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevLowpassFilterDBLNode nodeToCopy, global::NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		// Protected instance methods
		protected override global::NationalInstruments.Dfir.Node CopyNodeInto(global::NationalInstruments.Dfir.Node newParentNode, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
		{
			// Cloning through the protected constructor keeps the scalar DBL type and the
			// overrides that go with it.
			return new ChebyshevLowpassFilterDBLNode(newParentNode, this, copyInfo);
		}
		
		// Public instance methods
		public override async global::System.Threading.Tasks.Task DoTypePropagationAsync(global::NationalInstruments.Dfir.Node node, global::NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, global::NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			// If the awaited base pass throws, the terminal tests below are skipped.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// Only L0 is checked as required for this node.
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			// The recommended tests cover L1, L3, T0, R0, B0, B1, L4 and R4, the same eight
			// terminals as every Chebyshev variant.
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
		}
		
		// Public properties
		public string OverloadGroup
		{
			get
			{
				// This node returns the shared Chebyshev literal, so it sits in one group with the
				// array, CDB and 2D nodes.
				return global::NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Chebyshev Lowpass Filter");
			}
		}
		
		public string OverloadGroupSubId
		{
			get
			{
				// The sub-id is ...Compilation.ChebyshevLowpassFilterDBLNode. This differs from
				// the array variant only by the missing "Array" suffix, which is enough to keep
				// the two distinct.
				return typeof(ChebyshevLowpassFilterDBLNode).ToString();
			}
		}
		
		/// <summary>
		/// OriginalNode is null until outside code assigns it; nothing here reads it.
		/// </summary>
		public global::NationalInstruments.Dfir.Node OriginalNode { get; set; }
	}
	
	/// <summary>
	/// Scalar CDB variant of the Chebyshev node. It differs from the scalar DBL node only in its
	/// source-model type and reported sub-id.
	/// </summary>
	internal class ChebyshevLowpassFilterCDBNode
		: BaseAnalysisNode, NationalInstruments.Dfir.IOverloadGroup
	{
		
		// Public constructors
		public ChebyshevLowpassFilterCDBNode(global::NationalInstruments.Analysis.SourceModel.ChebyshevLowpassFilterCDBNode viMethodCall, global::NationalInstruments.Dfir.Node parentNode, global::NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}
		
		// Protected constructors
		protected ChebyshevLowpassFilterCDBNode(global::NationalInstruments.Dfir.Node parentNode, global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevLowpassFilterCDBNode nodeToCopy, global::NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		// Protected instance methods
		protected override global::NationalInstruments.Dfir.Node CopyNodeInto(global::NationalInstruments.Dfir.Node newParentNode, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
		{
			// The copy remains a ChebyshevLowpassFilterCDBNode, so the CDB scalar sub-id is
			// preserved.
			return new ChebyshevLowpassFilterCDBNode(newParentNode, this, copyInfo);
		}
		
		// Public instance methods
		public override async global::System.Threading.Tasks.Task DoTypePropagationAsync(global::NationalInstruments.Dfir.Node node, global::NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, global::NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			// Wiring is tested only after the base pass is awaited to completion.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// L0 is required; all later calls here are recommended-only.
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			// The eight recommended terminals match the other Chebyshev nodes: L1, L3, T0, R0, B0,
			// B1, L4 and R4.
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
		}
		
		// Public properties
		public string OverloadGroup
		{
			get
			{
				// The shared Chebyshev literal places this node in the same group as the other
				// three Chebyshev variants.
				return global::NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Chebyshev Lowpass Filter");
			}
		}
		
		public string OverloadGroupSubId
		{
			get
			{
				// The namespace-qualified name of this class separates the CDB scalar variant
				// inside the shared group.
				return typeof(ChebyshevLowpassFilterCDBNode).ToString();
			}
		}
		
		/// <summary>
		/// OriginalNode is neither assigned nor read by this class.
		/// </summary>
		public global::NationalInstruments.Dfir.Node OriginalNode { get; set; }
	}
	
	/// <summary>
	/// 2D array variant of the Chebyshev node, the fourth to share the Chebyshev group string. Its
	/// terminal checks match the other Chebyshev nodes exactly.
	/// </summary>
	internal class ChebyshevLowpassFilter2DDBLArrayNode
		: BaseAnalysisNode, NationalInstruments.Dfir.IOverloadGroup
	{
		
		// Public constructors
		public ChebyshevLowpassFilter2DDBLArrayNode(global::NationalInstruments.Analysis.SourceModel.ChebyshevLowpassFilter2DDBLArrayNode viMethodCall, global::NationalInstruments.Dfir.Node parentNode, global::NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
			: base(viMethodCall.Target, parentNode, terminalInfo)
		{
		}
		
		// Protected constructors
		protected ChebyshevLowpassFilter2DDBLArrayNode(global::NationalInstruments.Dfir.Node parentNode, global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevLowpassFilter2DDBLArrayNode nodeToCopy, global::NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		// Protected instance methods
		protected override global::NationalInstruments.Dfir.Node CopyNodeInto(global::NationalInstruments.Dfir.Node newParentNode, global::NationalInstruments.Dfir.NodeCopyInfo copyInfo)
		{
			// Cloning keeps the 2D array type, so the copy reports the same sub-id as the
			// original.
			return new ChebyshevLowpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
		}
		
		// Public instance methods
		public override async global::System.Threading.Tasks.Task DoTypePropagationAsync(global::NationalInstruments.Dfir.Node node, global::NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, global::NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
			// The base pass must finish before any terminal test runs here.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// L0 is the lone required terminal, as in every class in this namespace.
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			// The recommended list is the Chebyshev one: L1, L3, T0, R0, B0, B1, L4 and R4,
			// without L2.
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			global::NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
		}
		
		// Public properties
		public string OverloadGroup
		{
			get
			{
				// Same literal as the other three Chebyshev nodes, so all four land in one
				// overload group.
				return global::NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Chebyshev Lowpass Filter");
			}
		}
		
		public string OverloadGroupSubId
		{
			get
			{
				// The sub-id ...Compilation.ChebyshevLowpassFilter2DDBLArrayNode keeps this 2D
				// variant apart from the one-dimensional array and scalar variants.
				return typeof(ChebyshevLowpassFilter2DDBLArrayNode).ToString();
			}
		}
		
		/// <summary>
		/// OriginalNode is left for outside code to set and is null by default.
		/// </summary>
		public global::NationalInstruments.Dfir.Node OriginalNode { get; set; }
	}
}
