using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Extension of compiler NodeVisitor base class, which includes the methods and implementations required to visit
    /// Native DFIR nodes, such as Native Timed Loop.
    /// </summary>
    public abstract class NodeVisitorNativeTargetExtensions : NodeVisitor, INodeVisitorNativeTargetExtensions
    {
        /// <summary>
        /// Visit a NativeTimedLoop node.
        /// </summary>
        protected virtual Task VisitNativeTimedLoopAsync(NativeTimedLoop nativeTimedLoop)
        {
            // By default a timed loop is visited like any other loop; override this to give it its
            // own handling.
            return VisitLoopAsync(nativeTimedLoop);
        }

        /// <summary>
        /// Visit a NativeTimedLoop node.
        /// </summary>
        protected virtual void VisitNativeTimedLoop(NativeTimedLoop nativeTimedLoop)
        {
            // The synchronous path mirrors the async one and falls back to the generic loop visit.
            VisitLoop(nativeTimedLoop);
        }

        /// <summary>
        /// Visit a NativeTimedLoopEar node.
        /// </summary>
        protected virtual void VisitNativeTimedLoopEar(NativeTimedLoopEar nativeTimedLoopEar)
        {
            // An ear sits on the loop border, so by default it is visited as a border node.
            VisitBorderNode(nativeTimedLoopEar);
        }

        /// <summary>
        /// Visit a ClassFieldAccessor.
        /// </summary>
        /// <param name="fieldAccessor">The field accessor node.</param>
        protected virtual void VisitClassFieldAccessor(ValueClassFieldAccessorNode fieldAccessor)
        {
            VisitNode(fieldAccessor);
        }
        
        /// <summary>
        /// Visit a LegacyBase node.
        /// </summary>
        protected virtual void VisitLegacyBase(LegacyBase legacyBase)
        {
            // LegacyNode and LegacyPrimitive both route through here, so overriding this one
            // method covers both kinds unless they are overridden themselves.
            VisitNode(legacyBase);
        }

        /// <summary>
        /// Visit a LegacyNode node.
        /// </summary>
        protected virtual void VisitLegacyNode(LegacyNode legacyNode)
        {
            // Delegating to VisitLegacyBase rather than VisitNode keeps any shared legacy handling
            // in one place.
            VisitLegacyBase(legacyNode);
        }

        /// <summary>
        /// Visit a LegacyPrimitive node.
        /// </summary>
        protected virtual void VisitLegacyPrimitive(LegacyPrimitive legacyPrimitive)
        {
            VisitLegacyBase(legacyPrimitive);
        }

        /// <summary>
        /// Visits a CallPythonFunctionNode.
        /// </summary>
        protected virtual void VisitCallPythonFunctionNode(CallPythonFunctionNode callPythonFunctionNode)
        {
            VisitNode(callPythonFunctionNode);
        }

        #region INodeVisitorNativeTargetExtensions implementation

        /// <summary>
        /// Implements the INodeVisitorNativeTargetExtensions.VisitNativeTimedLoopAsync method.
        /// </summary>
        Task INodeVisitorNativeTargetExtensions.VisitNativeTimedLoopAsync(NativeTimedLoop nativeTimedLoop)
        {
            // The explicit interface members only forward to the protected virtuals, so subclasses
            // override the virtuals and callers through the interface still reach those overrides.
            return VisitNativeTimedLoopAsync(nativeTimedLoop);
        }

        /// <summary>
        /// Implements the INodeVisitorNativeTargetExtensions.VisitNativeTimedLoop method.
        /// </summary>
        void INodeVisitorNativeTargetExtensions.VisitNativeTimedLoop(NativeTimedLoop nativeTimedLoop)
        {
            VisitNativeTimedLoop(nativeTimedLoop);
        }

        /// <summary>
        /// Implements the INodeVisitorNativeTargetExtensions.VisitNativeTimedLoopEar method.
        /// </summary>
        void INodeVisitorNativeTargetExtensions.VisitNativeTimedLoopEar(NativeTimedLoopEar nativeTimedLoopEar)
        {
            VisitNativeTimedLoopEar(nativeTimedLoopEar);
        }

        /// <summary>
        /// Implements the INodeVisitorNativeTargetExtensions.VisitClassFieldAccessor method.
        /// </summary>
        void INodeVisitorNativeTargetExtensions.VisitClassFieldAccessor(ValueClassFieldAccessorNode fieldAccessor)
        {
            VisitClassFieldAccessor(fieldAccessor);
        }
        
        /// <summary>
        /// Implements the INodeVisitorNativeTargetExtensions.VisitLegacyBase method.
        /// </summary>
        void INodeVisitorNativeTargetExtensions.VisitLegacyBase(LegacyBase legacyBase)
        {
            VisitLegacyBase(legacyBase);
        }
        
        /// <summary>
        /// Implements the INodeVisitorNativeTargetExtensions.VisitLegacyNode method.
        /// </summary>
        void INodeVisitorNativeTargetExtensions.VisitLegacyNode(LegacyNode legacyNode)
        {
            VisitLegacyNode(legacyNode);
        }
        
        /// <summary>
        /// Implements the INodeVisitorNativeTargetExtensions.VisitLegacyPrimitive method.
        /// </summary>
        void INodeVisitorNativeTargetExtensions.VisitLegacyPrimitive(LegacyPrimitive legacyPrimitive)
        {
            VisitLegacyPrimitive(legacyPrimitive);
        }

        /// <summary>
        /// Implements the INodeVisitorNativeTargetExtensions.VisitCallPythonFunctionNode method.
        /// </summary>
        void INodeVisitorNativeTargetExtensions.VisitCallPythonFunctionNode(CallPythonFunctionNode callPythonFunctionNode)
        {
            VisitCallPythonFunctionNode(callPythonFunctionNode);
        }

        #endregion
    }
}
