using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Transform that saves dependencies for method calls that are dynamic dispatch methods to a DFIR file.
    /// Useful for host blocks that need to know which methods are being called dynamically.
    /// </summary>
    public class MethodCallToDynamicDispatchTransform : IDfirTransform
    {
        /// <summary>
        /// Executes the dynamic dispatch logic wehere we add the dependencies to the method call nodes.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root element to transform.</param>
        /// <param name="cancellationToken">The compile cancellation token.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Every method call in the diagram tree is examined, including those nested in
            // structures, as GetAllNodes is used rather than the top-level node list.
            var methodCalls = dfirRoot.BlockDiagram.GetAllNodes().OfType<MethodCall>();
            foreach (var methodCall in methodCalls)
            {
                if (IsMethodCallDynamicDispatch(methodCall))
                {
                    // The dependency name is built from the dynamic-API form of the method's
                    // compile specification, so both dependencies below refer to that same name.
                    var dependencyName = DfirDependencyName.CreateFromCompileSpecification(DynamicApiHelper.CreateDynamicApiCompileSpecificationFromMethodCompileSpecification(new CompileSpecification(methodCall.TargetName, methodCall.MethodName.BuildSpec)));
                    RunnableExistenceDependency runnableExistenceDependency = new RunnableExistenceDependency(dependencyName);
                    MethodCallLinkingDependency methodCallLinkingDependency = new MethodCallLinkingDependency(dependencyName);
                    // Each qualifying call gets both a runnable existence dependency and a linking
                    // dependency; adding only one would leave the other kind unrecorded for that
                    // call.
                    dfirRoot.AddDependency(methodCall, runnableExistenceDependency);
                    dfirRoot.AddDependency(methodCall, methodCallLinkingDependency);
                }
            }
        }

        /// <summary>
        /// Calls to the parent method are excluded because their target is resolved dynamically and
        /// no name is known at this point.
        /// </summary>
        private static bool IsMethodCallDynamicDispatch(MethodCall methodCall)
        {
            //We check that it isn't a parent id because when it is a dynamic ID we don't know the name
            return !methodCall.IsCallParentMethod && IsResolvedMethodDynamicDispatch(methodCall);
        }

        private static bool IsResolvedMethodDynamicDispatch(MethodCall methodCall)
        {
            var methodType = methodCall.MethodSignature;
            // An unset signature is checked first so the dynamic dispatch query is only asked of a
            // resolved method type.
            return !methodType.IsUnset() && methodType.IsDynamicDispatchMethod();
        }
    }
}
