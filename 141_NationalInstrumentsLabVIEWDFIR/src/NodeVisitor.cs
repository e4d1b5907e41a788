/*
 * Gives every node kind a protected virtual visit method whose default forwards to the next more
 * general kind, ending at the abstract VisitNode. The INodeVisitor methods are implemented
 * explicitly, and each forwards to the matching protected method, so callers holding the
 * interface, such as Diagram.AcceptVisitor, reach the overridable logic. Border-node kinds fall
 * through VisitBorderNode, structure kinds through VisitStructure (loops via VisitLoop, flat
 * sequence frames via VisitFrame), and the rest go straight to VisitNode. A subclass must
 * implement VisitNode and may override any level; an override that skips its base call stops the
 * fall-through for that kind.
 */
using NationalInstruments.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.Class']/*" />
    public abstract class NodeVisitor : INodeVisitor
    {
        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitNode']/*" />
        protected abstract void VisitNode(Node node);

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitConfigurableGlobal']/*" />
        protected virtual void VisitConfigurableGlobal(ConfigurableGlobal configurableGlobal)
        {
            // Configurable globals get no intermediate category and reach VisitNode directly.
            VisitNode(configurableGlobal);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitArrayIndexNode']/*" />
        protected virtual void VisitArrayIndexNode(ArrayIndexNode arrayIndexNode)
        {
            // The array nodes in this class share no array-level method; each of them forwards
            // directly to VisitNode.
            VisitNode(arrayIndexNode);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitArraySubsetNode']/*" />
        protected virtual void VisitArraySubsetNode(ArraySubsetNode arraySubsetNode)
        {
            VisitNode(arraySubsetNode);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitBorderNode']/*" />
        protected virtual void VisitBorderNode(BorderNode borderNode) 
        {
            // Common landing point for case selectors, shift registers, loop condition, index and
            // max, and tunnels including sibling tunnels; overriding it covers all of them at
            // once.
            VisitNode(borderNode);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitBuildArrayNode']/*" />
        protected virtual void VisitBuildArrayNode(BuildArrayNode buildArrayNode) 
        {
            VisitNode(buildArrayNode);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitCaseSelector']/*" />
        protected virtual void VisitCaseSelector(CaseSelector caseSelector) 
        {
            // A case selector is handled as a border node by default, not as part of its case
            // structure.
            VisitBorderNode(caseSelector);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitCaseStructure']/*" />
        protected virtual void VisitCaseStructure(CaseStructure caseStructure) 
        {
            // A case structure falls through to VisitStructure, so overriding VisitStructure also
            // covers case structures.
            VisitStructure(caseStructure);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitClumpEnd']/*" />
        protected virtual void VisitClumpEnd(ClumpEnd clumpEnd)
        {
            // Clump start and clump end each go directly to VisitNode and share no method of their
            // own.
            VisitNode(clumpEnd);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitClumpStart']/*" />
        protected virtual void VisitClumpStart(ClumpStart clumpStart)
        {
            VisitNode(clumpStart);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitConcatenateNode']/*" />
        protected virtual void VisitConcatenateNode(ConcatenateNode concatenateNode)
        {
            VisitNode(concatenateNode);
        }
        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitConstant']/*" />
        protected virtual void VisitConstant(Constant constant)
        {
            // Constants are handled as ordinary nodes.
            VisitNode(constant);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitDataAccessor']/*" />
        protected virtual void VisitDataAccessor(DataAccessor dataAccessor)
        {
            VisitNode(dataAccessor);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitDecimate1DArrayNode']/*" />
        protected virtual void VisitDecimate1DArrayNode(Decimate1DArrayNode decimateArrayNode)
        {
            VisitNode(decimateArrayNode);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitDeleteFromArrayNode']/*" />
        protected virtual void VisitDeleteFromArrayNode(DeleteFromArrayNode deleteFromArrayNode)
        {
            VisitNode(deleteFromArrayNode);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitDiagram']/*" />
        protected virtual void VisitDiagram(Diagram diagram)
        {
            // A diagram is treated as a plain node by default; descending into its Nodes is left
            // to subclasses, as Diagram.NodeCounter does.
            VisitNode(diagram);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitFlatSequenceFrame']/*" />
        protected virtual void VisitFlatSequenceFrame(FlatSequenceFrame flatSequenceFrame) 
        {
            // Falls through twice before the generic step: to VisitFrame, then VisitStructure,
            // then VisitNode.
            VisitFrame(flatSequenceFrame);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitForLoop']/*" />
        protected virtual void VisitForLoop(ForLoop forLoop) 
        {
            // ForLoop and WhileLoop both pass through VisitLoop, so handling common to loops can
            // sit there.
            VisitLoop(forLoop);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitFormatIntoStringNode']/*" />
        protected virtual void VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode)
        {
            VisitNode(formatIntoStringNode);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitFrame']/*" />
        protected virtual void VisitFrame(Frame frame) 
        {
            // Frames are handled as structures by default; an override here catches flat sequence
            // frames too unless VisitFlatSequenceFrame is overridden without calling base.
            VisitStructure(frame);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitInitializeArrayNode']/*" />
        protected virtual void VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode)
        {
            VisitNode(initializeArrayNode);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitInsertIntoArrayNode']/*" />
        protected virtual void VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode)
        {
            VisitNode(insertIntoArrayNode);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitInterleaveArrayNode']/*" />
        protected virtual void VisitInterleaveArrayNode(InterleaveArrayNode interleaveArrayNode)
        {
            VisitNode(interleaveArrayNode);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitLeftShiftRegister']/*" />
        protected virtual void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
        {
            // Left and right shift registers have separate methods, but both end in
            // VisitBorderNode.
            VisitBorderNode(leftShiftRegister);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitLoop']/*" />
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="Loop", Justification="TODO")]
        protected virtual void VisitLoop(Loop loop) 
        {
            // VisitLoop sits between the concrete loops and VisitStructure; a VisitStructure
            // override still sees loops unless VisitLoop is overridden without calling base.
            VisitStructure(loop);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitLoopCondition']/*" />
        protected virtual void VisitLoopCondition(LoopCondition loopCondition) 
        {
            // Loop condition, loop index and loop max are handled as border nodes here, not as
            // part of the loop's own visit.
            VisitBorderNode(loopCondition);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitLoopIndex']/*" />
        protected virtual void VisitLoopIndex(LoopIndex loopIndex) 
        {
            VisitBorderNode(loopIndex);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitLoopMax']/*" />
        protected virtual void VisitLoopMax(LoopMax loopMax) 
        {
            VisitBorderNode(loopMax);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitMethodCall']/*" />
        protected virtual void VisitMethodCall(MethodCall methodCall)
        {
            VisitNode(methodCall);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitPluginNode']/*" />
        protected virtual void VisitPluginNode(PluginNode pluginNode)
        {
            // Plug-in nodes get no special handling and reach VisitNode.
            VisitNode(pluginNode);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitPrimitive']/*" />
        protected virtual void VisitPrimitive(Primitive primitive)
        {
            // This class has no method for a single primitive kind such as DividePrimitive, so an
            // override here must tell primitive kinds apart itself.
            VisitNode(primitive);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitReshapeArrayNode']/*" />
        protected virtual void VisitReshapeArrayNode(ReshapeArrayNode reshapeArrayNode)
        {
            VisitNode(reshapeArrayNode);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitReplaceArraySubsetNode']/*" />
        protected virtual void VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode)
        {
            VisitNode(replaceArraySubsetNode);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitRightShiftRegister']/*" />
        protected virtual void VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
        {
            VisitBorderNode(rightShiftRegister);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitScanFromStringNode']/*" />
        protected virtual void VisitScanFromStringNode(ScanFromStringNode scanFromStringNode)
        {
            VisitNode(scanFromStringNode);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitSiblingTunnel']/*" />
        protected virtual void VisitSiblingTunnel(SiblingTunnel siblingTunnel)
        {
            // Sibling tunnels pass three forwarding steps, through tunnel and border node, before
            // VisitNode.
            VisitTunnel(siblingTunnel);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitStructure']/*" />
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="Structure", Justification="TODO")]
        protected virtual void VisitStructure(Structure structure)
        {
            // Shared destination for case structures, frames, loops and virtual instruments; the
            // default does not visit a structure's diagrams or border nodes.
            VisitNode(structure);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitTunnel']/*" />
        protected virtual void VisitTunnel(Tunnel tunnel)
        {
            // Tunnels are handled as border nodes by default.
            VisitBorderNode(tunnel);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitVirtualInstrument']/*" />
        protected virtual void VisitVirtualInstrument(VirtualInstrument virtualInstrument)
        {
            // A virtual instrument is handled as a structure, so VisitStructure overrides reach it
            // too.
            VisitStructure(virtualInstrument);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitWhileLoop']/*" />
        protected virtual void VisitWhileLoop(WhileLoop whileLoop) 
        {
            VisitLoop(whileLoop);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='NodeVisitor.VisitWire']/*" />
        protected virtual void VisitWire(Wire wire)
        {
            // Wires are visited as ordinary nodes.
            VisitNode(wire);
        }

        #region IDataFlowIRVisitor Members

        /// <summary>
        /// An explicit interface member is reachable only through an INodeVisitor reference, so
        /// this.VisitNode resolves to the protected class method; the call forwards rather than
        /// recursing into itself.
        /// </summary>
        void INodeVisitor.VisitNode(Node node)
        {
            this.VisitNode(node);
        }

        void INodeVisitor.VisitArrayIndexNode(ArrayIndexNode arrayIndexNode)
        {
            this.VisitArrayIndexNode(arrayIndexNode);
        }

        void INodeVisitor.VisitArraySubsetNode(ArraySubsetNode arraySubsetNode)
        {
            this.VisitArraySubsetNode(arraySubsetNode);
        }

        /// <summary>
        /// Interface callers enter at the kind they name; entering here goes straight to
        /// VisitBorderNode, so a tunnel passed in this way never reaches VisitTunnel.
        /// </summary>
        void INodeVisitor.VisitBorderNode(BorderNode borderNode)
        {
            this.VisitBorderNode(borderNode);
        }

        void INodeVisitor.VisitBuildArrayNode(BuildArrayNode buildArrayNode)
        {
            this.VisitBuildArrayNode(buildArrayNode);
        }

        void INodeVisitor.VisitCaseSelector(CaseSelector caseSelector)
        {
            this.VisitCaseSelector(caseSelector);
        }

        void INodeVisitor.VisitCaseStructure(CaseStructure caseStructure)
        {
            this.VisitCaseStructure(caseStructure);
        }

        void INodeVisitor.VisitClumpEnd(ClumpEnd clumpEnd)
        {
            this.VisitClumpEnd(clumpEnd);
        }

        void INodeVisitor.VisitClumpStart(ClumpStart clumpStart)
        {
            this.VisitClumpStart(clumpStart);
        }

        void INodeVisitor.VisitConcatenateNode(ConcatenateNode concatenateNode)
        {
            this.VisitConcatenateNode(concatenateNode);
        }
        
        void INodeVisitor.VisitConstant(Constant constant)
        {
            this.VisitConstant(constant);
        }

        void INodeVisitor.VisitDataAccessor(DataAccessor dataAccessor)
        {
            this.VisitDataAccessor(dataAccessor);
        }

        void INodeVisitor.VisitDecimate1DArrayNode(Decimate1DArrayNode decimateArrayNode)
        {
            this.VisitDecimate1DArrayNode(decimateArrayNode);
        }

        void INodeVisitor.VisitDeleteFromArrayNode(DeleteFromArrayNode deleteFromArrayNode)
        {
            this.VisitDeleteFromArrayNode(deleteFromArrayNode);
        }

        /// <summary>
        /// Diagram.AcceptVisitor enters here and reaches the protected VisitDiagram, which
        /// subclasses such as NodeCounter override.
        /// </summary>
        void INodeVisitor.VisitDiagram(Diagram diagram)
        {
            this.VisitDiagram(diagram);
        }

        void INodeVisitor.VisitFlatSequenceFrame(FlatSequenceFrame flatSequenceFrame)
        {
            this.VisitFlatSequenceFrame(flatSequenceFrame);
        }

        void INodeVisitor.VisitForLoop(ForLoop forLoop)
        {
            this.VisitForLoop(forLoop);
        }

        void INodeVisitor.VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode)
        {
            this.VisitFormatIntoStringNode(formatIntoStringNode);
        }

        void INodeVisitor.VisitFrame(Frame frame)
        {
            this.VisitFrame(frame);
        }

        void INodeVisitor.VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode)
        {
            this.VisitInitializeArrayNode(initializeArrayNode);
        }

        void INodeVisitor.VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode)
        {
            this.VisitInsertIntoArrayNode(insertIntoArrayNode);
        }

        void INodeVisitor.VisitInterleaveArrayNode(InterleaveArrayNode interleaveArrayNode)
        {
            this.VisitInterleaveArrayNode(interleaveArrayNode);
        }

        void INodeVisitor.VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
        {
            this.VisitLeftShiftRegister(leftShiftRegister);
        }

        /// <summary>
        /// Entering at the loop level bypasses VisitForLoop and VisitWhileLoop overrides, even when
        /// the object is one of those loops.
        /// </summary>
        void INodeVisitor.VisitLoop(Loop loop)
        {
            this.VisitLoop(loop);
        }

        void INodeVisitor.VisitLoopCondition(LoopCondition loopCondition)
        {
            this.VisitLoopCondition(loopCondition);
        }

        void INodeVisitor.VisitLoopIndex(LoopIndex loopIndex)
        {
            this.VisitLoopIndex(loopIndex);
        }

        void INodeVisitor.VisitLoopMax(LoopMax loopMax)
        {
            this.VisitLoopMax(loopMax);
        }

        void INodeVisitor.VisitMethodCall(MethodCall methodCall)
        {
            this.VisitMethodCall(methodCall);
        }

        void INodeVisitor.VisitPluginNode(PluginNode plugInNode)
        {
            this.VisitPluginNode(plugInNode);
        }

        void INodeVisitor.VisitPrimitive(Primitive primitive)
        {
            this.VisitPrimitive(primitive);
        }

        void INodeVisitor.VisitReshapeArrayNode(ReshapeArrayNode reshapeArrayNode)
        {
            this.VisitReshapeArrayNode(reshapeArrayNode);
        }

        void INodeVisitor.VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode)
        {
            this.VisitReplaceArraySubsetNode(replaceArraySubsetNode);
        }

        void INodeVisitor.VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
        {
            this.VisitRightShiftRegister(rightShiftRegister);
        }

        void INodeVisitor.VisitSiblingTunnel(SiblingTunnel siblingTunnel)
        {
            this.VisitSiblingTunnel(siblingTunnel);
        }

        void INodeVisitor.VisitScanFromStringNode(ScanFromStringNode scanFromStringNode)
        {
            this.VisitScanFromStringNode(scanFromStringNode);
        }

        /// <summary>
        /// Like the other general entries, this reaches only the protected VisitStructure and its
        /// fall-through to VisitNode.
        /// </summary>
        void INodeVisitor.VisitStructure(Structure structure)
        {
            this.VisitStructure(structure);
        }

        void INodeVisitor.VisitTunnel(Tunnel tunnel)
        {
            this.VisitTunnel(tunnel);
        }

        void INodeVisitor.VisitVirtualInstrument(VirtualInstrument virtualInstrument)
        {
            this.VisitVirtualInstrument(virtualInstrument);
        }

        void INodeVisitor.VisitWhileLoop(WhileLoop whileLoop)
        {
            this.VisitWhileLoop(whileLoop);
        }

        void INodeVisitor.VisitWire(Wire wire)
        {
            this.VisitWire(wire);
        }

        /// <summary>
        /// Forwards to VisitConfigurableGlobal, whose default then calls VisitNode.
        /// </summary>
        void INodeVisitor.VisitConfigurableGlobal(ConfigurableGlobal configurableGlobal)
        {
            this.VisitConfigurableGlobal(configurableGlobal);
        }

    #endregion
    }

}
