/*
 * Supplies the stream reference types and terminal names that the stream node subclasses share,
 * plus default compiler behaviour for them. The static fields build generic and Int32-specialized
 * endpoint, read, write and configuration reference types from StreamRefnumTypes. By default,
 * decomposition adds nothing, and type propagation pulls the "ref in" type and copies it unchanged
 * onto "ref out". DecomposeWhen restricts decomposition of every subclass that does not override
 * it to RT targets. Subclasses such as StreamConfigureNode and StreamCreateLinkedReaderNode
 * override decomposition and propagation and read these fields.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.DataTypes;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Base class for stream functions. Provides things like the static reference types.
    /// </summary>
    /// <IsOpaque>true</IsOpaque>
    [DfirPersistent]
    [PlatformImplementation(typeof(StreamBaseNode))]
    internal abstract class StreamBaseNode : DataCommsBaseNode
    {
        #region Static Types

        /// <summary>
        /// C# runs static field initializers in textual order, so this field must stay above the
        /// fields that pass it to StreamRefnumTypes; moved below them, those calls would receive a
        /// null element type.
        /// </summary>
        public static readonly ValriTor ElementDataType = PFTypes.Int32;
        public static readonly ValriTor StreamReferenceDataType = StreamRefnumTypes.MakeStreamEndpoint(ElementDataType);
        /// <summary>
        /// The calls without an argument produce the generic base form of each reference, while the
        /// calls given ElementDataType produce the Int32-specialized form; checks such as
        /// IsStreamConfigurationBaseInterface in the subclasses tell the two families apart.
        /// </summary>
        public static readonly ValriTor StreamBaseReferenceDataType = StreamRefnumTypes.MakeStreamEndpoint();
        public static readonly ValriTor StreamConfigurationBaseReferenceDataType = StreamRefnumTypes.MakeStreamConfiguration();
        public static readonly ValriTor StreamConfigurationReferenceDataType = StreamRefnumTypes.MakeStreamConfiguration(ElementDataType);
        public static readonly ValriTor ReadBaseStreamReferenceDataType = StreamRefnumTypes.MakeStreamReadEndpoint();
        public static readonly ValriTor ReadStreamReferenceDataType = StreamRefnumTypes.MakeStreamReadEndpoint(ElementDataType);
        public static readonly ValriTor WriteBaseStreamReferenceDataType = StreamRefnumTypes.MakeStreamWriteEndpoint();
        public static readonly ValriTor WriteStreamReferenceDataType = StreamRefnumTypes.MakeStreamWriteEndpoint(ElementDataType);

        /// <summary>
        /// Fallback element type that StreamConfigureNode writes onto its Data Type terminal when
        /// the wired type is not a supported stream primitive.
        /// </summary>
        public static readonly ValriTor DefaultDataType = PFTypes.Int32;

        /// <summary>
        /// Wired as a constant into the link node's timeout input by StreamCreateLinkedReaderNode
        /// when the user leaves timeout unconnected.
        /// </summary>
        public const int DefaultTimeoutValue = 10000;
        /// <summary>
        /// GetTerminalByName and AssociateTerminalByIdentifier look terminals up by these strings,
        /// so they must match the terminal names the node actually declares.
        /// </summary>
        public static readonly string ReferenceInTermName = "ref in";
        public static readonly string ReferenceOutTermName = "ref out";

        #endregion

        #region Constructors

        protected StreamBaseNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
        : base(parentNode, terminalInfo, dependencies)
        {
        }

        protected StreamBaseNode(Node parentNode, StreamBaseNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Decomposition and Type Propagation

        /// <summary>
        /// Default decomposition returns at once without scripting any nodes; subclasses that need
        /// a lowered diagram override it.
        /// </summary>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            return AsyncHelpers.CompletedTask;
        }

        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            Terminal inRef = node.GetTerminalByName(ReferenceInTermName);
            Terminal outRef = node.GetTerminalByName(ReferenceOutTermName);

            // The input type has to be pulled from the wire before it is copied, otherwise ref out
            // would receive the terminal's stale or unset type.
            SemanticAnalysisTools.PullInputType(inRef);

            // read-write always passes the type through
            outRef.DataType = inRef.DataType;

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Because subclasses do not override this, every stream node shown here decomposes for RT
        /// targets only.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // NetworkStreams are not supported in FPGA, and can therefore not be decomposed for FPGA.
            return DecomposeStrategy.RtOnly;
        }

        #endregion
    }
}
