/*
 * Builds an ActiveX method call node, sets its call target to a function type named "Scale" with
 * one Int32 input, and checks that documentation built from the node reports "Scale" as both its
 * name and its instance name.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.VI.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.NativeTarget.VI.Tests
{
    /// <summary>
    /// The ActiveX method call's documentation: the chosen ActiveX method names the node.
    /// </summary>
    public class ActiveXMethodCallTests
    {
        [Fact]
        public void TheChosenMethodNamesTheNode()
        {
            var node = ActiveXMethodCall.Create(ElementCreateInfo.ForNew);
            var method = PFTypes.Factory.DefineFunction("Scale");
            method.DefineParameter(PFTypes.Int32, "count", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            // The documentation objects are built only after this target is set, so their names
            // come from the wrapped function type.
            node.CallTarget = new ActiveXMethodCallTarget(method.CreateType());

            Assert.Equal("Scale", new ActiveXMethodCallDocumentation(node).Name);
            Assert.Equal("Scale", new ActiveXMethodCallDocumentation(node).InstanceName);
        }
    }
}
