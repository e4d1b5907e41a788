/*
 * Seven dataflow node classes stand for Inverse Chebyshev lowpass and highpass analysis calls
 * during compilation. Each is built from the source-model node of the same name, whose Target is
 * passed to BaseAnalysisNode along with the parent node and terminal info. Copying goes through
 * CopyNodeInto, which calls the class's own protected copy constructor so a copy keeps its
 * concrete type. During type propagation each class first awaits the base propagation and then
 * checks its named terminals, with L0 as required and the others as recommended. Through
 * IOverloadGroup the three lowpass classes share one group string and the four highpass classes
 * share another, while OverloadGroupSubId tells the members of a group apart by full type name.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Of the three lowpass variants, only this one checks B0 in addition to the terminals checked
    /// by the single- and multiple-channel lowpass variants, so its propagation checks nine
    /// terminals in all.
    /// </summary>
    internal class InverseChebyshevLowpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target reaches the base, and the source-model node itself is not kept
        /// in any field here. Target is read while the arguments of the base call are evaluated, so
        /// a null viMethodCall throws NullReferenceException before the base constructor runs.
        /// </summary>
        public InverseChebyshevLowpassFilter2DDBLArrayNode(global::NationalInstruments.Analysis.SourceModel.InverseChebyshevLowpassFilter2DDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
           : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node in dataflow hierarchy.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Node copy info.</param>
        protected InverseChebyshevLowpassFilter2DDBLArrayNode(Node parentNode, InverseChebyshevLowpassFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy,
           nodeCopyInfo)
        {
        }

        /// <summary>
        /// This override makes a copy of the graph produce an
        /// InverseChebyshevLowpassFilter2DDBLArrayNode rather than a node of some other type, so
        /// the copy keeps this class's terminal checks and its OverloadGroupSubId.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // This instance is passed as nodeToCopy so the base copy constructor can take state
            // from the existing node, while newParentNode places the copy in the new hierarchy.
            return new InverseChebyshevLowpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation is awaited first, so every terminal check below runs only after it
            // has finished. If it throws, none of the checks run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is the only terminal sent through the required check, and all eight others in
            // this method go through the recommended check.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            // B0 is checked here and in all four highpass classes, but not in the single- and
            // multiple-channel lowpass classes.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        /// <summary>
        /// All three lowpass classes return the same group string, which puts them in one overload
        /// group where only OverloadGroupSubId differs between them.
        /// </summary>
        public string OverloadGroup
        {
            get
            {
                return "NI:Analysis:Signal Processing:Inverse Chebyshev Lowpass Filter".NotLocalized();
            }
        }

        public string OverloadGroupSubId
        {
            // Type.ToString() yields the namespace-qualified type name, so this value stays
            // distinct for each class even though the group string is shared. Renaming the class
            // or moving it to another namespace changes this value.
            get { return typeof (InverseChebyshevLowpassFilter2DDBLArrayNode).ToString(); }
        }
        /// <summary>
        /// This is a plain auto-property with no logic of its own, and no code in this class
        /// assigns it.
        /// </summary>
        public Node OriginalNode { get; set; }
    }
    /// <summary>
    /// This single-channel lowpass variant checks eight terminals, the same list as the
    /// multiple-channel variant, and leaves out B0.
    /// </summary>
    internal class InverseChebyshevLowpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The construction path is the same as in the other classes: the Target of the
        /// source-model node goes to the base together with the parent node and terminal info.
        /// </summary>
        public InverseChebyshevLowpassFilterSingleChannelNode(global::NationalInstruments.Analysis.SourceModel.InverseChebyshevLowpassFilterSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
           : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node in dataflow hierarchy.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Node copy info.</param>
        protected InverseChebyshevLowpassFilterSingleChannelNode(Node parentNode, InverseChebyshevLowpassFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy,
           nodeCopyInfo)
        {
        }

        /// <summary>
        /// This returns a new InverseChebyshevLowpassFilterSingleChannelNode through the protected
        /// copy constructor, whose body adds nothing beyond the base copy.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new InverseChebyshevLowpassFilterSingleChannelNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Because this call is awaited, the connection checks below look at the terminals only
            // after base propagation has completed.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // This is the required check for L0. The seven calls after it use the recommended
            // check, and B0 is not among them.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            // The checks go straight from R0 to L4 because this variant has no B0 check.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        public string OverloadGroup
        {
            get
            {
                // This string is identical to the one in the 2DDBLArray and MultipleChannel
                // lowpass classes, so an edit to any one copy would make that class stop matching
                // the other two.
                return "NI:Analysis:Signal Processing:Inverse Chebyshev Lowpass Filter".NotLocalized();
            }
        }

        public string OverloadGroupSubId
        {
            // This evaluates to the full name of InverseChebyshevLowpassFilterSingleChannelNode,
            // which gives this overload its own identifier within the shared lowpass group.
            get { return typeof (InverseChebyshevLowpassFilterSingleChannelNode).ToString(); }
        }
        public Node OriginalNode { get; set; }
    }
    /// <summary>
    /// Apart from its type name, this multiple-channel lowpass variant matches the single-channel
    /// variant member for member, including the eight-terminal check list without B0.
    /// </summary>
    internal class InverseChebyshevLowpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        public InverseChebyshevLowpassFilterMultipleChannelNode(global::NationalInstruments.Analysis.SourceModel.InverseChebyshevLowpassFilterMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
           : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node in dataflow hierarchy.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Node copy info.</param>
        protected InverseChebyshevLowpassFilterMultipleChannelNode(Node parentNode, InverseChebyshevLowpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode,
           nodeToCopy,
           nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copies stay typed as InverseChebyshevLowpassFilterMultipleChannelNode. The base call in
        /// its copy constructor is only split across more lines than in the other classes and takes
        /// the same arguments.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new InverseChebyshevLowpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // There is one required terminal, L0, and seven recommended ones, checked in the same
            // order as in the single-channel variant.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        public string OverloadGroup
        {
            get
            {
                // This class shares the lowpass group string with the other two lowpass classes.
                return "NI:Analysis:Signal Processing:Inverse Chebyshev Lowpass Filter".NotLocalized();
            }
        }

        public string OverloadGroupSubId
        {
            // The full type name serves as this class's identifier within the lowpass group.
            get { return typeof (InverseChebyshevLowpassFilterMultipleChannelNode).ToString(); }
        }
        /// <summary>
        /// As in the other classes, this auto-property is not assigned anywhere in the class.
        /// </summary>
        public Node OriginalNode { get; set; }
    }
    /// <summary>
    /// This is the first of four highpass classes. All four check the same nine terminals, B0
    /// included, and share a group string that differs from the lowpass one only in the word
    /// Highpass.
    /// </summary>
    internal class InverseChebyshevHighpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Like every class here, this constructor keeps nothing of viMethodCall beyond its Target,
        /// which it hands to the base.
        /// </summary>
        public InverseChebyshevHighpassFilterDBLArrayNode(global::NationalInstruments.Analysis.SourceModel.InverseChebyshevHighpassFilterDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
           : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node in dataflow hierarchy.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Node copy info.</param>
        protected InverseChebyshevHighpassFilterDBLArrayNode(Node parentNode, InverseChebyshevHighpassFilterDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy,
           nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // This returns a copy of this same class through its protected copy constructor, so
            // the copy keeps the highpass group and this class's sub-id.
            return new InverseChebyshevHighpassFilterDBLArrayNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation finishes before any terminal check starts, as in the lowpass
            // classes.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is checked as required, and L1, L3, T0, R0, B0, L4, R4 and B2 follow as
            // recommended, in that order.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        public string OverloadGroup
        {
            get
            {
                // This highpass group string is shared by this class and the CDBArray, DBL and CDB
                // highpass classes, and it must match them exactly for all four to sit in one
                // group.
                return "NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter".NotLocalized();
            }
        }

        public string OverloadGroupSubId
        {
            // The namespace-qualified type name identifies this class within the highpass group.
            get { return typeof (InverseChebyshevHighpassFilterDBLArrayNode).ToString(); }
        }
        public Node OriginalNode { get; set; }
    }
    /// <summary>
    /// This highpass variant mirrors InverseChebyshevHighpassFilterDBLArrayNode in every member
    /// except the type it names.
    /// </summary>
    internal class InverseChebyshevHighpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Target is read from the source-model node of the same name, and the base receives the
        /// same three arguments as in every other class here.
        /// </summary>
        public InverseChebyshevHighpassFilterCDBArrayNode(global::NationalInstruments.Analysis.SourceModel.InverseChebyshevHighpassFilterCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
           : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node in dataflow hierarchy.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Node copy info.</param>
        protected InverseChebyshevHighpassFilterCDBArrayNode(Node parentNode, InverseChebyshevHighpassFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy,
           nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new InverseChebyshevHighpassFilterCDBArrayNode is placed under newParentNode and
            // takes its state from this instance through the base copy constructor.
            return new InverseChebyshevHighpassFilterCDBArrayNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // This class checks the same nine terminals as the other highpass classes: L0 as
            // required, the rest as recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        public string OverloadGroup
        {
            get
            {
                return "NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter".NotLocalized();
            }
        }

        public string OverloadGroupSubId
        {
            // This sub-id is the only IOverloadGroup value that separates this class from the
            // other highpass classes.
            get { return typeof (InverseChebyshevHighpassFilterCDBArrayNode).ToString(); }
        }
        public Node OriginalNode { get; set; }
    }
    /// <summary>
    /// This highpass variant checks exactly the same terminal list as the two Array highpass
    /// classes.
    /// </summary>
    internal class InverseChebyshevHighpassFilterDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        public InverseChebyshevHighpassFilterDBLNode(global::NationalInstruments.Analysis.SourceModel.InverseChebyshevHighpassFilterDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
           : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node in dataflow hierarchy.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Node copy info.</param>
        protected InverseChebyshevHighpassFilterDBLNode(Node parentNode, InverseChebyshevHighpassFilterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy,
           nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The override is needed so that a copied node is an
            // InverseChebyshevHighpassFilterDBLNode and keeps this class's identity.
            return new InverseChebyshevHighpassFilterDBLNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The connection checks depend on base propagation having run, so they come after this
            // awaited call.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is the one required terminal, and the eight calls below use the recommended
            // check.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        public string OverloadGroup
        {
            get
            {
                return "NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter".NotLocalized();
            }
        }

        public string OverloadGroupSubId
        {
            // This returns the full name of InverseChebyshevHighpassFilterDBLNode, which keeps
            // this class apart from the other three highpass classes within the shared group.
            get { return typeof (InverseChebyshevHighpassFilterDBLNode).ToString(); }
        }
        public Node OriginalNode { get; set; }
    }
    /// <summary>
    /// This last highpass variant is the same as the other three apart from its type name. That
    /// name shows only through OverloadGroupSubId and through the type of the copy it creates.
    /// </summary>
    internal class InverseChebyshevHighpassFilterCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        public InverseChebyshevHighpassFilterCDBNode(global::NationalInstruments.Analysis.SourceModel.InverseChebyshevHighpassFilterCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
           : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node in dataflow hierarchy.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Node copy info.</param>
        protected InverseChebyshevHighpassFilterCDBNode(Node parentNode, InverseChebyshevHighpassFilterCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy,
           nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy is built through the protected copy constructor, whose empty body leaves
            // all copying to the base.
            return new InverseChebyshevHighpassFilterCDBNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation is awaited before the checks, and an exception from it skips all of
            // them.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            // B0 is checked here, as it is in every highpass class.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        public string OverloadGroup
        {
            get
            {
                // The highpass group string is repeated verbatim in all four highpass classes.
                return "NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter".NotLocalized();
            }
        }

        public string OverloadGroupSubId
        {
            // The full type name serves as this class's identifier within the highpass group.
            get { return typeof (InverseChebyshevHighpassFilterCDBNode).ToString(); }
        }
        /// <summary>
        /// As in the other six classes, this auto-property is never assigned within the class.
        /// </summary>
        public Node OriginalNode { get; set; }
    }
}
