using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.VI;
using NationalInstruments;
using Node = NationalInstruments.Dfir.Node;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
	/// <summary>
	/// This is the compiler-side node for the single-channel highpass overload. The Overload
	/// attribute binds it to that library VI, and IOverloadGroup places it in the highpass group.
	/// </summary>
	[Overload("NI_Chebyshev Highpass Filter.lvlib:Chebyshev Highpass Filter (Single Channel).vi")]
	internal class ChebyshevHighpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
		/// <summary>
		/// The public constructor builds the node from the source-model call's Target, within the
		/// given parent and with the given terminal info.
		/// </summary>
		[FullyQualifiedNameResolver(typeof(MethodFullyQualifiedNameResolver))]
		public ChebyshevHighpassFilterSingleChannelNode(NationalInstruments.Analysis.SourceModel.ChebyshevHighpassFilterSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
		    base(viMethodCall.Target, parentNode,terminalInfo)
		{
		}
		
		/// <summary>
		/// Node Copy Constructor
		/// </summary>
		/// <param name="parentNode">Node into which the node should be copied</param>
		/// <param name="nodeToCopy">Node to copy from</param>
		/// <param name="nodeCopyInfo">Contains information about cloned nodes</param>
		protected ChebyshevHighpassFilterSingleChannelNode(Node parentNode, ChebyshevHighpassFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
		     base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		/// <summary>
		/// Copies the node
		/// </summary>
		/// <param name="newParentNode">New Dfir parent node.</param>
		/// <param name="copyInfo">NodeCopyInfo containing additional information about the copied node.</param>
		/// <returns>
		/// The newly copied node.
		/// </returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// Each class returns its own type from CopyNodeInto. This keeps the concrete class,
			// and with it the overload group and sub id, on the copy; returning a base type would
			// lose them.
			return new ChebyshevHighpassFilterSingleChannelNode(newParentNode, this, copyInfo);
		}
		
		/// <summary>
		/// Type Propagation
		/// </summary>
		/// <param name="node">
		/// The node associated with this implementation.
		/// </param>
		/// <param name="typePropagationAccessor">
		/// Allows queries of semantic data about the current code analysis state.
		/// </param>
		/// <param name="cancellationToken">
		/// Contains notification that execution should be canceled.
		/// </param>
		/// <returns>
		/// Task performing the analysis.
		/// </returns>
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base pass runs and is awaited before any terminal check. The checks therefore
			// look at the terminals only after the base class has finished its own propagation.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// Only L0 is tested as required, so a missing wire here is reported as an error. Every
			// other terminal below is only recommended and gets a warning when it is unwired.
			// Moving a name between these two lists changes whether the diagram can compile.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
		}
		
		/// <summary>
		/// Gets the overload group.
		/// </summary>
		public string OverloadGroup
		{
		    get
		    {
		        // Both highpass nodes return this exact string, and that is what groups them as
		        // overloads of one function. Any change must be made in every class of the group
		        // at once. The NotLocalized markers keep the text out of translation, because it
		        // serves as a key rather than as display text.
		        return /*<NotLocalized>*/"NI:Analysis:Signal Processing:Chebyshev Highpass Filter"/*NotLocalized</>*/;
		    }
		}
		
		/// <summary>
		/// Gets the overload group sub id.
		/// </summary>
		public string OverloadGroupSubId
		{
		    get
		    {
		        // The sub id is the full type name, namespace included, so renaming or moving this
		        // class changes the identifier. Anything that stored the old value will then stop
		        // matching it.
		        return typeof(ChebyshevHighpassFilterSingleChannelNode).ToString();
		    }
		}
		
		/// <summary>
		///Gets or sets the original node.
		/// </summary>
		public Node OriginalNode { get; set; }
	}
	
	/// <summary>
	/// This is the compiler-side node for the multiple-channel highpass overload. It shares its
	/// group string and its terminal checks with the single-channel node.
	/// </summary>
	[Overload("NI_Chebyshev Highpass Filter.lvlib:Chebyshev Highpass Filter (Multiple Channel).vi")]
	internal class ChebyshevHighpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
	{
		[FullyQualifiedNameResolver(typeof(MethodFullyQualifiedNameResolver))]
		public ChebyshevHighpassFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.ChebyshevHighpassFilterMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
		    base(viMethodCall.Target, parentNode,terminalInfo)
		{
		}
		
		/// <summary>
		/// Node Copy Constructor
		/// </summary>
		/// <param name="parentNode">Node into which the node should be copied</param>
		/// <param name="nodeToCopy">Node to copy from</param>
		/// <param name="nodeCopyInfo">Contains information about cloned nodes</param>
		protected ChebyshevHighpassFilterMultipleChannelNode(Node parentNode, ChebyshevHighpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
		     base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		/// <summary>
		/// Copies the node
		/// </summary>
		/// <param name="newParentNode">New Dfir parent node.</param>
		/// <param name="copyInfo">NodeCopyInfo containing additional information about the copied node.</param>
		/// <returns>
		/// The newly copied node.
		/// </returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy is made through the protected copy constructor, so the copied node keeps
			// this concrete type.
			return new ChebyshevHighpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
		}
		
		/// <summary>
		/// Type Propagation
		/// </summary>
		/// <param name="node">
		/// The node associated with this implementation.
		/// </param>
		/// <param name="typePropagationAccessor">
		/// Allows queries of semantic data about the current code analysis state.
		/// </param>
		/// <param name="cancellationToken">
		/// Contains notification that execution should be canceled.
		/// </param>
		/// <returns>
		/// Task performing the analysis.
		/// </returns>
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base pass is awaited first, so the connection checks below run on terminals the
			// base class has already processed.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// L0 is the single required input for this node, and it matches the single-channel
			// highpass node. The recommended list that follows also matches that node name for
			// name.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
		}
		
		/// <summary>
		/// Gets the overload group.
		/// </summary>
		public string OverloadGroup
		{
		    get
		    {
		        // The group string is identical to the single-channel highpass node's, and this is
		        // intended so that both belong to one overload group.
		        return /*<NotLocalized>*/"NI:Analysis:Signal Processing:Chebyshev Highpass Filter"/*NotLocalized</>*/;
		    }
		}
		
		/// <summary>
		/// Gets the overload group sub id.
		/// </summary>
		public string OverloadGroupSubId
		{
		    get
		    {
		        // The full type name serves as the sub id and is unique per class within the
		        // highpass group.
		        return typeof(ChebyshevHighpassFilterMultipleChannelNode).ToString();
		    }
		}
		
		/// <summary>
		///Gets or sets the original node.
		/// </summary>
		public Node OriginalNode { get; set; }
	}
	
	/// <summary>
	/// This is the compiler-side node for the 1D DBL array bandpass overload.
	/// </summary>
	[Overload("NI_Chebyshev Bandpass Filter.lvlib:Chebyshev Bandpass Filter (1D Array).vi")]
	internal class ChebyshevBandpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
	{
		[FullyQualifiedNameResolver(typeof(MethodFullyQualifiedNameResolver))]
		public ChebyshevBandpassFilterDBLArrayNode(NationalInstruments.Analysis.SourceModel.ChebyshevBandpassFilterDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
		    base(viMethodCall.Target, parentNode,terminalInfo)
		{
		}
		
		/// <summary>
		/// Node Copy Constructor
		/// </summary>
		/// <param name="parentNode">Node into which the node should be copied</param>
		/// <param name="nodeToCopy">Node to copy from</param>
		/// <param name="nodeCopyInfo">Contains information about cloned nodes</param>
		protected ChebyshevBandpassFilterDBLArrayNode(Node parentNode, ChebyshevBandpassFilterDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
		     base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		/// <summary>
		/// Copies the node
		/// </summary>
		/// <param name="newParentNode">New Dfir parent node.</param>
		/// <param name="copyInfo">NodeCopyInfo containing additional information about the copied node.</param>
		/// <returns>
		/// The newly copied node.
		/// </returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The node is copied as the same concrete type so that its group membership survives
			// copying.
			return new ChebyshevBandpassFilterDBLArrayNode(newParentNode, this, copyInfo);
		}
		
		/// <summary>
		/// Type Propagation
		/// </summary>
		/// <param name="node">
		/// The node associated with this implementation.
		/// </param>
		/// <param name="typePropagationAccessor">
		/// Allows queries of semantic data about the current code analysis state.
		/// </param>
		/// <param name="cancellationToken">
		/// Contains notification that execution should be canceled.
		/// </param>
		/// <returns>
		/// Task performing the analysis.
		/// </returns>
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation must complete before the terminals are tested, so the order of
			// these steps matters.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// The bandpass nodes test L2 and B0 in addition to the highpass set, which gives ten
			// terminals in all. Each name passed to GetTerminalByName must exist on the node's
			// terminal info for the check to see it.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
		}
		
		/// <summary>
		/// Gets the overload group.
		/// </summary>
		public string OverloadGroup
		{
		    get
		    {
		        // All bandpass nodes in this file return this exact string, and that is what forms
		        // one overload group of them. Keep it identical across those classes, and keep it
		        // distinct from the highpass group string.
		        return /*<NotLocalized>*/"NI:Analysis:Signal Processing:Chebyshev Bandpass Filter"/*NotLocalized</>*/;
		    }
		}
		
		/// <summary>
		/// Gets the overload group sub id.
		/// </summary>
		public string OverloadGroupSubId
		{
		    get
		    {
		        // The sub id comes from the type name. It is what separates this node from the CDB
		        // array node with the same Overload path.
		        return typeof(ChebyshevBandpassFilterDBLArrayNode).ToString();
		    }
		}
		
		/// <summary>
		///Gets or sets the original node.
		/// </summary>
		public Node OriginalNode { get; set; }
	}
	
	/// <summary>
	/// This class carries the same Overload path as the DBL array node above, so the attribute
	/// alone cannot tell the two apart. Only OverloadGroupSubId, which is built from each class's
	/// own type, keeps them distinct within the shared group.
	/// </summary>
	[Overload("NI_Chebyshev Bandpass Filter.lvlib:Chebyshev Bandpass Filter (1D Array).vi")]
	internal class ChebyshevBandpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
	{
		[FullyQualifiedNameResolver(typeof(MethodFullyQualifiedNameResolver))]
		public ChebyshevBandpassFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.ChebyshevBandpassFilterCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
		    base(viMethodCall.Target, parentNode,terminalInfo)
		{
		}
		
		/// <summary>
		/// Node Copy Constructor
		/// </summary>
		/// <param name="parentNode">Node into which the node should be copied</param>
		/// <param name="nodeToCopy">Node to copy from</param>
		/// <param name="nodeCopyInfo">Contains information about cloned nodes</param>
		protected ChebyshevBandpassFilterCDBArrayNode(Node parentNode, ChebyshevBandpassFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
		     base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		/// <summary>
		/// Copies the node
		/// </summary>
		/// <param name="newParentNode">New Dfir parent node.</param>
		/// <param name="copyInfo">NodeCopyInfo containing additional information about the copied node.</param>
		/// <returns>
		/// The newly copied node.
		/// </returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy keeps this type, which is what separates it from the DBL array node that
			// shares its Overload path.
			return new ChebyshevBandpassFilterCDBArrayNode(newParentNode, this, copyInfo);
		}
		
		/// <summary>
		/// Type Propagation
		/// </summary>
		/// <param name="node">
		/// The node associated with this implementation.
		/// </param>
		/// <param name="typePropagationAccessor">
		/// Allows queries of semantic data about the current code analysis state.
		/// </param>
		/// <param name="cancellationToken">
		/// Contains notification that execution should be canceled.
		/// </param>
		/// <returns>
		/// Task performing the analysis.
		/// </returns>
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base pass is awaited before the checks so that they see the propagated terminal
			// state.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// This list is the same as the one in the DBL array node. Keep the overloads of one
			// group consistent, so that switching between them reports the same unwired inputs.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
		}
		
		/// <summary>
		/// Gets the overload group.
		/// </summary>
		public string OverloadGroup
		{
		    get
		    {
		        // The group string must match the other bandpass overloads exactly.
		        return /*<NotLocalized>*/"NI:Analysis:Signal Processing:Chebyshev Bandpass Filter"/*NotLocalized</>*/;
		    }
		}
		
		/// <summary>
		/// Gets the overload group sub id.
		/// </summary>
		public string OverloadGroupSubId
		{
		    get
		    {
		        // The sub id comes from the type name. It is what separates this node from the DBL
		        // array node with the same Overload path.
		        return typeof(ChebyshevBandpassFilterCDBArrayNode).ToString();
		    }
		}
		
		/// <summary>
		///Gets or sets the original node.
		/// </summary>
		public Node OriginalNode { get; set; }
	}
	
	/// <summary>
	/// This is the compiler-side node for the single-channel DBL bandpass overload.
	/// </summary>
	[Overload("NI_Chebyshev Bandpass Filter.lvlib:Chebyshev Bandpass Filter (Single Channel).vi")]
	internal class ChebyshevBandpassFilterDBLNode : BaseAnalysisNode, IOverloadGroup
	{
		[FullyQualifiedNameResolver(typeof(MethodFullyQualifiedNameResolver))]
		public ChebyshevBandpassFilterDBLNode(NationalInstruments.Analysis.SourceModel.ChebyshevBandpassFilterDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
		    base(viMethodCall.Target, parentNode,terminalInfo)
		{
		}
		
		/// <summary>
		/// Node Copy Constructor
		/// </summary>
		/// <param name="parentNode">Node into which the node should be copied</param>
		/// <param name="nodeToCopy">Node to copy from</param>
		/// <param name="nodeCopyInfo">Contains information about cloned nodes</param>
		protected ChebyshevBandpassFilterDBLNode(Node parentNode, ChebyshevBandpassFilterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
		     base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		/// <summary>
		/// Copies the node
		/// </summary>
		/// <param name="newParentNode">New Dfir parent node.</param>
		/// <param name="copyInfo">NodeCopyInfo containing additional information about the copied node.</param>
		/// <returns>
		/// The newly copied node.
		/// </returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy keeps this type, and with it the sub id that separates it from the CDB
			// single-channel node.
			return new ChebyshevBandpassFilterDBLNode(newParentNode, this, copyInfo);
		}
		
		/// <summary>
		/// Type Propagation
		/// </summary>
		/// <param name="node">
		/// The node associated with this implementation.
		/// </param>
		/// <param name="typePropagationAccessor">
		/// Allows queries of semantic data about the current code analysis state.
		/// </param>
		/// <param name="cancellationToken">
		/// Contains notification that execution should be canceled.
		/// </param>
		/// <returns>
		/// Task performing the analysis.
		/// </returns>
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// Awaiting the base pass first keeps the terminal checks after base type propagation.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// L0 is required and the other nine are recommended, the same as in every bandpass
			// overload.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
		}
		
		/// <summary>
		/// Gets the overload group.
		/// </summary>
		public string OverloadGroup
		{
		    get
		    {
		        // The group string must match the other bandpass overloads exactly.
		        return /*<NotLocalized>*/"NI:Analysis:Signal Processing:Chebyshev Bandpass Filter"/*NotLocalized</>*/;
		    }
		}
		
		/// <summary>
		/// Gets the overload group sub id.
		/// </summary>
		public string OverloadGroupSubId
		{
		    get
		    {
		        // The type-name sub id separates this node from the CDB single-channel node.
		        return typeof(ChebyshevBandpassFilterDBLNode).ToString();
		    }
		}
		
		/// <summary>
		///Gets or sets the original node.
		/// </summary>
		public Node OriginalNode { get; set; }
	}
	
	/// <summary>
	/// This class shares the single-channel Overload path with ChebyshevBandpassFilterDBLNode. The
	/// two resolve apart only through OverloadGroupSubId, so a rename of either class changes the
	/// sub id that identifies it.
	/// </summary>
	[Overload("NI_Chebyshev Bandpass Filter.lvlib:Chebyshev Bandpass Filter (Single Channel).vi")]
	internal class ChebyshevBandpassFilterCDBNode : BaseAnalysisNode, IOverloadGroup
	{
		[FullyQualifiedNameResolver(typeof(MethodFullyQualifiedNameResolver))]
		public ChebyshevBandpassFilterCDBNode(NationalInstruments.Analysis.SourceModel.ChebyshevBandpassFilterCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
		    base(viMethodCall.Target, parentNode,terminalInfo)
		{
		}
		
		/// <summary>
		/// Node Copy Constructor
		/// </summary>
		/// <param name="parentNode">Node into which the node should be copied</param>
		/// <param name="nodeToCopy">Node to copy from</param>
		/// <param name="nodeCopyInfo">Contains information about cloned nodes</param>
		protected ChebyshevBandpassFilterCDBNode(Node parentNode, ChebyshevBandpassFilterCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
		     base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		/// <summary>
		/// Copies the node
		/// </summary>
		/// <param name="newParentNode">New Dfir parent node.</param>
		/// <param name="copyInfo">NodeCopyInfo containing additional information about the copied node.</param>
		/// <returns>
		/// The newly copied node.
		/// </returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// Copying as this exact type preserves the sub id that distinguishes it from the DBL
			// single-channel node.
			return new ChebyshevBandpassFilterCDBNode(newParentNode, this, copyInfo);
		}
		
		/// <summary>
		/// Type Propagation
		/// </summary>
		/// <param name="node">
		/// The node associated with this implementation.
		/// </param>
		/// <param name="typePropagationAccessor">
		/// Allows queries of semantic data about the current code analysis state.
		/// </param>
		/// <param name="cancellationToken">
		/// Contains notification that execution should be canceled.
		/// </param>
		/// <returns>
		/// Task performing the analysis.
		/// </returns>
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base pass runs first so that the checks below operate on its results.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// This list is identical to the other bandpass overloads. Update all of them together
			// if a terminal is added or removed.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
		}
		
		/// <summary>
		/// Gets the overload group.
		/// </summary>
		public string OverloadGroup
		{
		    get
		    {
		        // The group string must match the other bandpass overloads exactly.
		        return /*<NotLocalized>*/"NI:Analysis:Signal Processing:Chebyshev Bandpass Filter"/*NotLocalized</>*/;
		    }
		}
		
		/// <summary>
		/// Gets the overload group sub id.
		/// </summary>
		public string OverloadGroupSubId
		{
		    get
		    {
		        // The type-name sub id separates this node from the DBL single-channel node.
		        return typeof(ChebyshevBandpassFilterCDBNode).ToString();
		    }
		}
		
		/// <summary>
		///Gets or sets the original node.
		/// </summary>
		public Node OriginalNode { get; set; }
	}
	
	/// <summary>
	/// This is the compiler-side node for the 2D DBL array bandpass overload. Its Overload path is
	/// not shared with any other class in this file.
	/// </summary>
	[Overload("NI_Chebyshev Bandpass Filter.lvlib:Chebyshev Bandpass Filter (2D Array).vi")]
	internal class ChebyshevBandpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
	{
		[FullyQualifiedNameResolver(typeof(MethodFullyQualifiedNameResolver))]
		public ChebyshevBandpassFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.ChebyshevBandpassFilter2DDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) :
		    base(viMethodCall.Target, parentNode,terminalInfo)
		{
		}
		
		/// <summary>
		/// Node Copy Constructor
		/// </summary>
		/// <param name="parentNode">Node into which the node should be copied</param>
		/// <param name="nodeToCopy">Node to copy from</param>
		/// <param name="nodeCopyInfo">Contains information about cloned nodes</param>
		protected ChebyshevBandpassFilter2DDBLArrayNode(Node parentNode, ChebyshevBandpassFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
		     base(parentNode, nodeToCopy, nodeCopyInfo)
		{
		}
		
		/// <summary>
		/// Copies the node
		/// </summary>
		/// <param name="newParentNode">New Dfir parent node.</param>
		/// <param name="copyInfo">NodeCopyInfo containing additional information about the copied node.</param>
		/// <returns>
		/// The newly copied node.
		/// </returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy keeps this concrete type and therefore its overload identity.
			return new ChebyshevBandpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
		}
		
		/// <summary>
		/// Type Propagation
		/// </summary>
		/// <param name="node">
		/// The node associated with this implementation.
		/// </param>
		/// <param name="typePropagationAccessor">
		/// Allows queries of semantic data about the current code analysis state.
		/// </param>
		/// <param name="cancellationToken">
		/// Contains notification that execution should be canceled.
		/// </param>
		/// <returns>
		/// Task performing the analysis.
		/// </returns>
		public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			// The base propagation is awaited before the connection checks run.
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
			// The 2D array overload validates the same ten terminals as the 1D and single-channel
			// bandpass overloads.
			SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
			SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
		}
		
		/// <summary>
		/// Gets the overload group.
		/// </summary>
		public string OverloadGroup
		{
		    get
		    {
		        // The group string must match the other bandpass overloads exactly.
		        return /*<NotLocalized>*/"NI:Analysis:Signal Processing:Chebyshev Bandpass Filter"/*NotLocalized</>*/;
		    }
		}
		
		/// <summary>
		/// Gets the overload group sub id.
		/// </summary>
		public string OverloadGroupSubId
		{
		    get
		    {
		        // The type name gives this overload its sub id within the bandpass group.
		        return typeof(ChebyshevBandpassFilter2DDBLArrayNode).ToString();
		    }
		}
		
		/// <summary>
		///Gets or sets the original node.
		/// </summary>
		public Node OriginalNode { get; set; }
	}
}
