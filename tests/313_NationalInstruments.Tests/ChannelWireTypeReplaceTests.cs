/*
 * Builds a call to a callee whose signature has two channel parameters and one plain Int32
 * parameter. It then runs the channel wire replace transform on the caller's diagram and checks
 * the rewritten signature and the first terminal. The call and the signature are the only inputs,
 * and the transform is constructed with null.
 */
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Compiler.Transforms;
using Xunit;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The native compile's channel wire replacement: a call's channel-typed terminals become VI references, and its
    /// signature passes each channel parameter as a refnum (or as its value when it was value passed), with no output.
    /// </summary>
    public class ChannelWireTypeReplaceTests
    {
        [Fact]
        public void AChannelParameterBecomesAVIReferencePassedAsARefnumOrAsItsValue()
        {
            var callee = new CompilableDefinitionName(new QualifiedName("Writer.gvi"), CompilableDefinitionName.NoComponent);
            var root = DfirRoot.Create(new CompilableDefinitionName(new QualifiedName("Caller.gvi"), CompilableDefinitionName.NoComponent));
            // Every channel parameter shares this one async channel type over Double.
            var channel = SolvaNia.Double.MakeAsyncChannel("samples", 1, 1);
            // Parameter a is a required channel input, b is a channel passed as a value type, and
            // c is a plain Int32 that serves as the control case. None of them has an output.
            var signature = DfirMethodType.CreateDfirMethodType(callee, new[]
            {
                new CompileSignatureParameter("a", "a", channel, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed, 0),
                new CompileSignatureParameter("b", "b", channel, NIParameterPassingRule.ValueType, NIParameterPassingRule.NotAllowed, 1),
                new CompileSignatureParameter("c", "c", SolvaNia.Int32, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed, 2),
            }, default(ValriTor));
            var call = MethodCall.Create(root.BlockDiagram, signature, callee);

            // The transform is run synchronously by waiting on its task.
            new ChannelWireTypeReplaceTransform(null).ExecuteAsync(root, CompileCancellationToken.NonCancellableToken).Wait();

            Assert.Equal(DfirTypes.VIReference, call.Terminals[0].DataType);
            var parameters = call.MethodSignature.GetCompileParameters().ToList();
            Assert.Equal(DfirTypes.VIReference, parameters[0].ParameterType);
            // A required channel input is expected to become a refnum.
            Assert.Equal(NIParameterPassingRule.RefNum, parameters[0].InputPassingRule);
            // A value-passed channel keeps ValueType and still has no output.
            Assert.Equal(NIParameterPassingRule.ValueType, parameters[1].InputPassingRule);
            Assert.Equal(NIParameterPassingRule.NotAllowed, parameters[1].OutputPassingRule);
            // The non-channel parameter must keep both its type and its passing rule.
            Assert.Equal(SolvaNia.Int32, parameters[2].ParameterType);
            Assert.Equal(NIParameterPassingRule.Required, parameters[2].InputPassingRule);
        }
    }
}
