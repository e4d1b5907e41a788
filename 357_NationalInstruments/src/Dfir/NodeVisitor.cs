/*
 * Routes a visit of a dataflow node through a ladder of protected virtual methods, so a derived
 * visitor can take over at any level of the node type tree. A call arriving through INodeVisitor
 * lands on an explicit interface member, which hands the node to the protected method of the same
 * name. That method's default body passes the node one level up, ending at VisitNode, whose body
 * is empty. Each asynchronous entry point runs the synchronous method for its own kind and returns
 * a finished task, so nothing is deferred, and it never passes through the asynchronous method of
 * a more general kind. The class declares no fields, so any state lives in the derived visitor.
 */
using System.Threading.Tasks;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// The base of the node visitors. Each node kind's method passes the node on to the method of the next more
    /// general kind it derives from (a primitive to <see cref="VisitPrimitive"/>, a loop to <see cref="VisitLoop"/>,
    /// then <see cref="VisitStructure"/>, ...) and finally to <see cref="VisitNode"/>, which does nothing; a visitor
    /// overrides the methods of the kinds it handles, at any level. An asynchronous method runs the synchronous one
    /// of its kind.
    /// </summary>
    public abstract class NodeVisitor : INodeVisitor
    {
        /// <summary>Visits a node that no more specific method handled.</summary>
        /// <param name="node">The node.</param>
        protected virtual void VisitNode(Node node)
        {
        }

        /// <summary>
        /// Because the interface members are explicit, outside code can reach the visit methods
        /// only through an INodeVisitor reference. The forwarding call is virtual, so an override
        /// in a derived visitor runs even when the caller holds just the interface. This member
        /// ends at the empty VisitNode above, so a node that reaches this level with no override is
        /// visited without effect.
        /// </summary>
        void INodeVisitor.VisitNode(Node node) => VisitNode(node);

        /// <summary>Visits a <see cref="AbsoluteValuePrimitive"/>.</summary>
        /// <param name="absoluteValuePrimitive">The node.</param>
        protected virtual void VisitAbsoluteValuePrimitive(AbsoluteValuePrimitive absoluteValuePrimitive)
        {
            // With no overrides the chain for this kind is VisitAbsoluteValuePrimitive, then
            // VisitPrimitive, then VisitNode. An override that leaves out the base call ends the
            // chain here, and a VisitPrimitive override in the same visitor then never sees this
            // node.
            VisitPrimitive(absoluteValuePrimitive);
        }

        /// <summary>
        /// Forwarding through a virtual call means a visitor held as INodeVisitor still runs the
        /// most derived override of VisitAbsoluteValuePrimitive rather than this default.
        /// </summary>
        void INodeVisitor.VisitAbsoluteValuePrimitive(AbsoluteValuePrimitive absoluteValuePrimitive) => VisitAbsoluteValuePrimitive(absoluteValuePrimitive);

        /// <summary>Visits a <see cref="AddArrayElementsPrimitive"/>.</summary>
        /// <param name="addArrayElementsPrimitive">The node.</param>
        protected virtual void VisitAddArrayElementsPrimitive(AddArrayElementsPrimitive addArrayElementsPrimitive)
        {
            // Goes through VisitPrimitive rather than straight to VisitNode. A visitor that
            // handles all primitives in one VisitPrimitive override therefore covers this node
            // without overriding this method.
            VisitPrimitive(addArrayElementsPrimitive);
        }

        void INodeVisitor.VisitAddArrayElementsPrimitive(AddArrayElementsPrimitive addArrayElementsPrimitive) => VisitAddArrayElementsPrimitive(addArrayElementsPrimitive);

        /// <summary>Visits a <see cref="AddPrimitive"/>.</summary>
        /// <param name="addPrimitive">The node.</param>
        protected virtual void VisitAddPrimitive(AddPrimitive addPrimitive)
        {
            // An override that does its own work and then calls base.VisitAddPrimitive runs that
            // work before any work in a VisitPrimitive or VisitNode override. The order runs from
            // the most specific level to the most general.
            VisitPrimitive(addPrimitive);
        }

        void INodeVisitor.VisitAddPrimitive(AddPrimitive addPrimitive) => VisitAddPrimitive(addPrimitive);

        /// <summary>Visits a <see cref="AndArrayElementsPrimitive"/>.</summary>
        /// <param name="andArrayElementsPrimitive">The node.</param>
        protected virtual void VisitAndArrayElementsPrimitive(AndArrayElementsPrimitive andArrayElementsPrimitive)
        {
            // Takes the same two-step route as the other array-element primitives: VisitPrimitive,
            // then the empty VisitNode.
            VisitPrimitive(andArrayElementsPrimitive);
        }

        void INodeVisitor.VisitAndArrayElementsPrimitive(AndArrayElementsPrimitive andArrayElementsPrimitive) => VisitAndArrayElementsPrimitive(andArrayElementsPrimitive);

        /// <summary>Visits a <see cref="AndPrimitive"/>.</summary>
        /// <param name="andPrimitive">The node.</param>
        protected virtual void VisitAndPrimitive(AndPrimitive andPrimitive)
        {
            // A visitor that needs AndPrimitive and AndArrayElementsPrimitive handled alike has to
            // override both methods or catch them at VisitPrimitive. Neither kind passes through
            // the other's method.
            VisitPrimitive(andPrimitive);
        }

        void INodeVisitor.VisitAndPrimitive(AndPrimitive andPrimitive) => VisitAndPrimitive(andPrimitive);

        /// <summary>Visits a <see cref="ArrayIndexNode"/>.</summary>
        /// <param name="arrayIndexNode">The node.</param>
        protected virtual void VisitArrayIndexNode(ArrayIndexNode arrayIndexNode)
        {
            // Unlike the kinds whose names end in Primitive, this node goes straight to VisitNode.
            // Overriding VisitPrimitive does not reach it; a visitor must override
            // VisitArrayIndexNode itself or the catch-all VisitNode.
            VisitNode(arrayIndexNode);
        }

        void INodeVisitor.VisitArrayIndexNode(ArrayIndexNode arrayIndexNode) => VisitArrayIndexNode(arrayIndexNode);

        /// <summary>Visits a <see cref="ArrayIndexReplaceReadPoser"/>.</summary>
        /// <param name="arrayIndexReplaceReadPoser">The node.</param>
        protected virtual void VisitArrayIndexReplaceReadPoser(ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser)
        {
            // Hands the read poser to VisitBorderNode, so a single VisitBorderNode override covers
            // it together with the tunnels, shift registers, loop border nodes and event border
            // nodes that are routed the same way.
            VisitBorderNode(arrayIndexReplaceReadPoser);
        }

        void INodeVisitor.VisitArrayIndexReplaceReadPoser(ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser) => VisitArrayIndexReplaceReadPoser(arrayIndexReplaceReadPoser);

        /// <summary>Visits a <see cref="ArrayIndexReplaceWritePoser"/>.</summary>
        /// <param name="arrayIndexReplaceWritePoser">The node.</param>
        protected virtual void VisitArrayIndexReplaceWritePoser(ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser)
        {
            // The write poser takes the same route as the read poser, VisitBorderNode and then
            // VisitNode. A visitor that must treat reads and writes differently has to override
            // these two methods separately, because the shared level cannot tell them apart by
            // method.
            VisitBorderNode(arrayIndexReplaceWritePoser);
        }

        void INodeVisitor.VisitArrayIndexReplaceWritePoser(ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser) => VisitArrayIndexReplaceWritePoser(arrayIndexReplaceWritePoser);

        /// <summary>Visits a <see cref="ArrayMaxAndMinPrimitive"/>.</summary>
        /// <param name="arrayMaxAndMinPrimitive">The node.</param>
        protected virtual void VisitArrayMaxAndMinPrimitive(ArrayMaxAndMinPrimitive arrayMaxAndMinPrimitive)
        {
            // Reaches VisitPrimitive next. Replacing this with a call to another level changes
            // which overrides every existing visitor sees for this kind.
            VisitPrimitive(arrayMaxAndMinPrimitive);
        }

        void INodeVisitor.VisitArrayMaxAndMinPrimitive(ArrayMaxAndMinPrimitive arrayMaxAndMinPrimitive) => VisitArrayMaxAndMinPrimitive(arrayMaxAndMinPrimitive);

        /// <summary>Visits a <see cref="ArraySizePrimitive"/>.</summary>
        /// <param name="arraySizePrimitive">The node.</param>
        protected virtual void VisitArraySizePrimitive(ArraySizePrimitive arraySizePrimitive)
        {
            // Chain for this kind: VisitArraySizePrimitive, VisitPrimitive, VisitNode.
            VisitPrimitive(arraySizePrimitive);
        }

        void INodeVisitor.VisitArraySizePrimitive(ArraySizePrimitive arraySizePrimitive) => VisitArraySizePrimitive(arraySizePrimitive);

        /// <summary>Visits a <see cref="ArraySubsetNode"/>.</summary>
        /// <param name="arraySubsetNode">The node.</param>
        protected virtual void VisitArraySubsetNode(ArraySubsetNode arraySubsetNode)
        {
            // ArraySubsetNode skips the primitive level and lands in VisitNode, whose default is
            // empty. With no override anywhere in the chain, visiting this node does nothing.
            VisitNode(arraySubsetNode);
        }

        void INodeVisitor.VisitArraySubsetNode(ArraySubsetNode arraySubsetNode) => VisitArraySubsetNode(arraySubsetNode);

        /// <summary>Visits a <see cref="ArrayToClusterPrimitive"/>.</summary>
        /// <param name="arrayToClusterPrimitive">The node.</param>
        protected virtual void VisitArrayToClusterPrimitive(ArrayToClusterPrimitive arrayToClusterPrimitive)
        {
            // Primitive level next; no intermediate array level exists in this class, so array
            // primitives and array nodes are not grouped under one method.
            VisitPrimitive(arrayToClusterPrimitive);
        }

        void INodeVisitor.VisitArrayToClusterPrimitive(ArrayToClusterPrimitive arrayToClusterPrimitive) => VisitArrayToClusterPrimitive(arrayToClusterPrimitive);

        /// <summary>Visits a <see cref="AutomaticErrorHandlerNode"/>.</summary>
        /// <param name="automaticErrorHandlerNode">The node.</param>
        protected virtual void VisitAutomaticErrorHandlerNode(AutomaticErrorHandlerNode automaticErrorHandlerNode)
        {
            // Goes directly to VisitNode. No intermediate level exists for this kind, so a visitor
            // chooses between overriding this method and overriding VisitNode.
            VisitNode(automaticErrorHandlerNode);
        }

        void INodeVisitor.VisitAutomaticErrorHandlerNode(AutomaticErrorHandlerNode automaticErrorHandlerNode) => VisitAutomaticErrorHandlerNode(automaticErrorHandlerNode);

        /// <summary>Visits a <see cref="BooleanArrayToNumberPrimitive"/>.</summary>
        /// <param name="booleanArrayToNumberPrimitive">The node.</param>
        protected virtual void VisitBooleanArrayToNumberPrimitive(BooleanArrayToNumberPrimitive booleanArrayToNumberPrimitive)
        {
            // Falls through to VisitPrimitive and then to VisitNode.
            VisitPrimitive(booleanArrayToNumberPrimitive);
        }

        void INodeVisitor.VisitBooleanArrayToNumberPrimitive(BooleanArrayToNumberPrimitive booleanArrayToNumberPrimitive) => VisitBooleanArrayToNumberPrimitive(booleanArrayToNumberPrimitive);

        /// <summary>Visits a <see cref="BooleanTo0Or1Primitive"/>.</summary>
        /// <param name="booleanTo0Or1Primitive">The node.</param>
        protected virtual void VisitBooleanTo0Or1Primitive(BooleanTo0Or1Primitive booleanTo0Or1Primitive)
        {
            // An override that throws stops the chain at once, and the exception reaches whoever
            // called the visit, since nothing in these methods catches it.
            VisitPrimitive(booleanTo0Or1Primitive);
        }

        void INodeVisitor.VisitBooleanTo0Or1Primitive(BooleanTo0Or1Primitive booleanTo0Or1Primitive) => VisitBooleanTo0Or1Primitive(booleanTo0Or1Primitive);

        /// <summary>Visits a <see cref="BorderNode"/>.</summary>
        /// <param name="borderNode">The node.</param>
        protected virtual void VisitBorderNode(BorderNode borderNode)
        {
            // This is an intermediate level: poser, selector, shift register, loop index and
            // condition, event, feedback init and tunnel methods land here before VisitNode. An
            // override that omits the base call keeps all of those kinds from reaching a VisitNode
            // override.
            VisitNode(borderNode);
        }

        /// <summary>
        /// Calling this through the interface with a Tunnel instance runs only the border-node
        /// level and VisitNode. Overload resolution follows the declared parameter type, not the
        /// node's runtime type, so VisitTunnel is not reached from here.
        /// </summary>
        void INodeVisitor.VisitBorderNode(BorderNode borderNode) => VisitBorderNode(borderNode);

        /// <summary>Visits a <see cref="BuildArrayNode"/>.</summary>
        /// <param name="buildArrayNode">The node.</param>
        protected virtual void VisitBuildArrayNode(BuildArrayNode buildArrayNode)
        {
            // BuildArrayNode is handed directly to VisitNode.
            VisitNode(buildArrayNode);
        }

        void INodeVisitor.VisitBuildArrayNode(BuildArrayNode buildArrayNode) => VisitBuildArrayNode(buildArrayNode);

        /// <summary>Visits a <see cref="BuildClusterArrayNode"/>.</summary>
        /// <param name="buildClusterArrayNode">The node.</param>
        protected virtual void VisitBuildClusterArrayNode(BuildClusterArrayNode buildClusterArrayNode)
        {
            // Like the other build nodes, this kind has no shared build level; each of the four
            // build methods goes straight to VisitNode.
            VisitNode(buildClusterArrayNode);
        }

        void INodeVisitor.VisitBuildClusterArrayNode(BuildClusterArrayNode buildClusterArrayNode) => VisitBuildClusterArrayNode(buildClusterArrayNode);

        /// <summary>Visits a <see cref="BuildClusterNode"/>.</summary>
        /// <param name="buildClusterNode">The node.</param>
        protected virtual void VisitBuildClusterNode(BuildClusterNode buildClusterNode)
        {
            // Straight to VisitNode; a visitor that handles only VisitBuildClusterArrayNode does
            // not see plain cluster builds.
            VisitNode(buildClusterNode);
        }

        void INodeVisitor.VisitBuildClusterNode(BuildClusterNode buildClusterNode) => VisitBuildClusterNode(buildClusterNode);

        /// <summary>Visits a <see cref="BuildIndexAndBundleClusterArrayNode"/>.</summary>
        /// <param name="buildIndexAndBundleClusterArrayNode">The node.</param>
        protected virtual void VisitBuildIndexAndBundleClusterArrayNode(BuildIndexAndBundleClusterArrayNode buildIndexAndBundleClusterArrayNode)
        {
            // Also ends in VisitNode after a single step.
            VisitNode(buildIndexAndBundleClusterArrayNode);
        }

        void INodeVisitor.VisitBuildIndexAndBundleClusterArrayNode(BuildIndexAndBundleClusterArrayNode buildIndexAndBundleClusterArrayNode) => VisitBuildIndexAndBundleClusterArrayNode(buildIndexAndBundleClusterArrayNode);

        /// <summary>Visits a <see cref="ByteArrayToStringPrimitive"/>.</summary>
        /// <param name="byteArrayToStringPrimitive">The node.</param>
        protected virtual void VisitByteArrayToStringPrimitive(ByteArrayToStringPrimitive byteArrayToStringPrimitive)
        {
            // Passes to VisitPrimitive; the primitive level is where conversions between strings
            // and arrays meet the rest of the primitives.
            VisitPrimitive(byteArrayToStringPrimitive);
        }

        void INodeVisitor.VisitByteArrayToStringPrimitive(ByteArrayToStringPrimitive byteArrayToStringPrimitive) => VisitByteArrayToStringPrimitive(byteArrayToStringPrimitive);

        /// <summary>Visits a <see cref="CallByReferenceNode"/>.</summary>
        /// <param name="callByReferenceNode">The node.</param>
        protected virtual void VisitCallByReferenceNode(CallByReferenceNode callByReferenceNode)
        {
            // A call-by-reference node is first treated as a MethodCall, so a VisitMethodCall
            // override sees it too. The chain is VisitCallByReferenceNode, VisitMethodCall,
            // VisitNode.
            VisitMethodCall(callByReferenceNode);
        }

        /// <summary>
        /// Synchronous entry for this kind. The asynchronous one below is a separate interface
        /// member, and a caller picks which to use.
        /// </summary>
        void INodeVisitor.VisitCallByReferenceNode(CallByReferenceNode callByReferenceNode) => VisitCallByReferenceNode(callByReferenceNode);

        /// <summary>Visits a <see cref="CallByReferenceNode"/> asynchronously (by default through <see cref="VisitCallByReferenceNode"/>).</summary>
        /// <param name="callByReferenceNode">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitCallByReferenceNodeAsync(CallByReferenceNode callByReferenceNode)
        {
            // Runs the whole synchronous chain for this node on the calling thread before
            // returning. It does not go through VisitMethodCallAsync, so an override of that
            // method is skipped for call-by-reference nodes visited asynchronously.
            VisitCallByReferenceNode(callByReferenceNode);
            // The returned task is already complete, so an awaiting caller continues at once. The
            // method is not marked async, so an exception from the synchronous visit escapes from
            // this call itself instead of being stored in the task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns the overriding method's task unchanged, so an override that returns a pending
        /// task makes the interface caller wait for it.
        /// </summary>
        Task INodeVisitor.VisitCallByReferenceNodeAsync(CallByReferenceNode callByReferenceNode) => VisitCallByReferenceNodeAsync(callByReferenceNode);

        /// <summary>Visits a <see cref="CallChain"/>.</summary>
        /// <param name="callChain">The node.</param>
        protected virtual void VisitCallChain(CallChain callChain)
        {
            // CallChain has no intermediate level and goes to VisitNode, not to VisitMethodCall.
            VisitNode(callChain);
        }

        /// <summary>
        /// Each explicit member here is a one-line forward; adding logic to one of them would
        /// bypass derived overrides only for calls made through the interface, not for calls made
        /// by the protected chain.
        /// </summary>
        void INodeVisitor.VisitCallChain(CallChain callChain) => VisitCallChain(callChain);

        /// <summary>Visits a <see cref="CaseSelector"/>.</summary>
        /// <param name="caseSelector">The node.</param>
        protected virtual void VisitCaseSelector(CaseSelector caseSelector)
        {
            // The case selector is routed as a border node, not as part of CaseStructure.
            // VisitCaseStructure overrides therefore never see it, and a VisitBorderNode override
            // does.
            VisitBorderNode(caseSelector);
        }

        /// <summary>
        /// Forwarding keeps the selector's interface entry separate from the structure's, so the
        /// two are dispatched independently.
        /// </summary>
        void INodeVisitor.VisitCaseSelector(CaseSelector caseSelector) => VisitCaseSelector(caseSelector);

        /// <summary>Visits a <see cref="CaseStructure"/>.</summary>
        /// <param name="caseStructure">The node.</param>
        protected virtual void VisitCaseStructure(CaseStructure caseStructure)
        {
            // Case structures join the structure level: VisitCaseStructure, VisitStructure,
            // VisitNode.
            VisitStructure(caseStructure);
        }

        /// <summary>
        /// The synchronous member for CaseStructure; whether a caller uses it or the asynchronous
        /// member decides which override runs.
        /// </summary>
        void INodeVisitor.VisitCaseStructure(CaseStructure caseStructure) => VisitCaseStructure(caseStructure);

        /// <summary>Visits a <see cref="CaseStructure"/> asynchronously (by default through <see cref="VisitCaseStructure"/>).</summary>
        /// <param name="caseStructure">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitCaseStructureAsync(CaseStructure caseStructure)
        {
            // By default the asynchronous visit of a case structure is just the synchronous chain.
            // A visitor that overrides only VisitCaseStructure gets the same behaviour on both
            // entry points.
            VisitCaseStructure(caseStructure);
            // Task.CompletedTask is a shared finished task, so returning it allocates nothing.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Passes the task through untouched.
        /// </summary>
        Task INodeVisitor.VisitCaseStructureAsync(CaseStructure caseStructure) => VisitCaseStructureAsync(caseStructure);

        /// <summary>Visits a <see cref="ClumpEnd"/>.</summary>
        /// <param name="clumpEnd">The node.</param>
        protected virtual void VisitClumpEnd(ClumpEnd clumpEnd)
        {
            // ClumpEnd lands in VisitNode with no level between.
            VisitNode(clumpEnd);
        }

        void INodeVisitor.VisitClumpEnd(ClumpEnd clumpEnd) => VisitClumpEnd(clumpEnd);

        /// <summary>Visits a <see cref="ClumpStart"/>.</summary>
        /// <param name="clumpStart">The node.</param>
        protected virtual void VisitClumpStart(ClumpStart clumpStart)
        {
            // ClumpStart is dispatched separately from ClumpEnd; the two share no level above
            // VisitNode.
            VisitNode(clumpStart);
        }

        void INodeVisitor.VisitClumpStart(ClumpStart clumpStart) => VisitClumpStart(clumpStart);

        /// <summary>Visits a <see cref="ClusterToArrayPrimitive"/>.</summary>
        /// <param name="clusterToArrayPrimitive">The node.</param>
        protected virtual void VisitClusterToArrayPrimitive(ClusterToArrayPrimitive clusterToArrayPrimitive)
        {
            // Goes through VisitPrimitive.
            VisitPrimitive(clusterToArrayPrimitive);
        }

        void INodeVisitor.VisitClusterToArrayPrimitive(ClusterToArrayPrimitive clusterToArrayPrimitive) => VisitClusterToArrayPrimitive(clusterToArrayPrimitive);

        /// <summary>Visits a <see cref="CoerceToTypePrimitive"/>.</summary>
        /// <param name="coerceToTypePrimitive">The node.</param>
        protected virtual void VisitCoerceToTypePrimitive(CoerceToTypePrimitive coerceToTypePrimitive)
        {
            // CoerceToTypePrimitive takes the primitive route.
            VisitPrimitive(coerceToTypePrimitive);
        }

        void INodeVisitor.VisitCoerceToTypePrimitive(CoerceToTypePrimitive coerceToTypePrimitive) => VisitCoerceToTypePrimitive(coerceToTypePrimitive);

        /// <summary>Visits a <see cref="CoercionNode"/>.</summary>
        /// <param name="coercionNode">The node.</param>
        protected virtual void VisitCoercionNode(CoercionNode coercionNode)
        {
            // CoercionNode goes to VisitNode, not VisitPrimitive, while CoerceToTypePrimitive goes
            // through VisitPrimitive. The two coercion kinds therefore reach different sets of
            // overrides.
            VisitNode(coercionNode);
        }

        void INodeVisitor.VisitCoercionNode(CoercionNode coercionNode) => VisitCoercionNode(coercionNode);

        /// <summary>Visits a <see cref="ComplexConjugatePrimitive"/>.</summary>
        /// <param name="complexConjugatePrimitive">The node.</param>
        protected virtual void VisitComplexConjugatePrimitive(ComplexConjugatePrimitive complexConjugatePrimitive)
        {
            // The complex-number primitives each pass to VisitPrimitive and share nothing more
            // specific.
            VisitPrimitive(complexConjugatePrimitive);
        }

        void INodeVisitor.VisitComplexConjugatePrimitive(ComplexConjugatePrimitive complexConjugatePrimitive) => VisitComplexConjugatePrimitive(complexConjugatePrimitive);

        /// <summary>Visits a <see cref="ComplexToPolarPrimitive"/>.</summary>
        /// <param name="complexToPolarPrimitive">The node.</param>
        protected virtual void VisitComplexToPolarPrimitive(ComplexToPolarPrimitive complexToPolarPrimitive)
        {
            // Chain: VisitComplexToPolarPrimitive, VisitPrimitive, VisitNode.
            VisitPrimitive(complexToPolarPrimitive);
        }

        void INodeVisitor.VisitComplexToPolarPrimitive(ComplexToPolarPrimitive complexToPolarPrimitive) => VisitComplexToPolarPrimitive(complexToPolarPrimitive);

        /// <summary>Visits a <see cref="ComplexToRealAndImaginaryPrimitive"/>.</summary>
        /// <param name="complexToRealAndImaginaryPrimitive">The node.</param>
        protected virtual void VisitComplexToRealAndImaginaryPrimitive(ComplexToRealAndImaginaryPrimitive complexToRealAndImaginaryPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(complexToRealAndImaginaryPrimitive);
        }

        void INodeVisitor.VisitComplexToRealAndImaginaryPrimitive(ComplexToRealAndImaginaryPrimitive complexToRealAndImaginaryPrimitive) => VisitComplexToRealAndImaginaryPrimitive(complexToRealAndImaginaryPrimitive);

        /// <summary>Visits a <see cref="CompoundArithmeticNode"/>.</summary>
        /// <param name="compoundArithmeticNode">The node.</param>
        protected virtual void VisitCompoundArithmeticNode(CompoundArithmeticNode compoundArithmeticNode)
        {
            // CompoundArithmeticNode goes to VisitNode directly, so it is not grouped with
            // AddPrimitive or MultiplyPrimitive at the primitive level.
            VisitNode(compoundArithmeticNode);
        }

        void INodeVisitor.VisitCompoundArithmeticNode(CompoundArithmeticNode compoundArithmeticNode) => VisitCompoundArithmeticNode(compoundArithmeticNode);

        /// <summary>Visits a <see cref="ConcatenateNode"/>.</summary>
        /// <param name="concatenateNode">The node.</param>
        protected virtual void VisitConcatenateNode(ConcatenateNode concatenateNode)
        {
            // ConcatenateNode skips the primitive level.
            VisitNode(concatenateNode);
        }

        void INodeVisitor.VisitConcatenateNode(ConcatenateNode concatenateNode) => VisitConcatenateNode(concatenateNode);

        /// <summary>Visits a <see cref="ConcatenateStringsNode"/>.</summary>
        /// <param name="concatenateStringsNode">The node.</param>
        protected virtual void VisitConcatenateStringsNode(ConcatenateStringsNode concatenateStringsNode)
        {
            // ConcatenateStringsNode also ends in VisitNode after one step.
            VisitNode(concatenateStringsNode);
        }

        void INodeVisitor.VisitConcatenateStringsNode(ConcatenateStringsNode concatenateStringsNode) => VisitConcatenateStringsNode(concatenateStringsNode);

        /// <summary>Visits a <see cref="Constant"/>.</summary>
        /// <param name="constant">The node.</param>
        protected virtual void VisitConstant(Constant constant)
        {
            // Constants go straight to VisitNode; there is no separate value level.
            VisitNode(constant);
        }

        /// <summary>
        /// The interface entry for constants forwards through the virtual, so overrides are
        /// honoured.
        /// </summary>
        void INodeVisitor.VisitConstant(Constant constant) => VisitConstant(constant);

        /// <summary>Visits a <see cref="CosecantPrimitive"/>.</summary>
        /// <param name="cosecantPrimitive">The node.</param>
        protected virtual void VisitCosecantPrimitive(CosecantPrimitive cosecantPrimitive)
        {
            // Trigonometric primitives each step to VisitPrimitive.
            VisitPrimitive(cosecantPrimitive);
        }

        void INodeVisitor.VisitCosecantPrimitive(CosecantPrimitive cosecantPrimitive) => VisitCosecantPrimitive(cosecantPrimitive);

        /// <summary>Visits a <see cref="CosinePrimitive"/>.</summary>
        /// <param name="cosinePrimitive">The node.</param>
        protected virtual void VisitCosinePrimitive(CosinePrimitive cosinePrimitive)
        {
            // Same route as the other trigonometric kinds.
            VisitPrimitive(cosinePrimitive);
        }

        void INodeVisitor.VisitCosinePrimitive(CosinePrimitive cosinePrimitive) => VisitCosinePrimitive(cosinePrimitive);

        /// <summary>Visits a <see cref="CotangentPrimitive"/>.</summary>
        /// <param name="cotangentPrimitive">The node.</param>
        protected virtual void VisitCotangentPrimitive(CotangentPrimitive cotangentPrimitive)
        {
            // Falls through to VisitPrimitive, then VisitNode.
            VisitPrimitive(cotangentPrimitive);
        }

        void INodeVisitor.VisitCotangentPrimitive(CotangentPrimitive cotangentPrimitive) => VisitCotangentPrimitive(cotangentPrimitive);

        /// <summary>Visits a <see cref="CreateUserEvent"/>.</summary>
        /// <param name="createUserEvent">The node.</param>
        protected virtual void VisitCreateUserEvent(CreateUserEvent createUserEvent)
        {
            // CreateUserEvent and CreateUserEventNode are separate entries, both going to
            // VisitNode. A visitor that handles both must override two methods or VisitNode.
            VisitNode(createUserEvent);
        }

        void INodeVisitor.VisitCreateUserEvent(CreateUserEvent createUserEvent) => VisitCreateUserEvent(createUserEvent);

        /// <summary>Visits a <see cref="CreateUserEventNode"/>.</summary>
        /// <param name="createUserEventNode">The node.</param>
        protected virtual void VisitCreateUserEventNode(CreateUserEventNode createUserEventNode)
        {
            // Goes to VisitNode, like CreateUserEvent, with no shared event level.
            VisitNode(createUserEventNode);
        }

        void INodeVisitor.VisitCreateUserEventNode(CreateUserEventNode createUserEventNode) => VisitCreateUserEventNode(createUserEventNode);

        /// <summary>Visits a <see cref="DataAccessor"/>.</summary>
        /// <param name="dataAccessor">The node.</param>
        protected virtual void VisitDataAccessor(DataAccessor dataAccessor)
        {
            // DataAccessor lands in VisitNode.
            VisitNode(dataAccessor);
        }

        void INodeVisitor.VisitDataAccessor(DataAccessor dataAccessor) => VisitDataAccessor(dataAccessor);

        /// <summary>Visits a <see cref="DataValueReferenceReadPoser"/>.</summary>
        /// <param name="dataValueReferenceReadPoser">The node.</param>
        protected virtual void VisitDataValueReferenceReadPoser(DataValueReferenceReadPoser dataValueReferenceReadPoser)
        {
            // The data value reference read poser is a border node here.
            VisitBorderNode(dataValueReferenceReadPoser);
        }

        void INodeVisitor.VisitDataValueReferenceReadPoser(DataValueReferenceReadPoser dataValueReferenceReadPoser) => VisitDataValueReferenceReadPoser(dataValueReferenceReadPoser);

        /// <summary>Visits a <see cref="DataValueReferenceWritePoser"/>.</summary>
        /// <param name="dataValueReferenceWritePoser">The node.</param>
        protected virtual void VisitDataValueReferenceWritePoser(DataValueReferenceWritePoser dataValueReferenceWritePoser)
        {
            // The write poser goes through VisitBorderNode, matching the read poser.
            VisitBorderNode(dataValueReferenceWritePoser);
        }

        void INodeVisitor.VisitDataValueReferenceWritePoser(DataValueReferenceWritePoser dataValueReferenceWritePoser) => VisitDataValueReferenceWritePoser(dataValueReferenceWritePoser);

        /// <summary>Visits a <see cref="DateAndTimeToTimestampPrimitive"/>.</summary>
        /// <param name="dateAndTimeToTimestampPrimitive">The node.</param>
        protected virtual void VisitDateAndTimeToTimestampPrimitive(DateAndTimeToTimestampPrimitive dateAndTimeToTimestampPrimitive)
        {
            // Primitive route.
            VisitPrimitive(dateAndTimeToTimestampPrimitive);
        }

        void INodeVisitor.VisitDateAndTimeToTimestampPrimitive(DateAndTimeToTimestampPrimitive dateAndTimeToTimestampPrimitive) => VisitDateAndTimeToTimestampPrimitive(dateAndTimeToTimestampPrimitive);

        /// <summary>Visits a <see cref="DebugPoint"/>.</summary>
        /// <param name="debugPoint">The node.</param>
        protected virtual void VisitDebugPoint(DebugPoint debugPoint)
        {
            // DebugPoint goes to VisitNode, so a visitor that ignores debug points only needs to
            // leave this unoverridden and VisitNode empty.
            VisitNode(debugPoint);
        }

        void INodeVisitor.VisitDebugPoint(DebugPoint debugPoint) => VisitDebugPoint(debugPoint);

        /// <summary>Visits a <see cref="DecimalStringToNumberPrimitive"/>.</summary>
        /// <param name="decimalStringToNumberPrimitive">The node.</param>
        protected virtual void VisitDecimalStringToNumberPrimitive(DecimalStringToNumberPrimitive decimalStringToNumberPrimitive)
        {
            // The string-to-number primitives each pass to VisitPrimitive.
            VisitPrimitive(decimalStringToNumberPrimitive);
        }

        void INodeVisitor.VisitDecimalStringToNumberPrimitive(DecimalStringToNumberPrimitive decimalStringToNumberPrimitive) => VisitDecimalStringToNumberPrimitive(decimalStringToNumberPrimitive);

        /// <summary>Visits a <see cref="Decimate1DArrayNode"/>.</summary>
        /// <param name="decimate1DArrayNode">The node.</param>
        protected virtual void VisitDecimate1DArrayNode(Decimate1DArrayNode decimate1DArrayNode)
        {
            // Decimate1DArrayNode skips the primitive level, although nearby 1D array kinds such
            // as Reverse1DArrayPrimitive go through it.
            VisitNode(decimate1DArrayNode);
        }

        void INodeVisitor.VisitDecimate1DArrayNode(Decimate1DArrayNode decimate1DArrayNode) => VisitDecimate1DArrayNode(decimate1DArrayNode);

        /// <summary>Visits a <see cref="DecrementPrimitive"/>.</summary>
        /// <param name="decrementPrimitive">The node.</param>
        protected virtual void VisitDecrementPrimitive(DecrementPrimitive decrementPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(decrementPrimitive);
        }

        void INodeVisitor.VisitDecrementPrimitive(DecrementPrimitive decrementPrimitive) => VisitDecrementPrimitive(decrementPrimitive);

        /// <summary>Visits a <see cref="DeleteFromArrayNode"/>.</summary>
        /// <param name="deleteFromArrayNode">The node.</param>
        protected virtual void VisitDeleteFromArrayNode(DeleteFromArrayNode deleteFromArrayNode)
        {
            // DeleteFromArrayNode ends in VisitNode.
            VisitNode(deleteFromArrayNode);
        }

        void INodeVisitor.VisitDeleteFromArrayNode(DeleteFromArrayNode deleteFromArrayNode) => VisitDeleteFromArrayNode(deleteFromArrayNode);

        /// <summary>Visits a <see cref="DestroyUserEvent"/>.</summary>
        /// <param name="destroyUserEvent">The node.</param>
        protected virtual void VisitDestroyUserEvent(DestroyUserEvent destroyUserEvent)
        {
            // DestroyUserEvent goes to VisitNode.
            VisitNode(destroyUserEvent);
        }

        void INodeVisitor.VisitDestroyUserEvent(DestroyUserEvent destroyUserEvent) => VisitDestroyUserEvent(destroyUserEvent);

        /// <summary>Visits a <see cref="DestroyUserEventNode"/>.</summary>
        /// <param name="destroyUserEventNode">The node.</param>
        protected virtual void VisitDestroyUserEventNode(DestroyUserEventNode destroyUserEventNode)
        {
            // Separate from DestroyUserEvent and also ending in VisitNode.
            VisitNode(destroyUserEventNode);
        }

        void INodeVisitor.VisitDestroyUserEventNode(DestroyUserEventNode destroyUserEventNode) => VisitDestroyUserEventNode(destroyUserEventNode);

        /// <summary>Visits a <see cref="DfirRoot"/>.</summary>
        /// <param name="dfirRoot">The node.</param>
        protected virtual void VisitDfirRoot(DfirRoot dfirRoot)
        {
            // The root is treated as a Structure, so a VisitStructure override is reached for the
            // root as well as for loops, frames and the case, event, disable and in-place element
            // structures, unless an override stops the chain earlier.
            VisitStructure(dfirRoot);
        }

        /// <summary>
        /// Synchronous interface entry for the root.
        /// </summary>
        void INodeVisitor.VisitDfirRoot(DfirRoot dfirRoot) => VisitDfirRoot(dfirRoot);

        /// <summary>Visits a <see cref="DfirRoot"/> asynchronously (by default through <see cref="VisitDfirRoot"/>).</summary>
        /// <param name="dfirRoot">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitDfirRootAsync(DfirRoot dfirRoot)
        {
            // Runs VisitDfirRoot, not VisitStructureAsync. An asynchronous override at the
            // structure level does not apply to the root; only synchronous structure-level work
            // does.
            VisitDfirRoot(dfirRoot);
            // Completes immediately, so awaiting the root visit adds no delay unless
            // VisitDfirRootAsync is overridden.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Hands back the overriding method's task.
        /// </summary>
        Task INodeVisitor.VisitDfirRootAsync(DfirRoot dfirRoot) => VisitDfirRootAsync(dfirRoot);

        /// <summary>Visits a <see cref="Diagram"/>.</summary>
        /// <param name="diagram">The node.</param>
        protected virtual void VisitDiagram(Diagram diagram)
        {
            // Diagram goes straight to VisitNode rather than through VisitStructure, so a
            // structure-level override does not run for diagrams.
            VisitNode(diagram);
        }

        /// <summary>
        /// Diagram's synchronous interface entry.
        /// </summary>
        void INodeVisitor.VisitDiagram(Diagram diagram) => VisitDiagram(diagram);

        /// <summary>Visits a <see cref="Diagram"/> asynchronously (by default through <see cref="VisitDiagram"/>).</summary>
        /// <param name="diagram">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitDiagramAsync(Diagram diagram)
        {
            // Runs the synchronous diagram chain and finishes. Because the diagram level is
            // VisitNode, work placed in VisitNode also runs here.
            VisitDiagram(diagram);
            // Already finished task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns the task of the most derived VisitDiagramAsync.
        /// </summary>
        Task INodeVisitor.VisitDiagramAsync(Diagram diagram) => VisitDiagramAsync(diagram);

        /// <summary>Visits a <see cref="DisableStructure"/>.</summary>
        /// <param name="disableStructure">The node.</param>
        protected virtual void VisitDisableStructure(DisableStructure disableStructure)
        {
            // Disable structures reach the structure level next.
            VisitStructure(disableStructure);
        }

        /// <summary>
        /// Synchronous entry for disable structures.
        /// </summary>
        void INodeVisitor.VisitDisableStructure(DisableStructure disableStructure) => VisitDisableStructure(disableStructure);

        /// <summary>Visits a <see cref="DisableStructure"/> asynchronously (by default through <see cref="VisitDisableStructure"/>).</summary>
        /// <param name="disableStructure">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitDisableStructureAsync(DisableStructure disableStructure)
        {
            // Default asynchronous visit: the synchronous chain VisitDisableStructure,
            // VisitStructure, VisitNode, then a finished task.
            VisitDisableStructure(disableStructure);
            // No awaiting happens, so the chain has completed by the time the task is returned.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Forwards the task unchanged.
        /// </summary>
        Task INodeVisitor.VisitDisableStructureAsync(DisableStructure disableStructure) => VisitDisableStructureAsync(disableStructure);

        /// <summary>Visits a <see cref="DividePrimitive"/>.</summary>
        /// <param name="dividePrimitive">The node.</param>
        protected virtual void VisitDividePrimitive(DividePrimitive dividePrimitive)
        {
            // Primitive route.
            VisitPrimitive(dividePrimitive);
        }

        void INodeVisitor.VisitDividePrimitive(DividePrimitive dividePrimitive) => VisitDividePrimitive(dividePrimitive);

        /// <summary>Visits a <see cref="EndOfLineNode"/>.</summary>
        /// <param name="endOfLineNode">The node.</param>
        protected virtual void VisitEndOfLineNode(EndOfLineNode endOfLineNode)
        {
            // EndOfLineNode goes straight to VisitNode.
            VisitNode(endOfLineNode);
        }

        void INodeVisitor.VisitEndOfLineNode(EndOfLineNode endOfLineNode) => VisitEndOfLineNode(endOfLineNode);

        /// <summary>Visits a <see cref="EventDataBorderNode"/>.</summary>
        /// <param name="eventDataBorderNode">The node.</param>
        protected virtual void VisitEventDataBorderNode(EventDataBorderNode eventDataBorderNode)
        {
            // Event data border nodes join the border-node level, not the event structure's chain.
            VisitBorderNode(eventDataBorderNode);
        }

        void INodeVisitor.VisitEventDataBorderNode(EventDataBorderNode eventDataBorderNode) => VisitEventDataBorderNode(eventDataBorderNode);

        /// <summary>Visits a <see cref="EventFilterBorderNode"/>.</summary>
        /// <param name="eventFilterBorderNode">The node.</param>
        protected virtual void VisitEventFilterBorderNode(EventFilterBorderNode eventFilterBorderNode)
        {
            // EventFilterBorderNode also takes the border-node route.
            VisitBorderNode(eventFilterBorderNode);
        }

        void INodeVisitor.VisitEventFilterBorderNode(EventFilterBorderNode eventFilterBorderNode) => VisitEventFilterBorderNode(eventFilterBorderNode);

        /// <summary>Visits a <see cref="EventStructure"/>.</summary>
        /// <param name="eventStructure">The node.</param>
        protected virtual void VisitEventStructure(EventStructure eventStructure)
        {
            // Event structures reach VisitStructure next.
            VisitStructure(eventStructure);
        }

        /// <summary>
        /// Synchronous entry for event structures.
        /// </summary>
        void INodeVisitor.VisitEventStructure(EventStructure eventStructure) => VisitEventStructure(eventStructure);

        /// <summary>Visits a <see cref="EventStructure"/> asynchronously (by default through <see cref="VisitEventStructure"/>).</summary>
        /// <param name="eventStructure">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitEventStructureAsync(EventStructure eventStructure)
        {
            // Runs the synchronous event structure chain. VisitStructureAsync is not involved.
            VisitEventStructure(eventStructure);
            // Completed task; nothing runs after this return.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Passes the task through.
        /// </summary>
        Task INodeVisitor.VisitEventStructureAsync(EventStructure eventStructure) => VisitEventStructureAsync(eventStructure);

        /// <summary>Visits a <see cref="EventTimeoutNode"/>.</summary>
        /// <param name="eventTimeoutNode">The node.</param>
        protected virtual void VisitEventTimeoutNode(EventTimeoutNode eventTimeoutNode)
        {
            // The timeout node is routed as a border node, not as a timing node, so a
            // VisitTimingNodeBase override does not see it.
            VisitBorderNode(eventTimeoutNode);
        }

        void INodeVisitor.VisitEventTimeoutNode(EventTimeoutNode eventTimeoutNode) => VisitEventTimeoutNode(eventTimeoutNode);

        /// <summary>Visits a <see cref="ExclusiveOrPrimitive"/>.</summary>
        /// <param name="exclusiveOrPrimitive">The node.</param>
        protected virtual void VisitExclusiveOrPrimitive(ExclusiveOrPrimitive exclusiveOrPrimitive)
        {
            // Logic primitives each step to VisitPrimitive.
            VisitPrimitive(exclusiveOrPrimitive);
        }

        void INodeVisitor.VisitExclusiveOrPrimitive(ExclusiveOrPrimitive exclusiveOrPrimitive) => VisitExclusiveOrPrimitive(exclusiveOrPrimitive);

        /// <summary>Visits a <see cref="ExponentialMinus1Primitive"/>.</summary>
        /// <param name="exponentialMinus1Primitive">The node.</param>
        protected virtual void VisitExponentialMinus1Primitive(ExponentialMinus1Primitive exponentialMinus1Primitive)
        {
            // Primitive level next.
            VisitPrimitive(exponentialMinus1Primitive);
        }

        void INodeVisitor.VisitExponentialMinus1Primitive(ExponentialMinus1Primitive exponentialMinus1Primitive) => VisitExponentialMinus1Primitive(exponentialMinus1Primitive);

        /// <summary>Visits a <see cref="ExponentialPrimitive"/>.</summary>
        /// <param name="exponentialPrimitive">The node.</param>
        protected virtual void VisitExponentialPrimitive(ExponentialPrimitive exponentialPrimitive)
        {
            // Same route as the other exponential and logarithm primitives.
            VisitPrimitive(exponentialPrimitive);
        }

        void INodeVisitor.VisitExponentialPrimitive(ExponentialPrimitive exponentialPrimitive) => VisitExponentialPrimitive(exponentialPrimitive);

        /// <summary>Visits a <see cref="FeedbackInitNode"/>.</summary>
        /// <param name="feedbackInitNode">The node.</param>
        protected virtual void VisitFeedbackInitNode(FeedbackInitNode feedbackInitNode)
        {
            // FeedbackInitNode is a border node here.
            VisitBorderNode(feedbackInitNode);
        }

        void INodeVisitor.VisitFeedbackInitNode(FeedbackInitNode feedbackInitNode) => VisitFeedbackInitNode(feedbackInitNode);

        /// <summary>Visits a <see cref="FeedbackInitializerNode"/>.</summary>
        /// <param name="feedbackInitializerNode">The node.</param>
        protected virtual void VisitFeedbackInitializerNode(FeedbackInitializerNode feedbackInitializerNode)
        {
            // FeedbackInitializerNode is also a border node; it is dispatched separately from
            // FeedbackInitNode even though both reach VisitBorderNode.
            VisitBorderNode(feedbackInitializerNode);
        }

        void INodeVisitor.VisitFeedbackInitializerNode(FeedbackInitializerNode feedbackInitializerNode) => VisitFeedbackInitializerNode(feedbackInitializerNode);

        /// <summary>Visits a <see cref="FeedbackInputNode"/>.</summary>
        /// <param name="feedbackInputNode">The node.</param>
        protected virtual void VisitFeedbackInputNode(FeedbackInputNode feedbackInputNode)
        {
            // FeedbackInputNode goes to VisitNode, not VisitBorderNode, unlike the two feedback
            // initialisation kinds.
            VisitNode(feedbackInputNode);
        }

        void INodeVisitor.VisitFeedbackInputNode(FeedbackInputNode feedbackInputNode) => VisitFeedbackInputNode(feedbackInputNode);

        /// <summary>Visits a <see cref="FeedbackOutputNode"/>.</summary>
        /// <param name="feedbackOutputNode">The node.</param>
        protected virtual void VisitFeedbackOutputNode(FeedbackOutputNode feedbackOutputNode)
        {
            // FeedbackOutputNode matches FeedbackInputNode and ends in VisitNode.
            VisitNode(feedbackOutputNode);
        }

        void INodeVisitor.VisitFeedbackOutputNode(FeedbackOutputNode feedbackOutputNode) => VisitFeedbackOutputNode(feedbackOutputNode);

        /// <summary>Visits a <see cref="FlatSequenceFrame"/>.</summary>
        /// <param name="flatSequenceFrame">The node.</param>
        protected virtual void VisitFlatSequenceFrame(FlatSequenceFrame flatSequenceFrame)
        {
            // This is the only method in this class that calls VisitFrame. The full chain is
            // VisitFlatSequenceFrame, VisitFrame, VisitStructure, VisitNode, four levels in all.
            VisitFrame(flatSequenceFrame);
        }

        /// <summary>
        /// Synchronous entry for flat sequence frames.
        /// </summary>
        void INodeVisitor.VisitFlatSequenceFrame(FlatSequenceFrame flatSequenceFrame) => VisitFlatSequenceFrame(flatSequenceFrame);

        /// <summary>Visits a <see cref="FlatSequenceFrame"/> asynchronously (by default through <see cref="VisitFlatSequenceFrame"/>).</summary>
        /// <param name="flatSequenceFrame">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitFlatSequenceFrameAsync(FlatSequenceFrame flatSequenceFrame)
        {
            // Runs the synchronous chain through VisitFrame; VisitFrameAsync is not called, so an
            // asynchronous frame-level override misses flat sequence frames.
            VisitFlatSequenceFrame(flatSequenceFrame);
            // Finished task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns whatever task the override produced.
        /// </summary>
        Task INodeVisitor.VisitFlatSequenceFrameAsync(FlatSequenceFrame flatSequenceFrame) => VisitFlatSequenceFrameAsync(flatSequenceFrame);

        /// <summary>Visits a <see cref="FlattenToByteArrayPrimitive"/>.</summary>
        /// <param name="flattenToByteArrayPrimitive">The node.</param>
        protected virtual void VisitFlattenToByteArrayPrimitive(FlattenToByteArrayPrimitive flattenToByteArrayPrimitive)
        {
            // Primitive route.
            VisitPrimitive(flattenToByteArrayPrimitive);
        }

        void INodeVisitor.VisitFlattenToByteArrayPrimitive(FlattenToByteArrayPrimitive flattenToByteArrayPrimitive) => VisitFlattenToByteArrayPrimitive(flattenToByteArrayPrimitive);

        /// <summary>Visits a <see cref="FloatingPointStringToNumberPrimitive"/>.</summary>
        /// <param name="floatingPointStringToNumberPrimitive">The node.</param>
        protected virtual void VisitFloatingPointStringToNumberPrimitive(FloatingPointStringToNumberPrimitive floatingPointStringToNumberPrimitive)
        {
            // Primitive route, like the other string-to-number kinds.
            VisitPrimitive(floatingPointStringToNumberPrimitive);
        }

        void INodeVisitor.VisitFloatingPointStringToNumberPrimitive(FloatingPointStringToNumberPrimitive floatingPointStringToNumberPrimitive) => VisitFloatingPointStringToNumberPrimitive(floatingPointStringToNumberPrimitive);

        /// <summary>Visits a <see cref="FlushEventQueue"/>.</summary>
        /// <param name="flushEventQueue">The node.</param>
        protected virtual void VisitFlushEventQueue(FlushEventQueue flushEventQueue)
        {
            // FlushEventQueue goes to VisitNode.
            VisitNode(flushEventQueue);
        }

        void INodeVisitor.VisitFlushEventQueue(FlushEventQueue flushEventQueue) => VisitFlushEventQueue(flushEventQueue);

        /// <summary>Visits a <see cref="FlushEventQueueNode"/>.</summary>
        /// <param name="flushEventQueueNode">The node.</param>
        protected virtual void VisitFlushEventQueueNode(FlushEventQueueNode flushEventQueueNode)
        {
            // FlushEventQueueNode also goes to VisitNode as its own entry.
            VisitNode(flushEventQueueNode);
        }

        void INodeVisitor.VisitFlushEventQueueNode(FlushEventQueueNode flushEventQueueNode) => VisitFlushEventQueueNode(flushEventQueueNode);

        /// <summary>Visits a <see cref="ForLoop"/>.</summary>
        /// <param name="forLoop">The node.</param>
        protected virtual void VisitForLoop(ForLoop forLoop)
        {
            // For loops reach the loop level, which is shared with while loops, so a VisitLoop
            // override handles both kinds.
            VisitLoop(forLoop);
        }

        /// <summary>
        /// Synchronous entry for for loops.
        /// </summary>
        void INodeVisitor.VisitForLoop(ForLoop forLoop) => VisitForLoop(forLoop);

        /// <summary>Visits a <see cref="ForLoop"/> asynchronously (by default through <see cref="VisitForLoop"/>).</summary>
        /// <param name="forLoop">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitForLoopAsync(ForLoop forLoop)
        {
            // An override of VisitLoopAsync does not affect this path. Asynchronous work shared by
            // both loop kinds belongs in VisitForLoopAsync and VisitWhileLoopAsync; synchronous
            // work can go in VisitLoop, which this default still reaches.
            VisitForLoop(forLoop);
            // Completed task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Forwards the task.
        /// </summary>
        Task INodeVisitor.VisitForLoopAsync(ForLoop forLoop) => VisitForLoopAsync(forLoop);

        /// <summary>Visits a <see cref="FormatDateTimeStringPrimitive"/>.</summary>
        /// <param name="formatDateTimeStringPrimitive">The node.</param>
        protected virtual void VisitFormatDateTimeStringPrimitive(FormatDateTimeStringPrimitive formatDateTimeStringPrimitive)
        {
            // Primitive route.
            VisitPrimitive(formatDateTimeStringPrimitive);
        }

        void INodeVisitor.VisitFormatDateTimeStringPrimitive(FormatDateTimeStringPrimitive formatDateTimeStringPrimitive) => VisitFormatDateTimeStringPrimitive(formatDateTimeStringPrimitive);

        /// <summary>Visits a <see cref="FormatIntoStringNode"/>.</summary>
        /// <param name="formatIntoStringNode">The node.</param>
        protected virtual void VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode)
        {
            // FormatIntoStringNode skips the primitive level, while FormatValuePrimitive uses it.
            VisitNode(formatIntoStringNode);
        }

        void INodeVisitor.VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode) => VisitFormatIntoStringNode(formatIntoStringNode);

        /// <summary>Visits a <see cref="FormatValuePrimitive"/>.</summary>
        /// <param name="formatValuePrimitive">The node.</param>
        protected virtual void VisitFormatValuePrimitive(FormatValuePrimitive formatValuePrimitive)
        {
            // Primitive level next.
            VisitPrimitive(formatValuePrimitive);
        }

        void INodeVisitor.VisitFormatValuePrimitive(FormatValuePrimitive formatValuePrimitive) => VisitFormatValuePrimitive(formatValuePrimitive);

        /// <summary>Visits a <see cref="Frame"/>.</summary>
        /// <param name="frame">The node.</param>
        protected virtual void VisitFrame(Frame frame)
        {
            // The frame level sits between FlatSequenceFrame and Structure. Omitting the base call
            // here would hide flat sequence frames from VisitStructure.
            VisitStructure(frame);
        }

        /// <summary>
        /// Synchronous entry for frames.
        /// </summary>
        void INodeVisitor.VisitFrame(Frame frame) => VisitFrame(frame);

        /// <summary>Visits a <see cref="Frame"/> asynchronously (by default through <see cref="VisitFrame"/>).</summary>
        /// <param name="frame">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitFrameAsync(Frame frame)
        {
            // Runs VisitFrame and returns. A flat sequence frame handed to this method stops at
            // the frame level and below, because the call is bound to VisitFrame's parameter type.
            VisitFrame(frame);
            // Finished task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Passes the task through.
        /// </summary>
        Task INodeVisitor.VisitFrameAsync(Frame frame) => VisitFrameAsync(frame);

        /// <summary>Visits a <see cref="GenerateUserEvent"/>.</summary>
        /// <param name="generateUserEvent">The node.</param>
        protected virtual void VisitGenerateUserEvent(GenerateUserEvent generateUserEvent)
        {
            // GenerateUserEvent goes to VisitNode.
            VisitNode(generateUserEvent);
        }

        void INodeVisitor.VisitGenerateUserEvent(GenerateUserEvent generateUserEvent) => VisitGenerateUserEvent(generateUserEvent);

        /// <summary>Visits a <see cref="GenerateUserEventNode"/>.</summary>
        /// <param name="generateUserEventNode">The node.</param>
        protected virtual void VisitGenerateUserEventNode(GenerateUserEventNode generateUserEventNode)
        {
            // Separate from GenerateUserEvent, also ending in VisitNode.
            VisitNode(generateUserEventNode);
        }

        void INodeVisitor.VisitGenerateUserEventNode(GenerateUserEventNode generateUserEventNode) => VisitGenerateUserEventNode(generateUserEventNode);

        /// <summary>Visits a <see cref="GetCurrentTimePrimitive"/>.</summary>
        /// <param name="getCurrentTimePrimitive">The node.</param>
        protected virtual void VisitGetCurrentTimePrimitive(GetCurrentTimePrimitive getCurrentTimePrimitive)
        {
            // Primitive route.
            VisitPrimitive(getCurrentTimePrimitive);
        }

        void INodeVisitor.VisitGetCurrentTimePrimitive(GetCurrentTimePrimitive getCurrentTimePrimitive) => VisitGetCurrentTimePrimitive(getCurrentTimePrimitive);

        /// <summary>Visits a <see cref="HexadecimalStringToNumberPrimitive"/>.</summary>
        /// <param name="hexadecimalStringToNumberPrimitive">The node.</param>
        protected virtual void VisitHexadecimalStringToNumberPrimitive(HexadecimalStringToNumberPrimitive hexadecimalStringToNumberPrimitive)
        {
            // Primitive route.
            VisitPrimitive(hexadecimalStringToNumberPrimitive);
        }

        void INodeVisitor.VisitHexadecimalStringToNumberPrimitive(HexadecimalStringToNumberPrimitive hexadecimalStringToNumberPrimitive) => VisitHexadecimalStringToNumberPrimitive(hexadecimalStringToNumberPrimitive);

        /// <summary>Visits a <see cref="HyperbolicCosecantPrimitive"/>.</summary>
        /// <param name="hyperbolicCosecantPrimitive">The node.</param>
        protected virtual void VisitHyperbolicCosecantPrimitive(HyperbolicCosecantPrimitive hyperbolicCosecantPrimitive)
        {
            // The hyperbolic primitives each pass to VisitPrimitive.
            VisitPrimitive(hyperbolicCosecantPrimitive);
        }

        void INodeVisitor.VisitHyperbolicCosecantPrimitive(HyperbolicCosecantPrimitive hyperbolicCosecantPrimitive) => VisitHyperbolicCosecantPrimitive(hyperbolicCosecantPrimitive);

        /// <summary>Visits a <see cref="HyperbolicCosinePrimitive"/>.</summary>
        /// <param name="hyperbolicCosinePrimitive">The node.</param>
        protected virtual void VisitHyperbolicCosinePrimitive(HyperbolicCosinePrimitive hyperbolicCosinePrimitive)
        {
            // Same as the other hyperbolic kinds.
            VisitPrimitive(hyperbolicCosinePrimitive);
        }

        void INodeVisitor.VisitHyperbolicCosinePrimitive(HyperbolicCosinePrimitive hyperbolicCosinePrimitive) => VisitHyperbolicCosinePrimitive(hyperbolicCosinePrimitive);

        /// <summary>Visits a <see cref="HyperbolicCotangentPrimitive"/>.</summary>
        /// <param name="hyperbolicCotangentPrimitive">The node.</param>
        protected virtual void VisitHyperbolicCotangentPrimitive(HyperbolicCotangentPrimitive hyperbolicCotangentPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(hyperbolicCotangentPrimitive);
        }

        void INodeVisitor.VisitHyperbolicCotangentPrimitive(HyperbolicCotangentPrimitive hyperbolicCotangentPrimitive) => VisitHyperbolicCotangentPrimitive(hyperbolicCotangentPrimitive);

        /// <summary>Visits a <see cref="HyperbolicSecantPrimitive"/>.</summary>
        /// <param name="hyperbolicSecantPrimitive">The node.</param>
        protected virtual void VisitHyperbolicSecantPrimitive(HyperbolicSecantPrimitive hyperbolicSecantPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(hyperbolicSecantPrimitive);
        }

        void INodeVisitor.VisitHyperbolicSecantPrimitive(HyperbolicSecantPrimitive hyperbolicSecantPrimitive) => VisitHyperbolicSecantPrimitive(hyperbolicSecantPrimitive);

        /// <summary>Visits a <see cref="HyperbolicSinePrimitive"/>.</summary>
        /// <param name="hyperbolicSinePrimitive">The node.</param>
        protected virtual void VisitHyperbolicSinePrimitive(HyperbolicSinePrimitive hyperbolicSinePrimitive)
        {
            // Primitive level next.
            VisitPrimitive(hyperbolicSinePrimitive);
        }

        void INodeVisitor.VisitHyperbolicSinePrimitive(HyperbolicSinePrimitive hyperbolicSinePrimitive) => VisitHyperbolicSinePrimitive(hyperbolicSinePrimitive);

        /// <summary>Visits a <see cref="HyperbolicTangentPrimitive"/>.</summary>
        /// <param name="hyperbolicTangentPrimitive">The node.</param>
        protected virtual void VisitHyperbolicTangentPrimitive(HyperbolicTangentPrimitive hyperbolicTangentPrimitive)
        {
            // Primitive level next, then VisitNode.
            VisitPrimitive(hyperbolicTangentPrimitive);
        }

        void INodeVisitor.VisitHyperbolicTangentPrimitive(HyperbolicTangentPrimitive hyperbolicTangentPrimitive) => VisitHyperbolicTangentPrimitive(hyperbolicTangentPrimitive);

        /// <summary>Visits a <see cref="ImpliesPrimitive"/>.</summary>
        /// <param name="impliesPrimitive">The node.</param>
        protected virtual void VisitImpliesPrimitive(ImpliesPrimitive impliesPrimitive)
        {
            // Logic primitive, primitive route.
            VisitPrimitive(impliesPrimitive);
        }

        void INodeVisitor.VisitImpliesPrimitive(ImpliesPrimitive impliesPrimitive) => VisitImpliesPrimitive(impliesPrimitive);

        /// <summary>Visits a <see cref="IncrementPrimitive"/>.</summary>
        /// <param name="incrementPrimitive">The node.</param>
        protected virtual void VisitIncrementPrimitive(IncrementPrimitive incrementPrimitive)
        {
            // IncrementPrimitive and DecrementPrimitive share no level above VisitPrimitive.
            VisitPrimitive(incrementPrimitive);
        }

        void INodeVisitor.VisitIncrementPrimitive(IncrementPrimitive incrementPrimitive) => VisitIncrementPrimitive(incrementPrimitive);

        /// <summary>Visits a <see cref="InitializeArrayNode"/>.</summary>
        /// <param name="initializeArrayNode">The node.</param>
        protected virtual void VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode)
        {
            // InitializeArrayNode goes to VisitNode.
            VisitNode(initializeArrayNode);
        }

        void INodeVisitor.VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode) => VisitInitializeArrayNode(initializeArrayNode);

        /// <summary>Visits a <see cref="InPlaceElementStructure"/>.</summary>
        /// <param name="inPlaceElementStructure">The node.</param>
        protected virtual void VisitInPlaceElementStructure(InPlaceElementStructure inPlaceElementStructure)
        {
            // In-place element structures reach VisitStructure next.
            VisitStructure(inPlaceElementStructure);
        }

        /// <summary>
        /// Synchronous entry.
        /// </summary>
        void INodeVisitor.VisitInPlaceElementStructure(InPlaceElementStructure inPlaceElementStructure) => VisitInPlaceElementStructure(inPlaceElementStructure);

        /// <summary>Visits a <see cref="InPlaceElementStructure"/> asynchronously (by default through <see cref="VisitInPlaceElementStructure"/>).</summary>
        /// <param name="inPlaceElementStructure">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitInPlaceElementStructureAsync(InPlaceElementStructure inPlaceElementStructure)
        {
            // Runs the synchronous in-place element structure chain; VisitStructureAsync is
            // skipped.
            VisitInPlaceElementStructure(inPlaceElementStructure);
            // Completed task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Forwards the task.
        /// </summary>
        Task INodeVisitor.VisitInPlaceElementStructureAsync(InPlaceElementStructure inPlaceElementStructure) => VisitInPlaceElementStructureAsync(inPlaceElementStructure);

        /// <summary>Visits a <see cref="InRangeAndCoercePrimitive"/>.</summary>
        /// <param name="inRangeAndCoercePrimitive">The node.</param>
        protected virtual void VisitInRangeAndCoercePrimitive(InRangeAndCoercePrimitive inRangeAndCoercePrimitive)
        {
            // Primitive route.
            VisitPrimitive(inRangeAndCoercePrimitive);
        }

        void INodeVisitor.VisitInRangeAndCoercePrimitive(InRangeAndCoercePrimitive inRangeAndCoercePrimitive) => VisitInRangeAndCoercePrimitive(inRangeAndCoercePrimitive);

        /// <summary>Visits a <see cref="InsertIntoArrayNode"/>.</summary>
        /// <param name="insertIntoArrayNode">The node.</param>
        protected virtual void VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode)
        {
            // InsertIntoArrayNode ends in VisitNode.
            VisitNode(insertIntoArrayNode);
        }

        void INodeVisitor.VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode) => VisitInsertIntoArrayNode(insertIntoArrayNode);

        /// <summary>Visits a <see cref="InterleaveArrayNode"/>.</summary>
        /// <param name="interleaveArrayNode">The node.</param>
        protected virtual void VisitInterleaveArrayNode(InterleaveArrayNode interleaveArrayNode)
        {
            // InterleaveArrayNode ends in VisitNode.
            VisitNode(interleaveArrayNode);
        }

        void INodeVisitor.VisitInterleaveArrayNode(InterleaveArrayNode interleaveArrayNode) => VisitInterleaveArrayNode(interleaveArrayNode);

        /// <summary>Visits a <see cref="Interpolate1DArrayPrimitive"/>.</summary>
        /// <param name="interpolate1DArrayPrimitive">The node.</param>
        protected virtual void VisitInterpolate1DArrayPrimitive(Interpolate1DArrayPrimitive interpolate1DArrayPrimitive)
        {
            // Interpolate1DArrayPrimitive goes through VisitPrimitive, unlike InterleaveArrayNode
            // above it.
            VisitPrimitive(interpolate1DArrayPrimitive);
        }

        void INodeVisitor.VisitInterpolate1DArrayPrimitive(Interpolate1DArrayPrimitive interpolate1DArrayPrimitive) => VisitInterpolate1DArrayPrimitive(interpolate1DArrayPrimitive);

        /// <summary>Visits a <see cref="InverseCosecantPrimitive"/>.</summary>
        /// <param name="inverseCosecantPrimitive">The node.</param>
        protected virtual void VisitInverseCosecantPrimitive(InverseCosecantPrimitive inverseCosecantPrimitive)
        {
            // The inverse trigonometric primitives each step to VisitPrimitive.
            VisitPrimitive(inverseCosecantPrimitive);
        }

        void INodeVisitor.VisitInverseCosecantPrimitive(InverseCosecantPrimitive inverseCosecantPrimitive) => VisitInverseCosecantPrimitive(inverseCosecantPrimitive);

        /// <summary>Visits a <see cref="InverseCosinePrimitive"/>.</summary>
        /// <param name="inverseCosinePrimitive">The node.</param>
        protected virtual void VisitInverseCosinePrimitive(InverseCosinePrimitive inverseCosinePrimitive)
        {
            // Same route as the other inverse trigonometric kinds.
            VisitPrimitive(inverseCosinePrimitive);
        }

        void INodeVisitor.VisitInverseCosinePrimitive(InverseCosinePrimitive inverseCosinePrimitive) => VisitInverseCosinePrimitive(inverseCosinePrimitive);

        /// <summary>Visits a <see cref="InverseCotangentPrimitive"/>.</summary>
        /// <param name="inverseCotangentPrimitive">The node.</param>
        protected virtual void VisitInverseCotangentPrimitive(InverseCotangentPrimitive inverseCotangentPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(inverseCotangentPrimitive);
        }

        void INodeVisitor.VisitInverseCotangentPrimitive(InverseCotangentPrimitive inverseCotangentPrimitive) => VisitInverseCotangentPrimitive(inverseCotangentPrimitive);

        /// <summary>Visits a <see cref="InverseHyperbolicCosecantPrimitive"/>.</summary>
        /// <param name="inverseHyperbolicCosecantPrimitive">The node.</param>
        protected virtual void VisitInverseHyperbolicCosecantPrimitive(InverseHyperbolicCosecantPrimitive inverseHyperbolicCosecantPrimitive)
        {
            // The inverse hyperbolic primitives pass to VisitPrimitive with no shared intermediate
            // level.
            VisitPrimitive(inverseHyperbolicCosecantPrimitive);
        }

        void INodeVisitor.VisitInverseHyperbolicCosecantPrimitive(InverseHyperbolicCosecantPrimitive inverseHyperbolicCosecantPrimitive) => VisitInverseHyperbolicCosecantPrimitive(inverseHyperbolicCosecantPrimitive);

        /// <summary>Visits a <see cref="InverseHyperbolicCosinePrimitive"/>.</summary>
        /// <param name="inverseHyperbolicCosinePrimitive">The node.</param>
        protected virtual void VisitInverseHyperbolicCosinePrimitive(InverseHyperbolicCosinePrimitive inverseHyperbolicCosinePrimitive)
        {
            // Primitive level next.
            VisitPrimitive(inverseHyperbolicCosinePrimitive);
        }

        void INodeVisitor.VisitInverseHyperbolicCosinePrimitive(InverseHyperbolicCosinePrimitive inverseHyperbolicCosinePrimitive) => VisitInverseHyperbolicCosinePrimitive(inverseHyperbolicCosinePrimitive);

        /// <summary>Visits a <see cref="InverseHyperbolicCotangentPrimitive"/>.</summary>
        /// <param name="inverseHyperbolicCotangentPrimitive">The node.</param>
        protected virtual void VisitInverseHyperbolicCotangentPrimitive(InverseHyperbolicCotangentPrimitive inverseHyperbolicCotangentPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(inverseHyperbolicCotangentPrimitive);
        }

        void INodeVisitor.VisitInverseHyperbolicCotangentPrimitive(InverseHyperbolicCotangentPrimitive inverseHyperbolicCotangentPrimitive) => VisitInverseHyperbolicCotangentPrimitive(inverseHyperbolicCotangentPrimitive);

        /// <summary>Visits a <see cref="InverseHyperbolicSecantPrimitive"/>.</summary>
        /// <param name="inverseHyperbolicSecantPrimitive">The node.</param>
        protected virtual void VisitInverseHyperbolicSecantPrimitive(InverseHyperbolicSecantPrimitive inverseHyperbolicSecantPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(inverseHyperbolicSecantPrimitive);
        }

        void INodeVisitor.VisitInverseHyperbolicSecantPrimitive(InverseHyperbolicSecantPrimitive inverseHyperbolicSecantPrimitive) => VisitInverseHyperbolicSecantPrimitive(inverseHyperbolicSecantPrimitive);

        /// <summary>Visits a <see cref="InverseHyperbolicSinePrimitive"/>.</summary>
        /// <param name="inverseHyperbolicSinePrimitive">The node.</param>
        protected virtual void VisitInverseHyperbolicSinePrimitive(InverseHyperbolicSinePrimitive inverseHyperbolicSinePrimitive)
        {
            // Primitive level next.
            VisitPrimitive(inverseHyperbolicSinePrimitive);
        }

        void INodeVisitor.VisitInverseHyperbolicSinePrimitive(InverseHyperbolicSinePrimitive inverseHyperbolicSinePrimitive) => VisitInverseHyperbolicSinePrimitive(inverseHyperbolicSinePrimitive);

        /// <summary>Visits a <see cref="InverseHyperbolicTangentPrimitive"/>.</summary>
        /// <param name="inverseHyperbolicTangentPrimitive">The node.</param>
        protected virtual void VisitInverseHyperbolicTangentPrimitive(InverseHyperbolicTangentPrimitive inverseHyperbolicTangentPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(inverseHyperbolicTangentPrimitive);
        }

        void INodeVisitor.VisitInverseHyperbolicTangentPrimitive(InverseHyperbolicTangentPrimitive inverseHyperbolicTangentPrimitive) => VisitInverseHyperbolicTangentPrimitive(inverseHyperbolicTangentPrimitive);

        /// <summary>Visits a <see cref="InverseSecantPrimitive"/>.</summary>
        /// <param name="inverseSecantPrimitive">The node.</param>
        protected virtual void VisitInverseSecantPrimitive(InverseSecantPrimitive inverseSecantPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(inverseSecantPrimitive);
        }

        void INodeVisitor.VisitInverseSecantPrimitive(InverseSecantPrimitive inverseSecantPrimitive) => VisitInverseSecantPrimitive(inverseSecantPrimitive);

        /// <summary>Visits a <see cref="InverseSinePrimitive"/>.</summary>
        /// <param name="inverseSinePrimitive">The node.</param>
        protected virtual void VisitInverseSinePrimitive(InverseSinePrimitive inverseSinePrimitive)
        {
            // Primitive level next.
            VisitPrimitive(inverseSinePrimitive);
        }

        void INodeVisitor.VisitInverseSinePrimitive(InverseSinePrimitive inverseSinePrimitive) => VisitInverseSinePrimitive(inverseSinePrimitive);

        /// <summary>Visits a <see cref="InverseTangentPrimitive"/>.</summary>
        /// <param name="inverseTangentPrimitive">The node.</param>
        protected virtual void VisitInverseTangentPrimitive(InverseTangentPrimitive inverseTangentPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(inverseTangentPrimitive);
        }

        void INodeVisitor.VisitInverseTangentPrimitive(InverseTangentPrimitive inverseTangentPrimitive) => VisitInverseTangentPrimitive(inverseTangentPrimitive);

        /// <summary>Visits a <see cref="InverseTangentXYPrimitive"/>.</summary>
        /// <param name="inverseTangentXYPrimitive">The node.</param>
        protected virtual void VisitInverseTangentXYPrimitive(InverseTangentXYPrimitive inverseTangentXYPrimitive)
        {
            // InverseTangentXYPrimitive is its own entry, apart from InverseTangentPrimitive; both
            // reach VisitPrimitive.
            VisitPrimitive(inverseTangentXYPrimitive);
        }

        void INodeVisitor.VisitInverseTangentXYPrimitive(InverseTangentXYPrimitive inverseTangentXYPrimitive) => VisitInverseTangentXYPrimitive(inverseTangentXYPrimitive);

        /// <summary>Visits a <see cref="IsDecimalDigitPrimitive"/>.</summary>
        /// <param name="isDecimalDigitPrimitive">The node.</param>
        protected virtual void VisitIsDecimalDigitPrimitive(IsDecimalDigitPrimitive isDecimalDigitPrimitive)
        {
            // Character-class primitives go through VisitPrimitive.
            VisitPrimitive(isDecimalDigitPrimitive);
        }

        void INodeVisitor.VisitIsDecimalDigitPrimitive(IsDecimalDigitPrimitive isDecimalDigitPrimitive) => VisitIsDecimalDigitPrimitive(isDecimalDigitPrimitive);

        /// <summary>Visits a <see cref="IsEmptyArrayPrimitive"/>.</summary>
        /// <param name="isEmptyArrayPrimitive">The node.</param>
        protected virtual void VisitIsEmptyArrayPrimitive(IsEmptyArrayPrimitive isEmptyArrayPrimitive)
        {
            // Primitive route.
            VisitPrimitive(isEmptyArrayPrimitive);
        }

        void INodeVisitor.VisitIsEmptyArrayPrimitive(IsEmptyArrayPrimitive isEmptyArrayPrimitive) => VisitIsEmptyArrayPrimitive(isEmptyArrayPrimitive);

        /// <summary>Visits a <see cref="IsEmptyStringOrPathPrimitive"/>.</summary>
        /// <param name="isEmptyStringOrPathPrimitive">The node.</param>
        protected virtual void VisitIsEmptyStringOrPathPrimitive(IsEmptyStringOrPathPrimitive isEmptyStringOrPathPrimitive)
        {
            // Primitive route.
            VisitPrimitive(isEmptyStringOrPathPrimitive);
        }

        void INodeVisitor.VisitIsEmptyStringOrPathPrimitive(IsEmptyStringOrPathPrimitive isEmptyStringOrPathPrimitive) => VisitIsEmptyStringOrPathPrimitive(isEmptyStringOrPathPrimitive);

        /// <summary>Visits a <see cref="IsEqualPrimitive"/>.</summary>
        /// <param name="isEqualPrimitive">The node.</param>
        protected virtual void VisitIsEqualPrimitive(IsEqualPrimitive isEqualPrimitive)
        {
            // The comparison primitives each pass to VisitPrimitive. No comparison level exists,
            // so grouping them needs overrides of each method.
            VisitPrimitive(isEqualPrimitive);
        }

        void INodeVisitor.VisitIsEqualPrimitive(IsEqualPrimitive isEqualPrimitive) => VisitIsEqualPrimitive(isEqualPrimitive);

        /// <summary>Visits a <see cref="IsEqualTo0Primitive"/>.</summary>
        /// <param name="isEqualTo0Primitive">The node.</param>
        protected virtual void VisitIsEqualTo0Primitive(IsEqualTo0Primitive isEqualTo0Primitive)
        {
            // The comparisons with zero are separate entries from the two-input comparisons; each
            // goes to VisitPrimitive.
            VisitPrimitive(isEqualTo0Primitive);
        }

        void INodeVisitor.VisitIsEqualTo0Primitive(IsEqualTo0Primitive isEqualTo0Primitive) => VisitIsEqualTo0Primitive(isEqualTo0Primitive);

        /// <summary>Visits a <see cref="IsFirstCallPrimitive"/>.</summary>
        /// <param name="isFirstCallPrimitive">The node.</param>
        protected virtual void VisitIsFirstCallPrimitive(IsFirstCallPrimitive isFirstCallPrimitive)
        {
            // Primitive route.
            VisitPrimitive(isFirstCallPrimitive);
        }

        void INodeVisitor.VisitIsFirstCallPrimitive(IsFirstCallPrimitive isFirstCallPrimitive) => VisitIsFirstCallPrimitive(isFirstCallPrimitive);

        /// <summary>Visits a <see cref="IsGreaterOrEqualPrimitive"/>.</summary>
        /// <param name="isGreaterOrEqualPrimitive">The node.</param>
        protected virtual void VisitIsGreaterOrEqualPrimitive(IsGreaterOrEqualPrimitive isGreaterOrEqualPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(isGreaterOrEqualPrimitive);
        }

        void INodeVisitor.VisitIsGreaterOrEqualPrimitive(IsGreaterOrEqualPrimitive isGreaterOrEqualPrimitive) => VisitIsGreaterOrEqualPrimitive(isGreaterOrEqualPrimitive);

        /// <summary>Visits a <see cref="IsGreaterOrEqualTo0Primitive"/>.</summary>
        /// <param name="isGreaterOrEqualTo0Primitive">The node.</param>
        protected virtual void VisitIsGreaterOrEqualTo0Primitive(IsGreaterOrEqualTo0Primitive isGreaterOrEqualTo0Primitive)
        {
            // Primitive level next.
            VisitPrimitive(isGreaterOrEqualTo0Primitive);
        }

        void INodeVisitor.VisitIsGreaterOrEqualTo0Primitive(IsGreaterOrEqualTo0Primitive isGreaterOrEqualTo0Primitive) => VisitIsGreaterOrEqualTo0Primitive(isGreaterOrEqualTo0Primitive);

        /// <summary>Visits a <see cref="IsGreaterPrimitive"/>.</summary>
        /// <param name="isGreaterPrimitive">The node.</param>
        protected virtual void VisitIsGreaterPrimitive(IsGreaterPrimitive isGreaterPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(isGreaterPrimitive);
        }

        void INodeVisitor.VisitIsGreaterPrimitive(IsGreaterPrimitive isGreaterPrimitive) => VisitIsGreaterPrimitive(isGreaterPrimitive);

        /// <summary>Visits a <see cref="IsGreaterThan0Primitive"/>.</summary>
        /// <param name="isGreaterThan0Primitive">The node.</param>
        protected virtual void VisitIsGreaterThan0Primitive(IsGreaterThan0Primitive isGreaterThan0Primitive)
        {
            // Primitive level next.
            VisitPrimitive(isGreaterThan0Primitive);
        }

        void INodeVisitor.VisitIsGreaterThan0Primitive(IsGreaterThan0Primitive isGreaterThan0Primitive) => VisitIsGreaterThan0Primitive(isGreaterThan0Primitive);

        /// <summary>Visits a <see cref="IsHexadecimalDigitPrimitive"/>.</summary>
        /// <param name="isHexadecimalDigitPrimitive">The node.</param>
        protected virtual void VisitIsHexadecimalDigitPrimitive(IsHexadecimalDigitPrimitive isHexadecimalDigitPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(isHexadecimalDigitPrimitive);
        }

        void INodeVisitor.VisitIsHexadecimalDigitPrimitive(IsHexadecimalDigitPrimitive isHexadecimalDigitPrimitive) => VisitIsHexadecimalDigitPrimitive(isHexadecimalDigitPrimitive);

        /// <summary>Visits a <see cref="IsLessOrEqualPrimitive"/>.</summary>
        /// <param name="isLessOrEqualPrimitive">The node.</param>
        protected virtual void VisitIsLessOrEqualPrimitive(IsLessOrEqualPrimitive isLessOrEqualPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(isLessOrEqualPrimitive);
        }

        void INodeVisitor.VisitIsLessOrEqualPrimitive(IsLessOrEqualPrimitive isLessOrEqualPrimitive) => VisitIsLessOrEqualPrimitive(isLessOrEqualPrimitive);

        /// <summary>Visits a <see cref="IsLessOrEqualTo0Primitive"/>.</summary>
        /// <param name="isLessOrEqualTo0Primitive">The node.</param>
        protected virtual void VisitIsLessOrEqualTo0Primitive(IsLessOrEqualTo0Primitive isLessOrEqualTo0Primitive)
        {
            // Primitive level next.
            VisitPrimitive(isLessOrEqualTo0Primitive);
        }

        void INodeVisitor.VisitIsLessOrEqualTo0Primitive(IsLessOrEqualTo0Primitive isLessOrEqualTo0Primitive) => VisitIsLessOrEqualTo0Primitive(isLessOrEqualTo0Primitive);

        /// <summary>Visits a <see cref="IsLessPrimitive"/>.</summary>
        /// <param name="isLessPrimitive">The node.</param>
        protected virtual void VisitIsLessPrimitive(IsLessPrimitive isLessPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(isLessPrimitive);
        }

        void INodeVisitor.VisitIsLessPrimitive(IsLessPrimitive isLessPrimitive) => VisitIsLessPrimitive(isLessPrimitive);

        /// <summary>Visits a <see cref="IsLessThan0Primitive"/>.</summary>
        /// <param name="isLessThan0Primitive">The node.</param>
        protected virtual void VisitIsLessThan0Primitive(IsLessThan0Primitive isLessThan0Primitive)
        {
            // Primitive level next.
            VisitPrimitive(isLessThan0Primitive);
        }

        void INodeVisitor.VisitIsLessThan0Primitive(IsLessThan0Primitive isLessThan0Primitive) => VisitIsLessThan0Primitive(isLessThan0Primitive);

        /// <summary>Visits a <see cref="IsNotANumberOrPathOrRefnumPrimitive"/>.</summary>
        /// <param name="isNotANumberOrPathOrRefnumPrimitive">The node.</param>
        protected virtual void VisitIsNotANumberOrPathOrRefnumPrimitive(IsNotANumberOrPathOrRefnumPrimitive isNotANumberOrPathOrRefnumPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(isNotANumberOrPathOrRefnumPrimitive);
        }

        void INodeVisitor.VisitIsNotANumberOrPathOrRefnumPrimitive(IsNotANumberOrPathOrRefnumPrimitive isNotANumberOrPathOrRefnumPrimitive) => VisitIsNotANumberOrPathOrRefnumPrimitive(isNotANumberOrPathOrRefnumPrimitive);

        /// <summary>Visits a <see cref="IsNotEqualPrimitive"/>.</summary>
        /// <param name="isNotEqualPrimitive">The node.</param>
        protected virtual void VisitIsNotEqualPrimitive(IsNotEqualPrimitive isNotEqualPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(isNotEqualPrimitive);
        }

        void INodeVisitor.VisitIsNotEqualPrimitive(IsNotEqualPrimitive isNotEqualPrimitive) => VisitIsNotEqualPrimitive(isNotEqualPrimitive);

        /// <summary>Visits a <see cref="IsNotEqualTo0Primitive"/>.</summary>
        /// <param name="isNotEqualTo0Primitive">The node.</param>
        protected virtual void VisitIsNotEqualTo0Primitive(IsNotEqualTo0Primitive isNotEqualTo0Primitive)
        {
            // Primitive level next.
            VisitPrimitive(isNotEqualTo0Primitive);
        }

        void INodeVisitor.VisitIsNotEqualTo0Primitive(IsNotEqualTo0Primitive isNotEqualTo0Primitive) => VisitIsNotEqualTo0Primitive(isNotEqualTo0Primitive);

        /// <summary>Visits a <see cref="IsOctalDigitPrimitive"/>.</summary>
        /// <param name="isOctalDigitPrimitive">The node.</param>
        protected virtual void VisitIsOctalDigitPrimitive(IsOctalDigitPrimitive isOctalDigitPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(isOctalDigitPrimitive);
        }

        void INodeVisitor.VisitIsOctalDigitPrimitive(IsOctalDigitPrimitive isOctalDigitPrimitive) => VisitIsOctalDigitPrimitive(isOctalDigitPrimitive);

        /// <summary>Visits a <see cref="IsPrintablePrimitive"/>.</summary>
        /// <param name="isPrintablePrimitive">The node.</param>
        protected virtual void VisitIsPrintablePrimitive(IsPrintablePrimitive isPrintablePrimitive)
        {
            // Primitive level next.
            VisitPrimitive(isPrintablePrimitive);
        }

        void INodeVisitor.VisitIsPrintablePrimitive(IsPrintablePrimitive isPrintablePrimitive) => VisitIsPrintablePrimitive(isPrintablePrimitive);

        /// <summary>Visits a <see cref="IsWhiteSpacePrimitive"/>.</summary>
        /// <param name="isWhiteSpacePrimitive">The node.</param>
        protected virtual void VisitIsWhiteSpacePrimitive(IsWhiteSpacePrimitive isWhiteSpacePrimitive)
        {
            // Primitive level next, then VisitNode.
            VisitPrimitive(isWhiteSpacePrimitive);
        }

        void INodeVisitor.VisitIsWhiteSpacePrimitive(IsWhiteSpacePrimitive isWhiteSpacePrimitive) => VisitIsWhiteSpacePrimitive(isWhiteSpacePrimitive);

        /// <summary>Visits a <see cref="JoinNumbersPrimitive"/>.</summary>
        /// <param name="joinNumbersPrimitive">The node.</param>
        protected virtual void VisitJoinNumbersPrimitive(JoinNumbersPrimitive joinNumbersPrimitive)
        {
            // Primitive route.
            VisitPrimitive(joinNumbersPrimitive);
        }

        void INodeVisitor.VisitJoinNumbersPrimitive(JoinNumbersPrimitive joinNumbersPrimitive) => VisitJoinNumbersPrimitive(joinNumbersPrimitive);

        /// <summary>Visits a <see cref="LeftDynamicEventRegistrationNode"/>.</summary>
        /// <param name="leftDynamicEventRegistrationNode">The node.</param>
        protected virtual void VisitLeftDynamicEventRegistrationNode(LeftDynamicEventRegistrationNode leftDynamicEventRegistrationNode)
        {
            // The left dynamic event registration node is routed as a border node.
            VisitBorderNode(leftDynamicEventRegistrationNode);
        }

        void INodeVisitor.VisitLeftDynamicEventRegistrationNode(LeftDynamicEventRegistrationNode leftDynamicEventRegistrationNode) => VisitLeftDynamicEventRegistrationNode(leftDynamicEventRegistrationNode);

        /// <summary>Visits a <see cref="LeftShiftRegister"/>.</summary>
        /// <param name="leftShiftRegister">The node.</param>
        protected virtual void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
        {
            // Left shift registers go through VisitBorderNode, not VisitLoop, so loop-level
            // overrides do not see them.
            VisitBorderNode(leftShiftRegister);
        }

        void INodeVisitor.VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister) => VisitLeftShiftRegister(leftShiftRegister);

        /// <summary>Visits a <see cref="LexicalClassPrimitive"/>.</summary>
        /// <param name="lexicalClassPrimitive">The node.</param>
        protected virtual void VisitLexicalClassPrimitive(LexicalClassPrimitive lexicalClassPrimitive)
        {
            // Primitive route.
            VisitPrimitive(lexicalClassPrimitive);
        }

        void INodeVisitor.VisitLexicalClassPrimitive(LexicalClassPrimitive lexicalClassPrimitive) => VisitLexicalClassPrimitive(lexicalClassPrimitive);

        /// <summary>Visits a <see cref="LogarithmBase10Primitive"/>.</summary>
        /// <param name="logarithmBase10Primitive">The node.</param>
        protected virtual void VisitLogarithmBase10Primitive(LogarithmBase10Primitive logarithmBase10Primitive)
        {
            // The logarithm primitives each step to VisitPrimitive.
            VisitPrimitive(logarithmBase10Primitive);
        }

        void INodeVisitor.VisitLogarithmBase10Primitive(LogarithmBase10Primitive logarithmBase10Primitive) => VisitLogarithmBase10Primitive(logarithmBase10Primitive);

        /// <summary>Visits a <see cref="LogarithmBase2Primitive"/>.</summary>
        /// <param name="logarithmBase2Primitive">The node.</param>
        protected virtual void VisitLogarithmBase2Primitive(LogarithmBase2Primitive logarithmBase2Primitive)
        {
            // Primitive level next.
            VisitPrimitive(logarithmBase2Primitive);
        }

        void INodeVisitor.VisitLogarithmBase2Primitive(LogarithmBase2Primitive logarithmBase2Primitive) => VisitLogarithmBase2Primitive(logarithmBase2Primitive);

        /// <summary>Visits a <see cref="LogarithmBaseXPrimitive"/>.</summary>
        /// <param name="logarithmBaseXPrimitive">The node.</param>
        protected virtual void VisitLogarithmBaseXPrimitive(LogarithmBaseXPrimitive logarithmBaseXPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(logarithmBaseXPrimitive);
        }

        void INodeVisitor.VisitLogarithmBaseXPrimitive(LogarithmBaseXPrimitive logarithmBaseXPrimitive) => VisitLogarithmBaseXPrimitive(logarithmBaseXPrimitive);

        /// <summary>Visits a <see cref="LogicalShiftPrimitive"/>.</summary>
        /// <param name="logicalShiftPrimitive">The node.</param>
        protected virtual void VisitLogicalShiftPrimitive(LogicalShiftPrimitive logicalShiftPrimitive)
        {
            // Primitive route.
            VisitPrimitive(logicalShiftPrimitive);
        }

        void INodeVisitor.VisitLogicalShiftPrimitive(LogicalShiftPrimitive logicalShiftPrimitive) => VisitLogicalShiftPrimitive(logicalShiftPrimitive);

        /// <summary>Visits a <see cref="Loop"/>.</summary>
        /// <param name="loop">The node.</param>
        protected virtual void VisitLoop(Loop loop)
        {
            // The loop level is shared by ForLoop and WhileLoop. Omitting the base call here keeps
            // both loop kinds out of VisitStructure.
            VisitStructure(loop);
        }

        /// <summary>
        /// Synchronous entry for a node typed as Loop.
        /// </summary>
        void INodeVisitor.VisitLoop(Loop loop) => VisitLoop(loop);

        /// <summary>Visits a <see cref="Loop"/> asynchronously (by default through <see cref="VisitLoop"/>).</summary>
        /// <param name="loop">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitLoopAsync(Loop loop)
        {
            // Reached only for nodes handed to this method as a Loop; ForLoopAsync and
            // WhileLoopAsync do not call it.
            VisitLoop(loop);
            // Completed task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Forwards the task.
        /// </summary>
        Task INodeVisitor.VisitLoopAsync(Loop loop) => VisitLoopAsync(loop);

        /// <summary>Visits a <see cref="LoopCondition"/>.</summary>
        /// <param name="loopCondition">The node.</param>
        protected virtual void VisitLoopCondition(LoopCondition loopCondition)
        {
            // Loop conditions are border nodes here, not part of the loop chain.
            VisitBorderNode(loopCondition);
        }

        void INodeVisitor.VisitLoopCondition(LoopCondition loopCondition) => VisitLoopCondition(loopCondition);

        /// <summary>Visits a <see cref="LoopIndex"/>.</summary>
        /// <param name="loopIndex">The node.</param>
        protected virtual void VisitLoopIndex(LoopIndex loopIndex)
        {
            // LoopIndex goes through VisitBorderNode.
            VisitBorderNode(loopIndex);
        }

        void INodeVisitor.VisitLoopIndex(LoopIndex loopIndex) => VisitLoopIndex(loopIndex);

        /// <summary>Visits a <see cref="LoopIteration"/>.</summary>
        /// <param name="loopIteration">The node.</param>
        protected virtual void VisitLoopIteration(LoopIteration loopIteration)
        {
            // LoopIteration goes through VisitBorderNode.
            VisitBorderNode(loopIteration);
        }

        void INodeVisitor.VisitLoopIteration(LoopIteration loopIteration) => VisitLoopIteration(loopIteration);

        /// <summary>Visits a <see cref="LoopMax"/>.</summary>
        /// <param name="loopMax">The node.</param>
        protected virtual void VisitLoopMax(LoopMax loopMax)
        {
            // LoopMax goes through VisitBorderNode.
            VisitBorderNode(loopMax);
        }

        void INodeVisitor.VisitLoopMax(LoopMax loopMax) => VisitLoopMax(loopMax);

        /// <summary>Visits a <see cref="LoopTimerNode"/>.</summary>
        /// <param name="loopTimerNode">The node.</param>
        protected virtual void VisitLoopTimerNode(LoopTimerNode loopTimerNode)
        {
            // LoopTimerNode joins the timing level. Despite its name, it does not pass through
            // VisitLoop.
            VisitTimingNodeBase(loopTimerNode);
        }

        void INodeVisitor.VisitLoopTimerNode(LoopTimerNode loopTimerNode) => VisitLoopTimerNode(loopTimerNode);

        /// <summary>Visits a <see cref="MantissaAndExponentPrimitive"/>.</summary>
        /// <param name="mantissaAndExponentPrimitive">The node.</param>
        protected virtual void VisitMantissaAndExponentPrimitive(MantissaAndExponentPrimitive mantissaAndExponentPrimitive)
        {
            // Primitive route.
            VisitPrimitive(mantissaAndExponentPrimitive);
        }

        void INodeVisitor.VisitMantissaAndExponentPrimitive(MantissaAndExponentPrimitive mantissaAndExponentPrimitive) => VisitMantissaAndExponentPrimitive(mantissaAndExponentPrimitive);

        /// <summary>Visits a <see cref="MatchPatternPrimitive"/>.</summary>
        /// <param name="matchPatternPrimitive">The node.</param>
        protected virtual void VisitMatchPatternPrimitive(MatchPatternPrimitive matchPatternPrimitive)
        {
            // Primitive route.
            VisitPrimitive(matchPatternPrimitive);
        }

        void INodeVisitor.VisitMatchPatternPrimitive(MatchPatternPrimitive matchPatternPrimitive) => VisitMatchPatternPrimitive(matchPatternPrimitive);

        /// <summary>Visits a <see cref="MaxAndMinPrimitive"/>.</summary>
        /// <param name="maxAndMinPrimitive">The node.</param>
        protected virtual void VisitMaxAndMinPrimitive(MaxAndMinPrimitive maxAndMinPrimitive)
        {
            // Primitive route.
            VisitPrimitive(maxAndMinPrimitive);
        }

        void INodeVisitor.VisitMaxAndMinPrimitive(MaxAndMinPrimitive maxAndMinPrimitive) => VisitMaxAndMinPrimitive(maxAndMinPrimitive);

        /// <summary>Visits a <see cref="MergeErrorsNode"/>.</summary>
        /// <param name="mergeErrorsNode">The node.</param>
        protected virtual void VisitMergeErrorsNode(MergeErrorsNode mergeErrorsNode)
        {
            // MergeErrorsNode ends in VisitNode.
            VisitNode(mergeErrorsNode);
        }

        void INodeVisitor.VisitMergeErrorsNode(MergeErrorsNode mergeErrorsNode) => VisitMergeErrorsNode(mergeErrorsNode);

        /// <summary>Visits a <see cref="MethodCall"/>.</summary>
        /// <param name="methodCall">The node.</param>
        protected virtual void VisitMethodCall(MethodCall methodCall)
        {
            // The method call level is shared with CallByReferenceNode. Omitting the base call
            // here keeps both kinds away from VisitNode.
            VisitNode(methodCall);
        }

        /// <summary>
        /// Synchronous entry for method calls.
        /// </summary>
        void INodeVisitor.VisitMethodCall(MethodCall methodCall) => VisitMethodCall(methodCall);

        /// <summary>Visits a <see cref="MethodCall"/> asynchronously (by default through <see cref="VisitMethodCall"/>).</summary>
        /// <param name="methodCall">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitMethodCallAsync(MethodCall methodCall)
        {
            // Runs the synchronous method call chain. It is not called from
            // VisitCallByReferenceNodeAsync, which goes through the synchronous path instead.
            VisitMethodCall(methodCall);
            // Finished task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Passes the task through.
        /// </summary>
        Task INodeVisitor.VisitMethodCallAsync(MethodCall methodCall) => VisitMethodCallAsync(methodCall);

        /// <summary>Visits a <see cref="MultiplyArrayElementsPrimitive"/>.</summary>
        /// <param name="multiplyArrayElementsPrimitive">The node.</param>
        protected virtual void VisitMultiplyArrayElementsPrimitive(MultiplyArrayElementsPrimitive multiplyArrayElementsPrimitive)
        {
            // Primitive route.
            VisitPrimitive(multiplyArrayElementsPrimitive);
        }

        void INodeVisitor.VisitMultiplyArrayElementsPrimitive(MultiplyArrayElementsPrimitive multiplyArrayElementsPrimitive) => VisitMultiplyArrayElementsPrimitive(multiplyArrayElementsPrimitive);

        /// <summary>Visits a <see cref="MultiplyPrimitive"/>.</summary>
        /// <param name="multiplyPrimitive">The node.</param>
        protected virtual void VisitMultiplyPrimitive(MultiplyPrimitive multiplyPrimitive)
        {
            // Primitive route.
            VisitPrimitive(multiplyPrimitive);
        }

        void INodeVisitor.VisitMultiplyPrimitive(MultiplyPrimitive multiplyPrimitive) => VisitMultiplyPrimitive(multiplyPrimitive);

        /// <summary>Visits a <see cref="NaturalLogarithmPrimitive"/>.</summary>
        /// <param name="naturalLogarithmPrimitive">The node.</param>
        protected virtual void VisitNaturalLogarithmPrimitive(NaturalLogarithmPrimitive naturalLogarithmPrimitive)
        {
            // Primitive route.
            VisitPrimitive(naturalLogarithmPrimitive);
        }

        void INodeVisitor.VisitNaturalLogarithmPrimitive(NaturalLogarithmPrimitive naturalLogarithmPrimitive) => VisitNaturalLogarithmPrimitive(naturalLogarithmPrimitive);

        /// <summary>Visits a <see cref="NaturalLogarithmXPlus1Primitive"/>.</summary>
        /// <param name="naturalLogarithmXPlus1Primitive">The node.</param>
        protected virtual void VisitNaturalLogarithmXPlus1Primitive(NaturalLogarithmXPlus1Primitive naturalLogarithmXPlus1Primitive)
        {
            // Primitive route.
            VisitPrimitive(naturalLogarithmXPlus1Primitive);
        }

        void INodeVisitor.VisitNaturalLogarithmXPlus1Primitive(NaturalLogarithmXPlus1Primitive naturalLogarithmXPlus1Primitive) => VisitNaturalLogarithmXPlus1Primitive(naturalLogarithmXPlus1Primitive);

        /// <summary>Visits a <see cref="NegatePrimitive"/>.</summary>
        /// <param name="negatePrimitive">The node.</param>
        protected virtual void VisitNegatePrimitive(NegatePrimitive negatePrimitive)
        {
            // Primitive route.
            VisitPrimitive(negatePrimitive);
        }

        /// <summary>
        /// Interface entry for negation forwards to the virtual.
        /// </summary>
        void INodeVisitor.VisitNegatePrimitive(NegatePrimitive negatePrimitive) => VisitNegatePrimitive(negatePrimitive);

        /// <summary>Visits a <see cref="Node"/> asynchronously (by default through <see cref="VisitNode"/>).</summary>
        /// <param name="node">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitNodeAsync(Node node)
        {
            // Calls VisitNode directly. None of the more specific asynchronous methods in this
            // class call VisitNodeAsync, so overriding it affects only calls made to it.
            VisitNode(node);
            // Finished task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Forwards the task.
        /// </summary>
        Task INodeVisitor.VisitNodeAsync(Node node) => VisitNodeAsync(node);

        /// <summary>Visits a <see cref="NotAndPrimitive"/>.</summary>
        /// <param name="notAndPrimitive">The node.</param>
        protected virtual void VisitNotAndPrimitive(NotAndPrimitive notAndPrimitive)
        {
            // Primitive route.
            VisitPrimitive(notAndPrimitive);
        }

        void INodeVisitor.VisitNotAndPrimitive(NotAndPrimitive notAndPrimitive) => VisitNotAndPrimitive(notAndPrimitive);

        /// <summary>Visits a <see cref="NotExclusiveOrPrimitive"/>.</summary>
        /// <param name="notExclusiveOrPrimitive">The node.</param>
        protected virtual void VisitNotExclusiveOrPrimitive(NotExclusiveOrPrimitive notExclusiveOrPrimitive)
        {
            // Primitive route.
            VisitPrimitive(notExclusiveOrPrimitive);
        }

        void INodeVisitor.VisitNotExclusiveOrPrimitive(NotExclusiveOrPrimitive notExclusiveOrPrimitive) => VisitNotExclusiveOrPrimitive(notExclusiveOrPrimitive);

        /// <summary>Visits a <see cref="NotOrPrimitive"/>.</summary>
        /// <param name="notOrPrimitive">The node.</param>
        protected virtual void VisitNotOrPrimitive(NotOrPrimitive notOrPrimitive)
        {
            // Primitive route.
            VisitPrimitive(notOrPrimitive);
        }

        void INodeVisitor.VisitNotOrPrimitive(NotOrPrimitive notOrPrimitive) => VisitNotOrPrimitive(notOrPrimitive);

        /// <summary>Visits a <see cref="NotPrimitive"/>.</summary>
        /// <param name="notPrimitive">The node.</param>
        protected virtual void VisitNotPrimitive(NotPrimitive notPrimitive)
        {
            // Primitive route.
            VisitPrimitive(notPrimitive);
        }

        void INodeVisitor.VisitNotPrimitive(NotPrimitive notPrimitive) => VisitNotPrimitive(notPrimitive);

        /// <summary>Visits a <see cref="NumberToBooleanArrayPrimitive"/>.</summary>
        /// <param name="numberToBooleanArrayPrimitive">The node.</param>
        protected virtual void VisitNumberToBooleanArrayPrimitive(NumberToBooleanArrayPrimitive numberToBooleanArrayPrimitive)
        {
            // Primitive route.
            VisitPrimitive(numberToBooleanArrayPrimitive);
        }

        void INodeVisitor.VisitNumberToBooleanArrayPrimitive(NumberToBooleanArrayPrimitive numberToBooleanArrayPrimitive) => VisitNumberToBooleanArrayPrimitive(numberToBooleanArrayPrimitive);

        /// <summary>Visits a <see cref="NumberToDecimalStringPrimitive"/>.</summary>
        /// <param name="numberToDecimalStringPrimitive">The node.</param>
        protected virtual void VisitNumberToDecimalStringPrimitive(NumberToDecimalStringPrimitive numberToDecimalStringPrimitive)
        {
            // The number-to-string primitives each pass to VisitPrimitive.
            VisitPrimitive(numberToDecimalStringPrimitive);
        }

        void INodeVisitor.VisitNumberToDecimalStringPrimitive(NumberToDecimalStringPrimitive numberToDecimalStringPrimitive) => VisitNumberToDecimalStringPrimitive(numberToDecimalStringPrimitive);

        /// <summary>Visits a <see cref="NumberToEngineeringStringPrimitive"/>.</summary>
        /// <param name="numberToEngineeringStringPrimitive">The node.</param>
        protected virtual void VisitNumberToEngineeringStringPrimitive(NumberToEngineeringStringPrimitive numberToEngineeringStringPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(numberToEngineeringStringPrimitive);
        }

        void INodeVisitor.VisitNumberToEngineeringStringPrimitive(NumberToEngineeringStringPrimitive numberToEngineeringStringPrimitive) => VisitNumberToEngineeringStringPrimitive(numberToEngineeringStringPrimitive);

        /// <summary>Visits a <see cref="NumberToExponentialStringPrimitive"/>.</summary>
        /// <param name="numberToExponentialStringPrimitive">The node.</param>
        protected virtual void VisitNumberToExponentialStringPrimitive(NumberToExponentialStringPrimitive numberToExponentialStringPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(numberToExponentialStringPrimitive);
        }

        void INodeVisitor.VisitNumberToExponentialStringPrimitive(NumberToExponentialStringPrimitive numberToExponentialStringPrimitive) => VisitNumberToExponentialStringPrimitive(numberToExponentialStringPrimitive);

        /// <summary>Visits a <see cref="NumberToFractionalStringPrimitive"/>.</summary>
        /// <param name="numberToFractionalStringPrimitive">The node.</param>
        protected virtual void VisitNumberToFractionalStringPrimitive(NumberToFractionalStringPrimitive numberToFractionalStringPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(numberToFractionalStringPrimitive);
        }

        void INodeVisitor.VisitNumberToFractionalStringPrimitive(NumberToFractionalStringPrimitive numberToFractionalStringPrimitive) => VisitNumberToFractionalStringPrimitive(numberToFractionalStringPrimitive);

        /// <summary>Visits a <see cref="NumberToHexadecimalStringPrimitive"/>.</summary>
        /// <param name="numberToHexadecimalStringPrimitive">The node.</param>
        protected virtual void VisitNumberToHexadecimalStringPrimitive(NumberToHexadecimalStringPrimitive numberToHexadecimalStringPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(numberToHexadecimalStringPrimitive);
        }

        void INodeVisitor.VisitNumberToHexadecimalStringPrimitive(NumberToHexadecimalStringPrimitive numberToHexadecimalStringPrimitive) => VisitNumberToHexadecimalStringPrimitive(numberToHexadecimalStringPrimitive);

        /// <summary>Visits a <see cref="NumberToOctalStringPrimitive"/>.</summary>
        /// <param name="numberToOctalStringPrimitive">The node.</param>
        protected virtual void VisitNumberToOctalStringPrimitive(NumberToOctalStringPrimitive numberToOctalStringPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(numberToOctalStringPrimitive);
        }

        void INodeVisitor.VisitNumberToOctalStringPrimitive(NumberToOctalStringPrimitive numberToOctalStringPrimitive) => VisitNumberToOctalStringPrimitive(numberToOctalStringPrimitive);

        /// <summary>Visits a <see cref="OctalStringToNumberPrimitive"/>.</summary>
        /// <param name="octalStringToNumberPrimitive">The node.</param>
        protected virtual void VisitOctalStringToNumberPrimitive(OctalStringToNumberPrimitive octalStringToNumberPrimitive)
        {
            // Primitive route.
            VisitPrimitive(octalStringToNumberPrimitive);
        }

        void INodeVisitor.VisitOctalStringToNumberPrimitive(OctalStringToNumberPrimitive octalStringToNumberPrimitive) => VisitOctalStringToNumberPrimitive(octalStringToNumberPrimitive);

        /// <summary>Visits a <see cref="OrArrayElementsPrimitive"/>.</summary>
        /// <param name="orArrayElementsPrimitive">The node.</param>
        protected virtual void VisitOrArrayElementsPrimitive(OrArrayElementsPrimitive orArrayElementsPrimitive)
        {
            // Primitive route.
            VisitPrimitive(orArrayElementsPrimitive);
        }

        void INodeVisitor.VisitOrArrayElementsPrimitive(OrArrayElementsPrimitive orArrayElementsPrimitive) => VisitOrArrayElementsPrimitive(orArrayElementsPrimitive);

        /// <summary>Visits a <see cref="OrPrimitive"/>.</summary>
        /// <param name="orPrimitive">The node.</param>
        protected virtual void VisitOrPrimitive(OrPrimitive orPrimitive)
        {
            // Primitive route.
            VisitPrimitive(orPrimitive);
        }

        void INodeVisitor.VisitOrPrimitive(OrPrimitive orPrimitive) => VisitOrPrimitive(orPrimitive);

        /// <summary>Visits a <see cref="PickLinePrimitive"/>.</summary>
        /// <param name="pickLinePrimitive">The node.</param>
        protected virtual void VisitPickLinePrimitive(PickLinePrimitive pickLinePrimitive)
        {
            // Primitive route.
            VisitPrimitive(pickLinePrimitive);
        }

        void INodeVisitor.VisitPickLinePrimitive(PickLinePrimitive pickLinePrimitive) => VisitPickLinePrimitive(pickLinePrimitive);

        /// <summary>Visits a <see cref="PluginNode"/>.</summary>
        /// <param name="pluginNode">The node.</param>
        protected virtual void VisitPluginNode(NationalInstruments.Dfir.Plugin.PluginNode pluginNode)
        {
            // PluginNode is named with its full namespace and goes straight to VisitNode.
            VisitNode(pluginNode);
        }

        /// <summary>
        /// Synchronous entry for plugin nodes.
        /// </summary>
        void INodeVisitor.VisitPluginNode(NationalInstruments.Dfir.Plugin.PluginNode pluginNode) => VisitPluginNode(pluginNode);

        /// <summary>Visits a <see cref="PluginNode"/> asynchronously (by default through <see cref="VisitPluginNode"/>).</summary>
        /// <param name="pluginNode">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitPluginNodeAsync(NationalInstruments.Dfir.Plugin.PluginNode pluginNode)
        {
            // Runs the synchronous plugin node chain, which ends in VisitNode.
            VisitPluginNode(pluginNode);
            // Completed task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Forwards the task.
        /// </summary>
        Task INodeVisitor.VisitPluginNodeAsync(NationalInstruments.Dfir.Plugin.PluginNode pluginNode) => VisitPluginNodeAsync(pluginNode);

        /// <summary>Visits a <see cref="PolarToComplexPrimitive"/>.</summary>
        /// <param name="polarToComplexPrimitive">The node.</param>
        protected virtual void VisitPolarToComplexPrimitive(PolarToComplexPrimitive polarToComplexPrimitive)
        {
            // Primitive route.
            VisitPrimitive(polarToComplexPrimitive);
        }

        void INodeVisitor.VisitPolarToComplexPrimitive(PolarToComplexPrimitive polarToComplexPrimitive) => VisitPolarToComplexPrimitive(polarToComplexPrimitive);

        /// <summary>Visits a <see cref="PolarToRealAndImaginaryPrimitive"/>.</summary>
        /// <param name="polarToRealAndImaginaryPrimitive">The node.</param>
        protected virtual void VisitPolarToRealAndImaginaryPrimitive(PolarToRealAndImaginaryPrimitive polarToRealAndImaginaryPrimitive)
        {
            // Primitive route.
            VisitPrimitive(polarToRealAndImaginaryPrimitive);
        }

        void INodeVisitor.VisitPolarToRealAndImaginaryPrimitive(PolarToRealAndImaginaryPrimitive polarToRealAndImaginaryPrimitive) => VisitPolarToRealAndImaginaryPrimitive(polarToRealAndImaginaryPrimitive);

        /// <summary>Visits a <see cref="PowerOf10Primitive"/>.</summary>
        /// <param name="powerOf10Primitive">The node.</param>
        protected virtual void VisitPowerOf10Primitive(PowerOf10Primitive powerOf10Primitive)
        {
            // Primitive route.
            VisitPrimitive(powerOf10Primitive);
        }

        void INodeVisitor.VisitPowerOf10Primitive(PowerOf10Primitive powerOf10Primitive) => VisitPowerOf10Primitive(powerOf10Primitive);

        /// <summary>Visits a <see cref="PowerOf2Primitive"/>.</summary>
        /// <param name="powerOf2Primitive">The node.</param>
        protected virtual void VisitPowerOf2Primitive(PowerOf2Primitive powerOf2Primitive)
        {
            // Primitive route.
            VisitPrimitive(powerOf2Primitive);
        }

        void INodeVisitor.VisitPowerOf2Primitive(PowerOf2Primitive powerOf2Primitive) => VisitPowerOf2Primitive(powerOf2Primitive);

        /// <summary>Visits a <see cref="PowerOfXPrimitive"/>.</summary>
        /// <param name="powerOfXPrimitive">The node.</param>
        protected virtual void VisitPowerOfXPrimitive(PowerOfXPrimitive powerOfXPrimitive)
        {
            // Primitive route.
            VisitPrimitive(powerOfXPrimitive);
        }

        void INodeVisitor.VisitPowerOfXPrimitive(PowerOfXPrimitive powerOfXPrimitive) => VisitPowerOfXPrimitive(powerOfXPrimitive);

        /// <summary>Visits a <see cref="PreserveRunTimeClassPrimitive"/>.</summary>
        /// <param name="preserveRunTimeClassPrimitive">The node.</param>
        protected virtual void VisitPreserveRunTimeClassPrimitive(PreserveRunTimeClassPrimitive preserveRunTimeClassPrimitive)
        {
            // Primitive route.
            VisitPrimitive(preserveRunTimeClassPrimitive);
        }

        void INodeVisitor.VisitPreserveRunTimeClassPrimitive(PreserveRunTimeClassPrimitive preserveRunTimeClassPrimitive) => VisitPreserveRunTimeClassPrimitive(preserveRunTimeClassPrimitive);

        /// <summary>Visits a <see cref="Primitive"/>.</summary>
        /// <param name="primitive">The node.</param>
        protected virtual void VisitPrimitive(Primitive primitive)
        {
            // The primitive level is reached by most kinds whose names end in Primitive, and by
            // ReinterpretNumber. ToFixedPointPrimitive and ToComplexFixedPointPrimitive go to
            // VisitNode instead, so an override here does not see them.
            VisitNode(primitive);
        }

        /// <summary>
        /// Interface entry for a node typed only as Primitive; calling it skips any more specific
        /// primitive override.
        /// </summary>
        void INodeVisitor.VisitPrimitive(Primitive primitive) => VisitPrimitive(primitive);

        /// <summary>Visits a <see cref="PropertyNode"/>.</summary>
        /// <param name="propertyNode">The node.</param>
        protected virtual void VisitPropertyNode(PropertyNode propertyNode)
        {
            // PropertyNode ends in VisitNode.
            VisitNode(propertyNode);
        }

        /// <summary>
        /// Synchronous entry for property nodes.
        /// </summary>
        void INodeVisitor.VisitPropertyNode(PropertyNode propertyNode) => VisitPropertyNode(propertyNode);

        /// <summary>Visits a <see cref="PropertyNode"/> asynchronously (by default through <see cref="VisitPropertyNode"/>).</summary>
        /// <param name="propertyNode">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitPropertyNodeAsync(PropertyNode propertyNode)
        {
            // Runs the synchronous property node chain.
            VisitPropertyNode(propertyNode);
            // Finished task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Forwards the task.
        /// </summary>
        Task INodeVisitor.VisitPropertyNodeAsync(PropertyNode propertyNode) => VisitPropertyNodeAsync(propertyNode);

        /// <summary>Visits a <see cref="QuotientAndRemainderPrimitive"/>.</summary>
        /// <param name="quotientAndRemainderPrimitive">The node.</param>
        protected virtual void VisitQuotientAndRemainderPrimitive(QuotientAndRemainderPrimitive quotientAndRemainderPrimitive)
        {
            // Primitive route.
            VisitPrimitive(quotientAndRemainderPrimitive);
        }

        void INodeVisitor.VisitQuotientAndRemainderPrimitive(QuotientAndRemainderPrimitive quotientAndRemainderPrimitive) => VisitQuotientAndRemainderPrimitive(quotientAndRemainderPrimitive);

        /// <summary>Visits a <see cref="RandomNumberPrimitive"/>.</summary>
        /// <param name="randomNumberPrimitive">The node.</param>
        protected virtual void VisitRandomNumberPrimitive(RandomNumberPrimitive randomNumberPrimitive)
        {
            // Primitive route.
            VisitPrimitive(randomNumberPrimitive);
        }

        void INodeVisitor.VisitRandomNumberPrimitive(RandomNumberPrimitive randomNumberPrimitive) => VisitRandomNumberPrimitive(randomNumberPrimitive);

        /// <summary>Visits a <see cref="RealAndImaginaryToComplexPrimitive"/>.</summary>
        /// <param name="realAndImaginaryToComplexPrimitive">The node.</param>
        protected virtual void VisitRealAndImaginaryToComplexPrimitive(RealAndImaginaryToComplexPrimitive realAndImaginaryToComplexPrimitive)
        {
            // Primitive route.
            VisitPrimitive(realAndImaginaryToComplexPrimitive);
        }

        void INodeVisitor.VisitRealAndImaginaryToComplexPrimitive(RealAndImaginaryToComplexPrimitive realAndImaginaryToComplexPrimitive) => VisitRealAndImaginaryToComplexPrimitive(realAndImaginaryToComplexPrimitive);

        /// <summary>Visits a <see cref="RealAndImaginaryToPolarPrimitive"/>.</summary>
        /// <param name="realAndImaginaryToPolarPrimitive">The node.</param>
        protected virtual void VisitRealAndImaginaryToPolarPrimitive(RealAndImaginaryToPolarPrimitive realAndImaginaryToPolarPrimitive)
        {
            // Primitive route.
            VisitPrimitive(realAndImaginaryToPolarPrimitive);
        }

        void INodeVisitor.VisitRealAndImaginaryToPolarPrimitive(RealAndImaginaryToPolarPrimitive realAndImaginaryToPolarPrimitive) => VisitRealAndImaginaryToPolarPrimitive(realAndImaginaryToPolarPrimitive);

        /// <summary>Visits a <see cref="ReciprocalPrimitive"/>.</summary>
        /// <param name="reciprocalPrimitive">The node.</param>
        protected virtual void VisitReciprocalPrimitive(ReciprocalPrimitive reciprocalPrimitive)
        {
            // Primitive route.
            VisitPrimitive(reciprocalPrimitive);
        }

        void INodeVisitor.VisitReciprocalPrimitive(ReciprocalPrimitive reciprocalPrimitive) => VisitReciprocalPrimitive(reciprocalPrimitive);

        /// <summary>Visits a <see cref="RegisterEventCallbackNode"/>.</summary>
        /// <param name="registerEventCallbackNode">The node.</param>
        protected virtual void VisitRegisterEventCallbackNode(RegisterEventCallbackNode registerEventCallbackNode)
        {
            // RegisterEventCallbackNode goes to VisitNode.
            VisitNode(registerEventCallbackNode);
        }

        void INodeVisitor.VisitRegisterEventCallbackNode(RegisterEventCallbackNode registerEventCallbackNode) => VisitRegisterEventCallbackNode(registerEventCallbackNode);

        /// <summary>Visits a <see cref="RegisterForEvents"/>.</summary>
        /// <param name="registerForEvents">The node.</param>
        protected virtual void VisitRegisterForEvents(RegisterForEvents registerForEvents)
        {
            // RegisterForEvents goes to VisitNode.
            VisitNode(registerForEvents);
        }

        void INodeVisitor.VisitRegisterForEvents(RegisterForEvents registerForEvents) => VisitRegisterForEvents(registerForEvents);

        /// <summary>Visits a <see cref="RegisterForEventsNode"/>.</summary>
        /// <param name="registerForEventsNode">The node.</param>
        protected virtual void VisitRegisterForEventsNode(RegisterForEventsNode registerForEventsNode)
        {
            // RegisterForEventsNode is separate from RegisterForEvents; both end in VisitNode.
            VisitNode(registerForEventsNode);
        }

        void INodeVisitor.VisitRegisterForEventsNode(RegisterForEventsNode registerForEventsNode) => VisitRegisterForEventsNode(registerForEventsNode);

        /// <summary>Visits a <see cref="ReinterpretNumber"/>.</summary>
        /// <param name="reinterpretNumber">The node.</param>
        protected virtual void VisitReinterpretNumber(ReinterpretNumber reinterpretNumber)
        {
            // ReinterpretNumber goes through VisitPrimitive although its name lacks the Primitive
            // suffix, so primitive-level overrides see it.
            VisitPrimitive(reinterpretNumber);
        }

        void INodeVisitor.VisitReinterpretNumber(ReinterpretNumber reinterpretNumber) => VisitReinterpretNumber(reinterpretNumber);

        /// <summary>Visits a <see cref="ReplaceArraySubsetNode"/>.</summary>
        /// <param name="replaceArraySubsetNode">The node.</param>
        protected virtual void VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode)
        {
            // ReplaceArraySubsetNode ends in VisitNode.
            VisitNode(replaceArraySubsetNode);
        }

        void INodeVisitor.VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode) => VisitReplaceArraySubsetNode(replaceArraySubsetNode);

        /// <summary>Visits a <see cref="ReplaceSubstringPrimitive"/>.</summary>
        /// <param name="replaceSubstringPrimitive">The node.</param>
        protected virtual void VisitReplaceSubstringPrimitive(ReplaceSubstringPrimitive replaceSubstringPrimitive)
        {
            // Primitive route.
            VisitPrimitive(replaceSubstringPrimitive);
        }

        void INodeVisitor.VisitReplaceSubstringPrimitive(ReplaceSubstringPrimitive replaceSubstringPrimitive) => VisitReplaceSubstringPrimitive(replaceSubstringPrimitive);

        /// <summary>Visits a <see cref="ReshapeArrayNode"/>.</summary>
        /// <param name="reshapeArrayNode">The node.</param>
        protected virtual void VisitReshapeArrayNode(ReshapeArrayNode reshapeArrayNode)
        {
            // ReshapeArrayNode ends in VisitNode.
            VisitNode(reshapeArrayNode);
        }

        void INodeVisitor.VisitReshapeArrayNode(ReshapeArrayNode reshapeArrayNode) => VisitReshapeArrayNode(reshapeArrayNode);

        /// <summary>Visits a <see cref="Reverse1DArrayPrimitive"/>.</summary>
        /// <param name="reverse1DArrayPrimitive">The node.</param>
        protected virtual void VisitReverse1DArrayPrimitive(Reverse1DArrayPrimitive reverse1DArrayPrimitive)
        {
            // Primitive route.
            VisitPrimitive(reverse1DArrayPrimitive);
        }

        void INodeVisitor.VisitReverse1DArrayPrimitive(Reverse1DArrayPrimitive reverse1DArrayPrimitive) => VisitReverse1DArrayPrimitive(reverse1DArrayPrimitive);

        /// <summary>Visits a <see cref="ReverseStringPrimitive"/>.</summary>
        /// <param name="reverseStringPrimitive">The node.</param>
        protected virtual void VisitReverseStringPrimitive(ReverseStringPrimitive reverseStringPrimitive)
        {
            // Primitive route.
            VisitPrimitive(reverseStringPrimitive);
        }

        void INodeVisitor.VisitReverseStringPrimitive(ReverseStringPrimitive reverseStringPrimitive) => VisitReverseStringPrimitive(reverseStringPrimitive);

        /// <summary>Visits a <see cref="RightDynamicEventRegistrationNode"/>.</summary>
        /// <param name="rightDynamicEventRegistrationNode">The node.</param>
        protected virtual void VisitRightDynamicEventRegistrationNode(RightDynamicEventRegistrationNode rightDynamicEventRegistrationNode)
        {
            // The right dynamic event registration node mirrors the left one and goes through
            // VisitBorderNode.
            VisitBorderNode(rightDynamicEventRegistrationNode);
        }

        void INodeVisitor.VisitRightDynamicEventRegistrationNode(RightDynamicEventRegistrationNode rightDynamicEventRegistrationNode) => VisitRightDynamicEventRegistrationNode(rightDynamicEventRegistrationNode);

        /// <summary>Visits a <see cref="RightShiftRegister"/>.</summary>
        /// <param name="rightShiftRegister">The node.</param>
        protected virtual void VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
        {
            // Right shift registers take the same border-node route as left ones.
            VisitBorderNode(rightShiftRegister);
        }

        void INodeVisitor.VisitRightShiftRegister(RightShiftRegister rightShiftRegister) => VisitRightShiftRegister(rightShiftRegister);

        /// <summary>Visits a <see cref="Rotate1DArrayPrimitive"/>.</summary>
        /// <param name="rotate1DArrayPrimitive">The node.</param>
        protected virtual void VisitRotate1DArrayPrimitive(Rotate1DArrayPrimitive rotate1DArrayPrimitive)
        {
            // Primitive route.
            VisitPrimitive(rotate1DArrayPrimitive);
        }

        void INodeVisitor.VisitRotate1DArrayPrimitive(Rotate1DArrayPrimitive rotate1DArrayPrimitive) => VisitRotate1DArrayPrimitive(rotate1DArrayPrimitive);

        /// <summary>Visits a <see cref="RotateLeftWithCarryPrimitive"/>.</summary>
        /// <param name="rotateLeftWithCarryPrimitive">The node.</param>
        protected virtual void VisitRotateLeftWithCarryPrimitive(RotateLeftWithCarryPrimitive rotateLeftWithCarryPrimitive)
        {
            // Primitive route.
            VisitPrimitive(rotateLeftWithCarryPrimitive);
        }

        void INodeVisitor.VisitRotateLeftWithCarryPrimitive(RotateLeftWithCarryPrimitive rotateLeftWithCarryPrimitive) => VisitRotateLeftWithCarryPrimitive(rotateLeftWithCarryPrimitive);

        /// <summary>Visits a <see cref="RotatePrimitive"/>.</summary>
        /// <param name="rotatePrimitive">The node.</param>
        protected virtual void VisitRotatePrimitive(RotatePrimitive rotatePrimitive)
        {
            // Primitive route.
            VisitPrimitive(rotatePrimitive);
        }

        void INodeVisitor.VisitRotatePrimitive(RotatePrimitive rotatePrimitive) => VisitRotatePrimitive(rotatePrimitive);

        /// <summary>Visits a <see cref="RotateRightWithCarryPrimitive"/>.</summary>
        /// <param name="rotateRightWithCarryPrimitive">The node.</param>
        protected virtual void VisitRotateRightWithCarryPrimitive(RotateRightWithCarryPrimitive rotateRightWithCarryPrimitive)
        {
            // Primitive route.
            VisitPrimitive(rotateRightWithCarryPrimitive);
        }

        void INodeVisitor.VisitRotateRightWithCarryPrimitive(RotateRightWithCarryPrimitive rotateRightWithCarryPrimitive) => VisitRotateRightWithCarryPrimitive(rotateRightWithCarryPrimitive);

        /// <summary>Visits a <see cref="RotateStringPrimitive"/>.</summary>
        /// <param name="rotateStringPrimitive">The node.</param>
        protected virtual void VisitRotateStringPrimitive(RotateStringPrimitive rotateStringPrimitive)
        {
            // Primitive route.
            VisitPrimitive(rotateStringPrimitive);
        }

        void INodeVisitor.VisitRotateStringPrimitive(RotateStringPrimitive rotateStringPrimitive) => VisitRotateStringPrimitive(rotateStringPrimitive);

        /// <summary>Visits a <see cref="RoundToNearestPrimitive"/>.</summary>
        /// <param name="roundToNearestPrimitive">The node.</param>
        protected virtual void VisitRoundToNearestPrimitive(RoundToNearestPrimitive roundToNearestPrimitive)
        {
            // The rounding primitives each step to VisitPrimitive.
            VisitPrimitive(roundToNearestPrimitive);
        }

        void INodeVisitor.VisitRoundToNearestPrimitive(RoundToNearestPrimitive roundToNearestPrimitive) => VisitRoundToNearestPrimitive(roundToNearestPrimitive);

        /// <summary>Visits a <see cref="RoundTowardNegativeInfinityPrimitive"/>.</summary>
        /// <param name="roundTowardNegativeInfinityPrimitive">The node.</param>
        protected virtual void VisitRoundTowardNegativeInfinityPrimitive(RoundTowardNegativeInfinityPrimitive roundTowardNegativeInfinityPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(roundTowardNegativeInfinityPrimitive);
        }

        void INodeVisitor.VisitRoundTowardNegativeInfinityPrimitive(RoundTowardNegativeInfinityPrimitive roundTowardNegativeInfinityPrimitive) => VisitRoundTowardNegativeInfinityPrimitive(roundTowardNegativeInfinityPrimitive);

        /// <summary>Visits a <see cref="RoundTowardPositiveInfinityPrimitive"/>.</summary>
        /// <param name="roundTowardPositiveInfinityPrimitive">The node.</param>
        protected virtual void VisitRoundTowardPositiveInfinityPrimitive(RoundTowardPositiveInfinityPrimitive roundTowardPositiveInfinityPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(roundTowardPositiveInfinityPrimitive);
        }

        void INodeVisitor.VisitRoundTowardPositiveInfinityPrimitive(RoundTowardPositiveInfinityPrimitive roundTowardPositiveInfinityPrimitive) => VisitRoundTowardPositiveInfinityPrimitive(roundTowardPositiveInfinityPrimitive);

        /// <summary>Visits a <see cref="ScaleByPowerOf2Primitive"/>.</summary>
        /// <param name="scaleByPowerOf2Primitive">The node.</param>
        protected virtual void VisitScaleByPowerOf2Primitive(ScaleByPowerOf2Primitive scaleByPowerOf2Primitive)
        {
            // Primitive route.
            VisitPrimitive(scaleByPowerOf2Primitive);
        }

        void INodeVisitor.VisitScaleByPowerOf2Primitive(ScaleByPowerOf2Primitive scaleByPowerOf2Primitive) => VisitScaleByPowerOf2Primitive(scaleByPowerOf2Primitive);

        /// <summary>Visits a <see cref="ScanFromStringNode"/>.</summary>
        /// <param name="scanFromStringNode">The node.</param>
        protected virtual void VisitScanFromStringNode(ScanFromStringNode scanFromStringNode)
        {
            // ScanFromStringNode skips the primitive level.
            VisitNode(scanFromStringNode);
        }

        void INodeVisitor.VisitScanFromStringNode(ScanFromStringNode scanFromStringNode) => VisitScanFromStringNode(scanFromStringNode);

        /// <summary>Visits a <see cref="ScanStringForTokensPrimitive"/>.</summary>
        /// <param name="scanStringForTokensPrimitive">The node.</param>
        protected virtual void VisitScanStringForTokensPrimitive(ScanStringForTokensPrimitive scanStringForTokensPrimitive)
        {
            // Primitive route.
            VisitPrimitive(scanStringForTokensPrimitive);
        }

        void INodeVisitor.VisitScanStringForTokensPrimitive(ScanStringForTokensPrimitive scanStringForTokensPrimitive) => VisitScanStringForTokensPrimitive(scanStringForTokensPrimitive);

        /// <summary>Visits a <see cref="ScanValuePrimitive"/>.</summary>
        /// <param name="scanValuePrimitive">The node.</param>
        protected virtual void VisitScanValuePrimitive(ScanValuePrimitive scanValuePrimitive)
        {
            // Primitive route.
            VisitPrimitive(scanValuePrimitive);
        }

        void INodeVisitor.VisitScanValuePrimitive(ScanValuePrimitive scanValuePrimitive) => VisitScanValuePrimitive(scanValuePrimitive);

        /// <summary>Visits a <see cref="Search1DArrayPrimitive"/>.</summary>
        /// <param name="search1DArrayPrimitive">The node.</param>
        protected virtual void VisitSearch1DArrayPrimitive(Search1DArrayPrimitive search1DArrayPrimitive)
        {
            // Primitive route.
            VisitPrimitive(search1DArrayPrimitive);
        }

        void INodeVisitor.VisitSearch1DArrayPrimitive(Search1DArrayPrimitive search1DArrayPrimitive) => VisitSearch1DArrayPrimitive(search1DArrayPrimitive);

        /// <summary>Visits a <see cref="SearchAndReplaceStringPrimitive"/>.</summary>
        /// <param name="searchAndReplaceStringPrimitive">The node.</param>
        protected virtual void VisitSearchAndReplaceStringPrimitive(SearchAndReplaceStringPrimitive searchAndReplaceStringPrimitive)
        {
            // Primitive route.
            VisitPrimitive(searchAndReplaceStringPrimitive);
        }

        void INodeVisitor.VisitSearchAndReplaceStringPrimitive(SearchAndReplaceStringPrimitive searchAndReplaceStringPrimitive) => VisitSearchAndReplaceStringPrimitive(searchAndReplaceStringPrimitive);

        /// <summary>Visits a <see cref="SearchOrSplitStringPrimitive"/>.</summary>
        /// <param name="searchOrSplitStringPrimitive">The node.</param>
        protected virtual void VisitSearchOrSplitStringPrimitive(SearchOrSplitStringPrimitive searchOrSplitStringPrimitive)
        {
            // Primitive route.
            VisitPrimitive(searchOrSplitStringPrimitive);
        }

        void INodeVisitor.VisitSearchOrSplitStringPrimitive(SearchOrSplitStringPrimitive searchOrSplitStringPrimitive) => VisitSearchOrSplitStringPrimitive(searchOrSplitStringPrimitive);

        /// <summary>Visits a <see cref="SecantPrimitive"/>.</summary>
        /// <param name="secantPrimitive">The node.</param>
        protected virtual void VisitSecantPrimitive(SecantPrimitive secantPrimitive)
        {
            // Primitive route.
            VisitPrimitive(secantPrimitive);
        }

        void INodeVisitor.VisitSecantPrimitive(SecantPrimitive secantPrimitive) => VisitSecantPrimitive(secantPrimitive);

        /// <summary>Visits a <see cref="SelectPrimitive"/>.</summary>
        /// <param name="selectPrimitive">The node.</param>
        protected virtual void VisitSelectPrimitive(SelectPrimitive selectPrimitive)
        {
            // Primitive route.
            VisitPrimitive(selectPrimitive);
        }

        void INodeVisitor.VisitSelectPrimitive(SelectPrimitive selectPrimitive) => VisitSelectPrimitive(selectPrimitive);

        /// <summary>Visits a <see cref="SiblingTunnel"/>.</summary>
        /// <param name="siblingTunnel">The node.</param>
        protected virtual void VisitSiblingTunnel(SiblingTunnel siblingTunnel)
        {
            // SiblingTunnel has the deepest border chain in this class: VisitSiblingTunnel,
            // VisitTunnel, VisitBorderNode, VisitNode. A VisitTunnel override sees sibling tunnels
            // unless this method is overridden without a base call.
            VisitTunnel(siblingTunnel);
        }

        void INodeVisitor.VisitSiblingTunnel(SiblingTunnel siblingTunnel) => VisitSiblingTunnel(siblingTunnel);

        /// <summary>Visits a <see cref="SignPrimitive"/>.</summary>
        /// <param name="signPrimitive">The node.</param>
        protected virtual void VisitSignPrimitive(SignPrimitive signPrimitive)
        {
            // Primitive route.
            VisitPrimitive(signPrimitive);
        }

        void INodeVisitor.VisitSignPrimitive(SignPrimitive signPrimitive) => VisitSignPrimitive(signPrimitive);

        /// <summary>Visits a <see cref="SincPrimitive"/>.</summary>
        /// <param name="sincPrimitive">The node.</param>
        protected virtual void VisitSincPrimitive(SincPrimitive sincPrimitive)
        {
            // Primitive route.
            VisitPrimitive(sincPrimitive);
        }

        void INodeVisitor.VisitSincPrimitive(SincPrimitive sincPrimitive) => VisitSincPrimitive(sincPrimitive);

        /// <summary>Visits a <see cref="SineAndCosinePrimitive"/>.</summary>
        /// <param name="sineAndCosinePrimitive">The node.</param>
        protected virtual void VisitSineAndCosinePrimitive(SineAndCosinePrimitive sineAndCosinePrimitive)
        {
            // Primitive route.
            VisitPrimitive(sineAndCosinePrimitive);
        }

        void INodeVisitor.VisitSineAndCosinePrimitive(SineAndCosinePrimitive sineAndCosinePrimitive) => VisitSineAndCosinePrimitive(sineAndCosinePrimitive);

        /// <summary>Visits a <see cref="SinePrimitive"/>.</summary>
        /// <param name="sinePrimitive">The node.</param>
        protected virtual void VisitSinePrimitive(SinePrimitive sinePrimitive)
        {
            // Primitive route.
            VisitPrimitive(sinePrimitive);
        }

        void INodeVisitor.VisitSinePrimitive(SinePrimitive sinePrimitive) => VisitSinePrimitive(sinePrimitive);

        /// <summary>Visits a <see cref="Sort1DArrayPrimitive"/>.</summary>
        /// <param name="sort1DArrayPrimitive">The node.</param>
        protected virtual void VisitSort1DArrayPrimitive(Sort1DArrayPrimitive sort1DArrayPrimitive)
        {
            // Primitive route.
            VisitPrimitive(sort1DArrayPrimitive);
        }

        void INodeVisitor.VisitSort1DArrayPrimitive(Sort1DArrayPrimitive sort1DArrayPrimitive) => VisitSort1DArrayPrimitive(sort1DArrayPrimitive);

        /// <summary>Visits a <see cref="Split1DArrayPrimitive"/>.</summary>
        /// <param name="split1DArrayPrimitive">The node.</param>
        protected virtual void VisitSplit1DArrayPrimitive(Split1DArrayPrimitive split1DArrayPrimitive)
        {
            // Primitive route.
            VisitPrimitive(split1DArrayPrimitive);
        }

        void INodeVisitor.VisitSplit1DArrayPrimitive(Split1DArrayPrimitive split1DArrayPrimitive) => VisitSplit1DArrayPrimitive(split1DArrayPrimitive);

        /// <summary>Visits a <see cref="SplitNumberPrimitive"/>.</summary>
        /// <param name="splitNumberPrimitive">The node.</param>
        protected virtual void VisitSplitNumberPrimitive(SplitNumberPrimitive splitNumberPrimitive)
        {
            // Primitive route.
            VisitPrimitive(splitNumberPrimitive);
        }

        void INodeVisitor.VisitSplitNumberPrimitive(SplitNumberPrimitive splitNumberPrimitive) => VisitSplitNumberPrimitive(splitNumberPrimitive);

        /// <summary>Visits a <see cref="SquarePrimitive"/>.</summary>
        /// <param name="squarePrimitive">The node.</param>
        protected virtual void VisitSquarePrimitive(SquarePrimitive squarePrimitive)
        {
            // Primitive route.
            VisitPrimitive(squarePrimitive);
        }

        void INodeVisitor.VisitSquarePrimitive(SquarePrimitive squarePrimitive) => VisitSquarePrimitive(squarePrimitive);

        /// <summary>Visits a <see cref="SquareRootPrimitive"/>.</summary>
        /// <param name="squareRootPrimitive">The node.</param>
        protected virtual void VisitSquareRootPrimitive(SquareRootPrimitive squareRootPrimitive)
        {
            // Primitive route.
            VisitPrimitive(squareRootPrimitive);
        }

        void INodeVisitor.VisitSquareRootPrimitive(SquareRootPrimitive squareRootPrimitive) => VisitSquareRootPrimitive(squareRootPrimitive);

        /// <summary>Visits a <see cref="StaticVIReferenceNode"/>.</summary>
        /// <param name="staticVIReferenceNode">The node.</param>
        protected virtual void VisitStaticVIReferenceNode(StaticVIReferenceNode staticVIReferenceNode)
        {
            // StaticVIReferenceNode ends in VisitNode.
            VisitNode(staticVIReferenceNode);
        }

        /// <summary>
        /// Synchronous entry.
        /// </summary>
        void INodeVisitor.VisitStaticVIReferenceNode(StaticVIReferenceNode staticVIReferenceNode) => VisitStaticVIReferenceNode(staticVIReferenceNode);

        /// <summary>Visits a <see cref="StaticVIReferenceNode"/> asynchronously (by default through <see cref="VisitStaticVIReferenceNode"/>).</summary>
        /// <param name="staticVIReferenceNode">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitStaticVIReferenceNodeAsync(StaticVIReferenceNode staticVIReferenceNode)
        {
            // Runs the synchronous static reference chain.
            VisitStaticVIReferenceNode(staticVIReferenceNode);
            // Finished task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Forwards the task.
        /// </summary>
        Task INodeVisitor.VisitStaticVIReferenceNodeAsync(StaticVIReferenceNode staticVIReferenceNode) => VisitStaticVIReferenceNodeAsync(staticVIReferenceNode);

        /// <summary>Visits a <see cref="StopPrimitive"/>.</summary>
        /// <param name="stopPrimitive">The node.</param>
        protected virtual void VisitStopPrimitive(StopPrimitive stopPrimitive)
        {
            // Primitive route.
            VisitPrimitive(stopPrimitive);
        }

        void INodeVisitor.VisitStopPrimitive(StopPrimitive stopPrimitive) => VisitStopPrimitive(stopPrimitive);

        /// <summary>Visits a <see cref="StringLengthPrimitive"/>.</summary>
        /// <param name="stringLengthPrimitive">The node.</param>
        protected virtual void VisitStringLengthPrimitive(StringLengthPrimitive stringLengthPrimitive)
        {
            // Primitive route.
            VisitPrimitive(stringLengthPrimitive);
        }

        void INodeVisitor.VisitStringLengthPrimitive(StringLengthPrimitive stringLengthPrimitive) => VisitStringLengthPrimitive(stringLengthPrimitive);

        /// <summary>Visits a <see cref="StringSubsetPrimitive"/>.</summary>
        /// <param name="stringSubsetPrimitive">The node.</param>
        protected virtual void VisitStringSubsetPrimitive(StringSubsetPrimitive stringSubsetPrimitive)
        {
            // Primitive route.
            VisitPrimitive(stringSubsetPrimitive);
        }

        void INodeVisitor.VisitStringSubsetPrimitive(StringSubsetPrimitive stringSubsetPrimitive) => VisitStringSubsetPrimitive(stringSubsetPrimitive);

        /// <summary>Visits a <see cref="StringToByteArrayPrimitive"/>.</summary>
        /// <param name="stringToByteArrayPrimitive">The node.</param>
        protected virtual void VisitStringToByteArrayPrimitive(StringToByteArrayPrimitive stringToByteArrayPrimitive)
        {
            // Primitive route.
            VisitPrimitive(stringToByteArrayPrimitive);
        }

        void INodeVisitor.VisitStringToByteArrayPrimitive(StringToByteArrayPrimitive stringToByteArrayPrimitive) => VisitStringToByteArrayPrimitive(stringToByteArrayPrimitive);

        /// <summary>Visits a <see cref="Structure"/>.</summary>
        /// <param name="structure">The node.</param>
        protected virtual void VisitStructure(Structure structure)
        {
            // The structure level collects case, disable, event and in-place element structures,
            // loops, frames and the root. Diagram is not among them.
            VisitNode(structure);
        }

        /// <summary>
        /// Synchronous entry for a node typed as Structure.
        /// </summary>
        void INodeVisitor.VisitStructure(Structure structure) => VisitStructure(structure);

        /// <summary>Visits a <see cref="Structure"/> asynchronously (by default through <see cref="VisitStructure"/>).</summary>
        /// <param name="structure">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitStructureAsync(Structure structure)
        {
            // Runs VisitStructure for a node handed to this method. The specific asynchronous
            // structure methods do not call it, so an override here applies only to direct calls.
            VisitStructure(structure);
            // Finished task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Forwards the task.
        /// </summary>
        Task INodeVisitor.VisitStructureAsync(Structure structure) => VisitStructureAsync(structure);

        /// <summary>Visits a <see cref="SubtractPrimitive"/>.</summary>
        /// <param name="subtractPrimitive">The node.</param>
        protected virtual void VisitSubtractPrimitive(SubtractPrimitive subtractPrimitive)
        {
            // Primitive route.
            VisitPrimitive(subtractPrimitive);
        }

        void INodeVisitor.VisitSubtractPrimitive(SubtractPrimitive subtractPrimitive) => VisitSubtractPrimitive(subtractPrimitive);

        /// <summary>Visits a <see cref="SwapBytesPrimitive"/>.</summary>
        /// <param name="swapBytesPrimitive">The node.</param>
        protected virtual void VisitSwapBytesPrimitive(SwapBytesPrimitive swapBytesPrimitive)
        {
            // Primitive route.
            VisitPrimitive(swapBytesPrimitive);
        }

        void INodeVisitor.VisitSwapBytesPrimitive(SwapBytesPrimitive swapBytesPrimitive) => VisitSwapBytesPrimitive(swapBytesPrimitive);

        /// <summary>Visits a <see cref="SwapWordsPrimitive"/>.</summary>
        /// <param name="swapWordsPrimitive">The node.</param>
        protected virtual void VisitSwapWordsPrimitive(SwapWordsPrimitive swapWordsPrimitive)
        {
            // Primitive route.
            VisitPrimitive(swapWordsPrimitive);
        }

        void INodeVisitor.VisitSwapWordsPrimitive(SwapWordsPrimitive swapWordsPrimitive) => VisitSwapWordsPrimitive(swapWordsPrimitive);

        /// <summary>Visits a <see cref="TangentPrimitive"/>.</summary>
        /// <param name="tangentPrimitive">The node.</param>
        protected virtual void VisitTangentPrimitive(TangentPrimitive tangentPrimitive)
        {
            // Primitive route.
            VisitPrimitive(tangentPrimitive);
        }

        void INodeVisitor.VisitTangentPrimitive(TangentPrimitive tangentPrimitive) => VisitTangentPrimitive(tangentPrimitive);

        /// <summary>Visits a <see cref="Threshold1DArrayPrimitive"/>.</summary>
        /// <param name="threshold1DArrayPrimitive">The node.</param>
        protected virtual void VisitThreshold1DArrayPrimitive(Threshold1DArrayPrimitive threshold1DArrayPrimitive)
        {
            // Primitive route.
            VisitPrimitive(threshold1DArrayPrimitive);
        }

        void INodeVisitor.VisitThreshold1DArrayPrimitive(Threshold1DArrayPrimitive threshold1DArrayPrimitive) => VisitThreshold1DArrayPrimitive(threshold1DArrayPrimitive);

        /// <summary>Visits a <see cref="TickCountNode"/>.</summary>
        /// <param name="tickCountNode">The node.</param>
        protected virtual void VisitTickCountNode(TickCountNode tickCountNode)
        {
            // TickCountNode joins the timing level.
            VisitTimingNodeBase(tickCountNode);
        }

        void INodeVisitor.VisitTickCountNode(TickCountNode tickCountNode) => VisitTickCountNode(tickCountNode);

        /// <summary>Visits a <see cref="TimestampToDateAndTimePrimitive"/>.</summary>
        /// <param name="timestampToDateAndTimePrimitive">The node.</param>
        protected virtual void VisitTimestampToDateAndTimePrimitive(TimestampToDateAndTimePrimitive timestampToDateAndTimePrimitive)
        {
            // Primitive route.
            VisitPrimitive(timestampToDateAndTimePrimitive);
        }

        void INodeVisitor.VisitTimestampToDateAndTimePrimitive(TimestampToDateAndTimePrimitive timestampToDateAndTimePrimitive) => VisitTimestampToDateAndTimePrimitive(timestampToDateAndTimePrimitive);

        /// <summary>Visits a <see cref="TimingNodeBase"/>.</summary>
        /// <param name="timingNodeBase">The node.</param>
        protected virtual void VisitTimingNodeBase(TimingNodeBase timingNodeBase)
        {
            // The timing level collects LoopTimerNode, TickCountNode, WaitNode and
            // WaitUntilNextMultipleNode before VisitNode. EventTimeoutNode is not among them.
            VisitNode(timingNodeBase);
        }

        void INodeVisitor.VisitTimingNodeBase(TimingNodeBase timingNodeBase) => VisitTimingNodeBase(timingNodeBase);

        /// <summary>Visits a <see cref="ToDoublePrecisionComplexPrimitive"/>.</summary>
        /// <param name="toDoublePrecisionComplexPrimitive">The node.</param>
        protected virtual void VisitToDoublePrecisionComplexPrimitive(ToDoublePrecisionComplexPrimitive toDoublePrecisionComplexPrimitive)
        {
            // Primitive route.
            VisitPrimitive(toDoublePrecisionComplexPrimitive);
        }

        void INodeVisitor.VisitToDoublePrecisionComplexPrimitive(ToDoublePrecisionComplexPrimitive toDoublePrecisionComplexPrimitive) => VisitToDoublePrecisionComplexPrimitive(toDoublePrecisionComplexPrimitive);

        /// <summary>Visits a <see cref="ToDoublePrecisionFloatPrimitive"/>.</summary>
        /// <param name="toDoublePrecisionFloatPrimitive">The node.</param>
        protected virtual void VisitToDoublePrecisionFloatPrimitive(ToDoublePrecisionFloatPrimitive toDoublePrecisionFloatPrimitive)
        {
            // Primitive route.
            VisitPrimitive(toDoublePrecisionFloatPrimitive);
        }

        void INodeVisitor.VisitToDoublePrecisionFloatPrimitive(ToDoublePrecisionFloatPrimitive toDoublePrecisionFloatPrimitive) => VisitToDoublePrecisionFloatPrimitive(toDoublePrecisionFloatPrimitive);

        /// <summary>Visits a <see cref="ToComplexFixedPointPrimitive"/>.</summary>
        /// <param name="toComplexFixedPointPrimitive">The node.</param>
        protected virtual void VisitToComplexFixedPointPrimitive(ToComplexFixedPointPrimitive toComplexFixedPointPrimitive)
        {
            // ToComplexFixedPointPrimitive goes straight to VisitNode, skipping VisitPrimitive,
            // unlike the other To conversions here.
            VisitNode(toComplexFixedPointPrimitive);
        }

        void INodeVisitor.VisitToComplexFixedPointPrimitive(ToComplexFixedPointPrimitive toComplexFixedPointPrimitive) => VisitToComplexFixedPointPrimitive(toComplexFixedPointPrimitive);

        /// <summary>Visits a <see cref="ToExtendedPrecisionComplexPrimitive"/>.</summary>
        /// <param name="toExtendedPrecisionComplexPrimitive">The node.</param>
        protected virtual void VisitToExtendedPrecisionComplexPrimitive(ToExtendedPrecisionComplexPrimitive toExtendedPrecisionComplexPrimitive)
        {
            // Primitive route.
            VisitPrimitive(toExtendedPrecisionComplexPrimitive);
        }

        void INodeVisitor.VisitToExtendedPrecisionComplexPrimitive(ToExtendedPrecisionComplexPrimitive toExtendedPrecisionComplexPrimitive) => VisitToExtendedPrecisionComplexPrimitive(toExtendedPrecisionComplexPrimitive);

        /// <summary>Visits a <see cref="ToExtendedPrecisionFloatPrimitive"/>.</summary>
        /// <param name="toExtendedPrecisionFloatPrimitive">The node.</param>
        protected virtual void VisitToExtendedPrecisionFloatPrimitive(ToExtendedPrecisionFloatPrimitive toExtendedPrecisionFloatPrimitive)
        {
            // Primitive route.
            VisitPrimitive(toExtendedPrecisionFloatPrimitive);
        }

        void INodeVisitor.VisitToExtendedPrecisionFloatPrimitive(ToExtendedPrecisionFloatPrimitive toExtendedPrecisionFloatPrimitive) => VisitToExtendedPrecisionFloatPrimitive(toExtendedPrecisionFloatPrimitive);

        /// <summary>Visits a <see cref="ToFixedPointPrimitive"/>.</summary>
        /// <param name="toFixedPointPrimitive">The node.</param>
        protected virtual void VisitToFixedPointPrimitive(ToFixedPointPrimitive toFixedPointPrimitive)
        {
            // ToFixedPointPrimitive also goes straight to VisitNode, matching its complex
            // counterpart.
            VisitNode(toFixedPointPrimitive);
        }

        void INodeVisitor.VisitToFixedPointPrimitive(ToFixedPointPrimitive toFixedPointPrimitive) => VisitToFixedPointPrimitive(toFixedPointPrimitive);

        /// <summary>Visits a <see cref="ToLowerCasePrimitive"/>.</summary>
        /// <param name="toLowerCasePrimitive">The node.</param>
        protected virtual void VisitToLowerCasePrimitive(ToLowerCasePrimitive toLowerCasePrimitive)
        {
            // Primitive route.
            VisitPrimitive(toLowerCasePrimitive);
        }

        void INodeVisitor.VisitToLowerCasePrimitive(ToLowerCasePrimitive toLowerCasePrimitive) => VisitToLowerCasePrimitive(toLowerCasePrimitive);

        /// <summary>Visits a <see cref="ToMoreGenericClassPrimitive"/>.</summary>
        /// <param name="toMoreGenericClassPrimitive">The node.</param>
        protected virtual void VisitToMoreGenericClassPrimitive(ToMoreGenericClassPrimitive toMoreGenericClassPrimitive)
        {
            // Primitive route.
            VisitPrimitive(toMoreGenericClassPrimitive);
        }

        void INodeVisitor.VisitToMoreGenericClassPrimitive(ToMoreGenericClassPrimitive toMoreGenericClassPrimitive) => VisitToMoreGenericClassPrimitive(toMoreGenericClassPrimitive);

        /// <summary>Visits a <see cref="ToMoreSpecificClassPrimitive"/>.</summary>
        /// <param name="toMoreSpecificClassPrimitive">The node.</param>
        protected virtual void VisitToMoreSpecificClassPrimitive(ToMoreSpecificClassPrimitive toMoreSpecificClassPrimitive)
        {
            // Primitive route.
            VisitPrimitive(toMoreSpecificClassPrimitive);
        }

        void INodeVisitor.VisitToMoreSpecificClassPrimitive(ToMoreSpecificClassPrimitive toMoreSpecificClassPrimitive) => VisitToMoreSpecificClassPrimitive(toMoreSpecificClassPrimitive);

        /// <summary>Visits a <see cref="ToSigned16BitIntegerPrimitive"/>.</summary>
        /// <param name="toSigned16BitIntegerPrimitive">The node.</param>
        protected virtual void VisitToSigned16BitIntegerPrimitive(ToSigned16BitIntegerPrimitive toSigned16BitIntegerPrimitive)
        {
            // The integer conversion primitives each step to VisitPrimitive.
            VisitPrimitive(toSigned16BitIntegerPrimitive);
        }

        void INodeVisitor.VisitToSigned16BitIntegerPrimitive(ToSigned16BitIntegerPrimitive toSigned16BitIntegerPrimitive) => VisitToSigned16BitIntegerPrimitive(toSigned16BitIntegerPrimitive);

        /// <summary>Visits a <see cref="ToSigned32BitIntegerPrimitive"/>.</summary>
        /// <param name="toSigned32BitIntegerPrimitive">The node.</param>
        protected virtual void VisitToSigned32BitIntegerPrimitive(ToSigned32BitIntegerPrimitive toSigned32BitIntegerPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(toSigned32BitIntegerPrimitive);
        }

        void INodeVisitor.VisitToSigned32BitIntegerPrimitive(ToSigned32BitIntegerPrimitive toSigned32BitIntegerPrimitive) => VisitToSigned32BitIntegerPrimitive(toSigned32BitIntegerPrimitive);

        /// <summary>Visits a <see cref="ToSigned64BitIntegerPrimitive"/>.</summary>
        /// <param name="toSigned64BitIntegerPrimitive">The node.</param>
        protected virtual void VisitToSigned64BitIntegerPrimitive(ToSigned64BitIntegerPrimitive toSigned64BitIntegerPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(toSigned64BitIntegerPrimitive);
        }

        void INodeVisitor.VisitToSigned64BitIntegerPrimitive(ToSigned64BitIntegerPrimitive toSigned64BitIntegerPrimitive) => VisitToSigned64BitIntegerPrimitive(toSigned64BitIntegerPrimitive);

        /// <summary>Visits a <see cref="ToSigned8BitIntegerPrimitive"/>.</summary>
        /// <param name="toSigned8BitIntegerPrimitive">The node.</param>
        protected virtual void VisitToSigned8BitIntegerPrimitive(ToSigned8BitIntegerPrimitive toSigned8BitIntegerPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(toSigned8BitIntegerPrimitive);
        }

        void INodeVisitor.VisitToSigned8BitIntegerPrimitive(ToSigned8BitIntegerPrimitive toSigned8BitIntegerPrimitive) => VisitToSigned8BitIntegerPrimitive(toSigned8BitIntegerPrimitive);

        /// <summary>Visits a <see cref="ToSinglePrecisionComplexPrimitive"/>.</summary>
        /// <param name="toSinglePrecisionComplexPrimitive">The node.</param>
        protected virtual void VisitToSinglePrecisionComplexPrimitive(ToSinglePrecisionComplexPrimitive toSinglePrecisionComplexPrimitive)
        {
            // Primitive route.
            VisitPrimitive(toSinglePrecisionComplexPrimitive);
        }

        void INodeVisitor.VisitToSinglePrecisionComplexPrimitive(ToSinglePrecisionComplexPrimitive toSinglePrecisionComplexPrimitive) => VisitToSinglePrecisionComplexPrimitive(toSinglePrecisionComplexPrimitive);

        /// <summary>Visits a <see cref="ToSinglePrecisionFloatPrimitive"/>.</summary>
        /// <param name="toSinglePrecisionFloatPrimitive">The node.</param>
        protected virtual void VisitToSinglePrecisionFloatPrimitive(ToSinglePrecisionFloatPrimitive toSinglePrecisionFloatPrimitive)
        {
            // Primitive route.
            VisitPrimitive(toSinglePrecisionFloatPrimitive);
        }

        void INodeVisitor.VisitToSinglePrecisionFloatPrimitive(ToSinglePrecisionFloatPrimitive toSinglePrecisionFloatPrimitive) => VisitToSinglePrecisionFloatPrimitive(toSinglePrecisionFloatPrimitive);

        /// <summary>Visits a <see cref="ToTimestampPrimitive"/>.</summary>
        /// <param name="toTimestampPrimitive">The node.</param>
        protected virtual void VisitToTimestampPrimitive(ToTimestampPrimitive toTimestampPrimitive)
        {
            // Primitive route.
            VisitPrimitive(toTimestampPrimitive);
        }

        void INodeVisitor.VisitToTimestampPrimitive(ToTimestampPrimitive toTimestampPrimitive) => VisitToTimestampPrimitive(toTimestampPrimitive);

        /// <summary>Visits a <see cref="ToUnsigned16BitIntegerPrimitive"/>.</summary>
        /// <param name="toUnsigned16BitIntegerPrimitive">The node.</param>
        protected virtual void VisitToUnsigned16BitIntegerPrimitive(ToUnsigned16BitIntegerPrimitive toUnsigned16BitIntegerPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(toUnsigned16BitIntegerPrimitive);
        }

        void INodeVisitor.VisitToUnsigned16BitIntegerPrimitive(ToUnsigned16BitIntegerPrimitive toUnsigned16BitIntegerPrimitive) => VisitToUnsigned16BitIntegerPrimitive(toUnsigned16BitIntegerPrimitive);

        /// <summary>Visits a <see cref="ToUnsigned32BitIntegerPrimitive"/>.</summary>
        /// <param name="toUnsigned32BitIntegerPrimitive">The node.</param>
        protected virtual void VisitToUnsigned32BitIntegerPrimitive(ToUnsigned32BitIntegerPrimitive toUnsigned32BitIntegerPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(toUnsigned32BitIntegerPrimitive);
        }

        void INodeVisitor.VisitToUnsigned32BitIntegerPrimitive(ToUnsigned32BitIntegerPrimitive toUnsigned32BitIntegerPrimitive) => VisitToUnsigned32BitIntegerPrimitive(toUnsigned32BitIntegerPrimitive);

        /// <summary>Visits a <see cref="ToUnsigned64BitIntegerPrimitive"/>.</summary>
        /// <param name="toUnsigned64BitIntegerPrimitive">The node.</param>
        protected virtual void VisitToUnsigned64BitIntegerPrimitive(ToUnsigned64BitIntegerPrimitive toUnsigned64BitIntegerPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(toUnsigned64BitIntegerPrimitive);
        }

        void INodeVisitor.VisitToUnsigned64BitIntegerPrimitive(ToUnsigned64BitIntegerPrimitive toUnsigned64BitIntegerPrimitive) => VisitToUnsigned64BitIntegerPrimitive(toUnsigned64BitIntegerPrimitive);

        /// <summary>Visits a <see cref="ToUnsigned8BitIntegerPrimitive"/>.</summary>
        /// <param name="toUnsigned8BitIntegerPrimitive">The node.</param>
        protected virtual void VisitToUnsigned8BitIntegerPrimitive(ToUnsigned8BitIntegerPrimitive toUnsigned8BitIntegerPrimitive)
        {
            // Primitive level next.
            VisitPrimitive(toUnsigned8BitIntegerPrimitive);
        }

        void INodeVisitor.VisitToUnsigned8BitIntegerPrimitive(ToUnsigned8BitIntegerPrimitive toUnsigned8BitIntegerPrimitive) => VisitToUnsigned8BitIntegerPrimitive(toUnsigned8BitIntegerPrimitive);

        /// <summary>Visits a <see cref="ToUpperCasePrimitive"/>.</summary>
        /// <param name="toUpperCasePrimitive">The node.</param>
        protected virtual void VisitToUpperCasePrimitive(ToUpperCasePrimitive toUpperCasePrimitive)
        {
            // Primitive route.
            VisitPrimitive(toUpperCasePrimitive);
        }

        void INodeVisitor.VisitToUpperCasePrimitive(ToUpperCasePrimitive toUpperCasePrimitive) => VisitToUpperCasePrimitive(toUpperCasePrimitive);

        /// <summary>Visits a <see cref="Transpose2DArrayPrimitive"/>.</summary>
        /// <param name="transpose2DArrayPrimitive">The node.</param>
        protected virtual void VisitTranspose2DArrayPrimitive(Transpose2DArrayPrimitive transpose2DArrayPrimitive)
        {
            // Primitive route.
            VisitPrimitive(transpose2DArrayPrimitive);
        }

        void INodeVisitor.VisitTranspose2DArrayPrimitive(Transpose2DArrayPrimitive transpose2DArrayPrimitive) => VisitTranspose2DArrayPrimitive(transpose2DArrayPrimitive);

        /// <summary>Visits a <see cref="Tunnel"/>.</summary>
        /// <param name="tunnel">The node.</param>
        protected virtual void VisitTunnel(Tunnel tunnel)
        {
            // The tunnel level sits between SiblingTunnel and BorderNode.
            VisitBorderNode(tunnel);
        }

        /// <summary>
        /// Calling this with a SiblingTunnel skips VisitSiblingTunnel, because the call is bound to
        /// VisitTunnel.
        /// </summary>
        void INodeVisitor.VisitTunnel(Tunnel tunnel) => VisitTunnel(tunnel);

        /// <summary>Visits a <see cref="TypeCastPrimitive"/>.</summary>
        /// <param name="typeCastPrimitive">The node.</param>
        protected virtual void VisitTypeCastPrimitive(TypeCastPrimitive typeCastPrimitive)
        {
            // Primitive route.
            VisitPrimitive(typeCastPrimitive);
        }

        void INodeVisitor.VisitTypeCastPrimitive(TypeCastPrimitive typeCastPrimitive) => VisitTypeCastPrimitive(typeCastPrimitive);

        /// <summary>Visits a <see cref="UnbundleBundleReadPoser"/>.</summary>
        /// <param name="unbundleBundleReadPoser">The node.</param>
        protected virtual void VisitUnbundleBundleReadPoser(UnbundleBundleReadPoser unbundleBundleReadPoser)
        {
            // The unbundle/bundle read poser is a border node.
            VisitBorderNode(unbundleBundleReadPoser);
        }

        /// <summary>
        /// Synchronous entry.
        /// </summary>
        void INodeVisitor.VisitUnbundleBundleReadPoser(UnbundleBundleReadPoser unbundleBundleReadPoser) => VisitUnbundleBundleReadPoser(unbundleBundleReadPoser);

        /// <summary>Visits a <see cref="UnbundleBundleReadPoser"/> asynchronously (by default through <see cref="VisitUnbundleBundleReadPoser"/>).</summary>
        /// <param name="unbundleBundleReadPoser">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitUnbundleBundleReadPoserAsync(UnbundleBundleReadPoser unbundleBundleReadPoser)
        {
            // Runs the synchronous chain through VisitBorderNode; no border-level asynchronous
            // method exists in this class.
            VisitUnbundleBundleReadPoser(unbundleBundleReadPoser);
            // Finished task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Forwards the task.
        /// </summary>
        Task INodeVisitor.VisitUnbundleBundleReadPoserAsync(UnbundleBundleReadPoser unbundleBundleReadPoser) => VisitUnbundleBundleReadPoserAsync(unbundleBundleReadPoser);

        /// <summary>Visits a <see cref="UnbundleBundleWritePoser"/>.</summary>
        /// <param name="unbundleBundleWritePoser">The node.</param>
        protected virtual void VisitUnbundleBundleWritePoser(UnbundleBundleWritePoser unbundleBundleWritePoser)
        {
            // The write poser also goes through VisitBorderNode.
            VisitBorderNode(unbundleBundleWritePoser);
        }

        /// <summary>
        /// Synchronous entry.
        /// </summary>
        void INodeVisitor.VisitUnbundleBundleWritePoser(UnbundleBundleWritePoser unbundleBundleWritePoser) => VisitUnbundleBundleWritePoser(unbundleBundleWritePoser);

        /// <summary>Visits a <see cref="UnbundleBundleWritePoser"/> asynchronously (by default through <see cref="VisitUnbundleBundleWritePoser"/>).</summary>
        /// <param name="unbundleBundleWritePoser">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitUnbundleBundleWritePoserAsync(UnbundleBundleWritePoser unbundleBundleWritePoser)
        {
            // Runs the synchronous write poser chain.
            VisitUnbundleBundleWritePoser(unbundleBundleWritePoser);
            // Finished task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Forwards the task.
        /// </summary>
        Task INodeVisitor.VisitUnbundleBundleWritePoserAsync(UnbundleBundleWritePoser unbundleBundleWritePoser) => VisitUnbundleBundleWritePoserAsync(unbundleBundleWritePoser);

        /// <summary>Visits a <see cref="UnflattenFromByteArrayPrimitive"/>.</summary>
        /// <param name="unflattenFromByteArrayPrimitive">The node.</param>
        protected virtual void VisitUnflattenFromByteArrayPrimitive(UnflattenFromByteArrayPrimitive unflattenFromByteArrayPrimitive)
        {
            // Primitive route.
            VisitPrimitive(unflattenFromByteArrayPrimitive);
        }

        void INodeVisitor.VisitUnflattenFromByteArrayPrimitive(UnflattenFromByteArrayPrimitive unflattenFromByteArrayPrimitive) => VisitUnflattenFromByteArrayPrimitive(unflattenFromByteArrayPrimitive);

        /// <summary>Visits a <see cref="UnregisterForEvents"/>.</summary>
        /// <param name="unregisterForEvents">The node.</param>
        protected virtual void VisitUnregisterForEvents(UnregisterForEvents unregisterForEvents)
        {
            // UnregisterForEvents ends in VisitNode.
            VisitNode(unregisterForEvents);
        }

        void INodeVisitor.VisitUnregisterForEvents(UnregisterForEvents unregisterForEvents) => VisitUnregisterForEvents(unregisterForEvents);

        /// <summary>Visits a <see cref="WaitNode"/>.</summary>
        /// <param name="waitNode">The node.</param>
        protected virtual void VisitWaitNode(WaitNode waitNode)
        {
            // WaitNode joins the timing level.
            VisitTimingNodeBase(waitNode);
        }

        void INodeVisitor.VisitWaitNode(WaitNode waitNode) => VisitWaitNode(waitNode);

        /// <summary>Visits a <see cref="WaitUntilNextMultipleNode"/>.</summary>
        /// <param name="waitUntilNextMultipleNode">The node.</param>
        protected virtual void VisitWaitUntilNextMultipleNode(WaitUntilNextMultipleNode waitUntilNextMultipleNode)
        {
            // WaitUntilNextMultipleNode joins the timing level.
            VisitTimingNodeBase(waitUntilNextMultipleNode);
        }

        void INodeVisitor.VisitWaitUntilNextMultipleNode(WaitUntilNextMultipleNode waitUntilNextMultipleNode) => VisitWaitUntilNextMultipleNode(waitUntilNextMultipleNode);

        /// <summary>Visits a <see cref="WhileLoop"/>.</summary>
        /// <param name="whileLoop">The node.</param>
        protected virtual void VisitWhileLoop(WhileLoop whileLoop)
        {
            // While loops share the loop level with for loops.
            VisitLoop(whileLoop);
        }

        /// <summary>
        /// Synchronous entry.
        /// </summary>
        void INodeVisitor.VisitWhileLoop(WhileLoop whileLoop) => VisitWhileLoop(whileLoop);

        /// <summary>Visits a <see cref="WhileLoop"/> asynchronously (by default through <see cref="VisitWhileLoop"/>).</summary>
        /// <param name="whileLoop">The node.</param>
        /// <returns>The visit.</returns>
        protected virtual Task VisitWhileLoopAsync(WhileLoop whileLoop)
        {
            // Runs the synchronous while loop chain; VisitLoopAsync is skipped.
            VisitWhileLoop(whileLoop);
            // Finished task.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Forwards the task.
        /// </summary>
        Task INodeVisitor.VisitWhileLoopAsync(WhileLoop whileLoop) => VisitWhileLoopAsync(whileLoop);

        /// <summary>Visits a <see cref="Wire"/>.</summary>
        /// <param name="wire">The node.</param>
        protected virtual void VisitWire(Wire wire)
        {
            // Wires are dispatched like any node kind and go straight to VisitNode.
            VisitNode(wire);
        }

        void INodeVisitor.VisitWire(Wire wire) => VisitWire(wire);

        /// <summary>Visits a <see cref="YthRootOfXPrimitive"/>.</summary>
        /// <param name="ythRootOfXPrimitive">The node.</param>
        protected virtual void VisitYthRootOfXPrimitive(YthRootOfXPrimitive ythRootOfXPrimitive)
        {
            // Primitive route, the last entry in this class.
            VisitPrimitive(ythRootOfXPrimitive);
        }

        void INodeVisitor.VisitYthRootOfXPrimitive(YthRootOfXPrimitive ythRootOfXPrimitive) => VisitYthRootOfXPrimitive(ythRootOfXPrimitive);
    }
}
