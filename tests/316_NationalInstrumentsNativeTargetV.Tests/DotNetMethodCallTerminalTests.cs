/*
 * Checks the terminals a .NET method call node lays out from its call target and how they map into
 * the DFIR method call it builds. A helper makes a function declared on String with Int32
 * parameters, a Double return and the .NET method attribute. The first test sets an instance
 * method with an input, an in/out and an output parameter, then checks identifiers, types and
 * placement. It then swaps in a static method and checks that the instance terminals go while
 * "count" stays the same object. The second test builds the DFIR node from the node's own terminal
 * descriptions and checks which DFIR terminal each name maps to.
 */
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.VI.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.NativeTarget.VI.Tests
{
    /// <summary>
    /// The .NET method call's terminals, made by 405's method-call layout when a method is chosen: the instance
    /// terminals (typed with the node's class), the error terminals, each parameter's terminals and the return value,
    /// in the compiled call's order; choosing another method keeps the terminals that still fit.
    /// </summary>
    public class DotNetMethodCallTerminalTests
    {
        /// <summary>
        /// Each tuple gives a parameter's name and its input and output passing rules; every
        /// parameter is Int32, so only the rules decide which terminals it gets.
        /// </summary>
        private static ValriTor Method(string name, bool isStatic, params (string Name, NIParameterPassingRule In, NIParameterPassingRule Out)[] parameters)
        {
            var function = PFTypes.Factory.DefineFunction(name);
            function.IsStatic = isStatic;
            function.SetDeclaringType(PFTypes.String);
            foreach (var parameter in parameters)
            {
                function.DefineParameter(PFTypes.Int32, parameter.Name, parameter.In, parameter.Out);
            }
            function.SetReturnType(PFTypes.Double);
            DotNetValriTorHelper.AddDotNetMethodAttribute(function);
            return function.CreateType();
        }

        private static string[] Identifiers(DotNetMethodCall node) => node.NodeTerminals.Select(t => t.TerminalIdentifier).ToArray();

        [Fact]
        public void AnInstanceMethodGetsInstanceErrorParameterAndReturnTerminals()
        {
            var node = DotNetMethodCall.Create(ElementCreateInfo.ForNew);
            node.DotNetClassType = PFTypes.String;
            node.CallTarget = new DotNetMethodCallTarget(Method(
                "Scale",
                false,
                ("count", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed),
                ("total", NIParameterPassingRule.Optional, NIParameterPassingRule.Optional),
                ("rest", NIParameterPassingRule.NotAllowed, NIParameterPassingRule.Optional)));

            // Traced through the rules: count (input Required, output NotAllowed) gets one input;
            // total (Optional both ways) gets an input and an output named with the in/out suffix;
            // rest (input NotAllowed) gets one terminal. The instance pair comes first, then the
            // error pair, the parameters, and last the return value.
            Assert.Equal(new[] { "reference in", "reference out", "#ei", "#e0", "count", "total", "total" + MethodCall.InOutOutputTerminalSuffix, "rest", "return" }, Identifiers(node));
            Assert.Equal(PFTypes.String, node.InstanceInTerminal.DataType);
            Assert.Equal(PFTypes.String, node.InstanceOutTerminal.DataType);
            Assert.Equal(PFTypes.Error, node.ErrorInTerminal.DataType);
            Assert.Equal(PFTypes.Double, node.ReturnValueTerminal.DataType);
            Assert.Equal("count", node.ParameterTerminals.First().TerminalIdentifier);
            // The in/out parameter maps to both of its terminals, so its entry holds two.
            Assert.Equal(2, node.ParameterToTerminalMap.Single(p => p.Key.GetName() == "total").Value.Count());
            Assert.True(node.InstanceInTerminal.Hotspot.X < node.InstanceOutTerminal.Hotspot.X);

            // A static method of the same parameters: the instance terminals go, the others stay the same terminals.
            var count = node.ParameterTerminals.First();
            // The new target is static and has only count, so the layout drops the reference pair
            // and the terminals of total and rest.
            node.CallTarget = new DotNetMethodCallTarget(Method("Scale", true, ("count", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed)));

            Assert.Equal(new[] { "#ei", "#e0", "count", "return" }, Identifiers(node));
            // Same, not Equal: the existing terminal object is kept, not replaced by a new one
            // with the same identifier.
            Assert.Same(count, node.ParameterTerminals.First());
        }
    
        [Fact]
        public void TheCompiledCallTakesEachTerminalInItsOrder()
        {
            var node = DotNetMethodCall.Create(ElementCreateInfo.ForNew);
            node.DotNetClassType = PFTypes.String;
            node.CallTarget = new DotNetMethodCallTarget(Method("Scale", false, ("count", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed)));
            // Each node terminal becomes a plugin terminal description with the same name and
            // type, its direction converted to the DFIR form, in the node's terminal order.
            var info = new PluginNodeTerminalInfo(node.NodeTerminals
                .Select(t => new CommonPluginNodeTerminalInfo { Name = t.TerminalIdentifier, Direction = NationalInstruments.Dfir.DirectionExtensions.ToDfirDirection(t.Direction), DataType = t.DataType }).ToList());

            // The result is cast to the DFIR MethodCall to reach its named instance and error
            // terminals.
            var call = (NationalInstruments.Dfir.MethodCall)node.BuildDfirNode(info, null);

            // GetAssociatedTerminalByName finds the DFIR terminal made for a description by its
            // name, so these must be the very terminals the call exposes.
            Assert.Same(call.InstanceInTerminal, info.GetAssociatedTerminalByName("reference in"));
            Assert.Same(call.ErrorInTerminal, info.GetAssociatedTerminalByName("#ei"));
            // The parameter and return terminals carry the method's Int32 and Double types into
            // the DFIR node.
            Assert.Equal(PFTypes.Int32, info.GetAssociatedTerminalByName("count").DataType);
            Assert.Equal(PFTypes.Double, info.GetAssociatedTerminalByName("return").DataType);
        }
    }
}
