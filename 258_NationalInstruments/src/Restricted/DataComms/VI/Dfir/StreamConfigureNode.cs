/*
 * Compiles a Stream Configure node into a chain of configuration requests and types its output
 * reference. DecomposeAsync scripts DefineConfigurationNode, then nodes that request data type,
 * buffer size, deterministic access, element allocation mode and paradigm. Each node passes the
 * configuration reference and the error wire to the next node, so the error wire fixes their
 * order. Optional inputs the user left unwired are replaced with constants, and the paradigm is
 * always a constant. DoTypePropagationAsync checks the required inputs and falls back to the
 * default element type for unsupported data types. When a true constant is wired to Deterministic,
 * it adds a deterministic-access constraint and then specializes the configuration reference type,
 * which decomposition later reads back from ref out.
 */
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Configuration node for streams. At runtime in an RT session, the DataType is sent to the network stream
    /// library so the library knows what to marshal.
    /// </summary>
    /// <IsOpaque>true</IsOpaque>
    [DfirPersistent]
    [DfirSafeForExportedAstNode]
    [PlatformImplementationForCSharp(ElementType = typeof(StreamConfigureNode), Order = 0)]
    internal class StreamConfigureNode : StreamBaseNode
    {
        #region Member Variables

        /// <summary>
        /// These names identify the node's terminals both in type propagation and when outer
        /// terminals are mapped onto the decomposed nodes, so renaming one breaks both lookups.
        /// </summary>
        public const string NodeName = "Stream Configure";
        public const string DataTypeTermName = "Data Type";
        public const string BufferSizeTermName = "Buffer Size";
        public const string DeterminismTermName = "Deterministic";
        public const string ElementAllocationModeTermName = "Element Allocation Mode";
        #endregion

        #region Constructors

        public StreamConfigureNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
        : base(parentNode, terminalInfo, dependencies)
        {
        }


        public StreamConfigureNode(Node parentNode, StreamConfigureNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Node Copying

        /// <summary>
        /// Copying goes through the copy constructor so the new node is parented to newParentNode
        /// with the same terminal setup.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StreamConfigureNode(newParentNode, this, copyInfo);
        }

        #endregion

        #region Decomposition and Type Propagation

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // This is the type that DoTypePropagationAsync assigned to ref out; every request
            // node's RefIn and RefOut is given it, so the same specialized configuration type
            // flows along the whole chain.
            ValriTor confRefType = GetTerminalByName(ReferenceOutTermName).DataType;

            // The definition node starts the chain; its ErrorIn becomes the chain's error input at
            // the end of this method.
            DefineConfigurationNode defConfigNode = DefineConfigurationNode.Create(diagram);
            defConfigNode.RefOut.DataType = confRefType;

            RequestDataTypeNode reqDataTypeNode = RequestDataTypeNode.Create(diagram);
            reqDataTypeNode.RefIn.DataType = confRefType;
            reqDataTypeNode.RefOut.DataType = confRefType;
            // The request node's Data Type terminal copies the outer terminal's propagated type,
            // which may already have been replaced by DefaultDataType.
            reqDataTypeNode.DataTypeTerminal.DataType = GetTerminalByName(DataTypeTermName).DataType;

            // The reference and error wires are always joined in pairs, and the error wire fixes
            // the order in which the requests execute.
            WiringHelpers.WireTogether(defConfigNode.RefOut, reqDataTypeNode.RefIn, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(defConfigNode.ErrorOut, reqDataTypeNode.ErrorIn, SourceModelIdSource.NoSourceModelId);

            // Mapping the outer Data Type terminal onto the request node's terminal makes the
            // user's wire feed it after decomposition.
            terminalAssociator.AssociateTerminalByIdentifier(DataTypeTermName, reqDataTypeNode.DataTypeTerminal);

            RequestBufferSizeNode reqBuffSizeNode = RequestBufferSizeNode.Create(diagram);
            reqBuffSizeNode.RefIn.DataType = confRefType;
            reqBuffSizeNode.RefOut.DataType = confRefType;

            WiringHelpers.WireTogether(reqDataTypeNode.RefOut, reqBuffSizeNode.RefIn, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(reqDataTypeNode.ErrorOut, reqBuffSizeNode.ErrorIn, SourceModelIdSource.NoSourceModelId);
            // Buffer Size is mapped unconditionally because type propagation already reports an
            // error when it is not connected.
            terminalAssociator.AssociateTerminalByIdentifier(BufferSizeTermName, reqBuffSizeNode.BufferSizeTerminal);

            RequestDeterministicAccessNode reqDeterAccessNode = RequestDeterministicAccessNode.Create(diagram);
            reqDeterAccessNode.RefIn.DataType = confRefType;
            reqDeterAccessNode.RefOut.DataType = confRefType;

            WiringHelpers.WireTogether(reqBuffSizeNode.RefOut, reqDeterAccessNode.RefIn, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(reqBuffSizeNode.ErrorOut, reqDeterAccessNode.ErrorIn, SourceModelIdSource.NoSourceModelId);
            
            // Deterministic is optional: when it is wired, the user's value is used; otherwise a
            // false constant is scripted so the request terminal always has a source.
            if (GetTerminalByName(DeterminismTermName).IsConnected)
            {
                terminalAssociator.AssociateTerminalByIdentifier(DeterminismTermName, reqDeterAccessNode.DeterministicAccessTerminal);
            }
            else
            {
                WiringHelpers.WireTogether(Constant.Create(diagram, false).OutputTerminal, reqDeterAccessNode.DeterministicAccessTerminal, SourceModelIdSource.NoSourceModelId);
            }

            RequestElementAllocationMode reqElementAllocationModeNode = RequestElementAllocationMode.Create(diagram);
            reqElementAllocationModeNode.RefIn.DataType = confRefType;
            reqElementAllocationModeNode.RefOut.DataType = confRefType;

            WiringHelpers.WireTogether(reqDeterAccessNode.RefOut, reqElementAllocationModeNode.RefIn, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(reqDeterAccessNode.ErrorOut, reqElementAllocationModeNode.ErrorIn, SourceModelIdSource.NoSourceModelId);

            // The same optional pattern applies here, with a UInt16 zero of
            // ElementAllocationModeType standing in for an unwired input.
            if (GetTerminalByName(ElementAllocationModeTermName).IsConnected)
            {
                terminalAssociator.AssociateTerminalByIdentifier(ElementAllocationModeTermName, reqElementAllocationModeNode.ElementAllocationModeTerminal);
            }
            else
            {
                WiringHelpers.WireTogether(Constant.Create(diagram, (UInt16)0, DataTypesUtilities.ElementAllocationModeType).OutputTerminal, reqElementAllocationModeNode.ElementAllocationModeTerminal, SourceModelIdSource.NoSourceModelId);
            }

            RequestParadigmNode reqParadigmNode = RequestParadigmNode.Create(diagram);
            reqParadigmNode.RefIn.DataType = confRefType;
            reqParadigmNode.RefOut.DataType = confRefType;


            WiringHelpers.WireTogether(reqElementAllocationModeNode.RefOut, reqParadigmNode.RefIn, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(reqElementAllocationModeNode.ErrorOut, reqParadigmNode.ErrorIn, SourceModelIdSource.NoSourceModelId);
            // The paradigm is never taken from the user; a UInt16 constant of 1 of
            // ParadigmDataType is always wired in.
            WiringHelpers.WireTogether(Constant.Create(diagram, (UInt16)1, DataTypesUtilities.ParadigmDataType).OutputTerminal, reqParadigmNode.ParadigmTerminal, SourceModelIdSource.NoSourceModelId);

            // The outer ref out comes from the last node in the chain, after all six configuration
            // steps.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTermName, reqParadigmNode.RefOut);
            // The helper receives the chain's first ErrorIn and last ErrorOut together with the
            // node's display-name resource.
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, defConfigNode.ErrorIn, reqParadigmNode.ErrorOut, Resources.ContextHelp_resources.StreamConfigure_Name);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Task to do type propagation for a Stream Configure node
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The cast throws if the node passed in is not a StreamConfigureNode.
            StreamConfigureNode nodeAsTarget = (StreamConfigureNode)node;

            Terminal dataTypeTerminal = nodeAsTarget.GetTerminalByName(DataTypeTermName);
            Terminal determinismTerminal = nodeAsTarget.GetTerminalByName(DeterminismTermName);
            Terminal bufferSizeTerminal = nodeAsTarget.GetTerminalByName(BufferSizeTermName);
            Terminal elementAllocationModeTermName = nodeAsTarget.GetTerminalByName(ElementAllocationModeTermName);
            Terminal errorInTerm = nodeAsTarget.GetTerminalByName(DataCommsBaseNode.ErrorInTermName);
            Terminal referenceOutTerm = nodeAsTarget.GetTerminalByName(ReferenceOutTermName);
            Terminal errorOutTerm = nodeAsTarget.GetTerminalByName(DataCommsBaseNode.ErrorOutTermName);

            // Data Type and Buffer Size are the required inputs; the other terminals may be left
            // unwired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(dataTypeTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(bufferSizeTerminal);
            SemanticAnalysisTools.PullInputType(dataTypeTerminal);

            // For example, if the wired type fails IsSupportedStreamPrimitiveType, the terminal
            // becomes Int32, and ref out ends up as a configuration reference of Int32.
            if (!DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedStreamPrimitiveType, dataTypeTerminal.DataType))
            {
                dataTypeTerminal.DataType = DefaultDataType;
            }

            List<ValriTor> specializations = new List<ValriTor>();
            bool deter;
            // If there is a constant on the Determinism terminal, use that constant to peek at the user's intentions
            if (DataCommsCoreBaseNode.TryGetValueOnSourceConstant(determinismTerminal, out deter) && deter)
            {
                // if there is a true constant hooked up, then add the Deterministic constraint
                specializations.Add(DataCommsInterfaces.DeterministicAccessInterface);
            }

            // The constraints are attached to the generic configuration type first, and the result
            // is then specialized with the element type, so ref out carries both.
            referenceOutTerm.DataType = StreamConfigurationReferenceDataType.AddConstraintsToGenericTypeWithConstraints(
                specializations).SpecializeReferenceType(dataTypeTerminal.DataType);

            return AsyncHelpers.CompletedTask;
        }

        #endregion
    }
}
