using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using System.Threading.Tasks;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Extensions to the standard Dfir visitor class.
    /// </summary>
    internal interface INodeVisitorNativeTargetExtensions : INodeVisitor
    {
        /// <summary>
        /// The VisitTimedLoop implementation.
        /// </summary>
        /// <param name="nativeTimedLoop">Native Timed Loop to visit.</param>
        /// <returns>A task indicating whether the visit is complete.</returns>
        Task VisitNativeTimedLoopAsync(NativeTimedLoop nativeTimedLoop);

        /// <summary>
        /// The Visit NativeTimedLoop implementation.
        /// </summary>
        /// <param name="nativeTimedLoop">NativeTimedLoop to visit.</param>
        void VisitNativeTimedLoop(NativeTimedLoop nativeTimedLoop);

        /// <summary>
        /// The Visit NativeTimedLoopEar implementation.
        /// </summary>
        /// <param name="nativeTimedLoopEar">NativeTimedLoopEar to visit.</param>
        void VisitNativeTimedLoopEar(NativeTimedLoopEar nativeTimedLoopEar);

        /// <summary>
        /// The VisitClassFieldAccessor implementation.
        /// </summary>
        /// <param name="fieldAccessor">The field accessor node to visit.</param>
        void VisitClassFieldAccessor(ValueClassFieldAccessorNode fieldAccessor);

        /// <summary>
        /// The Visit Node is a legacy node implementation.
        /// </summary>
        /// <param name="legacyBase">LegacyBase to visit.</param>
        void VisitLegacyBase(LegacyBase legacyBase);

        /// <summary>
        /// The Visit Node is a LegacyNode type implementation.
        /// </summary>
        /// <param name="legacyNode">LegacyNode to visit.</param>
        void VisitLegacyNode(LegacyNode legacyNode);

        /// <summary>
        /// The Virtual Method is a Legacy Primitive type implementation.
        /// </summary>
        /// <param name="legacyPrimitive">LegacyPrimitive to visit.</param>
        void VisitLegacyPrimitive(LegacyPrimitive legacyPrimitive);

        /// <summary>
        /// Called to visit a Call Python Function node.
        /// </summary>
        /// <param name="callPythonFunctionNode">CallPythonFunctionNode to visit.</param>
        void VisitCallPythonFunctionNode(CallPythonFunctionNode callPythonFunctionNode);
    }
}
