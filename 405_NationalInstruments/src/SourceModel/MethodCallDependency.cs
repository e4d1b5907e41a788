using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the dependency of a method call on the function it calls; 351's DSP integration
    // nodes and 238's multirate method call derive from it to ask the target for their own kind of call target.

    /// <summary>
    /// The dependency of a <see cref="MethodCall"/> on its target: it names the call's <see cref="MethodCall.Target"/>, tells
    /// the call of changes to the target, and resolves to the target's <see cref="IMethodCallTarget"/>.
    /// </summary>
    public class MethodCallDependency : Dependency
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MethodCallDependency"/> class.
        /// </summary>
        /// <param name="methodCall">The method call.</param>
        public MethodCallDependency(MethodCall methodCall)
            : base(methodCall as IQualifiedSource, methodCall.Target, methodCall as IDependencyTargetExportChanged, null)
        {
            MethodCall = methodCall;
        }

        /// <summary>Gets the method call.</summary>
        public MethodCall MethodCall { get; }

        /// <inheritdoc />
        protected override IDependencyTargetExport GetSpecificDependencyTargetExport(Envoy target)
        {
            return target.GetMethodCallTarget();
        }
    }
}
